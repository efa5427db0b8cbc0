using System.Drawing;

namespace OBLARIA.App_Code
{
    /// <summary>
    /// Scroll state of the view: ptFactor is the scroll position as a 0..1 fraction of each
    /// scrollbar's maximum, ptStartValue the scrollbar values and ptPage the page location they
    /// belong to.
    /// </summary>
    public struct ScrollInfo
    {
        public PointF ptFactor;
        public Point ptStartValue;
        public Point ptPage;
    }
}
