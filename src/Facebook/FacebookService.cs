/*
 * Wraps a Facebook Api object created over a desktop session whose application key, session key
 * and secret all start as null. The properties read or write fields of api.Session, or return
 * api.Photos. ConnectToFacebook logs in with the requested permissions only when no session key is
 * set, and LogOut expires the session before logging out. Every member catches its own exceptions,
 * shows them through Messages.ShowErrorForm and returns a fallback of false, null or an empty
 * string.
 */
using System;
using System.Collections.Generic;
using OBLARIA.App_Code;
using OBLARIA.Facebook;

namespace OBLARIA.Facebook
{
    /// <summary>
    /// provides access to the Facebook API
    /// </summary>
    public class FacebookService
    {
        /// <summary>
        /// Assigned only in the constructor; if that assignment fails, the field stays null and
        /// each member falls through to its fallback value.
        /// </summary>
        private readonly Api api;

        public bool bCancel
        {
            get
            {
                try
                {
                    // Reads the session's cancel flag; false is also returned when reading it
                    // throws.
                    return api.Session.bCancel;
                }
                catch (Exception Ex)
                {
                    Messages.ShowErrorForm(Ex);
                    return false;
                }
            }
        }
        
        public Photos Photos
        {
            get
            {
                try
                {
                    return api.Photos;
                }
                catch (Exception Ex)
                {
                    Messages.ShowErrorForm(Ex);
                    return null;
                }
            }
        }

        /// <summary>
        /// The API key which identifies this Facebook application.
        /// </summary>
        public string ApplicationKey
        {
            get
            {
                try
                {
                    return api.Session.ApplicationKey;
                }
                catch (Exception Ex)
                {
                    Messages.ShowErrorForm(Ex);
                    return "";
                }
            }
            set
            {
                try
                {
                    // The session is built with a null key, so the key can be supplied here before
                    // ConnectToFacebook is called.
                    api.Session.ApplicationKey = value;
                }
                catch (Exception Ex)
                {
                    Messages.ShowErrorForm(Ex);
                }
            }
        }
        /// <summary>
        /// The raw session key for this application.
        /// </summary>
        public string SessionKey
        {
            get
            {
                try
                {
                    return api.Session.SessionKey;
                }
                catch (Exception Ex)
                {
                    Messages.ShowErrorForm(Ex);
                    return "";
                }
            }
            set
            {
                try
                {
                    api.Session.SessionKey = value;
                }
                catch (Exception Ex)
                {
                    Messages.ShowErrorForm(Ex);
                }
            }
        }

        public FacebookService()
        {
            try
            {
                api = new Api(new DesktopSession(null /* api key */, null /*session key */, null /* application secret key*/));
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
            }
        }
         /// <summary>
        /// Logs an end user into Facebook unless a session key is already present.
        /// </summary>
        /// <param name="permissions">The set of extended permissions you require for your application.</param>
        public void ConnectToFacebook(List<Enums.ExtendedPermissions> permissions)
        {
            try
            {
                // A session key already set through SessionKey skips the login, and the
                // permissions passed in are then not stored.
                if (String.IsNullOrEmpty(api.Session.SessionKey))
                {
                    api.Session.RequiredPermissions = permissions;
                    api.Session.Login();
                }
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
            }
        }
        public void LogOut()
        {
            try
            {
                // The Auth call comes first and the session's own Logout second; if ExpireSession
                // throws, Logout is skipped and the error is shown.
                api.Auth.ExpireSession();
                api.Session.Logout();
            }
            catch (Exception Ex)
            {
                Messages.ShowErrorForm(Ex);
            }
        }
    }
}
