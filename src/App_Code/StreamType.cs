namespace OBLARIA.App_Code
{
    /// <summary>
    /// Which stream of a page object ViewControl.StreamExists compares.
    /// </summary>
    public enum StreamType
    {
        StreamMain, StreamFrame, StreamMask
    }
}
