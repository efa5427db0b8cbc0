using OBLARIA.Components;
using OBLARIA.Facebook;

namespace OBLARIA.Forms
{
    /// <summary>
    /// Carries everything a Facebook upload thread needs in one object, so the form and the view
    /// are reached through it.
    /// </summary>
    public class FacebookThreadData
    {
        public ViewControl cView;
        public FormFacebook formFacebook;
        public FacebookService facebookService;
        public string caption;
        public string pathImageFile;
        /// <summary>
        /// Volatile because one thread sets it and the upload thread polls it without a lock.
        /// </summary>
        public volatile bool bStopThread;

        public FacebookThreadData(FormFacebook _formFacebook, ViewControl _cView, FacebookService _facebookService,
            string _caption, string _pathImageFile)
        {
            formFacebook = _formFacebook;
            cView = _cView;
            facebookService = _facebookService;
            caption = _caption;
            pathImageFile = _pathImageFile;
        }
    }
}
