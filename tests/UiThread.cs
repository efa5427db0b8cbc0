using System;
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

        /// <summary>The main window, created once and shown, as Program.Main does after the licence check.</summary>
        public static FormMain Main
        {
            get
            {
                return Do(() =>
                {
                    if (Program.formMain == null || Program.formMain.IsDisposed)
                    {
                        Program.formMain = new FormMain();
                        Program.formMain.Show();
                        Application.DoEvents();
                    }
                    return Program.formMain;
                });
            }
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
