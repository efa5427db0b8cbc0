/*
 * A plain set of public flags, one per edit and arrange command: undo, redo, cut, copy, the paste
 * and clear variants, delete, crop, shadow, z-order and set-as-background. It has no logic, and
 * every flag starts false.
 */
namespace OBLARIA.App_Code
{
    public class MenuState
    {
        public bool bUndo;
        public bool bRedo;

        public bool bCut;
        public bool bCopy;
        public bool bPaste;
        public bool bPasteSpecial;
        public bool bPastePhoto;
        public bool bPasteFrame;
        public bool bPasteMask;
        public bool bPasteShadow;
        public bool bPasteEffects;

        public bool bClear;
        public bool bClearPhoto;
        public bool bClearFrame;
        public bool bClearMask;
        public bool bClearShadow;
        public bool bClearEffects;
        public bool bDelete;
        public bool bCrop;
        public bool bShadow;
        public bool bBringToFront;
        public bool bSendToBack;
        public bool bSetAsBackground;
    }
}
