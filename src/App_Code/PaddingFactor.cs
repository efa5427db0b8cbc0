/*
 * Holds four padding amounts as fractions of a rectangle's size; GetPaddedRectangle multiplies
 * them by width or height to get pixel insets.
 */
using System;

namespace OBLARIA.App_Code
{
    [Serializable]
    public class PaddingFactor
    {
        public float Bottom;
        public float Left;
        public float Right;
        public float Top;

        public PaddingFactor(float left, float top, float right, float bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public PaddingFactor()
        {
            Left = 0;
            Top = 0;
            Right = 0;
            Bottom = 0;
        }

        /// <summary>
        /// True only when all four sides are exactly zero; any nonzero side, negative ones
        /// included, makes it false.
        /// </summary>
        public bool IsEmpty()
        {
            if (Left == 0 && Top == 0 && Right == 0 && Bottom == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Example: Left 0.1 and Right 0.05 give 0.15 of the width.
        /// </summary>
        public float Horizontal
        {
            get { return Left + Right; }
        }

        public float Vertical
        {
            get { return Top + Bottom; }
        }
    }
}
