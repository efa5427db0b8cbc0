/*
 * An image element on a Telerik canvas that holds a main bitmap, the stream it came from, an
 * effect list and an optional shadow, and keeps them in step. Replacing the bitmap or stream with
 * the reset flags set clears what was derived from it: effect caches, a photo's photo, frame and
 * mask bitmaps, a background's tile, and the shadow's bitmap. Hit testing and the selection
 * outline use a path and regions that are built on first use from Bounds and Transform, and are
 * dropped when the angle or bounds change or on dispose. ProcessEffect adds an effect and either
 * applies it to the element itself or runs it over the bitmap and stores the result. Most methods
 * catch exceptions, report them through Messages.ShowErrorForm and return a default.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Telerik.WinControls;
using OBLARIA.Components;
using Telerik.WinControls.Primitives;

namespace OBLARIA.App_Code
{
    public class ViewPageObject : ImagePrimitive
    {
        /// <summary>
        /// Set to true by SetBitmapMain with bResetData, by SetStreamMain with bSetImageDefaults
        /// and by a failed realtime effect; nothing in this class sets it back to false.
        /// </summary>
        public bool bRedrawMainImage = false;
        /// <summary>
        /// Declared with new, so it hides the base property: the shadow step in the setter runs
        /// only when the call goes through a ViewPageObject reference, not through a base-class
        /// one.
        /// </summary>
        public new double Opacity
        {
            get { return base.Opacity; }
            set
            {
                try
                {
                    base.Opacity = value;
                    if (eShadow != null)
                        eShadow.shadowOpacity = eShadow.shadowOpacity;
                }
                catch (Exception ex)
                {
                    App_Code.Messages.ShowErrorForm(ex);
                }
            }
        }
        /// <summary>
        /// Set to true only when ProcessEffectRealtime fails in ProcessEffect; nothing here clears
        /// it.
        /// </summary>
        public bool bGetEffectCache = false;
        private EffectArray _aEffects;
        public EffectArray aEffects
        {
            get { return _aEffects; }
        }
        /// <summary>
        /// Swaps in a new effect list and, when bDispose is true, disposes the old one first.
        /// Effects flagged bNoImageProcess are applied to the element again through ProcessObject,
        /// because their result is not part of the bitmap.
        /// </summary>
        public void SetEffects(EffectArray aIn, bool bDispose)
        {
            try
            {
                if (bDispose && _aEffects != null)
                    _aEffects.Dispose();
                _aEffects = aIn;
                if (_aEffects == null)
                {
                    // Goes through the Opacity setter above, so an element with no effects returns
                    // to full opacity and its shadow is refreshed as well.
                    Opacity = 1.0;
                    return;
                }
                foreach (Effect e in _aEffects)
                {
                    if (e.bNoImageProcess)
                        e.ProcessObject(this);
                }
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
            }
        }
        public string pathMain = "";
        public Guid guid = System.Guid.NewGuid();
        public ViewPageShadow eShadow = null;
        public Size prevObjectSize = new System.Drawing.Size(0, 0);
        /// <summary>
        /// The image is stretched over a size that the element does not work out for itself.
        /// </summary>
        public ViewPageObject()
            : base()
        {
            AutoSize = false;
            ImageLayout = ImageLayout.Stretch;
            UseNewLayoutSystem = false;
        }
        
        /// <summary>
        /// If base.Image is not a Bitmap, the cast throws, the error is shown and null is returned.
        /// </summary>
        public Bitmap BitmapMain
        {
            get
            {
                try
                {
                    return (Bitmap)base.Image;
                }
                catch (Exception ex)
                {
                    App_Code.Messages.ShowErrorForm(ex);
                    return null;
                }
            }
        }
        /// <summary>
        /// Puts bm in as the element's image and, when bDispose is true, disposes the previous
        /// image first. With bResetData true, the effects' before-effect bitmap, a photo's photo,
        /// frame and mask bitmaps and the shadow's bitmap are all cleared, so they are rebuilt from
        /// the new image. ProcessEffect passes false for both flags so it keeps those caches.
        /// </summary>
        public void SetBitmapMain(Bitmap bm, bool bDispose, bool bResetData)
        {
            try
            {
                if (bDispose && base.Image != null)
                    base.Image.Dispose();
                base.Image = null;
                base.Image = bm;
                if (bResetData)
                {
                    bRedrawMainImage = true;
                    if (aEffects != null)
                        aEffects.SetBitmapBeforeEffect(null, true, true);
                    if (this is ViewPagePhoto)
                    {
                        ViewPagePhoto vp = (ViewPagePhoto)this;
                        vp.SetBitmapPhoto(null, bDispose);
                        vp.SetBitmapFrame(null, bDispose);
                        vp.SetBitmapMask(null, bDispose);
                    }
                    if (eShadow != null)
                        eShadow.SetBitmapMain(null, bDispose, true);
                }
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
            }
        }
        public BitmapStream _StreamMain;
        public BitmapStream StreamMain
        {
            get { return _StreamMain; }
        }
        /// <summary>
        /// Stores the source stream and, when bDispose is true, disposes the old one. With
        /// bSetImageDefaults true the element is reset as for a freshly loaded image: the path is
        /// cleared, the effects are disposed (which also sets opacity to 1) and the element is made
        /// visible. A photo recentres its frame at (0.5, 0.5) with a zoom of 1. A background drops
        /// its tile bitmap, goes back to tile layout with tileIndex 30 and moves to ZIndex 1.
        /// </summary>
        public void SetStreamMain(BitmapStream stream, bool bDispose, bool bSetImageDefaults)
        {
            try
            {
                if (bDispose && _StreamMain != null)
                    _StreamMain.Dispose();
                _StreamMain = stream;
                if (bSetImageDefaults)
                {
                    bRedrawMainImage = true;
                    pathMain = "";
                    SetEffects(null, true);
                    this.Visibility = ElementVisibility.Visible;
                    if (this is ViewPagePhoto)
                    {
                        ViewPagePhoto vp = (ViewPagePhoto)this;
                        vp.ptCenterPhotoFrame = new PointF(.5f, .5f);
                        vp.zoom = 1.0F;
                    }
                    if (this is ViewPageBackground)
                    {
                        ViewPageBackground vp = (ViewPageBackground)this;
                        vp.SetBitmapTile(null, true);
                        vp.tileIndex = 30;
                        vp.layout = ViewPageBackground.Layout.Tile;
                        this.ZIndex = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Makes each stream the element uses drop its bitmap: the main stream, the effects' before
        /// and after streams and, for a photo, the frame and mask streams. The true result of
        /// SetBitmap is counted as something having been disposed. GC.Collect runs only if at least
        /// one call returned true, and it collects up to the generation this object is in.
        /// </summary>
        public void DisposeStreamBitmaps()
        {
            try
            {
                bool bAnyDisposed = false;
                if (StreamMain != null && StreamMain.SetBitmap(null, true))
                    bAnyDisposed = true;
                if (aEffects != null)
                {
                    if (aEffects.StreamBeforeEffect != null && aEffects.StreamBeforeEffect.SetBitmap(null, true))
                        bAnyDisposed = true;
                    if (aEffects.StreamAfterEffect != null && aEffects.StreamAfterEffect.SetBitmap(null, true))
                        bAnyDisposed = true;
                }
                if (this is ViewPagePhoto)
                {
                    ViewPagePhoto vp = (ViewPagePhoto)this;
                    if (vp.StreamFrame != null && vp.StreamFrame.SetBitmap(null, true))
                        bAnyDisposed = true;
                    if (vp.StreamMask != null && vp.StreamMask.SetBitmap(null, true))
                        bAnyDisposed = true;
                }
                if (bAnyDisposed)
                    System.GC.Collect(System.GC.GetGeneration(this));
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
            }
        }
        #region Drag and Drop
        /// <summary>
        /// Tells whether rc overlaps the element's transformed outline. The region and rc are both
        /// scaled by the same factor, so the overlap test gives the same answer as it would at full
        /// size.
        /// </summary>
        public bool IsDragOver(Rectangle rc)
        {
            try
            {
                // libgdiplus tests a path region on a 1-bit bitmap of at most 262144 bytes and aborts
                // beyond it, so the test runs scaled to at most 1000 units a side.
                RectangleF b = GetGraphicsPath().GetBounds();
                // For example, bounds of 4000 by 2000 give f = 1000 / 4000 = 0.25, while bounds of
                // 500 by 300 give min(1, 2) = 1, so nothing is scaled. Math.Max(1f, …) keeps an
                // empty path from causing a division by zero.
                float f = Math.Min(1f, 1000f / Math.Max(1f, Math.Max(b.Width, b.Height)));
                // The cached region is cloned so that Transform does not change the copy kept by
                // GetRegion.
                using (Region r = GetRegion().Clone())
                using (Matrix m = new Matrix(f, 0, 0, f, 0, 0))
                {
                    r.Transform(m);
                    return r.IsVisible(new RectangleF(rc.X * f, rc.Y * f, rc.Width * f, rc.Height * f));
                }
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
                return false;
            }
        }
        private Region region;
        /// <summary>
        /// Built from the cached path on first use and kept until ResetPathRegion disposes it.
        /// </summary>
        public Region GetRegion()
        {
            try
            {
                if (region == null)
                {
                    GraphicsPath gp = GetGraphicsPath();
                    region = new Region(gp);
                }
                return region;
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
                return null;
            }
        }
        private GraphicsPath graphicsPath;
        /// <summary>
        /// The outline of the element's own rectangle at the origin, with each corner run through
        /// Transform. The fifth point repeats the first to close the shape. It is built once and
        /// cached until the angle or bounds change.
        /// </summary>
        public GraphicsPath GetGraphicsPath()
        {
            try
            {
                if (graphicsPath == null)
                {
                    graphicsPath = new GraphicsPath();
                    Rectangle r = new Rectangle();
                    r.Size = this.Bounds.Size;
                    PointF[] points = new PointF[] { 
                    new PointF(r.Left,r.Top),
                    new PointF(r.Right,r.Top),
                    new PointF(r.Right,r.Bottom),
                    new PointF(r.Left,r.Bottom),
                    new PointF(r.Left,r.Top)
                     };
                    this.Transform.TransformPoints(points);
                    graphicsPath.AddLines(points);
                }
                return graphicsPath;
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
                return null;
            }
        }
        #endregion
        #region override property changed and dispose
        protected override void OnPropertyChanged(RadPropertyChangedEventArgs e)
        {
            try
            {
                // The cached path and regions depend on the angle and the bounds, so a change to
                // either discards them, and they are rebuilt on their next use.
                if (e.Property.Name == "AngleTransform" || e.Property.Name == "Bounds")
                {
                    ResetPathRegion();
                }
                base.OnPropertyChanged(e);
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Frees the GDI+ path and regions held by this element.
        /// </summary>
        protected override void OnBeginDispose()
        {
            try
            {
                base.OnBeginDispose();
                ResetPathRegion();
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
            }
        }
        private void ResetPathRegion()
        {
            try
            {
                if (graphicsPath != null)
                {
                    graphicsPath.Dispose();
                    graphicsPath = null;
                }
                if (region != null)
                {
                    region.Dispose();
                    region = null;
                }
                if (regionInvert != null)
                {
                    regionInvert.Dispose();
                    regionInvert = null;
                }
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
            }
        }
        /// <summary>
        /// The selection band in view coordinates. It depends on the page location and the view
        /// scale, so OnScaleChanged discards it as well as ResetPathRegion.
        /// </summary>
        public Region regionInvert;
        #endregion
        /// <summary>
        /// Only the selection band depends on the view scale; the hit-test path and region do not,
        /// so they are kept.
        /// </summary>
        public void OnScaleChanged()
        {
            try
            {
                if (regionInvert != null)
                {
                    regionInvert.Dispose();
                    regionInvert = null;
                }
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
            }
        }
        /// <summary>
        /// Must be set before GetInvertRegion is called, since CreateSelectionRegion reads its page
        /// and scale. If it is null, the error is shown and GetInvertRegion returns null.
        /// </summary>
        public ViewControl cView;
        #region Canvas drawing
        public Region GetInvertRegion()
        {
            try
            {
                CreateSelectionRegion();
                return regionInvert;
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
                return null;
            }
        }
        /// <summary>
        /// Builds a band along the element's edges: the transformed outline minus the same outline
        /// inset by 6 device pixels, converted by cView.DeviceToInches. Inflate with negative
        /// values shrinks each side, so the width drops by 2 × ptInch.X. It does nothing while a
        /// band is already cached.
        /// </summary>
        protected void CreateSelectionRegion()
        {
            try
            {
                if (regionInvert != null)
                    return;
                RectangleF r = RectangleF.Empty;
                r.Size = Bounds.Size;
                GraphicsPath outerPath = CreateTransformedPath(r);
                PointF ptInch = cView.DeviceToInches(new PointF(6, 6));
                r.Inflate(-ptInch.X, -ptInch.Y);
                GraphicsPath innerPath = CreateTransformedPath(r);
                // The page offset is applied first and the scale is appended after it, so a point
                // p maps to (p + location) × scale. For example, with location (10, 20) and scale
                // (2, 2), the point (0, 0) maps to (20, 40).
                Matrix change = new Matrix();
                change.Translate(cView.ePage.Location.X, cView.ePage.Location.Y);
                SizeF sf = cView.ScaleTransform;
                change.Scale(sf.Width, sf.Height, MatrixOrder.Append);
                outerPath.Transform(change);
                innerPath.Transform(change);
                regionInvert = new Region(outerPath);
                regionInvert.Exclude(innerPath);
                outerPath.Dispose();
                innerPath.Dispose();
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
            }
        }
        /// <summary>
        /// Returns the corners of rc after Transform, with the first corner repeated at the end to
        /// close the outline. On an error it returns an empty array.
        /// </summary>
        public PointF[] GetTransformedPoints(RectangleF rc)
        {
            try
            {
                PointF[] points = new PointF[] { 
                    new PointF(rc.Left,rc.Top),
                    new PointF(rc.Right,rc.Top),
                    new PointF(rc.Right,rc.Bottom),
                    new PointF(rc.Left,rc.Bottom),
                    new PointF(rc.Left,rc.Top)
                     };
                this.Transform.TransformPoints(points);
                return points;
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
                return new PointF[0];
            }
        }
        /// <summary>
        /// The caller owns the returned path and must dispose it, as GetTransformedBounds does.
        /// </summary>
        public GraphicsPath CreateTransformedPath(RectangleF rc)
        {
            try
            {
                GraphicsPath path = new GraphicsPath();
                PointF[] points = GetTransformedPoints(rc);
                path.AddLines(points);
                return path;
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
                return null;
            }
        }
        /// <summary>
        /// The axis-aligned box around the transformed rectangle. For example, if Transform is a
        /// 45° rotation with no scaling, a 100 by 100 rectangle gives bounds of about 141 by 141.
        /// </summary>
        public RectangleF GetTransformedBounds(RectangleF rc)
        {
            try
            {
                GraphicsPath gp = CreateTransformedPath(rc);
                RectangleF rcRet = gp.GetBounds();
                gp.Dispose();
                return rcRet;
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
                return RectangleF.Empty;
            }
        }
        #endregion
        #region Processing Effects
        /// <summary>
        /// Adds the template's effect to the list, creating the list if needed; AddEffect may
        /// change bNewEffect through ref. An effect that needs no image processing is applied to
        /// the element directly. Any other effect is run by ProcessEffectRealtime on a photo's
        /// BitmapPhoto or otherwise on BitmapMain, and the bitmap it returns is stored back. On
        /// failure, the redraw and cache flags are set and false is returned.
        /// </summary>
        public bool ProcessEffect(EffectData effectData)
        {
            try
            {
                if (aEffects == null)
                    SetEffects(new EffectArray(), true);
                // SetEffects catches its own exceptions, so the list can still be null here.
                if (aEffects == null)
                    return false;
                bool bNewEffect = effectData.bNewEffect;
                Effect effectNew = aEffects.AddEffect(effectData.effectTemplate, ref bNewEffect);
                if (effectNew.bNoImageProcess)
                {
                    effectNew.ProcessObject(this);
                    return true;
                }
                Bitmap bm;
                if (this is ViewPagePhoto)
                    bm = ((ViewPagePhoto)this).BitmapPhoto;
                else
                    bm = BitmapMain;
                if (!aEffects.ProcessEffectRealtime(effectNew, ref bm, bNewEffect))
                {
                    bRedrawMainImage = true;
                    bGetEffectCache = true;
                    return false;
                }
                if (this is ViewPagePhoto)
                {
                    ViewPagePhoto vp = (ViewPagePhoto)this;
                    // Stored with bDispose false, because bm may be the same instance that is
                    // already held.
                    vp.SetBitmapPhoto(bm, false);
                    vp.bDrawCachedImages = true;
                }
                else
                {
                    // Neither disposes the old bitmap nor resets data, so the effect caches and
                    // the shadow survive this call.
                    SetBitmapMain(bm, false, false);
                    // The shadow's main and before-effect bitmaps are processed with effectValue
                    // set to 1, and the effect's own value is restored afterwards.
                    if (effectNew.bAffectsShadow && eShadow != null && eShadow.BitmapMain != null)
                    {
                        Bitmap bmMain = eShadow.BitmapMain;
                        Bitmap bmBefore = eShadow.aEffects.BitmapBeforeEffect;
                        float fSave = effectNew.effectValue;
                        effectNew.effectValue = 1f;
                        if (!effectNew.ProcessEffect(ref bmMain))
                            return false;
                        if (!effectNew.ProcessEffect(ref bmBefore))
                            return false;
                        effectNew.effectValue = fSave;
                        eShadow.SetBitmapMain(eShadow.BitmapMain, false, false);
                    }
                }
                Invalidate();
                return true;
            }
            catch (Exception ex)
            {
                App_Code.Messages.ShowErrorForm(ex);
                return false;
            }
        }
        #endregion
    }
}
