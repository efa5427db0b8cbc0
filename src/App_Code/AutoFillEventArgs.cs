using System;

namespace OBLARIA.App_Code
{
    /// <summary>
    /// Carries the photo folder that ViewControl.ContextClick auto-fills the page from.
    /// </summary>
    public class AutoFillEventArgs : EventArgs
    {
        public string path;

        public AutoFillEventArgs(string _path)
        {
            path = _path;
        }
    }
}
