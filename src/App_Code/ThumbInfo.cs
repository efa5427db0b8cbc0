using System.Drawing;

using Telerik.WinControls;
using Telerik.WinControls.Elements;

namespace OBLARIA.App_Code
{
    /// <summary>
    /// Fields marked volatile are read and written from more than one thread. rcThumbnail,
    /// imageSize and bGrayBackground are not volatile.
    /// </summary>
    public class ThumbInfo 
    {
        public volatile int imageState; //see ThumbImage States
        // imageState values, shared with ImageThumbStates: NONE waits for a thumbnail, NONE_IMAGE
        // failed to load, THUMBNAIL is built but not shown yet, IMAGE is shown.
        public const int NONE = 0;
        public const int NONE_IMAGE = 1;
        public const int THUMBNAIL = 2;
        public const int IMAGE = 3;

        public volatile Bitmap imageThumbnail; //Final projected image / base
        public volatile string name;
        public Size imageSize = new Size(); //original bitmap size
        public volatile ThumbImage parent;
        public volatile string path;

        public Rectangle rcThumbnail;
        public bool bGrayBackground;
    }
}
