/*
 * Opens the text, background, effect and shadow editing dialogs and keeps track of which page
 * objects are selected. Each dialog is created once, with its change events wired back to setter
 * methods here, and is reused on later openings. Selections are ViewSelect elements kept among the
 * root element's children, and GetSelectedObjects reads them back sorted by z-index for the shadow
 * and effect setters to work on. Image edits set bRedrawMainImage and restart the image thread,
 * while effect edits stop the thread first and restart it only when some object still needs
 * processing. Every method catches its own exceptions and reports them through ShowErrorForm
 * instead of throwing.
 */
namespace OBLARIA.Components { public partial class ViewControl : Telerik.WinControls.RadControl {
 /// <summary>
 /// Opens the text editor for eText, or for a newly created text when eText is null. Nothing
 /// happens when there is no page or the control is not yet inside a top-level control. Only a
 /// RadButton sender supplies a parent element; any other sender leaves it null.
 /// </summary>
 private void ShowFormText (OBLARIA.App_Code.ViewPageText eText, object sender) { try { if (this.ePage == null) { return; }
if (base.TopLevelControl == null) { return; }
Telerik.WinControls.RadElement parentElement = null;
if ((sender is Telerik.WinControls.UI.RadButton)) { parentElement = ((Telerik.WinControls.UI.RadButton) sender).RootElement; }
this.InitializeFormText (parentElement) ;
this.formText.eText = eText;
this.formText.bNewText = false;
// A null eText means a new text. AddText also places it, selects it and starts a redraw, and
// bNewText tells the form that the text is new.
if (this.formText.eText == null) { this.formText.eText = this.AddText () ;
this.formText.bNewText = true; }
// The font name is taken from the span style in the text's html and is used only in the message
// shown to the user.
if (this.formText.eText.bFontMissing) { string fontName = OBLARIA.App_Code.ParseHtml.GetFontFamily (OBLARIA.App_Code.ParseHtml.GetSpanStyle (eText.html));
string s = "The font used to create this template is not installed on your computer.\r\nA substitute font will be used when the text is changed.\r\n\r\nMissing Font:   " + fontName;
System.Windows.Forms.MessageBox.Show(s, "Missing Font:  " + fontName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk); }
// Manual start position is needed so the form keeps the Location computed below. The cursor is
// then centred on the form; for example, a 400x200 form at (100,50) puts the cursor at (300,150).
this.formText.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
this.formText.Location = this.GetTextBoxLocation (this.formText.eText) ;
System.Windows.Forms.Cursor.Position = new System.Drawing.Point(this.formText.Location.X + this.formText.Width / 2, this.formText.Location.Y + this.formText.Height / 2);
this.formText.Visible = true;
this.formText.BringToFront();
base.TopLevelControl.Cursor = System.Windows.Forms.Cursors.Default; } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// The form and its HtmlChanged subscription are created only once, so SetText runs once per
/// change. The parent element is replaced on every call.
/// </summary>
public void InitializeFormText (Telerik.WinControls.RadElement parentElement) { try { if (this.formText == null) { this.formText = new OBLARIA.Forms.FormText(this);
this.formText.HtmlChanged += new OBLARIA.Forms.FormText.HTMLEventHandler(this.SetText); }
this.formText.parentElement = parentElement; } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// Handles the editor's html change. A text flagged with a missing font is checked again: the flag
/// is cleared if the font is now installed, and otherwise a substitute font is applied and sent to
/// the form. In both cases zoom is reset and the main stream is cleared so it is rebuilt. Every
/// change then marks the text for redraw and restarts the image thread.
/// </summary>
private void SetText (OBLARIA.App_Code.ViewPageText eText, string html) { try { eText.html = html;
if (eText.bFontMissing) { if (eText.IsFontInstalled()) { eText.bFontMissing = false; }
else {
string fontFamily = eText.ReplaceMissingFont();
if (this.formText != null) { this.formText.SetFont(fontFamily) ; } }
eText.zoom = 0;
eText.SetStreamMain(null, false, false); }
eText.bRedrawMainImage = true;
this.StartImageThread (true) ; } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// Places the editor centred above the text on screen with a 30 px gap. For example, text at X=500,
/// W=200, Y=400 and a 300x250 form give X=500+100-150=450 and Y=400-280=120. If Y is negative, the
/// form goes 30 px below the text instead. If that bottom passes the screen's bottom, it goes to
/// Y=0. The bottom test measures rect2, which still has the text's own height. On error it returns
/// Point.Empty.
/// </summary>
private System.Drawing.Point GetTextBoxLocation (OBLARIA.App_Code.ViewPageText eText) { try { System.Drawing.Rectangle rect1 = this.ePage.RectangleToScreen(eText.Bounds);
System.Drawing.Rectangle rect2 = rect1;
rect2.X = rect1.X + rect1.Width / 2 - this.formText.Width / 2;
rect2.Y = rect1.Y - (this.formText.Height + 30);
if (rect2.Y < 0) { rect2.Y = rect1.Bottom + 30;
if (base.TopLevelControl != null) { System.Drawing.Rectangle bounds = System.Windows.Forms.Screen.GetBounds(base.TopLevelControl);
if (rect2.Bottom > bounds.Bottom) { rect2.Y = 0; } } }
return rect2.Location; } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ;
return System.Drawing.Point.Empty; } }
/// <summary>
/// Creates a text element at a random drop point, with a 20x10 size passed to GetDropBounds. Its
/// shadow starts hidden and takes the next z-index, and the text sits one index above it so the
/// shadow is drawn underneath. The shadow is added to the page before the text. The new text is
/// then selected, clearing other selections unless Ctrl or Shift is held. Returns null on failure.
/// </summary>
public OBLARIA.App_Code.ViewPageText AddText () { try { OBLARIA.App_Code.ViewPageText eText = new OBLARIA.App_Code.ViewPageText(this, true);
eText.Bounds = this.GetDropBounds (this.GetRadomDropPoint (), eText, new System.Drawing.Size(20, 10));
eText.eShadow.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
eText.eShadow.ZIndex = this.NextZIndex ();
eText.ZIndex = eText.eShadow.ZIndex + 1;
eText.html = eText.defaultHtml;
this.ePage.Children.Add(eText.eShadow);
this.ePage.Children.Add(eText);
this.NewSelection (eText, true, true) ;
eText.bRedrawMainImage = true;
this.StartImageThread (true) ;
return eText; } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ;
return null; } }
/// <summary>
/// Opens the background dialog and, after showing it, loads the page's colour settings and the
/// background image state (visibility, layout and tile index).
/// </summary>
private void ShowFormBackground (object sender, System.EventArgs e) { try { if (this.ePage == null) { return; }
Telerik.WinControls.RadElement parentElement = this.GetParentElement (sender) ;
this.InitializeFormBackground (parentElement) ;
this.SetFormStartPosition (parentElement, this.formBackground) ;
this.formBackground.Visible = true;
this.formBackground.BringToFront();
this.formBackground.SetColor (this.ePage.bVisible, this.ePage.colorStyle, (int) this.ePage.GradientAngle, this.ePage.color1, this.ePage.color2) ;
bool bVisible = this.eBackground.Visibility == Telerik.WinControls.ElementVisibility.Visible;
this.formBackground.SetImage (bVisible, this.eBackground.layout, this.eBackground.tileIndex) ; } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// On later calls only the parent element is updated. The seven change events are subscribed once,
/// when the form is first created.
/// </summary>
private void InitializeFormBackground (Telerik.WinControls.RadElement parentElement) { try { if (this.formBackground != null) { this.formBackground.parentElement = parentElement;
return; }
this.formBackground = new OBLARIA.Forms.FormBackground(parentElement, this);
this.formBackground.BackgroundVisibilityChanged += new OBLARIA.Forms.FormBackground.VisibleEventHandler(this.SetBackgroundVisibilty);
this.formBackground.BackgroundPositionChanged += new OBLARIA.Forms.FormBackground.PositionEventHandler(this.SetBackgroundPosition);
this.formBackground.TileIndexChanged += new OBLARIA.Forms.FormBackground.TileEventHandler(this.SetBackgroundTile);
this.formBackground.ColorVisibilityChanged += new OBLARIA.Forms.FormBackground.VisibleEventHandler(this.SetColorVisibility);
this.formBackground.GradientStyleChanged += new OBLARIA.Forms.FormBackground.StyleEventHandler(this.SetColorGradientStyle);
this.formBackground.GradientAngleChanged += new OBLARIA.Forms.FormBackground.AngleEventHandler(this.SetColorGradientAngle);
this.formBackground.ColorChanged += new OBLARIA.Forms.FormBackground.ColorEventHandler(this.SetColor); } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// Showing the background only repaints it. Hiding it also removes its selection and notifies
/// listeners, because NewSelection refuses objects that are not visible.
/// </summary>
private void SetBackgroundVisibilty (bool bVisible) { try { if (bVisible) { this.eBackground.Visibility = Telerik.WinControls.ElementVisibility.Visible;
this.eBackground.Invalidate(); }
else { this.eBackground.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
this.DisposeSelection(this.eBackground);
SendSelectionChangedEvent(); } } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// Maps the dialog's display strings to layouts; any other string leaves the layout as it is but
/// still redraws. Picking a layout while the background is hidden clears its main bitmap and makes
/// it visible.
/// </summary>
private void SetBackgroundPosition (string position) { try { if (position == "Center")  { this.eBackground.layout = OBLARIA.App_Code.ViewPageBackground.Layout.Center; }
else if (position == "Center & Crop")  { this.eBackground.layout = OBLARIA.App_Code.ViewPageBackground.Layout.CenterCrop; }
else if (position == "Stretch")  { this.eBackground.layout = OBLARIA.App_Code.ViewPageBackground.Layout.Stretch; }
else if (position == "Tile")  { this.eBackground.layout = OBLARIA.App_Code.ViewPageBackground.Layout.Tile; }
if (this.eBackground.Visibility == Telerik.WinControls.ElementVisibility.Hidden)  { this.eBackground.SetBitmapMain(null, true, true);
this.eBackground.Visibility = Telerik.WinControls.ElementVisibility.Visible; }
this.ePage.Invalidate();
this.RedrawSelection (this.eBackground) ;
this.eBackground.bRedrawMainImage = true;
this.StartImageThread (true) ; } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// The tile index is always stored, but a redraw is started only while the background is visible.
/// </summary>
private void SetBackgroundTile (int tileIndex) { try { this.eBackground.tileIndex = tileIndex;
if (this.eBackground.Visibility != Telerik.WinControls.ElementVisibility.Visible) { return; }
this.eBackground.bRedrawMainImage = true;
this.StartImageThread (true) ; } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// This setter and the two that follow only store the value on the page. Only SetColor then calls
/// UpdateColors.
/// </summary>
private void SetColorVisibility (bool bVisible) { try { this.ePage.bVisible = bVisible; } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
private void SetColorGradientAngle (int angle) { try { this.ePage.GradientAngle = System.Convert.ToSingle(angle); } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
private void SetColorGradientStyle (Telerik.WinControls.GradientStyles style) { try { this.ePage.colorStyle = style; } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
private void SetColor (System.Drawing.Color color1, System.Drawing.Color color2) { try { this.ePage.color1 = color1;
this.ePage.color2 = color2;
this.ePage.UpdateColors(); } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// The parent element comes from the effect data. After the trackbar is loaded, the form takes
/// mouse capture.
/// </summary>
private void ShowFormEffect (OBLARIA.App_Code.EffectData effectData) { try { Telerik.WinControls.RadElement parentElement = effectData.parentElement;
if (this.ePage == null) { return; }
this.InitializeFormEffect (parentElement) ;
this.SetFormStartPosition (parentElement, this.formEffect) ;
this.formEffect.Visible = true;
this.formEffect.BringToFront();
this.formEffect.SetTrackbar (effectData) ;
this.formEffect.Capture = true; } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// Unlike the other dialogs, the parent element is set only when the form is first created, so
/// later calls keep the first one.
/// </summary>
private void InitializeFormEffect (Telerik.WinControls.RadElement parentElement) { try { if (this.formEffect != null) { return; }
this.formEffect = new OBLARIA.Forms.FormEffect(parentElement, this);
this.formEffect.ValueChanged += new OBLARIA.Forms.FormEffect.ValueHandler(this.SetEffect); } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// Applies the effect to every object in effectData.aSelected. If StopImageThread returns true, the
/// thread has to be restarted. If ProcessEffect returns false for an object, the thread also has to
/// run for it. bNewEffect is cleared after the first application so later trackbar moves count as
/// adjustments.
/// </summary>
public void SetEffect (OBLARIA.App_Code.EffectData effectData) { try { bool bGetImage = false;
if (this.StopImageThread()) { bGetImage = true; }
foreach (OBLARIA.App_Code.ViewPageObject eObject in effectData.aSelected) { if (!eObject.ProcessEffect(effectData)) { bGetImage = true; } }
effectData.bNewEffect = false;
if (bGetImage) { this.StartImageThread (false) ; } } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// Does nothing when no object is selected or when the effect data fails to initialize. An undo
/// entry is recorded for each object before any change. A trackbar effect prepares its cache and
/// opens the form, leaving the undo step open. Any other effect is applied at once and the undo
/// step is completed.
/// </summary>
public void NewEffect (Telerik.WinControls.Primitives.ImagePrimitive parentElement, OBLARIA.App_Code.Effect effectTemplate) { try { System.Collections.ArrayList selectedObjects = this.GetSelectedObjects(false);
if (selectedObjects == null) { return; }
OBLARIA.App_Code.EffectData effectData = new OBLARIA.App_Code.EffectData(parentElement, effectTemplate, selectedObjects);
if (!effectData.Initialize()) { return; }
foreach (OBLARIA.App_Code.ViewPageObject eObject in effectData.aSelected) { this.undo.AddObject (OBLARIA.App_Code.UndoType.EffectChange, eObject, null) ; }
if (effectData.effectTemplate.bShowTrackbar) { this.GetEffectCacheFromThread (effectData) ;
this.ShowFormEffect (effectData) ; }
else { this.SetEffect (effectData) ;
this.undo.Complete(); } } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// Removes the effects from every selected object, iterating over an array copy of the list, and
/// restarts the thread if any object needs redrawing.
/// </summary>
public void SetOriginalImage () { try { System.Collections.ArrayList selectedObjects = this.GetSelectedObjects(false);
if (selectedObjects == null) { return; }
bool bGetImage = false;
if (this.StopImageThread()) { bGetImage = true; }
foreach (OBLARIA.App_Code.ViewPageObject eObject in selectedObjects.ToArray(typeof(OBLARIA.App_Code.ViewPageObject))) { if (this.SetOriginalImage(eObject)) { bGetImage = true; } }
if (bGetImage) { this.StartImageThread (false) ; } } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// Returns true, and marks the object for redraw, when it had effects or when StopImageThread
/// reported a stop. A background also has its tile bitmap cleared, but that alone does not make the
/// result true.
/// </summary>
private bool SetOriginalImage (OBLARIA.App_Code.ViewPageObject eObject) { try { bool bGetImage = false;
if (this.StopImageThread()) { bGetImage = true; }
if (eObject.aEffects != null) { bGetImage = true;
eObject.SetEffects(null, true); }
if ((eObject is OBLARIA.App_Code.ViewPageBackground)) { OBLARIA.App_Code.ViewPageBackground ePageBackground = (OBLARIA.App_Code.ViewPageBackground) eObject;
ePageBackground.SetBitmapTile(null, true); }
if (bGetImage) { eObject.bRedrawMainImage = true;
return true; } } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; }
return false; }
/// <summary>
/// Skipped for a new effect and for templates flagged bNoImageProcess. Objects without a pre-effect
/// bitmap are flagged so the image thread captures one, and the thread is started only if at least
/// one object was flagged.
/// </summary>
private void GetEffectCacheFromThread (OBLARIA.App_Code.EffectData effectData) { try { if (effectData.bNewEffect || effectData.effectTemplate.bNoImageProcess) { return; }
bool bGetImage = false;
foreach (OBLARIA.App_Code.ViewPageObject eObject in effectData.aSelected) { if (eObject.aEffects == null || eObject.aEffects.BitmapBeforeEffect == null) { eObject.bGetEffectCache = true;
bGetImage = true; } }
if (bGetImage) { this.StartImageThread (false) ; } } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// Fills the shadow dialog with the merged settings of the selected shadows, together with the
/// default values.
/// </summary>
private void ShowFormShadow (object sender, System.EventArgs e) { try { if (this.ePage == null) { return; }
Telerik.WinControls.RadElement parentElement = this.GetParentElement (sender) ;
this.InitializeFormShadow (parentElement) ;
this.SetFormStartPosition (parentElement, this.formShadow) ;
this.formShadow.Visible = true;
this.formShadow.BringToFront();
OBLARIA.App_Code.ViewTemplateShadow originalValue = this.GetShadowSettings() ;
OBLARIA.App_Code.ViewTemplateShadow defaultValue = OBLARIA.App_Code.ViewPageShadow.GetDefaults() ;
this.formShadow.SetControls (originalValue, defaultValue) ; } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// Same reuse pattern as the background dialog: later calls only update the parent element, and the
/// six events are subscribed on first creation.
/// </summary>
private void InitializeFormShadow (Telerik.WinControls.RadElement parentElement) { try { if (this.formShadow != null) { this.formShadow.parentElement = parentElement;
return; }
this.formShadow = new OBLARIA.Forms.FormShadow(parentElement, this);
this.formShadow.ShadowVisibiltyChanged += new OBLARIA.Forms.FormShadow.VisibleEventHandler(this.SetShadowVisibilty);
this.formShadow.ShadowDistanceChanged += new OBLARIA.Forms.FormShadow.DistanceEventHandler(this.SetShadowDistance);
this.formShadow.ShadowAngleChanged += new OBLARIA.Forms.FormShadow.AngleEventHandler(this.SetShadowAngle);
this.formShadow.ShadowBlurChanged += new OBLARIA.Forms.FormShadow.BlurEventHandler(this.SetShadowBlur);
this.formShadow.ShadowOpacityChanged += new OBLARIA.Forms.FormShadow.OpacityEventHandler(this.SetShadowOpacity);
this.formShadow.ShadowColorChanged += new OBLARIA.Forms.FormShadow.ColorEventHandler(this.SetShadowColor); } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// Backgrounds are skipped. A shadow shown with no main bitmap yet is drawn fully; every other case
/// only recomputes the shadow's bounds.
/// </summary>
private void SetShadowVisibilty (Telerik.WinControls.ElementVisibility visibility) { try { System.Collections.ArrayList selectedObjects = this.GetSelectedObjects(false);
if (selectedObjects == null) { return; }
foreach (OBLARIA.App_Code.ViewPageObject eObject in selectedObjects) { if (!(eObject is OBLARIA.App_Code.ViewPageBackground)) { OBLARIA.App_Code.ViewPageShadow eShadow = eObject.eShadow;
eShadow.Visibility = visibility;
if (eShadow.BitmapMain == null && visibility == Telerik.WinControls.ElementVisibility.Visible) { eShadow.RedrawShadow(false); }
else { eShadow.SetShadowBounds(false); } } } } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// The distance is stored on every selected shadow, including a background's. Bounds are recomputed
/// only for non-background shadows that are not Hidden, so a Collapsed shadow is also recomputed.
/// SetShadowAngle below follows the same rule.
/// </summary>
private void SetShadowDistance (float offset) { try { System.Collections.ArrayList selectedObjects = this.GetSelectedObjects(false);
if (selectedObjects == null) { return; }
foreach (OBLARIA.App_Code.ViewPageObject eObject in selectedObjects) { eObject.eShadow.distance = offset;
if (!(eObject is OBLARIA.App_Code.ViewPageBackground)) { if (eObject.eShadow.Visibility != Telerik.WinControls.ElementVisibility.Hidden) { eObject.eShadow.SetShadowBounds(false); } } } } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
private void SetShadowAngle (float angle) { try { System.Collections.ArrayList selectedObjects = this.GetSelectedObjects(false);
if (selectedObjects == null) { return; }
foreach (OBLARIA.App_Code.ViewPageObject eObject in selectedObjects) { eObject.eShadow.angle = angle;
if (!(eObject is OBLARIA.App_Code.ViewPageBackground)) { if (eObject.eShadow.Visibility != Telerik.WinControls.ElementVisibility.Hidden) { eObject.eShadow.SetShadowBounds(false); } } } } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// The cast expects aEffects[1] to be an EffectBlur; anything else throws and is reported. The blur
/// always starts from BitmapBeforeEffect and writes into BitmapMain, which is passed by ref. When
/// the resulting pixel radius is 0 or less, the main bitmap is recoloured with the shadow colour.
/// All changed shadows are repainted together in one call.
/// </summary>
private void SetShadowBlur (float radius) { try { System.Collections.ArrayList selectedObjects = this.GetSelectedObjects(false);
if (selectedObjects == null) { return; }
System.Collections.ArrayList aShadow = new System.Collections.ArrayList();
foreach (OBLARIA.App_Code.ViewPageObject eObject in selectedObjects) { OBLARIA.App_Code.ViewPageShadow eShadow = eObject.eShadow;
OBLARIA.App_Code.EffectBlur effect = (OBLARIA.App_Code.EffectBlur) eShadow.aEffects[1];
effect.effectValue = radius;
if (!(eObject is OBLARIA.App_Code.ViewPageBackground)) { if (eShadow.Visibility != Telerik.WinControls.ElementVisibility.Hidden) { System.Drawing.Bitmap newBitmap = eShadow.BitmapMain;
effect.Blur(eShadow.aEffects.BitmapBeforeEffect, ref newBitmap, true);
eShadow.SetBitmapMain(newBitmap, false, false);
int iBlur = effect.GetRadiusPixel(eShadow.aEffects.BitmapBeforeEffect, newBitmap);
if (iBlur <= 0) { OBLARIA.App_Code.ViewPageShadow.ChangeShadowColor(eShadow.BitmapMain, eShadow.color); }
aShadow.Add(eShadow); } } }
this.RepaintElements(((Telerik.WinControls.RadElement[]) aShadow.ToArray(typeof(Telerik.WinControls.RadElement)))) ; } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// During a drag only the visible bitmap is recoloured. When bDragging is false, BitmapBeforeEffect
/// is recoloured as well, so a later blur, which starts from that bitmap, keeps the new colour.
/// </summary>
private void SetShadowColor (System.Drawing.Color color, bool bDragging) { try { System.Collections.ArrayList selectedObjects = this.GetSelectedObjects(false);
if (selectedObjects == null) { return; }
System.Collections.ArrayList aShadow = new System.Collections.ArrayList();
foreach (OBLARIA.App_Code.ViewPageObject eObject in selectedObjects) { OBLARIA.App_Code.ViewPageShadow eShadow = eObject.eShadow;
eShadow.color = color;
if (!(eObject is OBLARIA.App_Code.ViewPageBackground)) { if (eShadow.Visibility != Telerik.WinControls.ElementVisibility.Hidden) { OBLARIA.App_Code.ViewPageShadow.ChangeShadowColor(eShadow.BitmapMain, color);
eShadow.SetBitmapMain(eShadow.BitmapMain, false, false);
if (!bDragging) { OBLARIA.App_Code.ViewPageShadow.ChangeShadowColor(eShadow.aEffects.BitmapBeforeEffect, color); }
aShadow.Add(eShadow); } } }
this.RepaintElements(((Telerik.WinControls.RadElement[]) aShadow.ToArray(typeof(Telerik.WinControls.RadElement)))) ; } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// Only stores the opacity on each selected shadow; this method does no repaint.
/// </summary>
private void SetShadowOpacity (float shadowOpacity) { try { System.Collections.ArrayList selectedObjects = this.GetSelectedObjects(false);
if (selectedObjects == null) { return; }
foreach (OBLARIA.App_Code.ViewPageObject eObject in selectedObjects) { OBLARIA.App_Code.ViewPageShadow eShadow = eObject.eShadow;
eShadow.shadowOpacity = shadowOpacity; } } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// Starts from the template of the first non-background selected shadow, then replaces each field
/// that differs in a later shadow with a marker: Collapsed for visibility, -1 for numbers and
/// Color.Empty for colour. For example, distances 5 and 8 give -1, while matching angles of 45 stay
/// 45. With no non-background selection, a new ViewTemplateShadow(-1) is returned.
/// </summary>
private OBLARIA.App_Code.ViewTemplateShadow GetShadowSettings () { try { OBLARIA.App_Code.ViewTemplateShadow eTemplate = null;
System.Collections.ArrayList selectedObjects = this.GetSelectedObjects(false);
if (selectedObjects != null) { foreach (OBLARIA.App_Code.ViewPageObject eObject in selectedObjects) { if (!(eObject is OBLARIA.App_Code.ViewPageBackground)) { OBLARIA.App_Code.ViewPageShadow eShadow = eObject.eShadow;
if (eTemplate == null) { eTemplate = (OBLARIA.App_Code.ViewTemplateShadow) OBLARIA.App_Code.ViewTemplate.GetTemplate(eShadow, true); }
if (eTemplate.Visibility != eShadow.Visibility) { eTemplate.Visibility = Telerik.WinControls.ElementVisibility.Collapsed; }
if (eTemplate.distance != eShadow.distance) { eTemplate.distance = -1; }
if (eTemplate.angle != eShadow.angle) { eTemplate.angle = -1; }
if (eTemplate.shadowOpacity != eShadow.shadowOpacity) { eTemplate.shadowOpacity = -1; }
if (eTemplate.color != eShadow.color) { eTemplate.color = System.Drawing.Color.Empty; }
if (eTemplate.blur != eShadow.blur) { eTemplate.blur = -1; } } } }
if (eTemplate == null) { eTemplate = new OBLARIA.App_Code.ViewTemplateShadow(-1); }
return eTemplate; } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ;
return null; } }
/// <summary>
/// Ignores null objects, shadows and objects that are not Visible. Ctrl or Shift held on its own
/// keeps the existing selection; the test is an exact equality, so Ctrl+Shift together still clears
/// it.
/// </summary>
public void NewSelection (OBLARIA.App_Code.ViewPageObject eObject, bool bClearExisting, bool bSendEvent) { try { if (eObject == null) { return; }
if ((eObject is OBLARIA.App_Code.ViewPageShadow)) { return; }
if (eObject.Visibility != Telerik.WinControls.ElementVisibility.Visible) { return; }
if (bClearExisting) {
if (System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control || System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Shift) { bClearExisting = false; } }
if (bClearExisting) { this.DisposeSelections(false, eObject) ; }
OBLARIA.App_Code.ViewSelect eSelect;
OBLARIA.App_Code.ViewSelect eBackgroundSelect = null;
int numSelect = 0;
// Counts the existing selections and remembers a background selection. If the object is already
// selected, no new selection is added. A background that is already selected is deselected by a
// left-button click.
foreach (Telerik.WinControls.RadElement child in this.RootElement.Children) { if ((child is OBLARIA.App_Code.ViewSelect)) { eSelect = (OBLARIA.App_Code.ViewSelect) child;
numSelect++;
if ((eSelect.eObject is OBLARIA.App_Code.ViewPageBackground)) { eBackgroundSelect = eSelect; }
if (eSelect.eObject == eObject) { if ((eObject is OBLARIA.App_Code.ViewPageBackground) && System.Windows.Forms.Control.MouseButtons == System.Windows.Forms.MouseButtons.Left) { this.DisposeSelection(ref eSelect); }
if (bSendEvent) { this.SendSelectionChangedEvent(); }
return; } } }
// The background cannot join other selections, and selecting any other object drops a background
// selection. The background is therefore only added when nothing else is selected.
if ((eObject is OBLARIA.App_Code.ViewPageBackground) && numSelect > 0) { if (bSendEvent) { this.SendSelectionChangedEvent(); }
return; }
if (eBackgroundSelect != null) { this.DisposeSelection(ref eBackgroundSelect); }
eSelect = new OBLARIA.App_Code.ViewSelect(this, eObject);
this.RootElement.Children.Add(eSelect);
eSelect.UpdateLayout();
if (bSendEvent) { this.SendSelectionChangedEvent(); } } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// Returns null rather than an empty list when nothing is selected, and callers test for null. With
/// bIncludeShadow, each shadow is added just before its object, and the whole list is then sorted
/// with SortZIndex.
/// </summary>
public System.Collections.ArrayList GetSelectedObjects (bool bIncludeShadow) { System.Collections.ArrayList objArray;
try { objArray = new System.Collections.ArrayList();
foreach (Telerik.WinControls.RadElement child in this.RootElement.Children) { if ((child is OBLARIA.App_Code.ViewSelect)) { OBLARIA.App_Code.ViewSelect eSelect = (OBLARIA.App_Code.ViewSelect) child;
if (bIncludeShadow) { objArray.Add(eSelect.eObject.eShadow); }
objArray.Add(eSelect.eObject); } }
if (objArray.Count == 0) { return null; }
objArray.Sort(new OBLARIA.App_Code.SortZIndex());
return objArray; } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ;
return null; } }
/// <summary>
/// Listeners receive the result of GetMenuState(false, true) as the event payload.
/// </summary>
public void SendSelectionChangedEvent () { try { if (this.SelectionChanged != null) { this.SelectionChanged.Invoke (this.GetMenuState(false, true)) ; } } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
private void ScaleSelections (System.Drawing.SizeF ScaleTransform1) { try { OBLARIA.App_Code.ViewSelect eSelect;
foreach (Telerik.WinControls.RadElement child in this.RootElement.Children) { if ((child is OBLARIA.App_Code.ViewSelect)) { eSelect = (OBLARIA.App_Code.ViewSelect) child;
eSelect.ResetScale(ScaleTransform1); } } } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// Clears the selection and selects each page child without raising events, then raises one event
/// at the end. Shadows on the page are skipped by NewSelection. Each child is cast to
/// ViewPageObject in the loop.
/// </summary>
public void SelectAll () { try { if (this.ePage == null) { return; }
this.DisposeSelections(false, null);
foreach (OBLARIA.App_Code.ViewPageObject ePageObject in this.ePage.Children) { this.NewSelection (ePageObject, false, false) ; }
this.SendSelectionChangedEvent(); } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } }
/// <summary>
/// Returns the first selection in the root element's child order, not in z-order, or null when
/// nothing is selected.
/// </summary>
public OBLARIA.App_Code.ViewSelect GetFirstSelection () { try { foreach (Telerik.WinControls.RadElement child in this.RootElement.Children) { if ((child is OBLARIA.App_Code.ViewSelect)) { return (OBLARIA.App_Code.ViewSelect) child; } }
return null; } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ;
return null; } }
/// <summary>
/// Reads the live key state through GetAsyncKeyState, where a negative value means the key is down.
/// Only one direction is used per call, in the priority up, down, left, right. The step is 1 px, or
/// 5 px when Shift or Ctrl is held.
/// </summary>
public void MoveArrowKey (System.Windows.Forms.Keys keyData) { try { bool bUp = OBLARIA.App_Code.DllSupport.GetAsyncKeyState(System.Windows.Forms.Keys.Up) < 0;
bool bDown = OBLARIA.App_Code.DllSupport.GetAsyncKeyState(System.Windows.Forms.Keys.Down) < 0;
bool bLeft = OBLARIA.App_Code.DllSupport.GetAsyncKeyState(System.Windows.Forms.Keys.Left) < 0;
bool bRight = OBLARIA.App_Code.DllSupport.GetAsyncKeyState(System.Windows.Forms.Keys.Right) < 0;
if (!bUp && !bDown && !bLeft && !bRight) { return; }
bool bShift = OBLARIA.App_Code.DllSupport.GetAsyncKeyState(System.Windows.Forms.Keys.ShiftKey) < 0;
bool bCtrl = OBLARIA.App_Code.DllSupport.GetAsyncKeyState(System.Windows.Forms.Keys.ControlKey) < 0;
System.Drawing.Point ptDrag;
int iKeyStep;
OBLARIA.App_Code.ViewSelect eSelect;
OBLARIA.App_Code.DragStartInfo ds;
foreach (Telerik.WinControls.RadElement child in this.RootElement.Children) { if ((child is OBLARIA.App_Code.ViewSelect)) { iKeyStep = 1;
if (bShift || bCtrl) { iKeyStep = 5; }
if (bUp) { ptDrag = new System.Drawing.Point(0, -iKeyStep); }
else if (bDown) { ptDrag = new System.Drawing.Point(0, iKeyStep); }
else if (bLeft) { ptDrag = new System.Drawing.Point(-iKeyStep, 0); }
else  { ptDrag = new System.Drawing.Point(iKeyStep, 0); }
eSelect = (OBLARIA.App_Code.ViewSelect) child;
// The move is done as a simulated mouse drag for each selection: mouse down with select index 0,
// an empty start point and the object's current angle, then a drag by the offset, then mouse up.
ds = new OBLARIA.App_Code.DragStartInfo() ;
ds.selectIndex = 0;
ds.ptStart = System.Drawing.Point.Empty;
ds.angleOriginal = eSelect.eObject.AngleTransform;
eSelect.OnMouseDownControl (ds) ;
eSelect.DragElement (ptDrag) ;
eSelect.OnMouseUpControl() ; } } } catch (System.Exception exception) { OBLARIA.App_Code.Messages.ShowErrorForm (exception) ; } } } }
