/*
 * Shows each reported exception in a modal FormError, one at a time, so a call made while a dialog
 * is up returns at once. If a report arrives within 10 seconds of the previous dialog closing, the
 * application exits after this dialog. prevReportTime starts at DateTime's minimum, so the first
 * report never exits. After an exit decision bShowing stays true, so later reports are ignored.
 */
using System;
using System.Windows.Forms;
using log4net.Util;
using log4net;

using OBLARIA;
using OBLARIA.Forms;

namespace OBLARIA.App_Code
{
    public class Messages
    {
        private static FormError formError;
        private static DateTime prevReportTime = new DateTime();
        private static volatile bool bExit = false;
        private static volatile bool bShowing = false;

        public static void ShowErrorForm(Exception eX)
        {
            ShowErrorForm(eX, "");
        }
        public static void ShowErrorForm(Exception eX, string extraMessage)
        {
            if (bShowing) return;
            bShowing = true;

            TimeSpan ts = DateTime.Now - prevReportTime;
            bExit = (ts.TotalSeconds < 10);

            formError = new FormError();
            formError.eX = eX;
            formError.extraMessage = extraMessage;
            formError.StartPosition = FormStartPosition.CenterScreen;
            formError.ShowDialog();

            if (bExit)
                Application.Exit();
            else
            {
                prevReportTime = DateTime.Now;
                bShowing = false;
                formError.Dispose();
            }
        }
    }
}
