// Stand-in for the rest of the Facebook developer toolkit that src/Facebook/ is part of (Api, sessions,
// RestBase and helpers) and for Facebook's sign-in and REST server behind it. Nothing goes over the network:
// Login opens a session, a photo upload stores the file and its parameters (caption...) in an outbox folder
// ($FACEBOOK_OUTBOX, else $TMPDIR/outbox/facebook) and answers with the stored photo, ExpireSession and Logout end the session.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml.Linq;

namespace OBLARIA.Facebook
{
    public class FacebookException : Exception
    {
        public FacebookException(string message) : base(message) { }
    }

    public delegate void FacebookCallCompleted<T>(T result, object state, FacebookException e);

    public static class Enums
    {
        public enum ExtendedPermissions { read_stream, publish_stream }
    }

    public abstract class FacebookSession
    {
        public bool bCancel { get; set; }
        public string ApplicationKey { get; set; }
        public string SessionKey { get; set; }
        public List<Enums.ExtendedPermissions> RequiredPermissions { get; set; }

        public abstract void Login();
        public abstract void Logout();
    }

    public class DesktopSession : FacebookSession
    {
        public DesktopSession(string applicationKey, string sessionKey, string applicationSecret)
        {
            ApplicationKey = applicationKey;
            SessionKey = sessionKey;
        }

        public override void Login()
        {
            bCancel = false;
            SessionKey = Guid.NewGuid().ToString("N");
        }

        public override void Logout()
        {
            SessionKey = null;
        }
    }

    public class Api
    {
        public Api(FacebookSession session)
        {
            Session = session;
            Photos = new Photos(session);
            Auth = new Auth(session);
        }

        public FacebookSession Session { get; private set; }
        public Photos Photos { get; private set; }
        public Auth Auth { get; private set; }
    }

    public class Auth : RestBase
    {
        public Auth(FacebookSession session) : base(session) { }

        public bool ExpireSession()
        {
            Session.SessionKey = null;
            return true;
        }
    }

    public static class Utilities
    {
        public static void AddOptionalParameter(IDictionary<string, string> parameters, string key, string value)
        {
            if (!string.IsNullOrEmpty(value))
                parameters.Add(key, value);
        }

        public static void AddOptionalParameter(IDictionary<string, string> parameters, string key, long value)
        {
            if (value > 0)
                parameters.Add(key, value.ToString());
        }
    }

    public class AsyncResult : IAsyncResult
    {
        private readonly AsyncCallback callback;
        private readonly ManualResetEvent done = new ManualResetEvent(false);
        public readonly Delegate Completed;
        public FacebookException Error;

        public AsyncResult(AsyncCallback callback, Delegate completed, object state)
        {
            this.callback = callback;
            Completed = completed;
            AsyncState = state;
        }

        public object AsyncState { get; private set; }
        public WaitHandle AsyncWaitHandle { get { return done; } }
        public bool CompletedSynchronously { get { return true; } }
        public bool IsCompleted { get; private set; }

        public void Complete(FacebookException error)
        {
            Error = error;
            IsCompleted = true;
            done.Set();
            callback(this);
        }
    }

    public class RestBase
    {
        protected readonly FacebookSession Session;

        public RestBase(FacebookSession session)
        {
            Session = session;
        }

        /// <summary>Stores the upload in the outbox and answers as the server does: a photos_upload_response naming the stored photo.</summary>
        protected string ExecuteApiImageUpload(FileSystemInfo file, IDictionary<string, string> parameters)
        {
            string path = Store(parameters, File.ReadAllBytes(file.FullName), Path.GetExtension(file.Name));
            XNamespace ns = "http://api.facebook.com/1.0/";
            string caption;
            parameters.TryGetValue("caption", out caption);
            return new XElement(ns + "photos_upload_response", new XElement(ns + "pid", Path.GetFileNameWithoutExtension(path)), new XElement(ns + "src", path),
                new XElement(ns + "caption", caption ?? ""), new XElement(ns + "created", (long)(DateTime.UtcNow - DateHelper.BaseUTCDateTime).TotalSeconds)).ToString();
        }

        protected void UploadFile(IDictionary<string, string> parameters, byte[] data, string contentType, AsyncResult asyncResult)
        {
            FacebookException error = null;
            try
            {
                Store(parameters, data, contentType == "image/png" ? ".png" : ".jpg");
            }
            catch (FacebookException e)
            {
                error = e;
            }
            asyncResult.Complete(error);
        }

        /// <summary>
        /// In this stub the callback always gets default(T) as its result, which is null for
        /// reference types, and only the state and error are passed through; the toolkit's version
        /// hands over the result parsed from the server's reply.
        /// </summary>
        protected void OnFacebookCallCompleted<T>(IAsyncResult result)
        {
            AsyncResult r = (AsyncResult)result;
            ((FacebookCallCompleted<T>)r.Completed)(default(T), r.AsyncState, r.Error);
        }

        private string Store(IDictionary<string, string> parameters, byte[] data, string extension)
        {
            if (string.IsNullOrEmpty(Session.SessionKey))
                throw new FacebookException("No session: log in first.");
            string outbox = Environment.GetEnvironmentVariable("FACEBOOK_OUTBOX");
            if (string.IsNullOrEmpty(outbox))
                outbox = Path.Combine(Path.Combine(Path.GetTempPath(), "outbox"), "facebook");
            Directory.CreateDirectory(outbox);
            string path = Path.Combine(outbox, DateTime.Now.ToString("yyyyMMdd-HHmmss-ffffff"));
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> p in parameters)
                lines.Add(p.Key + ": " + p.Value);
            File.WriteAllBytes(path + extension, data);
            File.WriteAllLines(path + ".txt", lines.ToArray());
            return path + extension;
        }
    }
}
