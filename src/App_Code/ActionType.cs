namespace OBLARIA.App_Code
{
    /// <summary>
    /// Command carried in the Tag of menu items and toolbar buttons and dispatched by
    /// ViewControl.ContextClick. NotSet is the "no command" value. Values are never persisted.
    /// </summary>
    public enum ActionType
    {
        NotSet,
        About, AddPhoto, AddText, AutoFill, BackgroundSettings, BradavikWebsite, BringToFront, BuyNow,
        Clear, ClearEffects, ClearFrame, ClearMask, ClearPhoto, ClearShadow, CollageMall, Copy, Crop, Cut,
        Delete, Email, Exit, HelpTopics, JoinCommunity, New, Open, PageSetup, Paste, PasteEffects,
        PasteFrame, PasteMask, PastePhoto, PasteShadow, PasteSpecial, PostToFacebook, Print, Redo, Save,
        SaveAs, SaveAsImage, SaveAsTemplate, SendToBack, SetAsBackground, Shadow, Undo
    }
}
