/*
 * Handles what happens on the page when things are dropped, clicked or zoomed: drags carrying a
 * ViewDropInfo, mouse selection and double clicks, bitmaps coming back from the image thread, and
 * zoom. A drop point goes from screen to client coordinates, then through DeviceToInches, then is
 * made relative to ePage. A drop then either creates a new object with its own shadow, or replaces
 * images in the photo that eSelectDrop highlighted during OnDragOver. Code that changes object
 * images first stops the image thread and adds undo records, then restarts the thread. Nearly
 * every method catches its own exceptions, shows them with Messages.ShowErrorForm and returns a
 * neutral value.
 */
using System;
using System.Threading;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Layouts;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Telerik.WinControls.UI;

using OBLARIA.App_Code;

namespace OBLARIA.Components
{
	public partial class ViewControl : RadControl
	{
   /******************************************************
    *                 Drop                               *
    ******************************************************/
		private Point GetPasteOffset(ArrayList aTemplate, bool bContext)
		{
			try
			{
				// Finds how far to shift a group of templates so the center of their combined
				// bounds lands on a destination point. That point is the context menu's drop-down
				// location when bContext is set, and otherwise a random point in the middle third
				// of the page.
				Point ptDest;
				if (bContext)
				{
					Point ptClick = DeviceToInches(ePage.PointFromScreen(PointToScreen(cContext.DropDown.Location)));
					ptDest = ptClick;
				}
				else
				{
					// Middle third of the page: for a 900x600 page, rcOrigin is 300x200 at
					// (300,200), so the point falls in x 300..599 and y 200..399, since
					// Random.Next excludes its upper bound.
					Rectangle rcOrigin = new Rectangle(0,0,ePage.Size.Width/3,ePage.Size.Height/3);
					rcOrigin.Location = new Point((ePage.Size.Width - rcOrigin.Width)/2,(ePage.Size.Height - rcOrigin.Height)/2);
					Random random = new Random();
					ptDest = new Point(random.Next(rcOrigin.Left,rcOrigin.Right),random.Next(rcOrigin.Top,rcOrigin.Bottom));
				}

				// The first template seeds the union and later ones widen it. With an empty list
				// the union stays at 0,0,0,0, so the center used below is the origin.
				Rectangle rectTemplate = new Rectangle(0, 0, 0, 0);
				foreach (ViewTemplate eTemp in aTemplate)
				{
					if (rectTemplate.IsEmpty)
					{
						rectTemplate = eTemp.Bounds;
					}
					else
					{
						rectTemplate = Rectangle.Union(rectTemplate, eTemp.Bounds);
					}
				}
				// Example: a union from (10,10) to (110,60) has center (60,35), and a destination
				// of (200,100) gives an offset of (140,65).
				Point center = new Point((rectTemplate.Left + rectTemplate.Right) / 2, (rectTemplate.Top + rectTemplate.Bottom) / 2);
				Point offsetPT = new Point(ptDest.X - center.X, ptDest.Y - center.Y);
				rectTemplate.Offset(offsetPT);
				// The union, once shifted, is clamped to the page. Overshoot past the left or top
				// is added back to the offset, and overshoot past the right or bottom is
				// subtracted. All four checks measure the same shifted rectangle, which is not
				// moved again between them.
				if (rectTemplate.X < 0)
				{
					offsetPT.X = offsetPT.X - rectTemplate.X;
				}
				if (rectTemplate.Y < 0)
				{
					offsetPT.Y = offsetPT.Y - rectTemplate.Y;
				}
				if (rectTemplate.Right > ePage.Bounds.Width)
				{
					offsetPT.X = offsetPT.X - (rectTemplate.Right - ePage.Bounds.Width);
				}
				if (rectTemplate.Bottom > ePage.Bounds.Height)
				{
					offsetPT.Y = offsetPT.Y - (rectTemplate.Bottom - ePage.Bounds.Height);
				}
				return offsetPT;
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
				// Point.Empty on failure means no shift.
				return Point.Empty;
			}
		}

		protected override void OnThemeNameChanged(Telerik.WinControls.ThemeNameChangedEventArgs e)
		{
			try
			{
				// The base class applies the theme to the control first, then the context menu is
				// given the same theme name.
				base.OnThemeNameChanged(e);
				this.cContext.ThemeName = e.newThemeName;
			}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}
		}
		
		
   /******************************************************
    *                 Thread Image                       *
    ******************************************************/		
		public void NewImageFromThread(ViewPageObject eObject,Bitmap bmCurrent, Bitmap bmBeforeEffect, Bitmap bmPhoto, Bitmap bmMask, Bitmap bmFrame, Rectangle rcInches, long id)
		{
			try
			{
				// Takes the bitmaps the image thread rendered for one object. Off the UI thread,
				// it calls itself again through Invoke, so the object updates below run on the
				// control's thread. IsDifferentThread is checked before the hop and again after
				// it, and a true result returns without touching the object.
				if (this.InvokeRequired)
				{
				    if (IsDifferentThread(id, bmCurrent, bmBeforeEffect, bmPhoto, bmMask, bmFrame)) return;
					Invoke(new DelegateNewImageFromThread(NewImageFromThread), new object[] { eObject, bmCurrent, bmBeforeEffect, bmPhoto, bmMask, bmFrame, rcInches, id });
				}
				else
				{
				    if (IsDifferentThread(id, bmCurrent, bmBeforeEffect, bmPhoto, bmMask, bmFrame)) return;
				    
					// A null current bitmap skips all size, layout and repaint work. Only the
					// before-effect bitmap below is still handed on.
					if (bmCurrent != null)
					{
					    // Text and shadow bounds are updated before the new main bitmap is set.
					    eObject.prevObjectSize = rcInches.Size;
					    if (eObject is ViewPageText)
					    {
					        SetTextBounds((ViewPageText)eObject);
					    }
					    
					    if (eObject is ViewPageShadow)
					    {
					        ((ViewPageShadow)eObject).SetShadowBounds(true);
					    }
					    
						eObject.SetBitmapMain(bmCurrent, true, false);
						if (eObject is ViewPagePhoto)
						{
							ViewPagePhoto eP = (ViewPagePhoto)eObject;
							eP.SetBitmapPhoto(bmPhoto, true);
							eP.SetBitmapMask(bmMask, true);
							eP.SetBitmapFrame(bmFrame, true);
						}
						
						// A shadow is laid out and recolored with its own color through
						// ChangeShadowColor on the bitmap just set. It is not repainted or given a
						// selection frame here.
						if (eObject is ViewPageShadow)
						{
						    eObject.UpdateLayout();
						    ViewPageShadow vShadow = (ViewPageShadow)eObject;
						    ViewPageShadow.ChangeShadowColor(bmCurrent, vShadow.color);
						}
						else
						{
							// Any other object is invalidated, laid out, repainted and has its
							// selection frame redrawn to fit the new image.
							eObject.Invalidate();
							eObject.UpdateLayout();
							RepaintElements(new RadElement[] { eObject });
							RedrawSelection(eObject);
						}
					}
					
					// This runs whether or not bmCurrent was null.
					if (eObject.aEffects != null)
					{
						eObject.aEffects.SetBitmapBeforeEffect(bmBeforeEffect, true, true);
					}
				}
			}
			catch (Exception ex)
			{
			    // Any error resets threadID to -1, the same value StopImageThread sets.
			    threadID = -1;
				Messages.ShowErrorForm(ex);
			}
		}
		
		private void SetTextBounds(ViewPageText eText)
		{
		    try
        	{
        		// Size in page units is the device size divided by the unzoomed scale, times the
        		// text's zoom. For example, sizeDevice 300x100 with ScaleWithoutZoom 100x100 and
        		// zoom 2 gives 6x2.
        		Size sizeNew = new Size(
					(int)(((double)eText.sizeDevice.Width/(double)ScaleWithoutZoom.Width) * eText.zoom),
					(int)(((double)eText.sizeDevice.Height/(double)ScaleWithoutZoom.Height) * eText.zoom));
				
        		// On a resize, anchor point 5 stays where it was: it is read before and after the
        		// change, and the location is shifted by the difference. The one-unit X nudge
        		// happens before the second reading, so that correction also cancels it.
        		if (eText.Size != sizeNew)
				{
					Point ptAnchor = ViewSelect.GetAnchorPoint(5, eText);
					eText.Size = sizeNew;
					eText.Location = new Point(eText.Location.X+1, eText.Location.Y);
					eText.UpdateLayout();
					Point ptAnchor2 = ViewSelect.GetAnchorPoint(5, eText);
					eText.Location = new Point(eText.Location.X + ptAnchor.X - ptAnchor2.X, 
					                           eText.Location.Y + ptAnchor.Y - ptAnchor2.Y);
				}
        	}
			catch (Exception ex)
			{
				Messages.ShowErrorForm(ex);
			}	
		}

		public void StartImageThread(bool bMulitThread)
		{
		    // Starts the thread without forcing every child to redraw.
		    try { StartImageThread(bMulitThread, false);}
			catch (Exception ex) { Messages.ShowErrorForm(ex); }
		}
		public void StartImageThread(bool bMulitThread, bool bResetAll)
		{
			try
			{
				if (ePage == null) return;
				
				// With bResetAll set, every child on the page is flagged to redraw its main image
				// before the thread starts.
				if (bResetAll)
				{
					foreach (ViewPageObject eChild in ePage.Children)
					{
						eChild.bRedrawMainImage = true;
					}
				}
				
				// threadID is passed by ref, so Start can write the id of the run it begins.
				viewThreadImage.Start(bMulitThread, ref threadID);
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex); }
		}

		public bool StopImageThread()
		{
			// Stops the thread and waits for it.
			try { return StopImageThread(true); }
			catch (Exception ex) { Messages.ShowErrorForm(ex);  return false; }
		}
		public bool StopImageThread(bool bWait)
		{
			try
			{
			    // threadID is cleared before the stop, even when StopGentle is told not to wait.
			    // The return value is StopGentle's result.
			    threadID = -1;
			    return viewThreadImage.StopGentle(bWait);
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex);  return false; }
		}

		protected override void OnDragDrop(DragEventArgs e)
		{
		    try
		    {
				base.OnDragDrop(e);
				// Only payloads stored under the ViewDropInfo type name are handled; other drops
				// only reach the base class.
				if (e.Data.GetDataPresent(typeof(ViewDropInfo).Name))
				{
					// The thumbnail rectangle is offset by the cursor's client point, converted to
					// inches, then made relative to the page. Its center becomes the drop point.
					Point p = PointToClient(new Point(e.X, e.Y));
				    ViewDropInfo dropInfo = (ViewDropInfo)e.Data.GetData(typeof(ViewDropInfo).Name);
					
					Rectangle rectSelect = dropInfo.rcThumbnail;
					rectSelect.Offset(p);
					rectSelect = DeviceToInches(rectSelect);
					rectSelect.Offset(-ePage.Location.X, -ePage.Location.Y);
					Point ptC = new Point((rectSelect.Left + rectSelect.Right) / 2, (rectSelect.Top + rectSelect.Bottom) / 2);
					
					// A template replaces the page, so the drop point is not used and no undo step
					// is completed.
					if (dropInfo.bTemplate)
					{
						eSelectDrop.SetSelectObject(null);
						// A cancelled "Save changes?" keeps the page.
						if (!LoadTemplate(dropInfo.path, true) && ePage == null)
						{
							AddDefaultTemplate();
						}
						return;
					}
					
					// eSelectDrop.eObject is the photo OnDragOver highlighted; null makes
					// DropObject create a new object. undo.Complete then closes the records that
					// DropObject added.
					DropObject(dropInfo, ptC, eSelectDrop.eObject);
					eSelectDrop.SetSelectObject(null);
		            undo.Complete();
				}
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex); }
		}
		protected override void OnDragLeave(EventArgs e)
		{
		    try
		    {
				base.OnDragLeave(e);
				// Leaving the control removes any drop highlight.
				eSelectDrop.SetSelectObject(null);
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex); }
		}
		protected override void OnDragOver(DragEventArgs e)
		{
		    try
		    {
				base.OnDragOver(e);
				if (e.Data.GetDataPresent(typeof(ViewDropInfo).Name))
				{
					Point p = PointToClient(new Point(e.X, e.Y));
					// A repeated client point is ignored, so hovering without moving does not
					// repeat the hit tests.
					if (p == ptPrevDragOver) return;
					ptPrevDragOver = p;
					
				    ViewDropInfo dropInfo = (ViewDropInfo)e.Data.GetData(typeof(ViewDropInfo).Name);
					Rectangle rectSelect = dropInfo.rcThumbnail;
					rectSelect.Offset(p);
					rectSelect = DeviceToInches(rectSelect);
					// The thumbnail must overlap the page to allow a copy. Both rectangles are
					// still in the page's parent coordinates here; the shift to page-relative
					// coordinates comes later.
					if (rectSelect.IntersectsWith(ePage.Bounds))
					{
						e.Effect = DragDropEffects.Copy;
					}
					else
					{
						e.Effect = DragDropEffects.None;
						eSelectDrop.SetSelectObject(null);
						return;
					}
					
					// Clipart never targets an existing object. Backgrounds and templates
					// highlight the background instead of a photo.
					if (dropInfo.objectType == typeof(ViewPageClipart))
					{
						eSelectDrop.SetSelectObject(null);
						return;
					}
					if (dropInfo.objectType == typeof(ViewPageBackground) || dropInfo.bTemplate)
					{
						eSelectDrop.SetPageFocus(eBackground);
						return;
					}

					bool bFound = false;
					rectSelect.Offset(-ePage.Location.X, -ePage.Location.Y);
					// Children are scanned from last to first, and the first photo whose
					// IsDragOver accepts the thumbnail is highlighted.
					for (int i = ePage.Children.Count - 1; i >= 0; i--)
					{
						ViewPageObject eObj = (ViewPageObject)ePage.Children[i];
						if (eObj is ViewPagePhoto && eObj.IsDragOver(rectSelect))
						{
							eSelectDrop.SetSelectObject(eObj);
							bFound = true;
							break;
						}
					}
					if (bFound == false)
					{
						eSelectDrop.SetSelectObject(null);
					}
				}
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex); }
		}

		public void DropObject(ViewDropInfo dropInfo, Point ptDrop, ViewPageObject eObject)
		{
		    try
		    {
				// A background drop is handled entirely by DropBackground.
				if (DropBackground(dropInfo)) return;

				StopImageThread();
				Size sizeNew = dropInfo.size;
				bool isNew = (eObject == null);
				// A new object is clipart with a hidden shadow, or a photo. A plain photo drop,
				// with neither mask nor frame, gets the default frame from the Frames folder under
				// the startup path.
				if (isNew)
				{
					if (dropInfo.objectType == typeof(ViewPageClipart))
					{
					    eObject = new ViewPageClipart(this, true);
						eObject.eShadow.Visibility = ElementVisibility.Hidden;
					}
					else
					{
					    eObject = new ViewPagePhoto(this, true);
					    if (!dropInfo.bFrame && !dropInfo.bMask)
					    {
					        ((ViewPagePhoto)eObject).pathFrame = Application.StartupPath
					            +"\\Frames\\default.png";
					    }
					}

					// A mask drop squares the size on its shorter side, so 400x300 becomes
					// 300x300, and hides the shadow.
					if (dropInfo.bMask)
					{
						eObject.eShadow.Visibility = ElementVisibility.Hidden;
						if (sizeNew.Width > sizeNew.Height)
						{
						    sizeNew.Width = sizeNew.Height;
						}
						else
						{
						    sizeNew.Height = sizeNew.Width;
						}
					}

					// The shadow takes the next z-index and the object sits one above it. The
					// shadow is added to the page first.
					eObject.Bounds = GetDropBounds(ptDrop, eObject, sizeNew);
					eObject.eShadow.SetShadowBounds(false);
					eObject.eShadow.ZIndex = NextZIndex();
					eObject.ZIndex = eObject.eShadow.ZIndex + 1;
					ePage.Children.Add(eObject.eShadow);
					ePage.Children.Add(eObject);
				}
				else
				{
					// For an existing photo, the undo record takes the object as the before state,
					// with null after. Its current images are then cleared.
					if (dropInfo.bFrame || dropInfo.bMask)
					{
						undo.AddObject(UndoType.FrameMaskStream, eObject, null);
					}
					else
					{
						undo.AddObject(UndoType.PhotoStream, eObject, null);
					}
					EraseDropImages(eObject, dropInfo);
				}

				// The dropped path becomes the mask, the frame or the main image. Only the main
				// image also takes a preloaded stream when the drop carries one.
				if (dropInfo.bMask)
				{
					((ViewPagePhoto)eObject).pathMask = dropInfo.path;
				}
				else if (dropInfo.bFrame)
				{
					((ViewPagePhoto)eObject).pathFrame = dropInfo.path;
				}
				else
				{
					if (dropInfo.StreamMain != null)
					{
						eObject.SetStreamMain(dropInfo.StreamMain, false, false);
					}
					eObject.pathMain = dropInfo.path;
				}

				// A new object is recorded as the after state, with null before, once its paths
				// are set.
				if (isNew)
				{
					if (dropInfo.bFrame || dropInfo.bMask)
					{
						undo.AddObject(UndoType.FrameMaskStream, null, eObject);
					}
					else
					{
						undo.AddObject(UndoType.PhotoStream, null, eObject);
					}
				}

				// The object is selected and flagged for a main image redraw, and the image thread
				// is restarted.
				NewSelection(eObject, true, true);
				eObject.bRedrawMainImage = true;
				StartImageThread(false);
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex); }
		}

		public void DropObjectRandom(ViewDropInfo dropInfo)
		{
		    try
		    {
				// No drag target exists here, so non-template drops always create a new object at
				// a random central point. Templates are handled as in OnDragDrop.
				if (dropInfo.bTemplate)
				{
					// A cancelled "Save changes?" keeps the page.
					if (!LoadTemplate(dropInfo.path, true) && ePage == null)
					{
						AddDefaultTemplate();
					}
					return;
				}
				else if (ePage == null)
				{
					return;
				}
				else
				{
					DropObject(dropInfo, GetRadomDropPoint(), null);
					undo.Complete();
				}
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex); }
		}
		
		
		private bool DropBackground(ViewDropInfo dropInfo)
		{
		    try
		    {
				// Returns false for anything but a background, so DropObject goes on. Returns true
				// once the background drop is handled.
				if (dropInfo.objectType != typeof(ViewPageBackground)) return false;
 
				undo.AddObject(UndoType.PhotoStream, eBackground, null);

				StopImageThread();
				eBackground.SetStreamMain(dropInfo.StreamMain, false, true);
				eBackground.pathMain = dropInfo.path;
				// A drop with either side under 450 is tiled, and larger ones are stretched:
				// 400x800 tiles, while 450x450 stretches.
				if (dropInfo.size.Width < 450 || dropInfo.size.Height < 450)
				{
					eBackground.layout = ViewPageBackground.Layout.Tile;
				}
				else
				{
					eBackground.layout = ViewPageBackground.Layout.Stretch;
				}

				RedrawSelection(eBackground);
				undo.Complete();
				StartImageThread(false);
				return true;
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex); return false; }
		}
		
		public void EraseDropImages(ViewPageObject eObject, ViewDropInfo dropInfo)
		{
		    try
		    {
				// A frame or mask drop clears both the frame and the mask streams; any other drop
				// clears the main stream. The second argument depends on whether the current
				// path's file exists on disk.
				if (dropInfo.bFrame || dropInfo.bMask)
				{
					ViewPagePhoto eP = (ViewPagePhoto)eObject;
					if (File.Exists(eP.pathFrame))
					{
						eP.SetStreamFrame(null, true, true);
					}
					else
					{
						eP.SetStreamFrame(null, false, true);
					}

					if (File.Exists(eP.pathMask))
					{
						eP.SetStreamMask(null, true, true);
					}
					else
					{
						eP.SetStreamMask(null, false, true);
					}
				}
				else if (File.Exists(eObject.pathMain))
				{
					eObject.SetStreamMain(null, true, true);
				}
				else
				{
					eObject.SetStreamMain(null, false, true);
				}
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex); }
			
		}
		
		private void OnDragDropPhoto(ViewPagePhoto ePhotoSelect)
		{
		    try
		    {
				// While an existing photo is dragged, highlights the first photo found from the
				// end that has no main stream, is not the dragged photo itself and overlaps it. If
				// none qualifies, the highlight is cleared.
				bool bFound = false;
				for (int i = ePage.Children.Count - 1; i >= 0; i--)
				{
					ViewPageObject eObj = (ViewPageObject)ePage.Children[i];
					if (eObj is ViewPagePhoto && (eObj.StreamMain == null) && eObj != ePhotoSelect
						&& Intersects(eObj, ePhotoSelect) )
					{
						eSelectDrop.SetSelectObject(eObj);
						bFound = true;
						break;
					}
				}
				if (bFound == false)
				{
					eSelectDrop.SetSelectObject(null);
				}
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex); }
		}
		
		public bool DropExistingPhoto(ViewPageObject eDrag, ViewPageObject eDrop)
		{
		    try
		    {
				// Works only when both objects are photos; otherwise it returns false and changes
				// nothing.
				if (!(eDrag is ViewPagePhoto) || !(eDrop is ViewPagePhoto)) return false;
				ViewPagePhoto eDpDrag = (ViewPagePhoto)eDrag;
				ViewPagePhoto eDpDrop = (ViewPagePhoto)eDrop;

				StopImageThread();
				eSelectDrop.SetSelectObject(null);
				DisposeSelections(false, null);

				// Undo records for both photos are added before anything changes. The dragged
				// photo and its shadow are then hidden and removed, and z-indexes are renumbered.
				undo.AddObject(UndoType.PhotoStream, eDpDrag, null);
				undo.AddObject(UndoType.DropExistingPhoto, eDpDrop, null);
				eDpDrag.Visibility = ElementVisibility.Hidden;
				eDpDrag.eShadow.Visibility = ElementVisibility.Hidden;
				ePage.Children.Remove(eDpDrag);
				ePage.Children.Remove(eDpDrag.eShadow);
				ResetZIndex();
				
				// The target takes the dragged photo's stream, effects and path. Those references
				// are then cleared on the dragged photo before it is disposed.
				eDpDrop.SetStreamMain(eDpDrag.StreamMain, false, true);
				eDpDrop.SetEffects(eDpDrag.aEffects, true);
				eDpDrop.pathMain = eDpDrag.pathMain;
				eDpDrag.SetStreamMain(null, false, false);
				eDpDrag.SetEffects(null, false);
				ViewPageObject eDispose = eDpDrag;
				DisposePageObject(ref eDispose, true);
				NewSelection(eDpDrop, false, true);
				StartImageThread(false);

				return true;
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex);  return false; }
		}
	
		private Point GetRadomDropPoint()
		{
		    try
		    {
				// Picks a random point in the middle third of the page, the same area
				// GetPasteOffset uses without a context menu.
				Rectangle rcOrigin;
				rcOrigin = new Rectangle(0,0,ePage.Size.Width/3,ePage.Size.Height/3);
				rcOrigin.Location = new Point((ePage.Size.Width - rcOrigin.Width)/2,(ePage.Size.Height - rcOrigin.Height)/2);
			
				Random random = new Random();
				return new Point(random.Next(rcOrigin.Left,rcOrigin.Right),random.Next(rcOrigin.Top,rcOrigin.Bottom));
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex);  return Point.Empty; }
		}

		private Rectangle GetDropBounds(Point ptCenterDrop, ViewPageObject eObject, Size imageSize)
		{
		    try
		    {
				// Starts from a box a sixth of the page for clipart, or a third for others, and
				// then fits the image's aspect ratio to it.
				Rectangle bounds = Rectangle.Empty;
				bounds.Size = ePage.Size;
				if (eObject is ViewPageClipart)
				{
					bounds.Width = bounds.Width / 6;
					bounds.Height = bounds.Height / 6;
				}
				else
				{
					bounds.Width = bounds.Width / 3;
					bounds.Height = bounds.Height / 3;
				}

				double fw = imageSize.Width, fh = imageSize.Height;
				double ratio = fw / fh;
				
				// A wide image keeps the box width, and a tall one keeps the box height. Example:
				// a 900x600 page gives a 300x200 box; a 400x300 image has ratio 1.33, so the
				// height becomes 300/400*300 = 225.
				if (ratio >= 1)
				{
					bounds.Height = (int)(bounds.Width / fw * fh);
				}
				else
				{
					bounds.Width = (int)(bounds.Height / fh * fw);
				}

				// The box is centered on the drop point. For a 300x225 box at (450,300), that
				// gives X 300 and Y 188.
				bounds.X = ptCenterDrop.X - (bounds.Width / 2);
				bounds.Y = ptCenterDrop.Y - (bounds.Height / 2);

				return bounds;
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex);  return Rectangle.Empty; }
		}

		private bool Intersects(ViewPageObject eObject1, ViewPageObject eObject2)
		{
		    try
		    {
				// The cheap test on the bounding rectangles runs first. When neither object is
				// rotated, overlap there is enough. When exactly one is rotated, that object's
				// IsDragOver tests the other's bounds. Two rotated objects never count as
				// intersecting.
				if (eObject1.ControlBoundingRectangle.IntersectsWith(eObject2.ControlBoundingRectangle))
				{
					if (eObject1.AngleTransform == 0)
					{
						if (eObject2.AngleTransform == 0) return true;
						if (eObject2.IsDragOver(eObject1.Bounds)) return true;
					}
					else if (eObject2.AngleTransform == 0)
					{
						if (eObject1.IsDragOver(eObject2.Bounds)) return true;
					}
				}
				return false;
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex);  return false; }
		}
		
   /******************************************************
    *                 Selection                          *
    ******************************************************/

		protected override void OnMouseUp(MouseEventArgs e)
		{
		    try
		    {
				// Clearing bNewSelection lets later moves reach MouseMoveSelection again.
				base.OnMouseUp(e);
				MouseUpSelection(e);
				bNewSelection = false;
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex); }
		}
		protected override void OnMouseMove(MouseEventArgs e)
		{
		    try
		    {
				// A repeated position is ignored. Moves during a press that made a new selection
				// are not passed to MouseMoveSelection.
				if (e.Location == ptPrevMouseMove) return;
		    	ptPrevMouseMove = e.Location;
				base.OnMouseMove(e);
				if (!bNewSelection)
				{
					MouseMoveSelection(e);
				}
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex); }
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
		    try
		    {
		    	// Acts only when OnMouseDown counted exactly two clicks.
		    	if (clicks != 2) return;
				base.OnMouseDoubleClick(e);
				
				if (e.Button != MouseButtons.Left) return;
				ViewPageObject eSelect = null;
				// Finds a selection frame under the cursor, ignoring the background's.
				foreach (RadElement eSel1 in RootElement.Children)
				{
					if (eSel1 is ViewSelect)
					{
						ViewSelect eSel = (ViewSelect)eSel1;
						if (!(eSel.eObject is ViewPageBackground) && eSel.IsMouseOverSelection(e.Location) != -1)
						{
							eSelect = eSel.eObject;
							break;
						}
					}
				}
				if (eSelect == null) return;
				// Text opens its edit form under a wait cursor.
				if (eSelect is ViewPageText) 
				{
				    if (TopLevelControl != null) TopLevelControl.Cursor = Cursors.WaitCursor;
					ShowFormText((ViewPageText)eSelect, null);
				}
				else
				{
					// For any other object, a click on the already selected object looks again
					// only at z-indexes below it. Repeated double clicks therefore step down
					// through stacked objects.
					Point ptClick = DeviceToInches(ePage.PointFromScreen(PointToScreen(new Point(e.X, e.Y))));
					ViewPageObject eNew = PointToElement(ptClick, true);
					if (eNew == eSelect)
					{
						eNew = PointToElement(ptClick, eSelect.ZIndex - 1, true);
					}
					if (eNew == null) return;
					NewSelection(eNew, true, true);
				}
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex); }
		}
	
		protected override void OnMouseDown(MouseEventArgs e)
		{
		    try
		    {
				if (ePage == null) return;
		    	// Clicks are counted here: a press within the system double-click time of the
		    	// previous one adds to clicks, and any later press resets it to 1. The second
		    	// press returns at once and leaves the work to OnMouseDoubleClick; a third quick
		    	// press runs normally.
		    	System.TimeSpan elapsed = System.DateTime.Now.Subtract(previousClickTime);
		    	System.TimeSpan span = System.TimeSpan.FromMilliseconds((double)System.Windows.Forms.SystemInformation.DoubleClickTime);
		    	bool bDoubleClick = (elapsed < span);
		    	previousClickTime = System.DateTime.Now;
		    	
		    	if (bDoubleClick)
				{
					clicks++;
				}
				else
				{
					clicks = 1;
				}
		    	
		    	if (clicks == 2)
		    	{
		    		return;
		    	}

		    	// A false result from MouseDownSelection means the press missed the current
		    	// selection. The topmost object under the point, background included, is then
		    	// selected; otherwise all selections are cleared.
		    	bNewSelection = !MouseDownSelection(e);
				if (bNewSelection)
				{
					Point ptClick = DeviceToInches(ePage.PointFromScreen(PointToScreen(new Point(e.X, e.Y))));
					ViewPageObject eNew = PointToElement(ptClick, false);
					// A background that isn't shown (the default page's is collapsed) can't be
					// selected: the click is on empty page.
					if (eNew == null || eNew.Visibility != ElementVisibility.Visible)
					{
						DisposeSelections(true, null);
					}
					else
					{
						NewSelection(eNew, true, true);
					}
				}
				
				
				// A right click clears undo, sets up the menu items and shows the context menu at
				// the cursor.
				if (e.Button == MouseButtons.Right)
				{
					undo.ClearUndo();
					ContextSetEditMenu(cContext.Items, true);
					ContextSetMenuDesign(cContext.Items, false);
					Point ptCont = PointToScreen(e.Location);
					cContext.Show(ptCont.X, ptCont.Y);
				}
				else if (!bNewSelection)
				{
				    // A press on a selection starts a Move undo record. When dragInfo has a
				    // selectIndex above 0, clicks is reset, so that press cannot become a double
				    // click.
				    undo.AddSelected(UndoType.Move);
					if (dragInfo != null && dragInfo.selectIndex > 0)
					{
						clicks = 0;
					}
				}
				// The base handler runs last, once selection and click state are settled.
				base.OnMouseDown(e);
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex); }
		}

		private ViewPageObject PointToElement(Point pt, bool bSkipBackground)
		{
		    // -1 means no z-index limit.
		    try { return PointToElement(pt, -1, bSkipBackground); }
		    catch (Exception ex) { Messages.ShowErrorForm(ex);  return null; }
		}
		private ViewPageObject PointToElement(Point pt, int maxZIndex, bool bSkipBackground)
		{
		    try
		    {
				// Returns the child with the highest ZIndex whose graphics path contains the
				// point. Shadows are always skipped, and so are objects above maxZIndex when a
				// limit is given. The background is skipped when bSkipBackground is set or it is
				// hidden. A tie keeps the earlier child, because only a strictly greater ZIndex
				// replaces it.
				ViewPageObject eSelectPoint = null;
				foreach (ViewPageObject e in ePage.Children)
				{
					if ((e is ViewPageShadow) ||
						((e is ViewPageBackground) && (bSkipBackground || e.Visibility == ElementVisibility.Hidden)) ||
						((maxZIndex != -1) && (e.ZIndex > maxZIndex)))
					{
						continue;
					}
					GraphicsPath gpp = e.GetGraphicsPath();
					if (gpp.IsVisible(pt))
					{
						if (eSelectPoint != null)
						{
							if (e.ZIndex > eSelectPoint.ZIndex)
							{
								eSelectPoint = e;
							}
						}
						else
						{
							eSelectPoint = e;
						}
					}
				}
				return eSelectPoint;
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex);  return null; }
		}
		
   /******************************************************
    *                 Zoom                               *
    ******************************************************/

		public void SetZoom(float _zoom)
		{
		    try
		    {
				// Does nothing without a page. Otherwise it stores the zoom, rescales, recenters
				// the page and repaints any scrollbars that exist.
				if (ePage == null) return;
				zoom = _zoom;
				ScalePage();
				CenterPage();
				
				if (cHScroll != null)
				{
					cHScroll.RepaintElements();
				}
				if (cVScroll != null)
				{
					cVScroll.RepaintElements();
				}
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex); }
		}

		private void CenterPage()
		{
		    try
		    {
				if (TopLevelControl == null) return;
				// The page is centered in the visible area in inches: a visible X of 0 and width
				// of 20 with a page width of 8 gives X 6. SetScrollBars may then change the
				// rectangle before the page is moved.
				Rectangle rectVisible = DeviceToInches(GetVisibleBounds());
				Rectangle rectPage = ePage.Bounds;
				rectPage.X = rectVisible.X + (rectVisible.Width - rectPage.Width) / 2;
				rectPage.Y = rectVisible.Y + (rectVisible.Height - rectPage.Height) / 2;
				rectPage = SetScrollBars(rectPage, rectVisible);
				MovePage(rectPage.Location);
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex); }
		}

		private void ScalePage()
		{
		    try
		    {
				// Scale is the unzoomed scale times the zoom, so 96x96 at zoom 1.5 gives 144x144.
				// It is applied to the layout, to the selections and to each child through
				// OnScaleChanged.
				ScaleTransform = new SizeF(ScaleWithoutZoom.Width * zoom,
					                       ScaleWithoutZoom.Height * zoom);
				eLayout.ScaleTransform = ScaleTransform;
				ScaleSelections(ScaleTransform);
				foreach (ViewPageObject eChild in ePage.Children)
				{
					eChild.OnScaleChanged();
				}
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex); }
		}
		
		private void MovePage(Point ptPage)
		{
		    try
		    {
				// Selection frames are children of RootElement rather than of the page, so they
				// are redrawn after the page moves.
				ePage.Location = ptPage;
				RedrawSelections();
			}
			catch (Exception ex) { Messages.ShowErrorForm(ex); }
		}

   /******************************************************
    *                 End                                *
    ******************************************************/
	}
}
