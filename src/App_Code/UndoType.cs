namespace OBLARIA.App_Code
{
    /// <summary>
    /// Kind of change an undo entry records. ViewUndo.CheckData uses it to drop entries that
    /// changed nothing and to decide which streams the stored templates keep.
    /// </summary>
    public enum UndoType
    {
        AutoFill, BackgroundSettings, DropExistingPhoto, EffectAddRemove, EffectChange, FrameMaskStream,
        Move, MultiStream, Page, PageSetup, PhotoStream, ShadowAddRemove, ShadowChange, Text, ZIndexChange
    }
}
