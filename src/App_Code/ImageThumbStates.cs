namespace OBLARIA.App_Code
{
    /// <summary>
    /// ThumbViewer's names for ThumbInfo.imageState, on the same scale as the ThumbInfo constants:
    /// Resize is a thumbnail still to be made (ThumbInfo.NONE), Ready one already shown
    /// (ThumbInfo.IMAGE), and Deleted is skipped by the layout.
    /// </summary>
    public class ImageThumbStates
    {
        public const int Resize = ThumbInfo.NONE;
        public const int Ready = ThumbInfo.IMAGE;
        public const int Deleted = 4;
    }
}
