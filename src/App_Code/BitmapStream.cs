/*
 * Keeps an image as encoded bytes in a MemoryStream, the only serialized field, and decodes a
 * Bitmap from it on first access. The constructors fill the stream from a file, another stream or
 * a Bitmap saved as PNG or JPEG. A failed or skipped load leaves the stream null, which
 * IsStreamNull reports. Width, Height, Size and bHasAlpha are not serialized and are set only when
 * the Bitmap getter decodes or SetBitmap assigns an image, so read Bitmap before relying on them.
 * SetBitmap replaces the decoded image without re-encoding the stream, and Dispose releases both.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace OBLARIA.App_Code
{
    [Serializable]
    public class BitmapStream
    {
        /// <summary>
        /// Holds the encoded image bytes that the lazy Bitmap getter and Clone read. It is null
        /// after a missing file, a failed construction or Dispose.
        /// </summary>
        private MemoryStream stream;

        [NonSerialized]
        private int _Width;
        public int Width
        {
            get { return _Width; }
        }
        [NonSerialized]
        private int _Height;
        public int Height
        {
            get { return _Height; }
        }
        [NonSerialized]
        private Size _Size;
        public Size Size
        {
            get { return _Size; }
        }
        [NonSerialized]
        public bool bHasAlpha;
        [NonSerialized]
        private  Bitmap _Bitmap;
        public Bitmap Bitmap
        {
            get
            {
                // Decodes only once. After a Bitmap exists, or when there is no stream, the cached
                // value is returned, and it may be null.
                if (_Bitmap == null && stream != null)
                {
                    // Rewinds the stream so decoding starts at the first byte, because the WriteTo
                    // and Save calls in the constructors leave the position at the end.
                    stream.Seek(0, System.IO.SeekOrigin.Begin);
                    _Bitmap = BitmapSafe.New(stream, false);
                    if (_Bitmap != null)
                    {
                        // The size and alpha fields are filled here, so they stay zero and false
                        // until the first decode succeeds.
                        GetAlphaTransparency();
                        _Width = _Bitmap.Width;
                        _Height = _Bitmap.Height;
                        _Size = _Bitmap.Size;
                    }
                }
                return _Bitmap;
            }
        }
        /// <summary>
        /// The JPEG encoder and its single quality parameter are filled lazily by SetJpegEncoder
        /// and reused on later JPEG saves by this object.
        /// </summary>
        [NonSerialized]
        ImageCodecInfo jpegCodec;
        [NonSerialized]
        EncoderParameters jpegParameters = new EncoderParameters(1);

        public BitmapStream(string pathMain, bool bThrowError)
        {
            try
            {
                // A missing file is not treated as an error. The constructor returns with stream
                // null even when bThrowError is true.
                if (!File.Exists(pathMain)) return;

                this.stream = new MemoryStream();
                FileStream file = File.OpenRead(pathMain);
                // SetLength grows the internal buffer to the file size so the file can be read
                // straight into GetBuffer. The (int) cast limits this to files under 2 GB.
                stream.SetLength(file.Length);
                file.Read(this.stream.GetBuffer(), 0, (int)file.Length);
                file.Close();
            }
            catch (Exception eX)
            {
                if (stream != null) stream.Dispose();
                stream = null;
                // With bThrowError set, the failure is rethrown as a plain Exception carrying only
                // the message. Otherwise the object is left with a null stream.
                if (bThrowError) throw new Exception(eX.Message);
            }
        }
        public BitmapStream(MemoryStream _stream, bool bThrowError)
        {
            try
            {
                this.stream = new MemoryStream();
                // WriteTo copies the source's entire contents whatever its current position.
                _stream.WriteTo(this.stream);
            }
            catch (Exception eX)
            {
                if (this.stream != null) this.stream.Dispose();
                this.stream = null;
                if (bThrowError) throw new Exception(eX.Message);
            }
        }
        /// <summary>
        /// Chooses the encoding itself: PNG when the pixel format is alpha-capable or the image is
        /// small, and JPEG with default settings otherwise.
        /// </summary>
        public BitmapStream(Bitmap bm, bool bThrowError)
        {
            try
            {
                stream = new MemoryStream();
                // This local flag, not the bHasAlpha field, decides the format.
                bool bHasAlpha = false;
                if (EffectSupport.GetAlphaTransparency(bm))
                    bHasAlpha = true;
                // Below 202500 pixels PNG is used even without alpha. For example, 450 x 450 =
                // 202500 goes to JPEG, while 449 x 449 goes to PNG.
                if (bm.Width * bm.Height < 202500)
                    bHasAlpha = true;
                if (bHasAlpha)
                    bm.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                else
                    bm.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            catch (Exception eX)
            {
                if (stream != null) stream.Dispose();
                stream = null;
                if (bThrowError) throw new Exception(eX.Message);
            }
        }
        public BitmapStream(Bitmap bm, System.Drawing.Imaging.ImageFormat imageFormat, bool bThrowError)
        {
            try
            {
                stream = new MemoryStream();
                // Only JPEG goes through the cached encoder, so its quality setting applies. Other
                // formats use the default Save.
                if (imageFormat == ImageFormat.Jpeg)
                {
                    SetJpegEncoder();
                    bm.Save(stream, jpegCodec, jpegParameters);
                }
                else
                    bm.Save(stream, imageFormat);
            }
            catch (Exception eX)
            {
                if (stream != null) stream.Dispose();
                stream = null;
                if (bThrowError) throw new Exception(eX.Message);
            }
        }
        private void SetJpegEncoder()
        {
            try
            {
                // The codec is looked up once per object. Later calls reuse it along with the
                // parameter set.
                if (jpegCodec != null) return;

                jpegCodec = GetJpegCodec(ImageFormat.Jpeg);
                System.Drawing.Imaging.Encoder myEncoder = 
                    System.Drawing.Imaging.Encoder.Quality;
                // Quality 96 on the 0 to 100 JPEG scale.
                EncoderParameter myEncoderParameter = new EncoderParameter(myEncoder, 96L);
                jpegParameters.Param[0] = myEncoderParameter;
            }
            catch (Exception eX)
            {
                Messages.ShowErrorForm(eX);
            }
        }
        /// <summary>
        /// Returns the first installed encoder whose FormatID equals the format's Guid. It returns
        /// null when none matches or when the lookup throws.
        /// </summary>
        private ImageCodecInfo GetJpegCodec(System.Drawing.Imaging.ImageFormat format)
        {
            try
            {
                ImageCodecInfo[] codecs = ImageCodecInfo.GetImageEncoders();
                foreach (ImageCodecInfo codec in codecs)
                {
                    if (codec.FormatID == format.Guid)
                    {
                        return codec;
                    }
                }
                return null;
            }
            catch (Exception eX)
            {
                Messages.ShowErrorForm(eX);
                return null;
            }
        }
        /// <summary>
        /// Swaps in a new decoded image without touching the stream, so the stream and Bitmap can
        /// differ afterwards, and Clone copies only the stream.
        /// </summary>
        public bool SetBitmap(Bitmap bm, bool bDispose)
        {
            try
            {
                // The old image is disposed only when asked and when one is present. The return
                // value reports whether that happened.
                bool bDidDispose = (bDispose && _Bitmap != null);
                if (bDidDispose) _Bitmap.Dispose();
                _Bitmap = bm;
                // Passing null clears the image but leaves the previous width, height, size and
                // alpha values in place.
                if (_Bitmap != null)
                {
                    GetAlphaTransparency();
                    _Width = _Bitmap.Width;
                    _Height = _Bitmap.Height;
                    _Size = _Bitmap.Size;
                }
                return bDidDispose;
            }
            catch (Exception eX)
            {
                Messages.ShowErrorForm(eX);
                return false;
            }
        }
        public void Dispose()
        {
            try
            {
                // Disposes the cached image before the stream goes. Afterwards the Bitmap getter
                // returns null.
                SetBitmap(null, true);
                if (stream != null) stream.Dispose();
                stream = null;
            }
            catch (Exception eX)
            {
                Messages.ShowErrorForm(eX);
            }
        }
        public BitmapStream Clone()
        {
            try
            {
                // Copies only the encoded bytes, and the clone decodes its own Bitmap on first
                // access. With a null stream the copying constructor throws, so the error form is
                // shown and null is returned.
                return new BitmapStream(this.stream, true);
            }
            catch (System.Exception eX)
            {
                Messages.ShowErrorForm(eX);
                return null;
            }
        }
        /// <summary>
        /// Sets bHasAlpha from the pixel format alone, without reading pixels. The listed formats
        /// count as alpha-capable; any other, such as 24bpp RGB, does not.
        /// </summary>
        private void GetAlphaTransparency()
        {
            try
            {
                if (_Bitmap == null) return;

                bHasAlpha = true;

                switch (_Bitmap.PixelFormat)
                {
                    case PixelFormat.Undefined:
                    case PixelFormat.Format8bppIndexed:
                    case PixelFormat.Alpha:
                    case PixelFormat.Format16bppArgb1555:
                    case PixelFormat.PAlpha:
                    case PixelFormat.Format32bppPArgb:
                    case PixelFormat.Format64bppPArgb:
                    case PixelFormat.Format32bppArgb:
                    case PixelFormat.Format64bppArgb:
                        bHasAlpha = true;
                        break;
                    default:
                        bHasAlpha = false;
                        break;
                }
            }
            catch (Exception eX)
            {
                Messages.ShowErrorForm(eX);
            }
        }
        /// <summary>
        /// True after a missing file, a failed construction or Dispose.
        /// </summary>
        public bool IsStreamNull()
        {
            if (stream == null) return true;
            return false;
        }
    }
}
