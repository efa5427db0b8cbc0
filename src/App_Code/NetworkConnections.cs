/*
 * Reports whether an HTTP request gets a 200 OK answer. It tries a first address and, if that
 * fails, a second one, each with a 5-second timeout. A WebException from the first attempt is
 * swallowed after closing any response, while any failure of the second attempt falls to the outer
 * catch. With bShowErrorMessage set, every false result also shows a message box.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace OBLARIA.App_Code
{
    public class NetworkConnections
    {
        public static bool CheckInternet(bool bShowErrorMessage)
        {
            try
            {
                string[] websiteNames = {
					"http://www.google.com",
					"http://www.yahoo.com",
					"http://www.facebook.com",
					"http://www.msn.com",
					"http://www.amazon.com",
					"http://www.apple.com",
					"http://www.microsoft.com",
					"http://www.hotmail.com",
					"http://www.youtube.com",
					"http://www.ebay.com",
				};

                HttpWebRequest webRequest;
                HttpWebResponse webResponse;

                webRequest = (HttpWebRequest)WebRequest.Create(websiteNames[0]);
                webRequest.Timeout = 5000;

                try
                {
                    using (webResponse = (HttpWebResponse)webRequest.GetResponse())
                        if (webResponse.StatusCode.ToString().Equals("OK"))
                            return true;
                }
                catch (WebException ex)
                {
                    // Closing the error response releases its connection before the second request
                    // is made.
                    if (ex.Response != null)
                        ex.Response.Close();
                }

                webRequest = (HttpWebRequest)WebRequest.Create(websiteNames[1]);
                webRequest.Timeout = 5000;

                using (webResponse = (HttpWebResponse)webRequest.GetResponse())
                    if (webResponse.StatusCode.ToString().Equals("OK"))
                        return true;

                // Reached when the second address answers with a status other than OK.
                if (bShowErrorMessage)
                    MessageBox.Show("Oops! Artopia was " +
                        "unable to connect to the Internet. " +
                        "Please check your Internet connection and firewall software.",
                        "Unable to Connect to Internet",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            catch
            {
                if (bShowErrorMessage)
                    MessageBox.Show("Oops! Artopia was " +
                        "unable to connect to the Internet. " +
                        "Please check your Internet connection and firewall software.",
                        "Unable to Connect to Internet",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }
    }
}
