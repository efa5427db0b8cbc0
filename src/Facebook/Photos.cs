/*
 * Uploads a photo file through the Facebook REST method facebook.photos.upload and reads the XML
 * reply into a photo object. Both public overloads feed one private helper that builds the request
 * parameters, and the shorter overload passes a uid of 0. Each level catches exceptions, shows an
 * error form and returns null, so callers see null rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace OBLARIA.Facebook
{
    public class Photos : RestBase
    {
        #region Constructor
        public Photos(FacebookSession session)
            : base(session)
        {
        }
        #endregion

        #region Methods
        public photo Upload(string aid, string caption, FileInfo data)
        {
            try
            {
                return Upload(aid, caption, data, 0);
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
                return null;
            }
        }
        public photo Upload(string aid, string caption, FileInfo data, long uid)
        {
            try
            {
                return Upload(aid, caption, data, uid, null, null, false, null, null);
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
                return null;
            }
        }
        #endregion

        #region Helpers
        private photo Upload(string aid, string caption, FileSystemInfo data, long uid, byte[] rawData, string contentType, bool isAsync, UploadCallback callback, object state)
        {
            try
            {
                // The method name is always sent, while aid, caption and uid go through
                // AddOptionalParameter.
                Dictionary<string, string> parameters = new Dictionary<string, string> { { "method", "facebook.photos.upload" } };
                Utilities.AddOptionalParameter(parameters, "aid", aid);
                Utilities.AddOptionalParameter(parameters, "caption", caption);
                Utilities.AddOptionalParameter(parameters, "uid", uid);

                // The public overloads always pass false here, so only the synchronous branch runs
                // from them; the asynchronous branch sends rawData and contentType to UploadFile
                // and returns null, with the result delivered later through the callback.
                if (isAsync)
                {
                    AsyncResult asyncResult = new AsyncResult(OnFacebookCallCompleted<photo>, new FacebookCallCompleted<photo>(callback.Invoke), state);
                    UploadFile(parameters, rawData, contentType, asyncResult);
                }
                else
                    return (photo)new XmlSerializer(typeof(photo)).Deserialize(new StringReader(this.ExecuteApiImageUpload(data, parameters)));
                return null;
            }
            catch (Exception ex)
            {
                OBLARIA.App_Code.Messages.ShowErrorForm(ex);
                return null;
            }
        }
        #endregion

        #region Delegates
        /// <summary>
        /// Receives an asynchronous upload's result: the photo, the caller's state object and any
        /// FacebookException.
        /// </summary>
        public delegate void UploadCallback(photo photo, object state, FacebookException e);
        #endregion

    }
}
