using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using OBLARIA.Components;
using OBLARIA.Forms;
using OBLARIA.Properties;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Xunit;

namespace OBLARIA.Tests
{
    /// <summary>
    /// Share, error report and web links through the program's own forms, against the stand-ins: the web-service
    /// server (also the HTTP proxy that answers the Internet check), the Facebook toolkit and the browser script.
    /// Each network job first runs with the server not started, then with it.
    /// </summary>
    public class OutsideTests : IDisposable
    {
        readonly string outbox = Path.Combine(Path.GetTempPath(), "outbox-test-" + Guid.NewGuid().ToString("N"));
        readonly int port;
        readonly FormMain main = Ui.Main;
        Process server;
        RegistryKey browserKey;
        object browserOld;

        public OutsideTests()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // What http_proxy=http://127.0.0.1:PORT does for a run: the Internet check's GETs go to the stand-in.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
            Settings.Default["OBLARIA_com_bradavikphotocollagemaker_webservices_Services"] = "http://127.0.0.1:" + port + "/Services.asmx";
            Environment.SetEnvironmentVariable("FACEBOOK_OUTBOX", outbox);
            Directory.CreateDirectory(outbox);
            Program.bExpired = false;
            ViewControl view = (ViewControl)Field(main, "cView");
            Ui.Do(() => { if (view.ePage == null) view.AddDefaultTemplate(); });
        }

        public void Dispose()
        {
            if (server != null) { server.Kill(); server.WaitForExit(); }
            if (browserKey != null)
            {
                if (browserOld != null) browserKey.SetValue(null, browserOld); else Registry.ClassesRoot.DeleteSubKeyTree("HTTP");
                browserKey.Close();
            }
            Ui.Do(() => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != main && f.Visible).ToArray()) f.Close(); });
            Directory.Delete(outbox, true);
        }

        static string Stub(string file, [CallerFilePath] string here = "")
        {
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "..", "stubs", file));
        }

        void StartServer()
        {
            server = Process.Start(new ProcessStartInfo("python3", "\"" + Stub("webservice/server.py") + "\" " + port + " \"" + outbox + "\"") { UseShellExecute = false });
            for (int i = 0; i < 100; i++, Thread.Sleep(100))
                try { new TcpClient("127.0.0.1", port).Close(); return; } catch (SocketException) { }
        }

        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(o);
        }

        /// <summary>Clicks the named button or menu item later on the UI thread, so a modal box it opens doesn't block.</summary>
        void Click(object form, string name)
        {
            object item = Field(form, name);
            System.Reflection.MethodInfo click = item is Control
                ? typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                : item.GetType().GetMethod("PerformClick", Type.EmptyTypes);
            main.BeginInvoke((MethodInvoker)(() => click.Invoke(item, click.GetParameters().Length == 0 ? null : new object[] { EventArgs.Empty })));
        }

        static T WaitForm<T>(Func<Form, bool> match) where T : Form
        {
            for (int i = 0; i < 600; i++, Thread.Sleep(100))
            {
                Form f = Ui.Do(() => Application.OpenForms.Cast<Form>().ToArray().FirstOrDefault(x => x.Visible && match(x)));
                if (f != null) return (T)f;
            }
            throw new TimeoutException("open: " + string.Join(", ", Ui.Do(() => Application.OpenForms.Cast<Form>().Select(x => x is FormError ? "FormError: " + ((FormError)x).eX.Message : x.GetType().Name + " '" + x.Text + "'").ToArray())));
        }

        /// <summary>Waits for a message box, closes it and returns its caption.</summary>
        static string Box()
        {
            Form box = WaitForm<Form>(f => f.GetType().Name == "MessageBoxForm");
            return Ui.Do(() => { box.Close(); return box.Text; });
        }

        static string Stored(string dir, string pattern)
        {
            return Directory.GetFiles(dir, pattern).Single();
        }

        [Fact]
        public void EmailCollageSendsJpegAndAddressesToTheService()
        {
            Click(main, "menuEmail");
            FormEmail form = WaitForm<FormEmail>(f => f is FormEmail);
            Ui.Do(() =>
            {
                ((Control)Field(form, "cEmail")).Text = "ann@example.com; bob@example.org";
                ((Control)Field(form, "cName")).Text = "Ann";
                ((Control)Field(form, "cMessage")).Text = "Our trip";
            });
            Ui.Press((Control)Field(form, "cBtnEmail"));
            Assert.Equal("Unable to Connect to Internet", Box());

            StartServer();
            Ui.Press((Control)Field(form, "cBtnEmail"));
            Assert.Equal("Success", Box());
            string call = File.ReadAllText(Stored(outbox, "*EmailCollage.txt"));
            Assert.Contains("email: ann@example.com;bob@example.org\nname: Ann\nmessage: Our trip", call);
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(Stored(outbox, "*EmailCollage.jpg")).Take(2));
            // Each check lets its connection go: more checks than the connections a site allows still get through.
            for (int i = 0; i < 3; i++) Assert.True(App_Code.NetworkConnections.CheckInternet(false));
        }

        [Fact]
        public void PostToFacebookUploadsJpegAndCaption()
        {
            Click(main, "menuFacebook");
            Assert.Equal("Unable to Connect to Internet", Box());

            StartServer();
            Click(main, "menuFacebook");
            FormFacebook form = WaitForm<FormFacebook>(f => f is FormFacebook);
            Ui.Do(() => ((Control)Field(form, "cTextCaption")).Text = "Our trip");
            Ui.Press((Control)Field(form, "cBtnPost"));
            Assert.Equal("Success", Box());
            Assert.Contains("caption: Our trip", File.ReadAllText(Stored(outbox, "*.txt")));
            string jpeg = Stored(outbox, "*.jpg");
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(jpeg).Take(2));
            // An upload through the service gives back the photo that was posted.
            Facebook.photo photo = Ui.Do(() => ((ViewControl)Field(main, "cView")).facebookService.Photos.Upload("", "Again", new FileInfo(jpeg)));
            Assert.Equal("Again", photo.caption);
            Assert.Equal(File.ReadAllBytes(jpeg), File.ReadAllBytes(photo.src));
        }

        [Fact]
        public void SendErrorReportStoresTheReport()
        {
            FormError form = Ui.Do(() => new FormError { eX = new InvalidOperationException("Disk is full") });
            main.BeginInvoke((MethodInvoker)(() => form.ShowDialog()));
            WaitForm<FormError>(f => f == form);
            // The text spans four columns of the dialog's table: it is shown whole, and the dialog holds its buttons.
            Ui.Do(() =>
            {
                Control text = (Control)Field(form, "cTextOops"), cancel = (Control)Field(form, "cBtnCancel");
                Assert.True(text.Width >= text.PreferredSize.Width && form.ClientRectangle.Contains(form.RectangleToClient(cancel.RectangleToScreen(cancel.ClientRectangle))));
            });
            Click(form, "cBtnSendError");
            Assert.Equal("Unable to Connect to Internet", Box());

            StartServer();
            Click(form, "cBtnSendError");
            Assert.Equal("Error Report Sent", Box());
            string call = File.ReadAllText(Stored(outbox, "*ReportError.txt"));
            Assert.Contains(",Trial\nmessage: Disk is full", call);
        }

        /// <summary>
        /// An error reported within 10 s of the last one ends the program once its report is closed; one reported a
        /// minute after (or the first) leaves it running, whatever the second of the minute.
        /// </summary>
        [Fact]
        public void OnlyAnErrorWithin10SecondsOfTheLastEndsTheProgram()
        {
            System.Reflection.FieldInfo last = typeof(App_Code.Messages).GetField("prevReportTime", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic),
                exit = typeof(App_Code.Messages).GetField("bExit", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic),
                showing = typeof(App_Code.Messages).GetField("bShowing", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            foreach (int ago in new[] { 3, 65 })
            {
                last.SetValue(null, DateTime.Now.AddSeconds(-ago));
                main.BeginInvoke((MethodInvoker)(() => App_Code.Messages.ShowErrorForm(new InvalidOperationException("Disk is full"))));
                FormError form = WaitForm<FormError>(f => f is FormError);
                bool exits = (bool)exit.GetValue(null);
                // The run goes on: the report is closed as if the program stays.
                exit.SetValue(null, false);
                Ui.Do(() => form.Close());
                for (int i = 0; i < 100 && (bool)showing.GetValue(null); i++) Thread.Sleep(50);
                Assert.Equal(ago < 10, exits);
            }
        }

        /// <summary>The red part of a picture (a red page), or an empty rectangle.</summary>
        static Rectangle Red(Bitmap bm)
        {
            Rectangle box = Rectangle.Empty;
            for (int y = 0; y < bm.Height; y++)
                for (int x = 0; x < bm.Width; x++)
                {
                    Color c = bm.GetPixel(x, y);
                    if (c.R > 200 && c.G < 80 && c.B < 80)
                        box = box.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(box, new Rectangle(x, y, 1, 1));
                }
            return box;
        }

        /// <summary>The box lies in the middle of a picture of that size, to 2 pixels.</summary>
        static void Centred(Rectangle box, Size picture)
        {
            Assert.InRange(box.Left - (picture.Width - box.Right), -2, 2);
            Assert.InRange(box.Top - (picture.Height - box.Bottom), -2, 2);
        }

        /// <summary>
        /// A red page is previewed whole, centred on the paper (at Fit and at 50 %), and printed at 50 % it lies
        /// half its size in the middle of the PDF's paper. Needs cupsd with a cups-pdf queue as default printer
        /// (cups-pdf writes ~/PDF/*.pdf) and ghostscript to read the PDF.
        /// </summary>
        [Fact]
        public void PrintWritesThePageToPdf()
        {
            string pdfs = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF"), png = Path.Combine(outbox, "page.png");
            ViewControl view = (ViewControl)Field(main, "cView");
            SizeF page = Ui.Do(() =>
            {
                view.AddDefaultTemplate();
                view.ePage.color1 = Color.Red;
                view.ePage.colorStyle = GradientStyles.Solid;
                view.ePage.bVisible = true;
                return new SizeF(view.ePage.Size.Width / 10000f, view.ePage.Size.Height / 10000f);
            });
            DateTime start = DateTime.Now.AddSeconds(-1);
            Click(main, "menuPrint");
            FormPrint form = WaitForm<FormPrint>(f => f is FormPrint);
            foreach (int scale in new[] { 0, 2 })
                Ui.Do(() =>
                {
                    ((RadComboBox)Field(form, "cCboScale")).SelectedIndex = scale;
                    Bitmap preview = (Bitmap)((PictureBox)Field(form, "cPicture")).Image;
                    Rectangle red = Red(preview);
                    Centred(red, preview.Size);
                    Assert.InRange(red.Width / (float)red.Height, page.Width / page.Height * 0.97f, page.Width / page.Height * 1.03f);
                    if (scale == 2)
                    {
                        PaperSize paper = ((PrintDocument)Field(form, "printDoc")).PrinterSettings.DefaultPageSettings.PaperSize;
                        Assert.InRange(red.Width, preview.Width * page.Width * 50 / paper.Width - 2, preview.Width * page.Width * 50 / paper.Width + 2);
                    }
                });
            Ui.Press((Control)Field(form, "cBtnPrint"));
            string pdf = null;
            for (int i = 0; i < 300 && pdf == null; i++, Thread.Sleep(100))
                pdf = Directory.Exists(pdfs) ? new DirectoryInfo(pdfs).GetFiles("*.pdf").Where(f => f.LastWriteTime > start && f.Length > 0).Select(f => f.FullName).FirstOrDefault() : null;
            Assert.StartsWith("%PDF", File.ReadAllText(pdf));
            Process.Start(new ProcessStartInfo("gs", "-q -dSAFER -dBATCH -dNOPAUSE -sDEVICE=png16m -r30 -o \"" + png + "\" \"" + pdf + "\"") { UseShellExecute = false }).WaitForExit();
            using (Bitmap printed = new Bitmap(png))
            {
                Rectangle red = Red(printed);
                Centred(red, printed.Size);
                Assert.InRange(red.Width, page.Width * 15 - 2, page.Width * 15 + 2);
            }
        }

        /// <summary>An expired trial's print dialog opens the register form over it; its Purchase button takes the click.</summary>
        [Fact]
        public void ExpiredTrialPrintOffersPurchaseOverTheDialog()
        {
            string urls = RegisterBrowser();
            Program.bExpired = true;
            try
            {
                Click(main, "menuPrint");
                WaitForm<FormPrint>(f => f is FormPrint);
                Ui.Press((Control)Field(WaitForm<Form>(f => f.GetType().Name == "FormRegister"), "aeroButton1"));
                for (int i = 0; i < 100 && !File.Exists(urls); i++) Thread.Sleep(100);
                Assert.Equal(Resources.UrlBuyNow + "\n", File.ReadAllText(urls));
            }
            finally
            {
                Program.bExpired = false;
            }
        }

        [Fact]
        public void HelpWebsiteStartsTheRegisteredBrowserWithItsUrl()
        {
            string urls = RegisterBrowser();
            Click(main, "radBradavik");
            for (int i = 0; i < 100 && !File.Exists(urls); i++) Thread.Sleep(100);
            Assert.Equal(Resources.UrlBradavik + "\n", File.ReadAllText(urls));
        }

        /// <summary>Makes the browser stand-in the HTTP open command (Dispose puts the old one back); returns the file of its URLs.</summary>
        string RegisterBrowser()
        {
            // The program cuts the command after ".exe" and lower-cases it: register a lower-case link to the stand-in.
            string browser = Path.Combine(outbox, "browser.exe"), urls = Path.Combine(outbox, "urls.txt");
            Process.Start("ln", "-s \"" + Stub("browser/browser.exe") + "\" " + browser).WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER_OUTBOX", urls);
            browserKey = Registry.ClassesRoot.CreateSubKey(@"HTTP\shell\open\command");
            browserOld = browserKey.GetValue(null);
            browserKey.SetValue(null, "\"" + browser + "\" \"%1\"");
            return urls;
        }
    }
}
