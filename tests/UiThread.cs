using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OBLARIA.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OBLARIA.Tests
{
    /// <summary>
    /// One UI thread for the whole run. The main window is created on it as Program.Main does after its
    /// licence check (Program.formMain set), and tests run their steps on that thread.
    /// </summary>
    public static class Ui
    {
        static Control marshal;

        static Ui()
        {
            Environment.SetEnvironmentVariable("MONO_IOMAP", "all");
            var ready = new ManualResetEvent(false);
            Control c = null;
            var thread = new Thread(() =>
            {
                c = new Control();
                c.CreateControl();
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            marshal = c;
        }

        /// <summary>Runs f on the UI thread and returns its result; an exception is thrown here.</summary>
        public static T Do<T>(Func<T> f)
        {
            T result = default(T);
            Exception error = null;
            marshal.Invoke((MethodInvoker)delegate
            {
                try { result = f(); }
                catch (Exception e) { error = e; }
            });
            if (error != null)
                throw new Exception(error.Message, error);
            return result;
        }

        public static void Do(Action a)
        {
            Do(() => { a(); return 0; });
        }

        /// <summary>
        /// The main window, created once and shown, as Program.Main does after the licence check. It is handed
        /// out once the splash is gone and the first page is loaded, when a user can begin: a page changed
        /// before that load would make it ask to save the changes.
        /// </summary>
        public static FormMain Main
        {
            get
            {
                FormMain main = Do(() =>
                {
                    if (Program.formMain == null || Program.formMain.IsDisposed)
                    {
                        Program.formMain = new FormMain();
                        Program.formMain.Show();
                        Application.DoEvents();
                    }
                    return Program.formMain;
                });
                FieldInfo shown = typeof(FormMain).GetField("bFormShown", BindingFlags.Instance | BindingFlags.NonPublic);
                for (int i = 0; i < 300 && !Do(() => (bool)shown.GetValue(main)); i++)
                    Pump(100);
                return main;
            }
        }

        /// <summary>
        /// Presses the mouse on the control's centre on the screen, as a user does (xdotool, on the tests' X display).
        /// The control must lie whole inside its form and on the screen, or the test fails here.
        /// </summary>
        public static void Press(Control c)
        {
            Pump(300);
            Rectangle r = Do(() =>
            {
                Form form = c.FindForm();
                Rectangle onScreen = c.RectangleToScreen(c.ClientRectangle);
                Assert.True(form.RectangleToScreen(form.ClientRectangle).Contains(onScreen) && Screen.PrimaryScreen.Bounds.Contains(onScreen),
                    c.Name + " at " + onScreen + " lies outside " + form.Name + " at " + form.RectangleToScreen(form.ClientRectangle));
                return onScreen;
            });
            using (Process xdotool = Process.Start(new ProcessStartInfo("xdotool", string.Format("mousemove 0 0 mousemove {0} {1} click 1", r.X + r.Width / 2, r.Y + r.Height / 2)) { UseShellExecute = false }))
                xdotool.WaitForExit();
        }

        /// <summary>Lets the UI thread handle pending messages and timers for a while.</summary>
        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Do(() => Application.DoEvents());
                Thread.Sleep(20);
            }
        }
    }
}
