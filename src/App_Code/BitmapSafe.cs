using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Telerik.WinControls.Primitives;

namespace OBLARIA.App_Code
{
    /// <summary>
    /// Bitmap creation and copying. With bThrowError false a failure (for example GDI+ out of
    /// memory) gives null, so those callers test for null; with true the exception goes up.
    /// </summary>
    public class BitmapSafe
    {
        public static Bitmap New(int width, int height, PixelFormat format, bool bThrowError)
        {
            try { return new Bitmap(width, height, format); }
            catch { if (bThrowError) throw; return null; }
        }

        /// <summary>
        /// An independent copy, converted to 32bpp ARGB as the effects expect.
        /// </summary>
        public static Bitmap New(Bitmap bmSource, bool bThrowError)
        {
            try
            {
                // Copied through LockBits, which converts any stored format exactly.
                Rectangle rect = new Rectangle(Point.Empty, bmSource.Size);
                Bitmap bm = new Bitmap(rect.Width, rect.Height, PixelFormat.Format32bppArgb);
                BitmapData source = bmSource.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                BitmapData dest = bm.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                byte[] pixels = new byte[source.Stride * rect.Height];
                Marshal.Copy(source.Scan0, pixels, 0, pixels.Length);
                Marshal.Copy(pixels, 0, dest.Scan0, pixels.Length);
                bm.UnlockBits(dest);
                bmSource.UnlockBits(source);
                return bm;
            }
            catch { if (bThrowError) throw; return null; }
        }

        /// <summary>
        /// Decodes the stream from its current position. The result keeps the stored pixel format
        /// (BitmapStream reads its alpha from it) and does not depend on the stream afterwards.
        /// </summary>
        public static Bitmap New(MemoryStream stream, bool bThrowError)
        {
            try { return FromStream(stream); }
            catch { if (bThrowError) throw; return null; }
        }

        /// <summary>
        /// Reads the whole file first, so the file is not kept locked.
        /// </summary>
        public static Bitmap New(string path, bool bThrowError)
        {
            try
            {
                using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(path)))
                    return FromStream(stream);
            }
            catch { if (bThrowError) throw; return null; }
        }

        private static Bitmap FromStream(Stream stream)
        {
            using (Bitmap bm = new Bitmap(stream))
                return bm.Clone(new Rectangle(Point.Empty, bm.Size), bm.PixelFormat);
        }

        /// <summary>
        /// The element's image drawn at the element's size with the element's current Opacity.
        /// Null when the element has no image.
        /// </summary>
        public static Bitmap GetAsBitmap(ImagePrimitive element, bool bThrowError)
        {
            try
            {
                if (element.Image == null) return null;
                Size size = element.Size.IsEmpty ? element.Image.Size : element.Size;
                Bitmap bm = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
                using (Graphics g = Graphics.FromImage(bm))
                using (ImageAttributes attributes = new ImageAttributes())
                {
                    ColorMatrix matrix = new ColorMatrix();
                    matrix.Matrix33 = (float)element.Opacity;
                    attributes.SetColorMatrix(matrix);
                    g.DrawImage(element.Image, new Rectangle(Point.Empty, size), 0, 0, element.Image.Width, element.Image.Height, GraphicsUnit.Pixel, attributes);
                }
                return bm;
            }
            catch { if (bThrowError) throw; return null; }
        }
    }
}
