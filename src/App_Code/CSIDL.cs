namespace OBLARIA.App_Code
{
    /// <summary>
    /// Shell special-folder ids, with the values Windows gives them.
    /// </summary>
    public enum CSIDL
    {
        CSIDL_PERSONAL = 0x05,
        CSIDL_DRIVES = 0x11,
        CSIDL_NETWORK = 0x12,
        CSIDL_LOCAL_APPDATA = 0x1c,
        CSIDL_MYPICTURES = 0x27,
        CSIDL_PROFILE = 0x28
    }
}
