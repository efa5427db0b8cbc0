/*
 * Starts the application after a registry-based install and trial check, and sends unhandled
 * exceptions down one error path. Main reads a serial from the machine hive, accepted only if it
 * passes a ten-digit weighted check, and falls back to an install Guid; if neither is found it
 * shows an install message and exits. Otherwise CheckTimeStamp decides expiry from a per-user
 * expire key and an encrypted install date, and may write expire or installed keys under the
 * current user along the way. The main form is then created and run, with both exception events
 * routed through ExceptionFunnel.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using Microsoft.Win32;
using OBLARIA.App_Code;
using OBLARIA.Forms;
using OBLARIA.Properties;
namespace OBLARIA
{
    static class Program
    {
        /// <summary>
        /// Fixed en-US culture; the false argument turns off the user's overrides of the culture
        /// settings.
        /// </summary>
        public static CultureInfo cultureUS = new CultureInfo("en-US", false);
        /// <summary>
        /// Stays null until Main builds the form, so ExceptionFunnel must check it before use.
        /// </summary>
        public static FormMain formMain = null;
        public static string serial;
        /// <summary>
        /// Set only when a serial or Guid was found; if Main exits at the install message, it stays
        /// false.
        /// </summary>
        public static bool bExpired = false;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                // SetCompatibleTextRenderingDefault must run before any window is created, so
                // these two calls come first.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // ThreadException covers exceptions on the UI thread during Application.Run, and
                // UnhandledException covers the rest; both go to ExceptionFunnel.
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);

                bool bError = false;
                // GetSerial returns null for a missing or invalid serial, and "" after showing an
                // error. In both cases IsNullOrEmpty passes control to the Guid fallback.
                serial = GetSerial();
                if (String.IsNullOrEmpty(serial))
                {
                    serial = GetGuid();
                }
                if (String.IsNullOrEmpty(serial))
                {
                    bError = true;
                }
                else
                {
                    // The trial check runs whenever an identifier exists, even when a valid serial
                    // was found.
                    bExpired = !CheckTimeStamp();
                }
                if (bError)
                {
                    MessageBox.Show("Bradavik Photo Collage Maker did not install properly.\r\nPlease run the setup program again.",
                        "Install Problem", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                formMain = new FormMain();
                if (args.Length > 0)
                {
                    // Only the first command-line argument is used; it is handed to the form as a
                    // template path.
                    formMain.pathDoubleClickTemplate = Convert.ToString(args[0]);
                }

                Application.Run(formMain);
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ExceptionFunnel((Exception)e.ExceptionObject, "Main Thread CurrentDomain_UnhandledException");
        }
        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            ExceptionFunnel(e.Exception, "Main Thread Application_ThreadException");
        }
        public static void ExceptionFunnel(Exception e, string extraMessage)
        {
            try
            {
                // The view's own error handling is used once the main form and its view exist.
                // Before that, the static Messages form is the only outlet.
                if ((formMain != null) && (formMain.cView != null))
                {
                    // Messages beginning with "font", in any letter case, are treated as a
                    // missing-font condition rather than shown as errors.
                    if (e.Message.ToLower().StartsWith("font"))
                    {
                        formMain.cView.SetMissingFonts();
                    }
                    else
                        formMain.cView.ShowErrorForm(e, extraMessage);
                }
                else
                    Messages.ShowErrorForm(e, extraMessage);
            }
            catch (Exception e2)
            {
                // If showing the error through the view fails as well, that second exception is
                // reported here instead.
                Messages.ShowErrorForm(e2, extraMessage);
            }
        }
        /// <summary>
        /// Returns the install Guid from the registry.
        /// </summary>
        private static string GetGuid()
        {
            try
            {
                RegistryKey rk = Registry.LocalMachine;
                rk = rk.OpenSubKey(Resources.RegistryRootOBLARIA);
                if (rk == null)
                {
                    // A missing key returns null, but an exception returns "" further down. Main
                    // treats both as no Guid.
                    return null;
                }
                string v = (string)rk.GetValue(Resources.RegistryValueGuid);
                rk.Close();
                return v;
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
            return "";
        }
        /// <summary>
        /// Checks to see that the registry time stamp is within acceptable bounds.
        /// </summary>
        private static bool CheckTimeStamp()
        {
            try
            {
                // check for expired flag in this user profile
                RegistryKey rk;
                rk = Registry.CurrentUser;
                // The key only has to exist for the profile to count as expired; its value is
                // never read here.
                rk = rk.OpenSubKey(Resources.RegistryRootCookie + @"\" + Resources.RegistryKeyExpire);
                if (rk != null)
                {
                    rk.Close();
                    return false;
                }
                // check the install timestamp
                bool bStatus = false;
                rk = Registry.LocalMachine;
                rk = rk.OpenSubKey(Resources.RegistryRootTime);
                if (rk != null)
                {
                    string sInstallTime = (string)rk.GetValue(Resources.RegistryValueTime);
                    if (!String.IsNullOrEmpty(sInstallTime))
                    {
                        sInstallTime = Crytography.Decrypt(sInstallTime);
                        // The decrypted text must have the year at characters 0-3, the month at
                        // 5-6 and the day at 8-9. A short or non-numeric string throws, and the
                        // catch below then marks the profile expired.
                        DateTime dtInstall = new DateTime(int.Parse(sInstallTime.Substring(0, 4)), int.Parse(sInstallTime.Substring(5, 2)), int.Parse(sInstallTime.Substring(8, 2)));
                        DateTime dtNow = System.DateTime.Now;
                        // Days is the whole number of days since midnight of the install date. For
                        // example, installed 7 days ago gives 7, and a future install date gives a
                        // negative number.
                        TimeSpan diff = dtNow - dtInstall;
                        // Days 0 through 15 inclusive pass. An install 3 days ago passes with no
                        // cookie, 7 days ago passes and sets the installed cookie, and 16 days ago
                        // fails.
                        if ((diff.Days >= 0) && (diff.Days <= 15))
                        {
                            bStatus = true;

                            if (diff.Days > 5) // so we're sure the date is set properly and not tampered with
                            {
                                SetInstalledCookie();
                            }
                        }
                    }
                    rk.Close();
                }

                if (bStatus == false)
                {
                    // Once written, the expire key makes every later CheckTimeStamp call for this
                    // user return false at the first check.
                    SetExpireCookie();
                }
                return bStatus;
            }
            catch
            {
                SetExpireCookie();
                return false;
            }
        }
        /// <summary>
        /// Sets the expired registry cookie for this user.
        /// </summary>
        private static void SetExpireCookie()
        {
            try
            {
                RegistryKey rkCookies;
                rkCookies = Registry.CurrentUser;
                // Opened writable because a subkey may be created under it. If the cookie root is
                // missing, nothing is written at all.
                rkCookies = rkCookies.OpenSubKey(Resources.RegistryRootCookie, true);
                if (rkCookies != null)
                {
                    RegistryKey rkExpire = rkCookies.OpenSubKey(Resources.RegistryKeyExpire, true);
                    // An existing expire key is left as it is; only a missing one is created and
                    // given a value.
                    if (rkExpire != null)
                    {
                        rkExpire.Close();
                    }
                    else
                    {
                        // create cookie
                        rkExpire = rkCookies.CreateSubKey(Resources.RegistryKeyExpire);
                        if (rkExpire != null)
                        {
                            // The value is written but never read in this code; the check relies
                            // only on the key existing.
                            rkExpire.SetValue(Resources.RegistryValueExpire, 1);
                            rkExpire.Close();
                        }
                    }
                    rkCookies.Close();
                }
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }
        /// <summary>
        /// Sets the installed registry cookie for this user. Being installed avoids trial expiration.
        /// </summary>
        private static void SetInstalledCookie()
        {
            try
            {
                RegistryKey rkCookies;
                rkCookies = Registry.CurrentUser;
                rkCookies = rkCookies.OpenSubKey(Resources.RegistryRootCookie, true);
                if (rkCookies != null)
                {
                    // Same pattern as SetExpireCookie: create the installed key only if it is
                    // absent and the cookie root exists.
                    RegistryKey rkInstalled = rkCookies.OpenSubKey(Resources.RegistryKeyInstalled, true);
                    if (rkInstalled != null)
                    {
                        rkInstalled.Close();
                    }
                    else
                    {
                        // create cookie
                        rkInstalled = rkCookies.CreateSubKey(Resources.RegistryKeyInstalled);
                        if (rkInstalled != null)
                        {
                            rkInstalled.SetValue(Resources.RegistryValueInstalled, 1);
                            rkInstalled.Close();
                        }
                    }
                    rkCookies.Close();
                }
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
        }
        /// <summary>
        /// Returns the install serial from the registry.
        /// </summary>
        private static string GetSerial()
        {
            try
            {
                RegistryKey rk = Registry.LocalMachine;
                // Same machine key as GetGuid, but a different value name.
                rk = rk.OpenSubKey(Resources.RegistryRootOBLARIA);
                if (rk == null)
                {
                    return null;
                }
                string v = (string)rk.GetValue(Resources.RegistryValueSerial);
                rk.Close();
                // An empty serial, or one that fails the check digit, gives null, which makes Main
                // use the Guid instead.
                if (String.IsNullOrEmpty(v) || (!ValidateSerialNumber(v)))
                {
                    return null;
                }
                return v;
            }
            catch (Exception e)
            {
                Messages.ShowErrorForm(e);
            }
            return "";
        }
        /// <summary>
        /// ISBN-10 validator. http://www.w3.org/2001/06/isbn-regexp.js
        /// </summary>
        private static bool ValidateSerialNumber(string isbn)
        {
            try
            {
                isbn = isbn.Trim();
                // After trimming, the serial must be exactly ten characters and end with the
                // computed check digit. GetCheckDigit returns -1 on bad input, so a string ending
                // in "-1" could still pass this test.
                if ((isbn.Length == 10) && isbn.EndsWith(GetCheckDigit(isbn).ToString()))
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Serial number validator - weighted sum of all digits divided by prime eleven.
        /// </summary>
        private static int GetCheckDigit(string text)
        {
            try
            {
                int sum = 0;
                // The first nine characters get weights 10 down to 2. For example, "100000000"
                // sums to 10 and "000000001" sums to 2.
                int weight = 10;
                for (int i = 0; i < 9; i++)
                {
                    sum = sum + int.Parse(text.Substring(i, 1)) * weight;
                    weight--;
                }
                // Continuing those examples, 10 % 11 = 10 gives check 1, so "1000000001" is valid,
                // and 2 % 11 = 2 gives 9. A sum of 0 gives 11, which is folded to 0 below.
                int check = 11 - (sum % 11);
                if (check == 11)
                {
                    check = 0;
                }
                return check;
            }
            catch
            {
                // A non-digit among the first nine characters, or a string shorter than nine,
                // lands here. No single digit can equal -1.
                return -1;
            }
        }
    }
}
