namespace OBLARIA.Components
{
    /// <summary>
    /// Purpose of a rendered collage image. ViewWatermark picks the trial watermark from it.
    /// A saved image is rendered as a print is: the whole page, watermarked once the trial expired.
    /// </summary>
    public enum ImageType
    {
        Display, Print, SaveAsImage = Print, EmailCollage, PostToFacebook
    }
}
