/*
 * Groups the bitmaps that make up one object's rendering (main, photo, frame, mask, shadow and the
 * shadow before effects) with an exception slot, and Clear releases them together.
 */
using System;
using System.Drawing;

namespace OBLARIA.App_Code
{
    public class ObjectImages
    {
        public Bitmap bmMain;
        public Bitmap bmPhoto;
        public Bitmap bmFrame;
        public Bitmap bmMask;
        public Bitmap bmShadow;
        public Bitmap bmBeforeEffectShadow;
        public Exception exception;

        /// <summary>
        /// Disposes each bitmap that is set and skips null ones, then clears exception. If a
        /// dispose throws, the error goes to Program.ExceptionFunnel and exception keeps its old
        /// value, because the reset comes last.
        /// </summary>
        public void Clear()
        {
            try
            {
                if (bmMain != null)
                    bmMain.Dispose();
                if (bmPhoto != null)
                    bmPhoto.Dispose();
                if (bmFrame != null)
                    bmFrame.Dispose();
                if (bmMask != null)
                    bmMask.Dispose();
                if (bmShadow != null)
                    bmShadow.Dispose();
                if (bmBeforeEffectShadow != null)
                    bmBeforeEffectShadow.Dispose();
                exception = null;
            }
            catch (Exception ex)
            {
                Program.ExceptionFunnel(ex, "");
            }
        }
    }
}
