namespace OBLARIA.Components
{
    /// <summary>
    /// Purpose of a rendered collage image. ViewWatermark picks the trial watermark from it.
    /// </summary>
    public enum ImageType
    {
        Display, Print, SaveAsImage, EmailCollage, PostToFacebook
    }
}
