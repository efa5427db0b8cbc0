using System;
using System.Diagnostics;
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
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(Stored(outbox, "*.jpg")).Take(2));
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

        /// <summary>Needs cupsd with a cups-pdf queue as default printer; cups-pdf writes ~/PDF/*.pdf.</summary>
        [Fact]
        public void PrintWritesThePageToPdf()
        {
            string pdfs = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            DateTime start = DateTime.Now.AddSeconds(-1);
            Click(main, "menuPrint");
            Ui.Press((Control)Field(WaitForm<FormPrint>(f => f is FormPrint), "cBtnPrint"));
            string pdf = null;
            for (int i = 0; i < 300 && pdf == null; i++, Thread.Sleep(100))
                pdf = Directory.Exists(pdfs) ? new DirectoryInfo(pdfs).GetFiles("*.pdf").Where(f => f.LastWriteTime > start && f.Length > 0).Select(f => f.FullName).FirstOrDefault() : null;
            string text = File.ReadAllText(pdf);
            Assert.StartsWith("%PDF", text);
            Assert.Contains("/Image", text);
        }

        [Fact]
        public void HelpWebsiteStartsTheRegisteredBrowserWithItsUrl()
        {
            // The program cuts the command after ".exe" and lower-cases it: register a lower-case link to the stand-in.
            string browser = Path.Combine(outbox, "browser.exe"), urls = Path.Combine(outbox, "urls.txt");
            Process.Start("ln", "-s \"" + Stub("browser/browser.exe") + "\" " + browser).WaitForExit();
            Environment.SetEnvironmentVariable("BROWSER_OUTBOX", urls);
            RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"HTTP\shell\open\command");
            object old = key.GetValue(null);
            key.SetValue(null, "\"" + browser + "\" \"%1\"");
            try
            {
                Click(main, "radBradavik");
                for (int i = 0; i < 100 && !File.Exists(urls); i++) Thread.Sleep(100);
                Assert.Equal(Resources.UrlBradavik + "\n", File.ReadAllText(urls));
            }
            finally
            {
                if (old != null) key.SetValue(null, old); else Registry.ClassesRoot.DeleteSubKeyTree("HTTP");
                key.Close();
            }
        }
    }
}
