/*
 * Renders the bitmaps for the objects on a view's page and hands each result back to the view
 * through NewImageFromThread. Start runs the work either on a new background thread, which walks
 * the page's children from last to first, or directly on the UI thread, which walks them first to
 * last after waiting for any running thread to end. For each flagged object, GetObjectImages loads
 * its files, applies effects, scales, crops or tiles it into a device-sized bitmap, masks and
 * frames photos and builds a shadow; DrawEffectCache then builds an effect-cache image. The static
 * bStopThread flag, raised by StopGentle, is polled between steps by the StopThread overloads,
 * which dispose partial bitmaps and abandon the work. bStartOver makes a running pass rescan the
 * page when Start is called again meanwhile.
 */
using OBLARIA.Components;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace OBLARIA.App_Code
{
   public class ViewThreadImage
   {
      /// <summary>
      /// Fills the padded area in DrawImage when an object has no source bitmap to draw.
      /// </summary>
      private static readonly Brush brushGray = new SolidBrush(Color.FromArgb(255,230, 230, 230));

      /// <summary>
      /// Static so the static helpers, such as GetPhotoCache reading ScaleTransform, can reach the
      /// view; each constructor call overwrites it, so all instances share the last view given.
      /// </summary>
      private static ViewControl cView;
      /// <summary>
      /// Static so the static rendering helpers can poll it mid-object. StopGentle raises it;
      /// Start, StopThread(ViewPageObject) and the normal end of ImageThread clear it.
      /// </summary>
      private static bool bStopThread;

      /// <summary>
      /// Start raises this before each run and ImageThread clears it at the top of each pass, so a
      /// Start call arriving during a pass causes one more full pass instead of a second thread.
      /// </summary>
      private bool bStartOver;
      /// <summary>
      /// True from launching a background thread until it ends or is stopped; Start checks it so
      /// only one background thread runs, and StopGentle uses it to decide whether there is
      /// anything to stop.
      /// </summary>
      private bool bThreadAlive;
      private Thread thread;
      /// <summary>
      /// Chooses the loop direction and whether the global exception handlers are attached. A
      /// multi-thread Start sets it and only a synchronous Start clears it again.
      /// </summary>
      private bool bMultiThread;

      /// <summary>
      /// Creates the thread object without starting it; Start replaces it with a fresh thread for
      /// each background run.
      /// </summary>
      public ViewThreadImage(ViewControl _cView)
      {
         try
         {
            cView = _cView;
            thread = new Thread(new ParameterizedThreadStart(ImageThread));
            thread.IsBackground = true;
         }
         catch (Exception exc)
         {
            Messages.ShowErrorForm(exc);
         }
      }

      /// <summary>
      /// threadID receives the current tick count, which is passed to ImageThread and forwarded
      /// with every image to NewImageFromThread. Nothing happens when the view has no page.
      /// </summary>
      public void Start(bool _bMultiThread, ref long threadID)
      {
         try
         {
            if (cView.ePage == null)
               return;
            if (_bMultiThread)
               bMultiThread = true;
            bStartOver = true;
            bStopThread = false;

            if (_bMultiThread)
            {
               // A thread is already running: the raised bStartOver makes it rescan, and threadID
               // is left unchanged for the caller.
               if (bThreadAlive)
                  return;
               bThreadAlive = true;
               threadID = DateTime.Now.Ticks;
               thread = new Thread(new ParameterizedThreadStart(ImageThread));
               thread.IsBackground = true;
               thread.Start(threadID);
            }
            else
            {
               // The id is assigned before the control check, so the caller gets a new id even
               // when nothing is rendered.
               threadID = DateTime.Now.Ticks;
               if (cView.TopLevelControl == null)
                  return;
               Cursor oldCursor = cView.TopLevelControl.Cursor;
               cView.TopLevelControl.Cursor = Cursors.WaitCursor;
               // Waits for any background thread to finish, so it and this synchronous pass never
               // work on the same objects at once. The stopped thread resets bStopThread and
               // bStartOver itself, so the pass below still runs.
               StopGentle(true);
               bMultiThread = false;
               ImageThread(threadID);
               cView.TopLevelControl.Cursor = oldCursor;
            }
         }
         catch (Exception exc)
         {
            Messages.ShowErrorForm(exc);
         }
      }

      /// <summary>
      /// Returns false when no background thread is alive, or when waiting was asked but there is
      /// no top-level control (the stop flag is already raised then); otherwise true, and with
      /// bWait only after the thread has ended.
      /// </summary>
      public bool StopGentle(bool bWait)
      {
         try
         {
            if (bThreadAlive == false)
               return false;
            bStopThread = true;
            if (bWait)
            {
               if (cView.TopLevelControl == null)
                  return false;
               Cursor oldCursor = cView.TopLevelControl.Cursor;
               cView.TopLevelControl.Cursor = Cursors.WaitCursor;
               // The thread may be waiting in Invoke for this UI thread, so messages keep flowing.
               while (!thread.Join(10)) Application.DoEvents();
               cView.TopLevelControl.Cursor = oldCursor;
            }
            return true;
         }
         catch (Exception exc)
         {
            Messages.ShowErrorForm(exc);
            return false;
         }
      }

      /// <summary>
      /// obj must be a boxed long. The global exception handlers are attached only for background
      /// runs and are detached on every exit path.
      /// </summary>
      private void ImageThread(object obj)
      {
         try
         {
            if (bMultiThread)
            {
               AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
               Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            }

            long threadID = (long)obj;
            // Repeats the whole scan as long as Start raised bStartOver during the previous pass.
            while (bStartOver == true)
            {
               bStartOver = false;

               // Background runs go from the last child to the first, synchronous runs from the
               // first to the last; with three children that is 2,1,0 or 0,1,2. Both bounds are
               // tested and Count is re-read each time, so a list that shrinks below i also ends
               // the pass.
               for (int i = bMultiThread ? cView.ePage.Children.Count - 1 : 0;
                        i >= 0 && i < cView.ePage.Children.Count; )
               {
                  ViewPageObject eObject = (ViewPageObject)cView.ePage.Children[i];
                  // Shadows are skipped because they are rendered together with their owner; so
                  // are objects with nothing pending, an empty size or that are not visible.
                  if (eObject is ViewPageShadow ||
                      ((eObject.bRedrawMainImage == false && eObject.bGetEffectCache == false) ||
                       eObject.Size == Size.Empty || eObject.Visibility != Telerik.WinControls.ElementVisibility.Visible))
                  {
                     if (bMultiThread)
                        i--;
                     else
                        i++;
                     continue;
                  }

                  // The rectangle sits at the origin with the object's size, so the images
                  // produced are local to the object.
                  Rectangle rcInches = new Rectangle(Point.Empty, eObject.Size);
                  if (eObject.bRedrawMainImage == true)
                  {
                     // Cleared before rendering; StopThread(ViewPageObject) raises it again if the
                     // run is stopped, so the object is redone next time.
                     eObject.bRedrawMainImage = false;
                     ObjectImages images = GetObjectImages(eObject, rcInches, cView.ScaleWithoutZoom, true);
                     // On failure the effect cache request is dropped too, and continue keeps i
                     // unchanged: the same object is examined again, now with both flags false, so
                     // it is skipped and the loop advances.
                     if (images.exception != null)
                     {
                        eObject.bGetEffectCache = false;
                        eObject.DisposeStreamBitmaps();
                        continue;
                     }
                     // The main, photo-cache, mask and frame images go to the object; the shadow
                     // and its before-effect copy go to the object's shadow element.
                     cView.NewImageFromThread(eObject, images.bmMain, null, images.bmPhoto, images.bmMask,
                        images.bmFrame, rcInches, threadID);
                     if (images.bmShadow != null)
                        cView.NewImageFromThread(eObject.eShadow, images.bmShadow, images.bmBeforeEffectShadow, null, null, null, rcInches, threadID);
                  }

                  if (StopThread(eObject))
                     return;

                  // Second stage: renders the before-effect bitmap into the effect cache at
                  // ScaleTransform.
                  if (eObject.bGetEffectCache == true)
                  {
                     eObject.bGetEffectCache = false;
                     DrawEffectCache(eObject, rcInches, cView.ScaleTransform, threadID);
                  }

                  if (StopThread(eObject))
                     return;

                  // Stream bitmaps are freed once both stages for this object are done.
                  eObject.DisposeStreamBitmaps();
                  if (bMultiThread)
                     i--;
                  else
                     i++;
               }
            }

            // Normal end: flags return to the idle state Start expects.
            bStartOver = true;
            bStopThread = false;
            bThreadAlive = false;

            if (bMultiThread)
            {
               // A new delegate removes the earlier subscription because delegate removal matches
               // on target and method.
               AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
               Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
            }
         }
         catch (Exception exc)
         {
            bThreadAlive = false;  // since this is a thread, message boxes may fail
            if (bMultiThread)
            {
               AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
               Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
            }
            Program.ExceptionFunnel(exc, "");
         }
      }
      /// <summary>
      /// Detaches both handlers before reporting, so this instance reports through them at most
      /// once per subscription.
      /// </summary>
      private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
      {
         if (bMultiThread)
         {
            AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
         }
         Program.ExceptionFunnel((Exception)e.ExceptionObject, "Image Thread CurrentDomain_UnhandledException");
      }
      private void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
      {
         if (bMultiThread)
         {
            AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
         }
         Program.ExceptionFunnel(e.Exception, "Image Thread Application_ThreadException");
      }
      /// <summary>
      /// When a stop is requested, detaches the handlers, frees the object's stream bitmaps, marks
      /// it for a full redraw and resets the flags, then returns true so ImageThread returns. If
      /// its own cleanup throws it still returns true so the thread exits.
      /// </summary>
      private bool StopThread(ViewPageObject eObject)
      {
         try
         {
            if (bStopThread == false)
               return false;
            if (bMultiThread)
            {
               AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
               Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
            }
            eObject.DisposeStreamBitmaps();
            eObject.bRedrawMainImage = true;
            bStartOver = true;
            bStopThread = false;
            bThreadAlive = false;
            return true;
         }
         catch (Exception exc)
         {
            Program.ExceptionFunnel(exc, "");
            return true;
         }
      }

      /// <summary>
      /// Returns false if the check itself throws, so rendering continues.
      /// </summary>
      private static bool StopThread(ref Bitmap bm)
      {
         try
         {
            return StopThread(ref bm, null);
         }
         catch (Exception exc)
         {
            Program.ExceptionFunnel(exc, "");
            return false;
         }
      }
      /// <summary>
      /// Disposes the bitmap and graphics when a stop is requested; bm is passed by ref, so the
      /// caller's variable becomes null and later null checks in the caller skip it.
      /// </summary>
      private static bool StopThread(ref Bitmap bm, Graphics g)
      {
         try
         {
            if (bStopThread == false)
               return false;
            if (bm != null)
            {
               bm.Dispose();
               bm = null;
            }
            if (g != null)
               g.Dispose();
            return true;
         }
         catch (Exception exc)
         {
            Program.ExceptionFunnel(exc, "");
            return false;
         }
      }

      /// <summary>
      /// Used for screen output, where the view zoom applies and photo cache, mask, frame and
      /// before-effect shadow are kept, and for other output at zoom 1, where only the main image
      /// and a recoloured shadow remain. A stop returns the partly filled result; an error returns
      /// a cleared result with exception set.
      /// </summary>
      public static ObjectImages GetObjectImages(ViewPageObject eObject, Rectangle rcInches, SizeF scale, bool bScreenOutput)
      {
         ObjectImages images = new ObjectImages();
         Bitmap bmMain = null;
         Graphics gBuffer = null;
         try
         {
            // Pixel cap for the rendered image, passed to text rendering and to
            // AdjustMaxBitmapSize.
            Size sizeMax = new Size(3000, 3000);

            float zoom;
            if (bScreenOutput)
               zoom = eObject.cView.zoom;
            else
               zoom = 1.0f;
            // For example a scale of 96×96 with zoom 1.5 gives 144×144.
            SizeF scaleWithZoom = new SizeF(scale.Width * zoom, scale.Height * zoom);

            if (eObject is ViewPageText)
            {
               // Text renders its own stream at the target scale and zoom; a failure is thrown so
               // the catch records it in the result.
               if (DrawLabel.GetTextStream((ViewPageText)eObject, rcInches, scale, zoom, sizeMax, 0) == false)
                  throw new Exception("DrawLabel.GetTextStream");
            }
            else
            {
               // Other objects load any missing main, frame and mask files, then the frame's
               // padding data.
               LoadStreamFiles(eObject);
               if (bStopThread)
                  return images;
               LoadFrameFiles(eObject);
            }

            if (bStopThread)
               return images;

            bmMain = GetMainBitmap(eObject, false);
            if (StopThread(ref bmMain))
               return images;

            // The rendered text bitmap is handed over as is; nulling the local keeps the later
            // disposal from freeing the returned image.
            if (eObject is ViewPageText && ((ViewPageText)eObject).bFontMissing == false)  // Fits exactly, no cropping or streching
            {
               images.bmMain = bmMain;
               bmMain = null;
            }
            else  // need to be cropped to fit size, or completely missing
            {
               // Shrinks the scale if the result would exceed the cap, then allocates the target
               // at the resulting pixel size.
               AdjustMaxBitmapSize(rcInches, sizeMax, ref scaleWithZoom);
               Rectangle rcFinal = InchesToDevice(rcInches, scaleWithZoom);
               images.bmMain = BitmapSafe.New(rcFinal.Width, rcFinal.Height, PixelFormat.Format32bppArgb, true);
               gBuffer = Graphics.FromImage(images.bmMain);
               gBuffer.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
               DrawImage(eObject, gBuffer, rcInches, scaleWithZoom, bmMain);
               if (StopThread(ref bmMain, gBuffer))
                  return images;

               // Order matters: the photo cache is made from the unmasked source, the mask is
               // written into the alpha of the composed image, and only then is the frame drawn
               // over it, so the frame itself is not masked.
               if (eObject is ViewPagePhoto)
               {
                  ViewPagePhoto ePhoto = (ViewPagePhoto)eObject;
                  if (bScreenOutput)
                     images.bmPhoto = GetPhotoCache(ePhoto, bmMain, rcInches);
                  if (StopThread(ref bmMain, gBuffer))
                     return images;
                  images.bmMask = ApplyMask(ePhoto, images.bmMain);
                  if (StopThread(ref bmMain, gBuffer))
                     return images;
                  images.bmFrame = AddFrame(ePhoto, gBuffer, rcFinal);
               }
               // The composed image no longer needs the source bitmap, so it is released here.
               gBuffer.Dispose();
               if (bmMain != null)
                  bmMain.Dispose();
            }

            if (StopThread(ref bmMain))
               return images;

            // The shadow is built from the finished main image, including mask and frame for
            // photos.
            ViewPageShadow.CreateShadowImage(eObject, images.bmMain, ref images.bmShadow, ref images.bmBeforeEffectShadow);

            if (StopThread(ref bmMain))
               return images;

            // Outside screen output the extra images are released and the shadow takes the shadow
            // element's colour.
            if (bScreenOutput == false)
            {
               if (images.bmMask != null)
                  images.bmMask.Dispose();
               if (images.bmFrame != null)
                  images.bmFrame.Dispose();
               if (images.bmBeforeEffectShadow != null)
                  images.bmBeforeEffectShadow.Dispose();
               if (images.bmShadow != null)
                  ViewPageShadow.ChangeShadowColor(images.bmShadow, eObject.eShadow.color);
            }
            return images;
         }
         catch (Exception exc)
         {
            // Frees intermediates, clears any partial output and records the exception for the
            // caller to check.
            if (bmMain != null)
               bmMain.Dispose();
            if (gBuffer != null)
               gBuffer.Dispose();
            images.Clear();
            images.exception = exc;

            // Clean up memory
            GC.Collect();
            GC.WaitForPendingFinalizers();

            // Return result
            return images;
         }
      }
      /// <summary>
      /// Leaves the scale unchanged when the device size fits. Otherwise, with a 10×5 rectangle at
      /// scale 400 (4000×2000 device), if AdjustAspectRatio returns 3000×1500 the new scale is
      /// 3000/10 = 300 by 1500/5 = 300.
      /// </summary>
      private static void AdjustMaxBitmapSize(Rectangle rcInches, Size sizeMax, ref SizeF scaleWithZoom)
      {
         Size rcDevice = InchesToDevice(rcInches, scaleWithZoom).Size;
         if (rcDevice.Width > sizeMax.Width || rcDevice.Height > sizeMax.Height)
         {
            SizeF size = ViewSupport.AdjustAspectRatio(rcDevice, sizeMax);
            scaleWithZoom = new SizeF(size.Width / (float)rcInches.Width, size.Height / (float)rcInches.Height);
         }
      }
      /// <summary>
      /// With effects, returns either the processed bitmap or, for bGetBeforeEffect, the
      /// before-effect bitmap; a background whose effects changed its tiles has its cached tile
      /// cleared so TileImage rebuilds it. Without an effect result it takes the stream's own
      /// bitmap and detaches it from the stream, so the callers dispose it. Errors return null.
      /// </summary>
      private static Bitmap GetMainBitmap(ViewPageObject eObject, bool bGetBeforeEffect)
      {
         try
         {
            if (eObject.StreamMain == null)
               return null;
            // Create final image
            Bitmap bmMain = null;
            bool bModifyBitmapTiles;
            if (eObject.aEffects != null)
            {
               if (bGetBeforeEffect)
               {
                  bModifyBitmapTiles = eObject.aEffects.ProcessEffects(eObject.StreamMain);
                  bmMain = eObject.aEffects.GetBeforeBitmap(eObject.StreamMain);
               }
               else
                  bModifyBitmapTiles = eObject.aEffects.ProcessEffects(eObject.StreamMain, ref bmMain);
               if (bModifyBitmapTiles && eObject is ViewPageBackground)
                  ((ViewPageBackground)eObject).SetBitmapTile(null, true);
            }
            if (StopThread(ref bmMain))
               return null;
            if (bmMain == null)
            {
               bmMain = eObject.StreamMain.Bitmap;
               eObject.StreamMain.SetBitmap(null, false);
            }
            return bmMain;
         }
         catch (Exception exc)
         {
            Program.ExceptionFunnel(exc, "");
            return null;
         }
      }
      /// <summary>
      /// Loads only streams that are missing and have a non-empty path. A file that cannot be
      /// opened has its path cleared so it is not tried again; a background then falls back to the
      /// built-in default picture.
      /// </summary>
      private static void LoadStreamFiles(ViewPageObject eObject)
      {
         try
         {
            if (eObject.StreamMain == null && eObject.pathMain.Length > 0)
            {
               BitmapStream bsAux = new BitmapStream(eObject.pathMain, false);
               if (bsAux.IsStreamNull())// File does not exist anymore, Background will revert to default picture.
               {
                  eObject.pathMain = "";
                  if (eObject is ViewPageBackground)
                     eObject.SetStreamMain(new BitmapStream(OBLARIA.Properties.Resources.defaultBackground, false), false, false);
               }
               else
                  eObject.SetStreamMain(bsAux, false, false);
            }
            if (eObject is ViewPagePhoto == false)
               return;
            ViewPagePhoto ePhoto = (ViewPagePhoto)eObject;
            if (ePhoto.StreamFrame == null && ePhoto.pathFrame.Length > 0)
            {
               BitmapStream bsAux = new BitmapStream(ePhoto.pathFrame, false);
               if (bsAux.IsStreamNull())
                  ePhoto.pathFrame = "";
               else
                  ePhoto.SetStreamFrame(bsAux, false, false);
            }
            if (ePhoto.StreamMask == null && ePhoto.pathMask.Length > 0)
            {
               BitmapStream bsAux = new BitmapStream(ePhoto.pathMask, false);
               if (bsAux.IsStreamNull())
                  ePhoto.pathMask = "";
               else
                  ePhoto.SetStreamMask(bsAux, false, false);
            }
         }
         catch (Exception exc)
         {
            Program.ExceptionFunnel(exc, "");
         }
      }
      /// <summary>
      /// Photos get a scaled photo cache; other objects are drawn into a device-sized bitmap at the
      /// given scale. For a background the cached tile is detached during drawing, so TileImage
      /// builds a tile from the before-effect bitmap, and the original tile is restored afterwards.
      /// Errors are rethrown with only their message and end the run in ImageThread's catch.
      /// </summary>
      private void DrawEffectCache(ViewPageObject eObject, Rectangle rcInches, SizeF scale, long id)
      {
         Bitmap bmMain = null;
         Bitmap bmEffectCache;
         Graphics gBuffer = null;
         try
         {
            Rectangle rcDevice = InchesToDevice(rcInches, scale);
            bmMain = GetMainBitmap(eObject, true);
            if (bStopThread == true)
               return;

            if (eObject is ViewPagePhoto)
               bmEffectCache = GetPhotoCache((ViewPagePhoto)eObject, bmMain, rcInches);
            else
            {
               bmEffectCache = BitmapSafe.New(rcDevice.Width, rcDevice.Height, PixelFormat.Format32bppArgb, true);
               gBuffer = Graphics.FromImage(bmEffectCache);
               gBuffer.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
               Bitmap bmAux = null;
               if (eObject is ViewPageBackground)
               {
                  bmAux = ((ViewPageBackground)eObject).BitmapTile;
                  ((ViewPageBackground)eObject).SetBitmapTile(null, false);
               }
               DrawImage(eObject, gBuffer, rcInches, scale, bmMain);
               if (eObject is ViewPageBackground)
               {
                  ((ViewPageBackground)eObject).SetBitmapTile(bmAux, true);
               }
               gBuffer.Dispose();
            }
            if (bmMain != null)
               bmMain.Dispose();
            if (bStopThread == true)
               return;

            // The cache image goes in the second bitmap slot with the other slots null.
            cView.NewImageFromThread(eObject, null, bmEffectCache, null, null, null, rcInches, id);
         }
         catch (Exception exc)
         {
            if (bmMain != null)
               bmMain.Dispose();
            if (gBuffer != null)
               gBuffer.Dispose();
            throw new Exception(exc.Message);
         }
      }
      /// <summary>
      /// A null source fills the padded area gray. Backgrounds tile, center-crop or stretch by
      /// their layout; clipart and text stretch; photos crop. Other object types draw nothing.
      /// </summary>
      private static void DrawImage(ViewPageObject eObject, Graphics g, Rectangle rcInches, SizeF scale, Bitmap bmSource)
      {
         RectangleF rcDevice = (RectangleF)InchesToDevice(rcInches, scale);
         if (StopThread(ref bmSource))
            return;
         RectangleF pad = ViewPagePhoto.GetPaddedRectangle(eObject, rcDevice);
         if (bmSource == null)
         {
            g.FillRectangle(brushGray, pad);
            return;
         }
         if (StopThread(ref bmSource))
            return;

         if (eObject is ViewPageBackground)
         {
            ViewPageBackground eBackground = (ViewPageBackground)eObject;
            if (eBackground.layout == ViewPageBackground.Layout.Tile)
               TileImage(g, eBackground, rcInches, scale, bmSource);
            else if (eBackground.layout == ViewPageBackground.Layout.CenterCrop)
               CropImage(g, eObject, rcInches, scale, bmSource);
            else
               StretchImage(g, bmSource, rcDevice);
         }
         else if (eObject is ViewPageClipart)
         {
            StretchImage(g, bmSource, rcDevice);
         }
         else if (eObject is ViewPagePhoto)
         {
            CropImage(g, eObject, rcInches, scale, bmSource);
         }
         else if (eObject is ViewPageText)
         {
            StretchImage(g, bmSource, rcDevice);
         }
      }
      private static void StretchImage(Graphics g, Bitmap bmSource, RectangleF rcDevice)
      {
         g.DrawImage(bmSource, rcDevice);
      }
      /// <summary>
      /// The padded area is found in inches and the crop area in source pixels; if the crop reaches
      /// outside the bitmap the area is first filled black so uncovered parts show black rather
      /// than transparent. rcSourceMax starts at the origin, so its Height equals its Bottom.
      /// </summary>
      private static void CropImage(Graphics g, ViewPageObject eObject, Rectangle rcInches, SizeF scale,
         Bitmap bmSource)
      {
         RectangleF rcSourceMax = new Rectangle(0, 0, bmSource.Width, bmSource.Height);
         RectangleF rcPad = ViewPagePhoto.GetPaddedRectangle(eObject, rcInches);
         RectangleF rcSource = ViewPagePhoto.GetCropRectangle(eObject, rcSourceMax, rcPad);
         rcPad = InchesToDevice(rcPad, scale);
         if (rcSource.X < rcSourceMax.X || rcSource.Y < rcSourceMax.Y ||
             rcSource.Right > rcSourceMax.Right || rcSource.Bottom > rcSourceMax.Height)
            g.FillRectangle(Brushes.Black, rcPad);
         g.DrawImage(bmSource, rcPad, rcSource, GraphicsUnit.Pixel);
      }
      /// <summary>
      /// The cache is never larger than the source: if the transform at ScaleTransform is wider or
      /// taller, the source size is used, so a 2000×1500 source with a 2400×1800 transform gives a
      /// 2000×1500 cache.
      /// </summary>
      private static Bitmap GetPhotoCache(ViewPagePhoto ePhoto, Bitmap bmSource, Rectangle rcInches)
      {
         Bitmap bitmap = null;
         Graphics graphics = null;
         try
         {
            if (bmSource == null)
               return null;
            if (StopThread(ref bmSource))
               return null;
            Rectangle rcSource = new Rectangle(0, 0, bmSource.Width, bmSource.Height);
            RectangleF pad = ViewPagePhoto.GetPaddedRectangle(ePhoto, rcInches);
            RectangleF rcTransform = ViewPagePhoto.GetPhotoCacheSize(ePhoto, rcSource, pad);
            rcTransform = InchesToDevice(rcTransform, cView.ScaleTransform);
            if (rcTransform.Width > bmSource.Width || rcTransform.Height > bmSource.Height)
               rcTransform = new RectangleF(PointF.Empty, bmSource.Size);
            bitmap = BitmapSafe.New((int)rcTransform.Width, (int)rcTransform.Height, PixelFormat.Format32bppArgb, true);
            graphics = Graphics.FromImage(bitmap);
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            graphics.DrawImage(bmSource, rcTransform);
            graphics.Dispose();
            return bitmap;
         }
         catch (Exception exc)
         {
            if(graphics != null)
               graphics.Dispose();
            if(bitmap != null)
               bitmap.Dispose();
            throw new Exception(exc.Message);
         }
      }
      /// <summary>
      /// The frame is stretched to rcFinal in its own bitmap, drawn onto the composed image through
      /// g and also returned separately; null when the photo has no frame.
      /// </summary>
      private static Bitmap AddFrame(ViewPagePhoto ePhoto, Graphics g, Rectangle rcFinal)
      {
         Bitmap bitmap = null;
         Graphics graphics = null;
         try
         {
            if (ePhoto.StreamFrame == null)
               return null;
            bitmap = BitmapSafe.New(rcFinal.Width, rcFinal.Height, PixelFormat.Format32bppArgb, true);
            graphics = Graphics.FromImage(bitmap);
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            graphics.DrawImage(ePhoto.StreamFrame.Bitmap, rcFinal);
            graphics.Dispose();
            g.DrawImage(bitmap, rcFinal);
            return bitmap;
         }
         catch (Exception exc)
         {
            if (bitmap != null)
               bitmap.Dispose();
            if (graphics != null)
               graphics.Dispose();
            throw new Exception(exc.Message);
         }
      }
      /// <summary>
      /// The mask is stretched to the destination size, then its first byte per pixel, blue in
      /// 32bpp ARGB memory order, becomes alpha. The destination must be 32 bits per pixel, as
      /// GetObjectImages creates it. Returns the stretched mask, or null when there is none.
      /// </summary>
      private static unsafe Bitmap ApplyMask(ViewPagePhoto ePhoto, Bitmap bmDest)
      {
         Bitmap bmMaskBitmap = null;
         Graphics gBuffer = null;
         try
         {
            if (ePhoto.StreamMask == null)
               return null;

            Rectangle rc = new Rectangle(0, 0, bmDest.Width, bmDest.Height);
            bmMaskBitmap = BitmapSafe.New(rc.Width, rc.Height, PixelFormat.Format32bppArgb, true);
            gBuffer = Graphics.FromImage(bmMaskBitmap);
            gBuffer.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            gBuffer.DrawImage(ePhoto.StreamMask.Bitmap, rc);
            gBuffer.Dispose();
            BitmapData bmdDest = bmDest.LockBits(rc, ImageLockMode.ReadWrite, bmDest.PixelFormat);
            BitmapData bmdMask = bmMaskBitmap.LockBits(rc, ImageLockMode.ReadOnly, bmMaskBitmap.PixelFormat);
            // With source alpha the two are multiplied: mask 128 on alpha 128 gives 128/255 ×
            // 128/255 × 255 ≈ 64; on alpha 255 it stays 128.
            if (ePhoto.StreamMain != null && ePhoto.StreamMain.bHasAlpha == true) // multiply masks with alphas if they exist, usually PNG
            {
               for (int y = 0; y < bmMaskBitmap.Height; ++y)
               {
                  byte* pPixelDest = (byte*)bmdDest.Scan0.ToPointer() + y * bmdDest.Stride;
                  byte* pPixelMask = (byte*)bmdMask.Scan0.ToPointer() + y * bmdMask.Stride;
                  for (int x = 0; x < bmMaskBitmap.Width; ++x)
                  {
                     *(pPixelDest + x * 4 + 3) = (byte)(*(pPixelMask + x * 4) / 255f * ((*(pPixelDest + x * 4 + 3)) / 255f) * 255);
                  }
               }
            }
            else  // else just copy the mask to the alpha channel
            {
               for (int y = 0; y < bmMaskBitmap.Height; ++y)
               {
                  byte* pPixelDest = (byte*)bmdDest.Scan0.ToPointer() + y * bmdDest.Stride;
                  byte* pPixelMask = (byte*)bmdMask.Scan0.ToPointer() + y * bmdMask.Stride;
                  for (int x = 0; x < bmMaskBitmap.Width; ++x)
                  {
                     *(pPixelDest + x * 4 + 3) = *(pPixelMask + x * 4);
                  }
               }
            }
            bmDest.UnlockBits(bmdDest);
            bmMaskBitmap.UnlockBits(bmdMask);
            return bmMaskBitmap;
         }
         catch (Exception exc)
         {
            if(bmMaskBitmap != null)
               bmMaskBitmap.Dispose();
            if(gBuffer != null)
               gBuffer.Dispose();
            throw new Exception(exc.Message);
         }
      }
      /// <summary>
      /// The tile is the source plus a 10% strip wrapped from its own opposite edges: a 1000×800
      /// source gives a 1100×880 tile with copies at (0,0), (1000,0), (1000,800) and (0,800),
      /// mostly clipped. Drawing tiles one tile width apart lets that strip overlap the next tile
      /// and hide the seams. The tile is built once and kept on the background.
      /// </summary>
      private static void TileImage(Graphics g, ViewPageBackground eBackground, Rectangle rcInches, SizeF scale, Bitmap bmSource)
      {
         Bitmap bmTileTemp = null;
         Bitmap bmDestTemp = null;
         Graphics gSourceTemp = null;
         Graphics gDestTemp = null;
         try
         {
            float margin = 1.1f;
            if (eBackground.BitmapTile == null)
            {
               Rectangle rcSource = new Rectangle(0, 0, bmSource.Width, bmSource.Height);
               Rectangle rc = rcSource;

               // Copy 4 copies of the image to temporary bitmap
               bmTileTemp = BitmapSafe.New((int)(rc.Width * margin), (int)(rc.Height * margin), PixelFormat.Format32bppArgb, true);
               gSourceTemp = Graphics.FromImage(bmTileTemp);
               gSourceTemp.DrawImage(bmSource, rc, rcSource, GraphicsUnit.Pixel);
               rc.Offset(rc.Width, 0);
               gSourceTemp.DrawImage(bmSource, rc, rcSource, GraphicsUnit.Pixel);
               rc.Offset(0, rc.Height);
               gSourceTemp.DrawImage(bmSource, rc, rcSource, GraphicsUnit.Pixel);
               rc.Offset(-rc.Width, 0);
               gSourceTemp.DrawImage(bmSource, rc, rcSource, GraphicsUnit.Pixel);
               gSourceTemp.Dispose();
               eBackground.SetBitmapTile(bmTileTemp, true);
            }
            if (eBackground.BitmapTile == null)
               return;
            // Create a temporary bitmap with the image resized as required
            float resizeFactor = (eBackground.tileIndex + 5) / 5f;
            SizeF sizeF = new SizeF((float)rcInches.Width / resizeFactor, (float)rcInches.Height / resizeFactor);
            sizeF = ViewSupport.AdjustAspectRatio(bmSource.Size, sizeF);
            // Device size of one tile including the overlap margin, rounded to whole pixels.
            Size sizeBitmapTemp = Size.Round(InchesToDevice(new SizeF(sizeF.Width * margin, sizeF.Height * margin), scale));

            // Copy the 4 tiles to a temporary bitmap scalling it to the required size
            bmDestTemp = BitmapSafe.New(sizeBitmapTemp.Width, sizeBitmapTemp.Height, PixelFormat.Format32bppArgb, true);
            gDestTemp = Graphics.FromImage(bmDestTemp);
            gDestTemp.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;// get rid of horizontal and vertical lines joining tiles
            Rectangle rcBuffer = new Rectangle(Point.Empty, sizeBitmapTemp);//joins perfectly
            gDestTemp.DrawImage(eBackground.BitmapTile, rcBuffer);
            gDestTemp.Dispose();

            // Copy the temporary bitmap to fill the background
            PointF pointF = new Point(0, 0);
            // Steps across in tile widths and wraps to the next row after passing the right edge,
            // stopping once a row starts below the bottom; the do-while draws at least one tile.
            do
            {
               g.DrawImageUnscaled(bmDestTemp, Point.Round(InchesToDevice(pointF, scale)));
               pointF.X += sizeF.Width;
               if (pointF.X > eBackground.Bounds.Right)
               {
                  pointF.X = 0;
                  pointF.Y += sizeF.Height;
               }
            } while (pointF.Y <= eBackground.Bounds.Bottom);
            bmDestTemp.Dispose();
         }
         catch (Exception exc)
         {
            if (bmTileTemp != null)
               bmTileTemp.Dispose();
            if (bmDestTemp != null)
               bmDestTemp.Dispose();
            if (gSourceTemp != null)
               gSourceTemp.Dispose();
            if (gDestTemp != null)
               gDestTemp.Dispose();
            throw new Exception(exc.Message);
         }
      }
      /// <summary>
      /// Runs only for photos with a frame loaded and no padding yet; padFactor is created first so
      /// this is not repeated. The frame path up to its last "png" gets "jpg" for the mask and
      /// "frm" for the padding file, so "a/b.png" gives "a/b.jpg" and "a/b.frm".
      /// </summary>
      private static void LoadFrameFiles(ViewPageObject eObject)
      {
         try
         {
            if (eObject is ViewPagePhoto == false)
               return;
            ViewPagePhoto ePhoto = (ViewPagePhoto)eObject;
            if (ePhoto.padFactor == null && ePhoto.StreamFrame != null)
            {
               string pathframe;
               ePhoto.padFactor = new PaddingFactor();
               int location = ePhoto.pathFrame.LastIndexOf("png", StringComparison.OrdinalIgnoreCase);
               if (location >= 0)// if mask exists for frame
               {
                  pathframe = ePhoto.pathFrame.Substring(0, location);
                  pathframe += "jpg";
                  BitmapStream bsAux = new BitmapStream(pathframe, false);
                  if (bsAux.IsStreamNull() == false)
                  {
                     ePhoto.SetStreamMask(bsAux, false, false);
                     ePhoto.pathMask = pathframe;
                  }
               }
               if (location < 0)
                  return;
               pathframe = ePhoto.pathFrame.Substring(0, location);
               pathframe += "frm";
               try
               {
                  // The first Margin or Border element with at least one parsed Left, Top, Right
                  // or Bottom attribute sets the padding and ends the read; unparsed attributes
                  // stay 0. Margin values are taken as fractions; Border values are pixels divided
                  // by the frame size, so Left=50 on a 500-pixel-wide frame gives 0.1. Any read
                  // error leaves the default padding.
                  XmlReader reader = XmlReader.Create(pathframe);
                  while (reader.Read())
                  {
                     if (reader.Name == "Margin")
                     {
                        bool bHasMargin = false;
                        double marginLeft = 0;
                        double marginTop = 0;
                        double marginRight = 0;
                        double marginBottom = 0;
                        for (int i = 0; i < reader.AttributeCount; ++i)
                        {
                           reader.MoveToAttribute(i);
                           if (reader.Name == "Left" && double.TryParse(reader.Value,
                              System.Globalization.NumberStyles.AllowLeadingWhite |
                              System.Globalization.NumberStyles.AllowTrailingWhite |
                              System.Globalization.NumberStyles.AllowLeadingSign |
                              System.Globalization.NumberStyles.AllowDecimalPoint |
                              System.Globalization.NumberStyles.AllowThousands |
                              System.Globalization.NumberStyles.AllowExponent,
                              Program.cultureUS, out marginLeft))
                           {
                              bHasMargin = true;
                           }
                           else if (reader.Name == "Top" && double.TryParse(reader.Value,
                              System.Globalization.NumberStyles.AllowLeadingWhite |
                              System.Globalization.NumberStyles.AllowTrailingWhite |
                              System.Globalization.NumberStyles.AllowLeadingSign |
                              System.Globalization.NumberStyles.AllowDecimalPoint |
                              System.Globalization.NumberStyles.AllowThousands |
                              System.Globalization.NumberStyles.AllowExponent,
                              Program.cultureUS, out marginTop))
                           {
                              bHasMargin = true;
                           }
                           else if (reader.Name == "Right" && double.TryParse(reader.Value,
                              System.Globalization.NumberStyles.AllowLeadingWhite |
                              System.Globalization.NumberStyles.AllowTrailingWhite |
                              System.Globalization.NumberStyles.AllowLeadingSign |
                              System.Globalization.NumberStyles.AllowDecimalPoint |
                              System.Globalization.NumberStyles.AllowThousands |
                              System.Globalization.NumberStyles.AllowExponent,
                              Program.cultureUS, out marginRight))
                           {
                              bHasMargin = true;
                           }
                           else if (reader.Name == "Bottom" && double.TryParse(reader.Value,
                              System.Globalization.NumberStyles.AllowLeadingWhite |
                              System.Globalization.NumberStyles.AllowTrailingWhite |
                              System.Globalization.NumberStyles.AllowLeadingSign |
                              System.Globalization.NumberStyles.AllowDecimalPoint |
                              System.Globalization.NumberStyles.AllowThousands |
                              System.Globalization.NumberStyles.AllowExponent,
                              Program.cultureUS, out marginBottom))
                           {
                              bHasMargin = true;
                           }
                        }
                        if (bHasMargin)
                        {
                           ePhoto.padFactor.Left = (float)marginLeft;
                           ePhoto.padFactor.Top = (float)marginTop;
                           ePhoto.padFactor.Right = (float)marginRight;
                           ePhoto.padFactor.Bottom = (float)marginBottom;
                           break;
                        }
                     }
                     if (reader.Name == "Border")
                     {
                        Bitmap bmAux = ePhoto.StreamFrame.Bitmap;
                        bool bHasMargin = false;
                        int marginLeft = 0, marginTop = 0, marginRight = 0, marginBottom = 0;
                        for (int i = 0; i < reader.AttributeCount; ++i)
                        {
                           reader.MoveToAttribute(i);
                           if (reader.Name == "Left" && int.TryParse(reader.Value,
                              System.Globalization.NumberStyles.Integer, Program.cultureUS, out marginLeft))
                           {
                              bHasMargin = true;
                           }
                           else if (reader.Name == "Top" && int.TryParse(reader.Value,
                              System.Globalization.NumberStyles.Integer, Program.cultureUS, out marginTop))
                           {
                              bHasMargin = true;
                           }
                           else if (reader.Name == "Right" && int.TryParse(reader.Value,
                              System.Globalization.NumberStyles.Integer, Program.cultureUS, out marginRight))
                           {
                              bHasMargin = true;
                           }
                           else if (reader.Name == "Bottom" && int.TryParse(reader.Value,
                              System.Globalization.NumberStyles.Integer, Program.cultureUS, out marginBottom))
                           {
                              bHasMargin = true;
                           }
                        }
                        if (bHasMargin)
                        {
                           ePhoto.padFactor.Left = (float)marginLeft / ePhoto.StreamFrame.Width;
                           ePhoto.padFactor.Top = (float)marginTop / ePhoto.StreamFrame.Height;
                           ePhoto.padFactor.Right = (float)marginRight / ePhoto.StreamFrame.Width;
                           ePhoto.padFactor.Bottom = (float)marginBottom / ePhoto.StreamFrame.Height;
                           break;
                        }
                        
                     }
                  }
                  reader.Close();
               }
               catch
               {
               }
            }
         }
         catch (Exception exc)
         {
            Program.ExceptionFunnel(exc, "");
         }
      }
      /// <summary>
      /// Multiplies position and size by the scale and rounds: (0,0,8,10) at scale 96 gives
      /// (0,0,768,960). Errors return an empty rectangle.
      /// </summary>
      private static Rectangle InchesToDevice(Rectangle rcThumb, SizeF scale)
      {
         try
         {
            RectangleF rcFinal = rcThumb;
            rcFinal.X = (float)(rcFinal.X * scale.Width);
            rcFinal.Y = (float)(rcFinal.Y * scale.Height);
            rcFinal.Width = (float)(rcFinal.Width * scale.Width);
            rcFinal.Height = (float)(rcFinal.Height * scale.Height);
            return Rectangle.Round(rcFinal);
         }
         catch (Exception exc)
         {
            Program.ExceptionFunnel(exc, "");
            return Rectangle.Empty;
         }
      }
      /// <summary>
      /// Same scaling without rounding, for fractional rectangles.
      /// </summary>
      internal static RectangleF InchesToDevice(RectangleF rcFloat, SizeF scale)
      {
         try
         {
            rcFloat.X = (float)(rcFloat.X * scale.Width);
            rcFloat.Y = (float)(rcFloat.Y * scale.Height);
            rcFloat.Width = (float)(rcFloat.Width * scale.Width);
            rcFloat.Height = (float)(rcFloat.Height * scale.Height);
            return rcFloat;
         }
         catch (Exception exc)
         {
            Program.ExceptionFunnel(exc, "");
            return RectangleF.Empty;
         }
      }
      /// <summary>
      /// Scales a point, as used for tile positions in TileImage.
      /// </summary>
      internal static PointF InchesToDevice(PointF ptFloat, SizeF scale)
      {
         try
         {
            ptFloat.X = (float)(ptFloat.X * scale.Width);
            ptFloat.Y = (float)(ptFloat.Y * scale.Height);
            return ptFloat;
         }
         catch (Exception exc)
         {
            Program.ExceptionFunnel(exc, "");
            return PointF.Empty;
         }
      }
      /// <summary>
      /// Scales a size, as used for the tile bitmap size in TileImage.
      /// </summary>
      internal static SizeF InchesToDevice(SizeF size, SizeF scale)
      {
         try
         {
            size.Width = (float)(size.Width * scale.Width);
            size.Height = (float)(size.Height * scale.Height);
            return size;
         }
         catch (Exception exc)
         {
            Program.ExceptionFunnel(exc, "");
            return SizeF.Empty;
         }
      }
   }
}
