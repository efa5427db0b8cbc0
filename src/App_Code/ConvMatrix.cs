/*
 * Holds a 3x3 kernel for EffectSupport.Conv3x3: nine weights, a Factor that divides the weighted
 * sum and an Offset added afterwards. The default is the identity kernel, and SetAll changes only
 * the nine weights.
 */
namespace OBLARIA.App_Code
{
    public class ConvMatrix
    {
        public int TopLeft;
        public int TopMid;
        public int TopRight;
        public int MidLeft;
        public int Pixel;
        public int MidRight;
        public int BottomLeft;
        public int BottomMid;
        public int BottomRight;
        public int Factor ;
        public int Offset;

        public void SetAll(int nVal)
        {
            TopLeft = TopMid = TopRight = MidLeft = Pixel =
            MidRight = BottomLeft = BottomMid = BottomRight = nVal;
        }
        public ConvMatrix()
        {
            Pixel = 1;
            Factor = 1;
        }
    }
}
