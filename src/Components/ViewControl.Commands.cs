/*
 * Routes the view's menu and button commands to their handlers and implements the copy, paste,
 * clear and delete operations they trigger. ContextClick reads an ActionType from the sender's Tag
 * and calls the matching handler. Handlers that edit page objects record undo state
 * (undo.AddObject or undo.AddSelected) before changing anything and finish with undo.Complete;
 * those that touch image streams also stop the background image thread first and restart it
 * afterwards. ContextCopy places selection templates on the clipboard in one of two custom
 * formats. The special format is used when exactly one object is selected, and it is the only one
 * read by the paste-effects, frame, mask, photo and shadow commands; they cast index 0 to the
 * shadow template and index 1 to the object template. A paste either moves a template's stream
 * into a single target or clones it for several, and DisposeViewTemplates releases whatever
 * streams the templates still hold.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using OBLARIA.App_Code;
using OBLARIA.Forms;
using System.IO;
using System.Drawing;

using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Data;

namespace OBLARIA.Components
{
    public partial class ViewControl : RadControl
    {
        //----------------------------------------------------------------------
        // Context Menu
        //----------------------------------------------------------------------

        public void ContextClick(object sender, EventArgs e)
        {
            try
            {
                // Starts as NotSet, so a recognised sender whose Tag is not an ActionType matches
                // no branch below and only the cursor is toggled.
                ActionType eActionType = ActionType.NotSet;

                // Only RadButton and RadMenuItem senders are handled. Any other sender returns
                // before the cursor is touched. Buttons and menu items carry the same enum in Tag,
                // so the toolbar and the context menu reach the same handlers.
                if (sender is RadButton)
                {
                    RadButton eButton = (RadButton)sender;
                    if (eButton.Tag != null && eButton.Tag is ActionType)
                    {
                        eActionType = (ActionType)eButton.Tag;
                    }
                }
                else if (sender is RadMenuItem)
                {
                    RadMenuItem eContextMenuItem = (RadMenuItem)sender;
                    if (eContextMenuItem.Tag != null && eContextMenuItem.Tag is ActionType)
                    {
                        eActionType = (ActionType)eContextMenuItem.Tag;
                    }
                }
                else
                {
                    return;
                }

                // The wait cursor is shown on the top-level form while the chosen handler runs and
                // is reset after the branch chain.
                if (this.TopLevelControl != null)
                {
                    this.TopLevelControl.Cursor = Cursors.WaitCursor;
                }

                // At most one branch runs. Values not listed, including NotSet, fall through with
                // no action.
                if (eActionType == ActionType.About)
                {
                    ShowFormAbout();
                }
                else if (ActionType.AddPhoto == eActionType)
                {
                    AddPhoto();
                }
                else if (ActionType.AddText == eActionType)
                {
                    ShowFormText(null, sender);
                }
                else if (ActionType.BradavikWebsite == eActionType)
                {
                    ViewSupport.OpenURL(Properties.Resources.UrlBradavik);
                }
                else if (ActionType.AutoFill == eActionType)
                {
                    AutoFill(sender, e);
                }
                else if (ActionType.BackgroundSettings == eActionType)
                {
                    ShowFormBackground(sender, e);
                }
                else if (ActionType.BuyNow == eActionType)
                {
                    ViewSupport.OpenURL(Properties.Resources.UrlBuyNow);
                }
                else if (ActionType.BringToFront == eActionType)
                {
                    BringFront();
                }
                else if (ActionType.ClearEffects == eActionType)
                {
                    ContextClearEffects();
                }
                else if (ActionType.ClearFrame == eActionType)
                {
                    ContextClearFrame();
                }
                else if (ActionType.ClearMask == eActionType)
                {
                    ContextClearMask();
                }
                else if (ActionType.ClearPhoto == eActionType)
                {
                    ContextClearPhoto();
                }
                else if (ActionType.ClearShadow == eActionType)
                {
                    ContextClearShadow();
                }
                else if (ActionType.Copy == eActionType)
                {
                    ContextCopy();
                }
                else if (ActionType.Cut == eActionType)
                {
                    ContextCut();
                }
                else if (ActionType.Delete == eActionType)
                {
                    ContextDelete();
                }
                else if (ActionType.Exit == eActionType)
                {
                    Application.Exit();
                }
                else if (ActionType.HelpTopics == eActionType)
                {
                    Help.ShowHelp(this, FormMain.cHelpBradavik.HelpNamespace);
                }
                else if (ActionType.JoinCommunity == eActionType)
                {
                    ViewSupport.OpenURL(Properties.Resources.UrlCommunity);
                }
                else if (ActionType.New == eActionType)
                {
                    ShowFormNew();
                }
                else if (ActionType.Open == eActionType)
                {
                    Open();
                }
                else if (ActionType.PageSetup == eActionType)
                {
                    ShowFormPageSetup(sender, e);
                }
                else if (ActionType.Paste == eActionType)
                {
                    // All paste commands from here pass true for bContextMenu. ContextPaste
                    // forwards it to PasteViewTemplates and on to GetPasteOffset, as do the frame,
                    // mask and photo pastes when nothing is selected.
                    ContextPaste(true);
                }
                else if (ActionType.PasteEffects == eActionType)
                {
                    ContextPasteEffects(true);
                }
                else if (ActionType.PasteFrame == eActionType)
                {
                    ContextPasteFrame(true);
                }
                else if (ActionType.PasteMask == eActionType)
                {
                    ContextPasteMask(true);
                }
                else if (ActionType.PastePhoto == eActionType)
                {
                    ContextPastePhoto(true);
                }
                else if (ActionType.PasteShadow == eActionType)
                {
                    ContextPasteShadow(true);
                }
                else if (ActionType.PostToFacebook == eActionType)
                {
                    ShowFormFacebook(sender, e);
                }
                else if (ActionType.CollageMall == eActionType)
                {
                    ShowCollageMall(sender, e);
                }
                else if (ActionType.Email == eActionType)
                {
                    ShowFormEmail(sender, e);
                }
                else if (ActionType.Print == eActionType)
                {
                    ShowFormPrint(sender, e);
                }
                else if (ActionType.Save == eActionType)
                {
                    // The three save commands differ only in the flags: Save passes (false,
                    // false), SaveAs (true, false) and SaveAsTemplate (true, true).
                    Save(false, false);
                }
                else if (ActionType.SaveAs == eActionType)
                {
                    Save(true, false);
                }
                else if (ActionType.SaveAsImage == eActionType)
                {
                    ShowFormSaveAsImage(sender, e);
                }
                else if (ActionType.SaveAsTemplate == eActionType)
                {
                    Save(true, true);
                }
                else if (ActionType.SendToBack == eActionType)
                {
                    SendBack();
                }
                else if (ActionType.SetAsBackground == eActionType)
                {
                    SetAsBackground();
                }
                else if (ActionType.Shadow == eActionType)
                {
                    ShowFormShadow(sender, e);
                }
                else if (ActionType.Undo == eActionType)
                {
                    // Undo and redo go straight to the undo manager that the edit handlers in this
                    // file fill through AddObject, AddSelected and Complete.
                    undo.Undo();
                }
                else if (ActionType.Redo == eActionType)
                {
                    undo.Redo();
                }

                if (this.TopLevelControl != null)
                {
                    this.TopLevelControl.Cursor = Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the dispatch are shown in the error form instead of reaching the
                // event source. Most handlers here also catch their own exceptions.
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Fills every photo on the page with a picture drawn at random from the folder named in
        /// AutoFillEventArgs.path, and records the change as one undo group. Nothing happens unless
        /// e is that event type, the page has at least one photo, and the folder holds at least one
        /// matching picture.
        /// </summary>
        void AutoFill(object sender, EventArgs e)
        {
            try
            {
                if (!(e is AutoFillEventArgs))
                {
                    return;
                }

                //get page objects
                ArrayList aPhotos = new ArrayList();
                // Only ViewPagePhoto children are collected, so backgrounds, shadows and other
                // object kinds keep their content.
                foreach (ViewPageObject eObject in ePage.Children)
                {
                    if(eObject is ViewPagePhoto)
                    {
                        aPhotos.Add(eObject);
                    }
                }

                if (aPhotos.Count == 0)
                {
                    return;
                }

                //get selected directory paths
                string[] aPaths;
                // Directory.GetFiles lists only the folder's top-level files. Any error while
                // listing, such as a missing folder or denied access, ends the fill silently with
                // nothing changed.
                try
                {
                    aPaths = Directory.GetFiles(((AutoFillEventArgs)e).path);
                }
                catch
                {
                    return;
                }

                //get picture paths (exclude non-pictures)
                ArrayList aPathSource = new ArrayList();
                // Matching is by the end of the path, ignoring case. For example "Beach.JPG"
                // matches "jpg", and "scan.tiff" matches "tiff".
                string[] aExtensions = new string[] { "jpg", "png", "gif", "tif", "bmp", "tiff", "jpeg" };
                foreach (string path in aPaths)
                {
                    foreach (string extension in aExtensions)
                    {
                        if (path.EndsWith(extension, StringComparison.OrdinalIgnoreCase))
                        {
                            aPathSource.Add(path);
                        }
                    }
                }

                if (aPathSource.Count == 0)
                {
                    return;
                }

                // aPathTemp is the working pool that GetRandomPath consumes. aPathSource stays
                // complete so the pool can be refilled once it runs out.
                ArrayList aPathTemp = (ArrayList)aPathSource.Clone();

                // The image thread is stopped while the photos' sources change and is restarted
                // once, after every photo has been flagged for redraw.
                StopImageThread();
                foreach (ViewPageObject eObject in aPhotos)
                {
                    //get random path
                    string path = GetRandomPath(aPathSource, ref aPathTemp);

                    //go through undo steps
                    undo.AddObject(UndoType.AutoFill, eObject, null);
                    {
                        //HISTORY
                        if (File.Exists(eObject.pathMain))
                        {
                            //last file was a path
                            eObject.SetStreamMain(null, true, true);
                        }
                        else
                        {
                            //last file was a stream
                            eObject.SetStreamMain(null, false, true);
                        }

                        //SET
                        eObject.pathMain = path;
                        // After the old main stream is cleared and pathMain is set, this flag
                        // makes the image thread rebuild the photo from the new file.
                        eObject.bRedrawMainImage = true;
                    }
                }
                StartImageThread(false);

                // Closes the undo group opened by the per-photo AddObject calls in the loop.
                undo.Complete();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Picks and removes one random entry from the pool. When the pool is empty it is first
        /// refilled with a fresh clone of aPathSource, which is why the pool is passed by ref. For
        /// example, with 3 pictures and 5 photos, the first three photos get all three pictures in
        /// random order. The fourth call refills the pool, and the last two photos get two
        /// different pictures from it.
        /// </summary>
        String GetRandomPath(ArrayList aPathSource, ref ArrayList aPathTemp)
        {
            try
            {
                if (aPathTemp.Count == 0)
                {
                    aPathTemp = (ArrayList)aPathSource.Clone();
                }

                Random r = new Random();
                // Next(n) returns a value from 0 to n-1. Because the pool is refilled just above,
                // i is a valid index whenever aPathSource is not empty.
                int i = r.Next(aPathTemp.Count);
                String path = (string)aPathTemp[i];
                aPathTemp.RemoveAt(i);

                return path;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                // On error the empty string returned here becomes the photo's pathMain.
                return "";
            }
        }

        /// <summary>
        /// Records the selection under UndoType.EffectAddRemove, the same type ContextPasteEffects
        /// uses. SetOriginalImage is then called with no argument, where ContextPasteEffects calls
        /// it once per object.
        /// </summary>
        void ContextClearEffects()
        {
            try
            {
                undo.AddSelected(UndoType.EffectAddRemove);

                SetOriginalImage();

                undo.Complete();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        public void ContextCut()
        {
            try
            {
                // The copy has to run before the delete, because the delete removes the selected
                // objects from the page and disposes them.
                ContextCopy();
                ContextDelete();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        public void ContextCopy()
        {
            try
            {
                // Each selection handle adds two templates: the object's shadow first, then the
                // object. One selected object therefore gives 2 entries, and three give 6.
                ArrayList aTemplate = new ArrayList();
                bool bOnlyOneWithShadow = true;
                // Selection is found through ViewSelect handles among the root element's children,
                // not through a flag on the page objects.
                foreach (RadElement rootChild in RootElement.Children)
                {
                    if (rootChild is ViewSelect)
                    {
                        ViewSelect eSelect = (ViewSelect)rootChild;
                        aTemplate.Add(ViewTemplate.GetTemplate(eSelect.eObject.eShadow, true));
                        aTemplate.Add(ViewTemplate.GetTemplate(eSelect.eObject, true));
                    }
                }

                // With nothing selected the clipboard is left as it was.
                if (aTemplate.Count == 0)
                {
                    return;
                }
                // A count of exactly 2 means a single selected object. Only that case goes on the
                // clipboard under the special format that the partial paste commands read.
                if (aTemplate.Count != 2)
                {
                    bOnlyOneWithShadow = false;
                }

                // Clearing first leaves only one of the two custom formats on the clipboard.
                // Otherwise ContextPaste, which checks the plain format first, could pick up an
                // older plain entry.
                Clipboard.Clear();
                // The list is ordered with SortZIndex before it is stored. The special-format
                // readers cast index 0 to a shadow template and index 1 to the object template, so
                // this ordering must keep each shadow ahead of its object.
                aTemplate.Sort(new SortZIndex());

                if (bOnlyOneWithShadow)
                {
                    Clipboard.SetData("BradavikPhotoCollageMakerSpecial", aTemplate);
                }
                else
                {
                    Clipboard.SetData("BradavikPhotoCollageMaker", aTemplate);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Pastes the clipboard contents as new objects, whichever custom format is present. A
        /// single object copied in the special format therefore pastes whole, shadow included,
        /// through PasteViewTemplates.
        /// </summary>
        public void ContextPaste(bool bContextMenu)
        {
            try
            {
                // With no page there is nothing to paste onto.
                if (ePage == null)
                {
                    return;
                }

                string dataType;
                if (Clipboard.ContainsData("BradavikPhotoCollageMaker"))
                {
                    dataType = "BradavikPhotoCollageMaker";
                }
                else if (Clipboard.ContainsData("BradavikPhotoCollageMakerSpecial"))
                {
                    dataType = "BradavikPhotoCollageMakerSpecial";
                }
                else
                {
                    return;
                }

                ArrayList aTemplate = (ArrayList)Clipboard.GetData(dataType);
                // A null result means the clipboard entry could not be read back as the template
                // list.
                if (aTemplate == null)
                {
                    return;
                }

                // The image thread is stopped around the paste so the new objects are added while
                // it is idle, and is restarted once afterwards.
                StopImageThread();
                PasteViewTemplates(aTemplate, bContextMenu);
                StartImageThread(false);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Applies the copied object's effects to every selected object. Each target first gets
        /// SetOriginalImage and then its own clone of the EffectArray, so no two objects share one
        /// effect list. The whole change is one undo group.
        /// </summary>
        public void ContextPasteEffects(bool bContextMenu)
        {
            try
            {
                ArrayList aObjects = GetSelectedObjects(false);
                // A null list is treated as "nothing selected", and the command ends.
                if (aObjects == null)
                {
                    return;
                }

                if (!Clipboard.ContainsData("BradavikPhotoCollageMakerSpecial"))
                {
                    return;
                }

                //get effects
                ArrayList aTemplate = (ArrayList)Clipboard.GetData("BradavikPhotoCollageMakerSpecial");
                // Index 1 holds the copied object's template; index 0 holds its shadow.
                ViewTemplate eTemplatePhoto = (ViewTemplate)aTemplate[1];
                // The copied object had no effects. The templates' streams are released before
                // returning because nothing was taken from them.
                if (eTemplatePhoto.aEffects == null)
                {
                    DisposeViewTemplates(aTemplate, false);
                    return;
                }

                //set objects
                StopImageThread();
                foreach (ViewPageObject eObject in aObjects)
                {
                    undo.AddObject(UndoType.EffectAddRemove, eObject, null);

                    SetOriginalImage(eObject);
                    eObject.SetEffects((EffectArray)eTemplatePhoto.aEffects.Clone(), true);
                    eObject.bRedrawMainImage = true;
                }

                // Passing false disposes every stream the templates still hold, without checking
                // whether the page uses them. Only effects were taken here, so all of them go.
                DisposeViewTemplates(aTemplate, false);
                undo.Complete();
                StartImageThread(false);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Pastes the copied photo's frame. With no selection, a new object is pasted carrying only
        /// frame, mask and pad factor: main picture and effects are cleared and the shadow is
        /// collapsed. With a selection, each selected photo gets the frame stream, mask stream,
        /// both paths and padFactor from the template.
        /// </summary>
        public void ContextPasteFrame(bool bContextMenu)
        {
            try
            {
                if (!Clipboard.ContainsData("BradavikPhotoCollageMakerSpecial"))
                {
                    return;
                }

                //get photo
                ArrayList aTemplate = (ArrayList)Clipboard.GetData("BradavikPhotoCollageMakerSpecial");
                // Only a photo template can provide a frame. A background or other template at
                // index 1 ends the command after its streams are released.
                if (!(aTemplate[1] is ViewTemplatePhoto))
                {
                    DisposeViewTemplates(aTemplate, false);
                    return;
                }
                ViewTemplatePhoto eTemplatePhoto = (ViewTemplatePhoto)aTemplate[1];
                // A frame is present if the template has a frame stream or a non-empty frame path.
                // If it has neither, there is nothing to paste.
                if (eTemplatePhoto.StreamFrame == null && eTemplatePhoto._pathFrame.Length < 1)
                {
                    DisposeViewTemplates(aTemplate, false);
                    return;
                }

                // The shadow template is only changed in the no-selection branch, where it is
                // collapsed so the pasted object has no visible shadow.
                ViewTemplateShadow eTemplateShadow = (ViewTemplateShadow)aTemplate[0];

                //get selection
                ArrayList aObjects = GetSelectedObjects(false);

                //set objects
                bool bRedraw = StopImageThread();
                // bRedraw starts as StopImageThread's result and is set to true once anything is
                // changed. The thread is restarted only when it is true.
                if (aObjects == null)
                {
                    bRedraw = true;

                    eTemplatePhoto.StreamMain = null;
                    eTemplatePhoto._pathMain = "";
                    eTemplatePhoto.aEffects = null;
                    eTemplateShadow.Visibility = ElementVisibility.Collapsed;

                    PasteViewTemplates(aTemplate, bContextMenu);
                }
                else
                {
                    // Stream ownership: the count includes every selected object, photo or not.
                    // With a single selected object, the template's stream is handed over and the
                    // template field set to null, so DisposeViewTemplates will not dispose it.
                    // With two or more, each photo gets its own Clone and the template's originals
                    // are disposed afterwards. For example, three selected photos get three frame
                    // clones.
                    bool bCloneStream = (aObjects.Count > 1);

                    foreach (ViewPageObject eObject in aObjects)
                    {
                        // Objects that are not photos are skipped and get no undo record.
                        if (!(eObject is ViewPagePhoto))
                        {
                            continue;
                        }

                        undo.AddObject(UndoType.FrameMaskStream, eObject, null);

                        ViewPagePhoto ePhoto = (ViewPagePhoto)eObject;
                        bRedraw = true;

                        BitmapStream stream = null;
                        if (eTemplatePhoto.StreamFrame != null)
                        {
                            if (bCloneStream)
                            {
                                stream = eTemplatePhoto.StreamFrame.Clone();
                            }
                            else
                            {
                                stream = eTemplatePhoto.StreamFrame;
                                eTemplatePhoto.StreamFrame = null;
                            }
                        }
                        // When the template holds only a path, a null stream is set here and
                        // pathFrame below carries the source.
                        ePhoto.SetStreamFrame(stream, false, true);

                        BitmapStream streamMask = null;
                        if (eTemplatePhoto.StreamMask != null)
                        {
                            if (bCloneStream)
                            {
                                streamMask = eTemplatePhoto.StreamMask.Clone();
                            }
                            else
                            {
                                streamMask = eTemplatePhoto.StreamMask;
                                eTemplatePhoto.StreamMask = null;
                            }
                        }
                        ePhoto.SetStreamMask(streamMask, false, true);

                        ePhoto.pathFrame = eTemplatePhoto._pathFrame;
                        ePhoto.pathMask = eTemplatePhoto._pathMask;

                        // padFactor is taken over together with the frame.
                        ePhoto.padFactor = eTemplatePhoto.padFactor;
                    }

                    // Runs only in the selection branch. In the no-selection branch the template
                    // streams pass to the new object through PasteViewTemplates.
                    DisposeViewTemplates(aTemplate, false);
                }

                undo.Complete();

                if (bRedraw)
                {
                    StartImageThread(false);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Pastes the copied photo's mask. With no selection, a new object is pasted after the
        /// template's main and frame streams are disposed and cleared, its paths, effects and
        /// padFactor reset, and its shadow collapsed. With a selection, each selected photo loses
        /// its frame stream and gets the mask stream and mask path.
        /// </summary>
        public void ContextPasteMask(bool bContextMenu)
        {
            try
            {
                if (!Clipboard.ContainsData("BradavikPhotoCollageMakerSpecial"))
                {
                    return;
                }

                //get photo
                ArrayList aTemplate = (ArrayList)Clipboard.GetData("BradavikPhotoCollageMakerSpecial");
                // Only a photo template carries a mask, so any other template kind ends the
                // command.
                if (!(aTemplate[1] is ViewTemplatePhoto))
                {
                    DisposeViewTemplates(aTemplate, false);
                    return;
                }
                ViewTemplatePhoto eTemplatePhoto = (ViewTemplatePhoto)aTemplate[1];
                // A mask is present if the template has a mask stream or a non-empty mask path.
                if (eTemplatePhoto.StreamMask == null && eTemplatePhoto._pathMask.Length < 1)
                {
                    DisposeViewTemplates(aTemplate, false);
                    return;
                }

                ViewTemplateShadow eTemplateShadow = (ViewTemplateShadow)aTemplate[0];

                //get selection
                ArrayList aObjects = GetSelectedObjects(false);

                //set objects
                bool bRedraw = StopImageThread();
                if (aObjects == null)
                {
                    bRedraw = true;

                    if (eTemplatePhoto.StreamMain != null)
                    {
                        eTemplatePhoto.StreamMain.Dispose();
                    }
                    eTemplatePhoto.StreamMain = null;
                    eTemplatePhoto._pathMain = "";
                    eTemplatePhoto.aEffects = null;
                    eTemplateShadow.Visibility = ElementVisibility.Collapsed;

                    if (eTemplatePhoto.StreamFrame != null)
                    {
                        eTemplatePhoto.StreamFrame.Dispose();
                    }
                    eTemplatePhoto.StreamFrame = null;
                    eTemplatePhoto._pathFrame = "";
                    eTemplatePhoto.padFactor = null;

                    PasteViewTemplates(aTemplate, bContextMenu);
                }
                else
                {
                    // Same ownership rule as the frame paste: a single selected object takes the
                    // template's mask stream itself, while several get clones and the original is
                    // disposed afterwards.
                    bool bCloneStream = (aObjects.Count > 1);

                    foreach (ViewPageObject eObject in aObjects)
                    {
                        if (!(eObject is ViewPagePhoto))
                        {
                            continue;
                        }

                        undo.AddObject(UndoType.FrameMaskStream, eObject, null);

                        ViewPagePhoto ePhoto = (ViewPagePhoto)eObject;
                        bRedraw = true;

                        // The target's frame stream is cleared before the mask is set, so the
                        // photo ends with the pasted mask alone.
                        ePhoto.SetStreamFrame(null, false, true);

                        BitmapStream streamMask = null;
                        if (eTemplatePhoto.StreamMask != null)
                        {
                            if (bCloneStream)
                            {
                                streamMask = eTemplatePhoto.StreamMask.Clone();
                            }
                            else
                            {
                                streamMask = eTemplatePhoto.StreamMask;
                                eTemplatePhoto.StreamMask = null;
                            }
                        }
                        ePhoto.SetStreamMask(streamMask, false, true);

                        ePhoto.pathMask = eTemplatePhoto._pathMask;
                    }

                    DisposeViewTemplates(aTemplate, false);
                }

                undo.Complete();

                if (bRedraw)
                {
                    StartImageThread(false);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Pastes the copied object's main picture. With no selection, a new object is pasted
        /// keeping only the picture: effects are dropped, the shadow is collapsed, and for a photo
        /// template its frame, mask and padFactor are removed. With a selection, every selected
        /// photo or background gets the main stream and path.
        /// </summary>
        public void ContextPastePhoto(bool bContextMenu)
        {
            try
            {
                if (!Clipboard.ContainsData("BradavikPhotoCollageMakerSpecial"))
                {
                    return;
                }

                //get photo
                ArrayList aTemplate = (ArrayList)Clipboard.GetData("BradavikPhotoCollageMakerSpecial");
                // Read as the base ViewTemplate because the copied object may be a photo or
                // another kind such as the background; only the main stream and path are needed
                // here.
                ViewTemplate eTemplate = (ViewTemplate)aTemplate[1];
                // A picture is present if the template has a main stream or a non-empty main path.
                if (eTemplate.StreamMain == null && eTemplate._pathMain.Length < 1)
                {
                    DisposeViewTemplates(aTemplate, false);
                    return;
                }
                // eTemplatePhoto stays null unless the copied object was a photo. In that case the
                // frame and mask clean-up below is skipped.
                ViewTemplatePhoto eTemplatePhoto = null;
                if (aTemplate[1] is ViewTemplatePhoto)
                {
                    eTemplatePhoto = (ViewTemplatePhoto)aTemplate[1];
                }
                ViewTemplateShadow eTemplateShadow = (ViewTemplateShadow)aTemplate[0];

                //get selection
                ArrayList aObjects = GetSelectedObjects(false);

                //set objects
                bool bRedraw = StopImageThread();
                if (aObjects == null)
                {
                    bRedraw = true;

                    eTemplate.aEffects = null;
                    eTemplateShadow.Visibility = ElementVisibility.Collapsed;
                    if (eTemplatePhoto != null)
                    {
                        if (eTemplatePhoto.StreamFrame != null)
                        {
                            eTemplatePhoto.StreamFrame.Dispose();
                        }
                        eTemplatePhoto.StreamFrame = null;
                        eTemplatePhoto._pathFrame = "";

                        if (eTemplatePhoto.StreamMask != null)
                        {
                            eTemplatePhoto.StreamMask.Dispose();
                        }
                        eTemplatePhoto.StreamMask = null;
                        eTemplatePhoto._pathMask = "";

                        eTemplatePhoto.padFactor = null;
                    }

                    PasteViewTemplates(aTemplate, bContextMenu);
                }
                else
                {
                    // Same ownership rule as the other pastes: a single selected object takes the
                    // main stream itself, while several get clones and the template's stream is
                    // disposed afterwards.
                    bool bCloneStream = (aObjects.Count > 1);

                    foreach (ViewPageObject eObject in aObjects)
                    {
                        // Photos and the background can take a main picture. Any other object in
                        // the selection is skipped.
                        if (!(eObject is ViewPagePhoto) && !(eObject is ViewPageBackground))
                        {
                            continue;
                        }

                        undo.AddObject(UndoType.PhotoStream, eObject, null);

                        bRedraw = true;

                        BitmapStream stream = null;
                        if (eTemplate.StreamMain != null)
                        {
                            if (bCloneStream)
                            {
                                stream = eTemplate.StreamMain.Clone();
                            }
                            else
                            {
                                stream = eTemplate.StreamMain;
                                eTemplate.StreamMain = null;
                            }
                        }

                        // SetStreamMain and pathMain belong to the base object type, so photos and
                        // the background are updated the same way.
                        eObject.SetStreamMain(stream, false, true);
                        eObject.pathMain = eTemplate._pathMain;

                        //update side control
                        SendSelectionChangedEvent();
                    }

                    DisposeViewTemplates(aTemplate, false);
                }

                undo.Complete();

                if (bRedraw)
                {
                    StartImageThread(false);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Copies the shadow settings from the clipboard's index-0 template onto the shadow of each
        /// selected object. Each shadow is made visible, takes distance, color, angle, opacity and
        /// its own clone of the effect list, and is redrawn. Unlike the other partial pastes,
        /// nothing happens without a selection.
        /// </summary>
        public void ContextPasteShadow(bool bContextMenu)
        {
            try
            {
                //get shadow
                ArrayList aObjects = GetSelectedObjects(false);
                if (aObjects == null)
                {
                    return;
                }
                if (!Clipboard.ContainsData("BradavikPhotoCollageMakerSpecial"))
                {
                    return;
                }
                ArrayList aTemplate = (ArrayList)Clipboard.GetData("BradavikPhotoCollageMakerSpecial");
                // Only the shadow template is read; the object template at index 1 is released
                // with the rest afterwards.
                ViewTemplateShadow eTemplateShadow = (ViewTemplateShadow)aTemplate[0];

                //set objects
                bool bRedraw = StopImageThread();
                foreach (ViewPageObject eObject in aObjects)
                {
                    // The background has no shadow. A background in the selection is skipped.
                    if (eObject is ViewPageBackground)
                    {
                        continue;
                    }

                    undo.AddObject(UndoType.ShadowAddRemove, eObject, null);

                    ViewPageShadow eShadow = eObject.eShadow;
                    eShadow.Visibility = ElementVisibility.Visible;
                    eShadow.distance = eTemplateShadow.distance;
                    eShadow.color = eTemplateShadow.color;
                    eShadow.angle = eTemplateShadow.angle;
                    eShadow.SetEffects((EffectArray)eTemplateShadow.aEffects.Clone(), true);
                    eShadow.shadowOpacity = eTemplateShadow.shadowOpacity;
                    eShadow.RedrawShadow(false);
                }

                DisposeViewTemplates(aTemplate, false);
                undo.Complete();

                // bRedraw is never set inside the loop, so the thread restarts only if
                // StopImageThread returned true.
                if (bRedraw)
                {
                    StartImageThread(false);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Clears the picture of the selected items. A photo's main stream is cleared, but a
        /// background is only collapsed and keeps its stream. Both are recorded under
        /// UndoType.PhotoStream, and other object kinds are ignored.
        /// </summary>
        void ContextClearPhoto()
        {
            try
            {
                ArrayList aObjects = GetSelectedObjects(false);
                if (aObjects == null)
                {
                    return;
                }

                bool bRedraw = false;

                if (StopImageThread())
                {
                    bRedraw = true;
                }

                foreach (ViewPageObject eObject in aObjects)
                {
                    if (eObject is ViewPagePhoto || eObject is ViewPageBackground)
                    {
                        undo.AddObject(UndoType.PhotoStream, eObject, null);

                        if (eObject is ViewPagePhoto)
                        {
                            //clear
                            eObject.SetStreamMain(null, false, true);

                            bRedraw = true;
                        }
                        if (eObject is ViewPageBackground)
                        {
                            eObject.Visibility = ElementVisibility.Collapsed;
                        }
                    }
                }

                undo.Complete();

                // The thread restart and the side-control update happen only when the thread had
                // been running or a photo was cleared. Collapsing a background while the thread is
                // idle sends no selection event.
                if (bRedraw)
                {
                    StartImageThread(false);
                    SendSelectionChangedEvent();
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Removes frame and mask together from each selected photo that has a frame stream. Every
        /// selected photo gets an undo record, even those with nothing to clear.
        /// </summary>
        void ContextClearFrame()
        {
            try
            {
                ArrayList aObjects = GetSelectedObjects(false);
                if (aObjects == null)
                {
                    return;
                }

                bool bRedraw = false;

                if (StopImageThread())
                {
                    bRedraw = true;
                }

                foreach (ViewPageObject eObject in aObjects)
                {
                    if (eObject is ViewPagePhoto)
                    {
                        undo.AddObject(UndoType.FrameMaskStream, eObject, null);

                        ViewPagePhoto ePhoto = (ViewPagePhoto)eObject;

                        if (ePhoto.StreamFrame != null)
                        {
                            //clear
                            ePhoto.SetStreamFrame(null, false, true);
                            ePhoto.SetStreamMask(null, false, true);

                            bRedraw = true;
                        }
                    }
                }


                undo.Complete();

                if (bRedraw)
                {
                    StartImageThread(false);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Clears only a mask that stands alone. A photo with both a frame stream and a mask keeps
        /// its mask here, because ContextClearFrame removes that pair.
        /// </summary>
        void ContextClearMask()
        {
            try
            {
                ArrayList aObjects = GetSelectedObjects(false);
                if (aObjects == null)
                {
                    return;
                }

                bool bRedraw = false;

                if (StopImageThread())
                {
                    bRedraw = true;
                }

                foreach (ViewPageObject eObject in aObjects)
                {
                    if (eObject is ViewPagePhoto)
                    {
                        undo.AddObject(UndoType.FrameMaskStream, eObject, null);

                        ViewPagePhoto ePhoto = (ViewPagePhoto)eObject;

                        if (ePhoto.StreamMask != null && ePhoto.StreamFrame == null)
                        {
                            //clear
                            ePhoto.SetStreamMask(null, false, true);

                            bRedraw = true;
                        }
                    }
                }


                undo.Complete();

                if (bRedraw)
                {
                    StartImageThread(false);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        void ContextClearShadow()
        {
            try
            {
                // The whole selection is recorded before SetShadowVisibilty collapses the shadows,
                // so one undo restores them.
                undo.AddSelected(UndoType.ShadowAddRemove);

                SetShadowVisibilty(ElementVisibility.Collapsed);

                undo.Complete();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Deletes the current selection as one undo group. The selection handles are disposed
        /// first, then the objects, through the overload below with the event and redraw enabled.
        /// </summary>
        public void ContextDelete()
        {
            try
            {
                ArrayList aObjects = GetSelectedObjects(false);
                if (aObjects == null)
                {
                    return;
                }

                undo.AddSelected(UndoType.MultiStream);

                DisposeSelections(false, null);
                ContextDelete(aObjects, true, true);

                undo.Complete();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Hides each object and its shadow. Every object except the background is also removed
        /// from the page with its shadow and disposed, while the background is only collapsed and
        /// stays on the page. The list is processed from last to first. Z indexes are renumbered
        /// afterwards.
        /// </summary>
        public void ContextDelete(ArrayList aObjects, Boolean bSendEvent, Boolean bRedraw)
        {
            try
            {
                Boolean bStreamAlreadyRetrieved = false;
                for (int i = aObjects.Count - 1; i >= 0; i--)
                {
                    ViewPageObject eObject = (ViewPageObject)aObjects[i];

                    eObject.Visibility = ElementVisibility.Collapsed;
                    eObject.eShadow.Visibility = ElementVisibility.Collapsed;

                    // StopImageThread is called once per removed object; bStreamAlreadyRetrieved
                    // becomes true if any of those calls returns true.
                    if (!(eObject is ViewPageBackground))
                    {
                        //remove.
                        if (StopImageThread())
                        {
                            bStreamAlreadyRetrieved = true;
                        }
                        ePage.Children.Remove(eObject);
                        ePage.Children.Remove(eObject.eShadow);
                        // The ref argument affects only the local variable. aObjects still holds
                        // references to the disposed objects after this method returns.
                        DisposePageObject(ref eObject, true);
                    }
                }

                if (bSendEvent)
                {
                    //update side control
                    SendSelectionChangedEvent();
                }

                ResetZIndex();
                // The thread is restarted only if it had been stopped here and the caller asked
                // for a redraw. This restart passes true, unlike the false used elsewhere in this
                // file.
                if (bStreamAlreadyRetrieved)
                {
                    if (bRedraw)
                    {
                        StartImageThread(true);
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        //----------------------------------------------------------------------
        // Paste
        //----------------------------------------------------------------------

        void PasteViewTemplates(ArrayList aTemplate, Boolean bContextMenu)
        {
            // Adds the templates to the page. If index 1 is a background template, the page's
            // single eBackground is updated in place, selected and recorded as its own undo group,
            // and the other templates are not used. Otherwise each template becomes a new object
            // that is shifted, stacked on top, added to the page and selected, and its shadows are
            // connected afterwards.
            try
            {
                // The existing selection is dropped so that only the pasted objects end up
                // selected.
                DisposeSelections(false, null);

                ViewTemplate eAppliedTemplate = (ViewTemplate)aTemplate[1];
                if (eAppliedTemplate is ViewTemplateBackground)
                {
                    undo.AddObject(UndoType.PhotoStream, eBackground, null);

                    ViewTemplateBackground eAppliedBackgroundTemplate = (ViewTemplateBackground)eAppliedTemplate;

                    //main photo
                    eBackground.SetStreamMain(eAppliedTemplate.StreamMain, false, true);
                    // The template's main stream has just been handed to the background without a
                    // clone. None of the callers in this file dispose the templates after calling
                    // this method.
                    eBackground.pathMain = eAppliedTemplate._pathMain;
                    // The effect list is cloned so the background does not share it with the
                    // template; a null list stays null.
                    eBackground.SetEffects(eAppliedTemplate.aEffects == null ? null : (EffectArray)eAppliedTemplate.aEffects.Clone(), true);

                    //tiling
                    eBackground.tileIndex = eAppliedBackgroundTemplate.tileIndex;
                    eBackground.layout = eAppliedBackgroundTemplate.layout;
                    eBackground.Visibility = ElementVisibility.Visible;

                    NewSelection(eBackground, true, true);

                    undo.Complete();
                    return;
                }

                // The same offset is added to every object's bounds. For example, bounds (100, 50,
                // 200, 150) with an offset of (20, 20) become (120, 70, 200, 150), keeping the
                // size.
                Point pOffset = GetPasteOffset(aTemplate, bContextMenu);

                ArrayList aObjectsToRecalculateShadows = new ArrayList();
                foreach (ViewTemplate eTemplate in aTemplate)
                {
                    // A template whose GetObject returns null is skipped.
                    ViewPageObject eObject = (ViewPageObject)eTemplate.GetObject(this);
                    if (eObject != null)
                    {
                        // NextZIndex is taken in list order, so the order of aTemplate becomes the
                        // stacking order of the pasted objects, all above what was already there.
                        eObject.ZIndex = NextZIndex();
                        eObject.Bounds = new Rectangle(eObject.Bounds.X + pOffset.X, eObject.Bounds.Y + pOffset.Y, eObject.Bounds.Width, eObject.Bounds.Height);

                        //recreate the image for the view (but this will flush old image from cache)
                        eObject.bRedrawMainImage = true;

                        ePage.Children.Add(eObject);
                        NewSelection(eObject, false, false);

                        // Shadows are added to the page as well, but only non-shadow objects are
                        // collected for the undo record.
                        if (!(eObject is ViewPageShadow))
                        {
                            aObjectsToRecalculateShadows.Add(eObject);
                        }
                    }
                }

                // Objects are linked to their shadows only after all of them are on the page.
                ConnectObjectsWithShadows();

                foreach (ViewPageObject eObject in aObjectsToRecalculateShadows)
                {
                    // These records come after the objects exist and pass the object as the third
                    // argument. The records elsewhere in this file come before a change and pass
                    // the object as the second argument.
                    undo.AddObject(UndoType.MultiStream, null, eObject);
                }

                undo.Complete();

                //update side control
                SendSelectionChangedEvent();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Disposes the main, frame and mask streams the templates still hold, then empties the
        /// list. With bAllowUndo true, a stream still referenced by a page object is kept; every
        /// call in this file passes false, so all remaining streams are disposed.
        /// </summary>
        public void DisposeViewTemplates(ArrayList aTemplate, bool bAllowUndo)
        {
            try
            {
                if (aTemplate == null)
                {
                    return;
                }

                foreach (ViewTemplate eTemplate in aTemplate)
                {
                    if (eTemplate != null)
                    {
                        if (eTemplate.StreamMain != null)
                        {
                            // A stream set to null earlier, because it was handed to a page
                            // object, is skipped by the null check and survives.
                            if (!bAllowUndo || !StreamExists(eTemplate.StreamMain, StreamType.StreamMain))
                            {
                                eTemplate.StreamMain.Dispose();
                            }
                        }
                        if (eTemplate is ViewTemplatePhoto)
                        {
                            ViewTemplatePhoto eTemplatePhoto = (ViewTemplatePhoto)eTemplate;
                            if (eTemplatePhoto.StreamFrame != null)
                            {
                                if (!bAllowUndo || !StreamExists(eTemplatePhoto.StreamFrame, StreamType.StreamFrame))
                                {
                                    eTemplatePhoto.StreamFrame.Dispose();
                                }
                            }
                            if (eTemplatePhoto.StreamMask != null)
                            {
                                if (!bAllowUndo || !StreamExists(eTemplatePhoto.StreamMask, StreamType.StreamMask))
                                {
                                    eTemplatePhoto.StreamMask.Dispose();
                                }
                            }
                        }
                    }
                }

                // Clearing empties the list so no later code can read the released templates
                // through it. The template objects themselves are not disposed.
                aTemplate.Clear();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Reports whether any page object other than a shadow holds this exact stream in the slot
        /// named by streamType. The main slot is checked on every object, but the frame and mask
        /// slots only on photos. A null stream gives false.
        /// </summary>
        private Boolean StreamExists(BitmapStream stream, StreamType streamType)
        {
            try
            {
                if (stream == null)
                {
                    return false;
                }

                foreach (ViewPageObject eObject in ePage.Children)
                {
                    if (!(eObject is ViewPageShadow))
                    {
                        if (streamType == StreamType.StreamMain && eObject.StreamMain != null && eObject.StreamMain == stream)
                        {
                            return true;
                        }
                        else if (eObject is ViewPagePhoto)
                        {
                            ViewPagePhoto ePhoto = (ViewPagePhoto)eObject;
                            if (streamType == StreamType.StreamFrame && ePhoto.StreamFrame != null && ePhoto.StreamFrame == stream)
                            {
                                return true;
                            }
                            else if (streamType == StreamType.StreamMask && ePhoto.StreamMask != null && ePhoto.StreamMask == stream)
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                // On error false is returned, which makes DisposeViewTemplates dispose the stream
                // even when undo is allowed.
                return false;
            }
        }
    }
}
