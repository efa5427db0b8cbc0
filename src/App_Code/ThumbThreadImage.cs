using OBLARIA.UserControls;
using Microsoft.Win32.SafeHandles;
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;

namespace OBLARIA.App_Code
{
	public class ThumbThreadImage
	{
		#region Fields (9) 

        private readonly ThumbViewer cThumb = null;
        private bool bStretchThumb = false;
        private Size szTotalThumb = Size.Empty;
        private Thread thread = null;
        private long threadID = 0;
        private Size thumbSize = Size.Empty;
        private bool bWindows7 = false; 
        
        // These values are modified/read from different thread. No complex readonly types, so bool, int and GDI32 value types should be marked VOLATILE.
        private volatile bool bStartOver = false;
        private volatile bool bThreadAlive = false;
        private volatile ArrayList aThumbInfo = null;
        private volatile int end;
        private volatile int start;
        private volatile bool bStopThread = false;
        
        #endregion Fields 

        public ThumbThreadImage(ThumbViewer _cThumb, Size szThumb1, Size szTotalThumb1, long _threadID, ArrayList _aThumbInfo, bool _bStretchThumb)
        {
            // Set the reference of some data source
            aThumbInfo = _aThumbInfo;
            bStretchThumb = _bStretchThumb;
            // Set the thumbnail thread identifier
            threadID = _threadID;
            // Set reference to the UI support the thumnail thread
            cThumb = _cThumb;
            // Setting size of the thumbnail image size
            thumbSize = szThumb1;
            // Windows7 replaces thumbnail with low quality while small images are provided from file
            bWindows7 = Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor == 1;
            // Set total image size, even the tumbnail draw on the smaller region
            szTotalThumb = szTotalThumb1;
        }

		#region Properties (1) 

        public Size ThumbSize
        {
            get { return thumbSize; }
            set { thumbSize = value; }
        }

		#endregion Properties 

		#region Methods (4) 

        // Public Methods (3) 

        public void CreateThumbnail(int start1, int end1, bool bMultiThread)
        {
            try
            {
                // Set start over thread flag to begin with first element in collection
                bStartOver = true;
                start = start1;
                end = end1;
                // Check and exit if the thread is already alive and keep working on a collection
                if (bThreadAlive)
                    return;
                if (bMultiThread)
                {
                    // Using thread to process the thumbnails, time-consuming task avoiding freezing the user interface
                    // Once of other reason is: lock thumbnail source resource will not block the user interface
                    bThreadAlive = true;
                    thread = new Thread(DrawThumbnail);
                    thread.IsBackground = true;
                    thread.Start();
                }
                else
                    DrawThumbnail();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        public void DrawThumbnail()
        {
            try
            {

            // Return if the thread related ojbect is already disposed
            if (bStopThread)
                return;
            // Thumbnail loop, walk through all collection elements
            while (bStartOver)
            {
                // Set start over thread flag with false
                // Starting thread will use this flag to keep alive
                bStartOver = false;
                for (int i = start; i < end; i++)
                {
                    if (i >= aThumbInfo.Count)
                        break;
                    ThumbInfo info = (ThumbInfo)aThumbInfo[i];
                    // Once there is no need to process thumbnail break the thread
                    if (bStopThread)
                        return;
                    // Check whether the current element need thumbnail
                    if (info.imageState == ThumbInfo.NONE)
                    {
                        // No thumbnail, retrieve the original image
                        Image image;
                        bool oblaria = false;
                        try
                        {
                            // There are two different ways to get thumbnail image
                            // extension of oblaria indicate tha file of effects, use CoCreator deserializer
                            // For a different file type the image should retrieved directly
                            if (info.path.EndsWith("oblaria"))
                            {
                                using (FileStream file = File.OpenRead(info.path))
                                {
                                    BinaryFormatter serializer = new BinaryFormatter { Binder = new TemplateBinder() };
                                    BitmapStream bitmapStream = (BitmapStream)serializer.Deserialize(file);
                                    image = bitmapStream.Bitmap;
                                    bitmapStream.SetBitmap(null, false);
                                    bitmapStream.Dispose();
                                    oblaria = true;
                                }
                            }
                            else
                            {
                                // There are a lot of types file, .net support a lot of file types
                                image = Image.FromFile(info.path);
                            }
                        }
                        catch
                        {
                            // This rarely could happens, but just in case if any problem generated by thumbnail process
                            // Set file image type to the none
                            info.imageState = ThumbInfo.NONE_IMAGE;
                            // Return if the thread related ojbect is already disposed in the meantime
                            if (bStopThread)
                                return;
                            continue;
                        }
                        // Return if the thread related ojbect is already disposed in the meantime
                        if (StopThread(image))
                            return;
                        // Setup the target rectangle region for fitting thumbnail image
                        Size sizeImage;
                        if (bStretchThumb)
                            sizeImage = thumbSize;
                        else
                        {
                            sizeImage = image.Size;
                            if (image.Size.Width > thumbSize.Width || image.Size.Height > thumbSize.Height)
                            {
                                // Bigger images should be fit to provided thumbnail size
                                double aspectRatio = (double)(image.Size.Width) / (image.Size.Height);
                                if (aspectRatio > 1)
                                    sizeImage = new Size(thumbSize.Width, (int)((double)thumbSize.Width / image.Size.Width * image.Size.Height));
                                else if (aspectRatio < 1)
                                    sizeImage = new Size((int)((double)thumbSize.Height / image.Size.Height * image.Size.Width), thumbSize.Height);
                                else
                                    sizeImage = thumbSize;
                            }
                        }
                        // Minimal size of the image is 10 pixels
                        if (sizeImage.Width < 10)
                            sizeImage = new Size(10, sizeImage.Height);
                        if (sizeImage.Height < 10)
                            sizeImage = new Size(sizeImage.Width, 10);
                        // Set target rectangle for thumbnail image
                        info.rcThumbnail = new Rectangle((szTotalThumb.Width - sizeImage.Width) / 2,
                            (szTotalThumb.Width - sizeImage.Height) / 2, sizeImage.Width, sizeImage.Height);
                        Bitmap bmThumb;
                        try
                        {
                            // Window7 squizez small bitmap by using GetThumbnailImage
                            // The other side if using GetThumbnailImage, GDI+ crashes
                            if (bWindows7 || oblaria)
                            {
                                // Bitmap using same pixel format like the current screen
                                bmThumb = new Bitmap(info.rcThumbnail.Width, info.rcThumbnail.Height);
                                using (Graphics graphics = Graphics.FromImage(bmThumb))
                                {
                                    graphics.InterpolationMode = InterpolationMode.High;
                                    graphics.DrawImage(image, 0, 0, info.rcThumbnail.Width, info.rcThumbnail.Height);
                                }
                                info.imageThumbnail = bmThumb;
                            }
                            else
                            {
                                // Write thumbnail image to the thread related item
                                info.imageThumbnail = (Bitmap)image.GetThumbnailImage(
                                info.rcThumbnail.Width, info.rcThumbnail.Height, null, IntPtr.Zero);
                            }
                        }
                        catch
                        {
                            // Just in case file corrupted
                            if (image != null)
                                image.Dispose();
                            // This file is damaged
                            info.imageState = ThumbInfo.NONE_IMAGE;
                            continue;
                        }
                        // Draw lightgray border around the image
                        if (info.bGrayBackground)
                        {
                            Bitmap bitmap = new Bitmap(info.rcThumbnail.Width, info.rcThumbnail.Height);
                            Graphics g = Graphics.FromImage(bitmap);
                            Color lightGray = Color.FromArgb(230, 230, 230);
                            g.Clear(lightGray);
                            g.DrawImage(info.imageThumbnail, 0, 0, info.rcThumbnail.Width, info.rcThumbnail.Height);
                            Pen pen = new Pen(lightGray, 1);
                            g.DrawRectangle(pen, 0, 0, info.rcThumbnail.Width - 1, info.rcThumbnail.Height - 1);
                            pen.Dispose();
                            g.Dispose();
                            info.imageThumbnail.Dispose();
                            info.imageThumbnail = bitmap;
                        }
                        // Return if the thread related ojbect is already disposed in the meantime
                        if (StopThread(image))
                            return;
                        // Write original image sizes
                        if (bStretchThumb)
                            info.imageSize = thumbSize;
                        else
                            info.imageSize = image.Size;
                        // Dispose the original image
                        if (image != null)
                            image.Dispose();
                        // A thumbnail is provided nd need to be updated in the UI
                        info.imageState = ThumbInfo.THUMBNAIL;
                        // If there parent reference is set invalidate the UI
                        if (info.parent != null)
                            cThumb.InvalidateFromThread(info.parent, threadID);
                        // Return if the thread related ojbect is already disposed in the meantime
                        if (bStopThread)
                            return;
                        // Break if new start thread arrive from UI thread
                        if (bStartOver)
                            break;
                    }
                }
                // Return if the thread related ojbect is already disposed in the meantime
                if (bStopThread)
                    return;
                // Repeat the loop while the bStartOver flag is set again
                // bStartOver is set by public method CreateThumbnail
            }
            // Mark the flag as thread not alive
            bThreadAlive = false;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        public void StopThread()
        {
            // Set the flag to force thread to abort
            bStopThread = true;
        }

        // Private Methods (1) 
    
        private bool StopThread(Image image)
        {
            try
            {
                if (!bStopThread)
                    return false;
                // Dispose image this could happens at any time
                if (image != null)
                    image.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return true;
            }
        }

		#endregion Methods 
	}
}
