/*
 * Keeps undo and redo history for a ViewControl's page as a list of steps, each step a list of
 * ViewUndoData before and after snapshots of objects, their shadows or the page. The first Add
 * call opens a step and cuts off any redo tail; later calls append to it. Complete fills in
 * missing after-states from the live objects, drops entries that changed nothing, and closes the
 * step. Undo and Redo move undoIndex and replay one step's before- or after-templates, matching
 * objects by guid. bSkipUndo is set during replay so that the replay itself records nothing.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Telerik.WinControls;

using OBLARIA.Components;

namespace OBLARIA.App_Code
{
   public class ViewUndo
   {
      /// <summary>
      /// The view whose page (ePage), selections and image thread all recording and replay act on.
      /// </summary>
      private ViewControl cView;
      /// <summary>
      /// bUndoStarted is true while a step is open for the Add methods; bSkipUndo is true during
      /// replay.
      /// </summary>
      private bool bUndoStarted,bSkipUndo;
      /// <summary>
      /// Each element is an ArrayList of ViewUndoData entries that are undone or redone together as
      /// one step.
      /// </summary>
      public ArrayList aUndo=new ArrayList();
      /// <summary>
      /// Count of steps currently applied: undo replays step undoIndex-1 and redo replays step
      /// undoIndex, so steps at or beyond it form the redo tail.
      /// </summary>
      public int undoIndex;
      /// <summary>
      /// Set when Complete keeps a non-empty step; cleared only by TruncateUndoData(true).
      /// </summary>
      public bool bDocumentChanged;

      public ViewUndo(ViewControl _cView)
      {
         cView=_cView;
      }

      #region From User Interface
      /// <summary>
      /// Snapshots every non-shadow page child into the open step, plus the page and its background
      /// when bIncludePage is true.
      /// </summary>
      public void AddAll(UndoType undoType,bool bIncludePage)
      {
         try{
            if(bSkipUndo)return;
            ArrayList aUndos=GetCurrentUndoData(); if(aUndos==null)return;
            ArrayList aSelObjects=cView.GetSelectedObjects(false);
            // The page itself is passed as eBefore, which is why ViewUndoData takes an object
            // rather than a ViewPageObject.
            if(bIncludePage)aUndos.Add(new ViewUndoData(undoType,cView.ePage,null,false));
            // Shadows get no entries of their own because each object's entry snapshots its shadow
            // through eShadow.
            foreach(ViewPageObject o in cView.ePage.Children)if(!(o is ViewPageShadow)){
               if(!bIncludePage && o is ViewPageBackground){}
               else{
                  bool bSelected=false;
                  // Matched by reference so that replay knows whether to reselect the object.
                  if(aSelObjects!=null)foreach(ViewPageObject so in aSelObjects)if(so==o){bSelected=true;break;}
                  aUndos.Add(new ViewUndoData(undoType,o,null,bSelected));
               }
            }
         }
         catch(Exception ex){Messages.ShowErrorForm(ex);}
      }

      /// <summary>
      /// Snapshots only the objects under the current ViewSelect elements, each marked for
      /// reselection on replay.
      /// </summary>
      public void AddSelected(UndoType undoType)
      {
         try{
            if(bSkipUndo)return;
            ArrayList aUndos=GetCurrentUndoData();
            if(aUndos==null)return;
            foreach(RadElement e in cView.RootElement.Children)if(e is ViewSelect)
               aUndos.Add(new ViewUndoData(undoType,((ViewSelect)e).eObject,null,true));
         }
         catch(Exception ex){Messages.ShowErrorForm(ex);}
      }

      /// <summary>
      /// eBefore null with eAfter set records a creation. eAfter null leaves the after-state for
      /// Complete to take from the live object.
      /// </summary>
      public void AddObject(UndoType undoType,object eBefore,ViewPageObject eAfter)
      {
         try{
            if(bSkipUndo)return;
            ArrayList aUndos=GetCurrentUndoData();
            if(aUndos==null)return;
            // If the object already has an entry in the open step, only that entry's type changes,
            // so the earliest before-state is kept.
            if(eBefore!=null && eBefore is ViewPageObject)
               foreach(ViewUndoData data in aUndos){
                  if(data.beforeTemplate!=null && data.beforeTemplate.guid==((ViewPageObject)eBefore).guid){
                     data.undoType=undoType; return;
                  }
               }
            // AutoFill entries are recorded unselected; every other type is reselected on replay.
            aUndos.Add(new ViewUndoData(undoType,eBefore,eAfter,(undoType!=UndoType.AutoFill)));
         }
         catch(Exception ex){Messages.ShowErrorForm(ex);}
      }

      /// <summary>
      /// Abandons the open step without removing it. It stays past undoIndex until the next Add
      /// truncates it.
      /// </summary>
      public void ClearUndo()
      {
         if(bSkipUndo)return;
         bUndoStarted=false;
      }

      /// <summary>
      /// Closes the open step, which is the last element of aUndo because opening a step truncates
      /// everything after undoIndex.
      /// </summary>
      public void Complete()
      {
         try{
            if(bSkipUndo || !bUndoStarted || aUndo.Count==0)return;
            ArrayList aUndos=(ArrayList)aUndo[aUndo.Count-1]; //the last one
            for(int i=0;i<aUndos.Count;i++){
               ViewUndoData data=(ViewUndoData)aUndos[i];
               // An after-state that is still missing is taken now from the live object. If the
               // object is gone, it stays null, which replay treats as a deletion.
               if(data.beforeTemplate!=null && data.afterTemplate==null){
                  object o=GetObjectFromGuid(data.beforeTemplate.guid);
                  if(o!=null){
                     data.afterTemplate=ViewTemplate.GetTemplate(o,true);
                     if(o is ViewPageObject && data.beforeShadow!=null){
                        ViewPageShadow s=(ViewPageShadow)GetObjectFromGuid(data.beforeShadow.guid);
                        data.afterShadow=(ViewTemplateShadow)ViewTemplate.GetTemplate(s,true);
                     }
                  }
               }
               // The i-- keeps the loop on the entry that moved into the removed slot.
               if(!CheckData(data)){aUndos.Remove(data);i--;}
            }
            // A step with nothing left is dropped entirely, so undo never lands on a no-op step.
            if(aUndos.Count==0)aUndo.Remove(aUndos);
            else bDocumentChanged=true;
            undoIndex=aUndo.Count;
            bUndoStarted=false;
            cView.SendSelectionChangedEvent();
         }
         catch(Exception ex){Messages.ShowErrorForm(ex);}
      }

      /// <summary>
      /// Returns false to discard an entry that changed nothing of interest to its type. For kept
      /// entries it sets which streams replay must restore, then drops the stream references that
      /// are not needed.
      /// </summary>
      private bool CheckData(ViewUndoData data)
      {
         try{
            if(data.undoType==UndoType.Move){
               if(data.beforeTemplate==null || data.beforeShadow==null || data.afterTemplate==null || data.afterShadow==null)return false;
               bool sameBounds=(data.beforeTemplate.Bounds==data.afterTemplate.Bounds);
               bool sameAngle=(data.beforeTemplate.AngleTransform==data.afterTemplate.AngleTransform);
               bool sameCenter=true,sameZoom=true;
               if(data.beforeTemplate is ViewTemplatePhoto){
                  ViewTemplatePhoto before=(ViewTemplatePhoto)data.beforeTemplate;
                  ViewTemplatePhoto after=(ViewTemplatePhoto)data.afterTemplate;
                  if(before.ptCenterPhotoFrame!=after.ptCenterPhotoFrame)sameCenter=false;
                  if(before.zoom               !=after.zoom)             sameZoom=false;
               }
               // Example: if Bounds and AngleTransform are equal before and after, and for a photo
               // so are ptCenterPhotoFrame and zoom, the entry is dropped.
               if(sameBounds && sameAngle && sameCenter && sameZoom)return false;
            }
            else if(data.undoType==UndoType.ShadowChange){
               if(data.beforeTemplate==null || data.beforeShadow==null || data.afterTemplate==null || data.afterShadow==null)return false;
               bool sameAngle=(data.beforeShadow.angle         ==data.afterShadow.angle);
               bool sameColor=(data.beforeShadow.color         ==data.afterShadow.color);
               bool sameDistance=(data.beforeShadow.distance      ==data.afterShadow.distance);
               bool sameOpacity=(data.beforeShadow.shadowOpacity==data.afterShadow.shadowOpacity);
               bool sameVisibility=(data.beforeShadow.Visibility    ==data.afterShadow.Visibility);
               bool sameBlur=(data.beforeShadow.blur==data.afterShadow.blur);
               if(sameAngle && sameColor && sameDistance && sameOpacity && sameVisibility && sameBlur)return false;
            }
            else if(data.undoType==UndoType.ZIndexChange){
               if(data.beforeTemplate==null || data.beforeShadow==null || data.afterTemplate==null || data.afterShadow==null)return false;
               if(data.beforeTemplate.ZIndex==data.afterTemplate.ZIndex)return false;
            }
            else if(data.undoType==UndoType.BackgroundSettings){
               if(data.beforeTemplate==null || data.beforeShadow==null || data.afterTemplate==null || data.afterShadow==null)return false;
               ViewTemplateBackground before=(ViewTemplateBackground)data.beforeTemplate;
               ViewTemplateBackground after=(ViewTemplateBackground)data.afterTemplate;
               bool sameTile=(before.tileIndex==after.tileIndex);
               bool sameLayout=(before.layout==after.layout);
               bool sameVisibility=(before.Visibility==after.Visibility);
               if(sameTile && sameLayout && sameVisibility)return false;
            }
            else if(data.undoType==UndoType.Page){
               if(data.beforeTemplate==null || data.afterTemplate==null)return false;
               ViewTemplatePage before=(ViewTemplatePage)data.beforeTemplate;
               ViewTemplatePage after=(ViewTemplatePage)data.afterTemplate;
               bool sameSize=(before.Size      ==after.Size);
               bool sameColor1=(before.color1    ==after.color1);
               bool sameColor2=(before.color2    ==after.color2);
               bool sameColorStyle=(before.colorStyle==after.colorStyle);
               bool sameGradientAngle=(before.GradientAngle==after.GradientAngle);
               bool sameVisible=(before.bVisible      ==after.bVisible);
               if(sameSize && sameColor1 && sameColor2 && sameColorStyle && sameGradientAngle && sameVisible)return false;
            }
            else if(data.undoType==UndoType.Text){
               ViewTemplateText before=null,after=null;
               if(data.beforeTemplate!=null){
                  before=(ViewTemplateText)data.beforeTemplate;
                  // A missing font makes replay restore the main stream as well.
                  if(before.bFontMissing)data.bUseMainStream=true;
               }
               if(data.afterTemplate!=null){
                  after=(ViewTemplateText)data.afterTemplate;
                  if(after.bFontMissing)data.bUseMainStream=true;
               }
               // An entry with only one side, a creation or a deletion, is kept whatever the text.
               if(before!=null && after!=null){
                  bool sameText=(before.Text==after.Text);
                  if(sameText)return false;
               }
            }
            else if(data.undoType==UndoType.PageSetup){ //look for geometric page changes during PageSetup dialog box changes
               if(data.beforeTemplate is ViewTemplatePage){
                  ViewTemplatePage before=(ViewTemplatePage)data.beforeTemplate;
                  ViewTemplatePage after=(ViewTemplatePage)data.afterTemplate;
                  bool sameSize=(before.Size==after.Size);
                  if(sameSize){ //only store PageSetup data when there is a geometric change: load, dimension, orientation, resize window
                     // Nulls the templates of every other PageSetup entry in the step so that none
                     // of them replay, and discards this one too.
                     ArrayList aUndos=(ArrayList)aUndo[aUndo.Count-1]; //the last one
                     foreach(ViewUndoData dataU in aUndos)
                        if(dataU.undoType==UndoType.PageSetup && data!=dataU){
                           dataU.beforeTemplate=dataU.afterTemplate=null;
                        }
                     return false;
                  }
               }
               if(data.beforeTemplate==null || data.afterTemplate==null)return false;
            }
            else if(data.undoType==UndoType.EffectChange){
               if(data.beforeTemplate==null || data.afterTemplate==null || data.afterTemplate.aEffects==null)return false;
               bool sameValues=true;
               // Discards only when both effect lists have the same count and every effectValue
               // matches pairwise; lists of different lengths are kept.
               if(data.beforeTemplate.aEffects!=null && data.beforeTemplate.aEffects.Count==data.afterTemplate.aEffects.Count){
                  for(int i=0;i<data.afterTemplate.aEffects.Count;i++){
                     Effect effectBefore=(Effect)data.beforeTemplate.aEffects[i];
                     Effect effectAfter=(Effect)data.afterTemplate.aEffects[i];
                     if(effectBefore.effectValue!=effectAfter.effectValue){sameValues=false;break;}
                  }
                  if(sameValues)return false;
               }
            }
            // These flags decide which streams ClearStreamReference keeps and which streams
            // UndoDataArray pushes back into the object on replay.
            if(data.undoType==UndoType.PhotoStream || data.undoType==UndoType.DropExistingPhoto || data.undoType==UndoType.AutoFill){
               data.bUseMainStream=true;
            }
            else if(data.undoType==UndoType.FrameMaskStream){
               data.bUseFrameMaskStream=true;
            }
            else if(data.undoType==UndoType.EffectChange || data.undoType==UndoType.EffectAddRemove){
               data.bUseEffects=true;
            }
            else if(data.undoType==UndoType.MultiStream){
               data.bUseMainStream=true;
               if(data.beforeTemplate!=null && data.beforeTemplate is ViewTemplatePhoto){
                  ViewTemplatePhoto photo=(ViewTemplatePhoto)data.beforeTemplate;
                  // Frame and mask streams are needed if either snapshot carries a frame or mask
                  // stream or path.
                  if(photo.StreamFrame!=null || photo._pathFrame.Length>0 || photo.StreamMask!=null || photo._pathMask.Length>0){
                     data.bUseFrameMaskStream=true;
                  }
               }
               if(data.afterTemplate!=null && data.afterTemplate is ViewTemplatePhoto){
                  ViewTemplatePhoto photo=(ViewTemplatePhoto)data.afterTemplate;
                  if(photo.StreamFrame!=null || photo._pathFrame.Length>0 || photo.StreamMask!=null || photo._pathMask.Length>0){
                     data.bUseFrameMaskStream=true;
                  }
               }
            }
            ClearStreamReferences(data);
            return true;
         }
         catch(Exception ex){
            Messages.ShowErrorForm(ex);
            return false;
         }
      }

      private void ClearStreamReferences(ViewUndoData data)
      {
         try{
            ClearStreamReference(data,data.beforeTemplate);
            ClearStreamReference(data,data.afterTemplate);
         }
         catch(Exception ex){Messages.ShowErrorForm(ex);}
      }

      /// <summary>
      /// Releases the template's stream fields that replay will not use.
      /// </summary>
      private void ClearStreamReference(ViewUndoData data,ViewTemplate template)
      {
         try{
            if(template==null)return;
            // A picture read from a file is read from it again on restore: its stream is disposed
            // when the picture is replaced ("last file was a path"). Only a picture without a file
            // keeps its stream.
            if(!data.bUseMainStream || File.Exists(template._pathMain))template.StreamMain=null;
            if(template is ViewTemplatePhoto){
               ViewTemplatePhoto t=(ViewTemplatePhoto)template;
               // Frame and mask streams follow the same rule as the main stream, keyed on
               // bUseFrameMaskStream and on their own paths.
               if(!data.bUseFrameMaskStream || File.Exists(t._pathFrame))t.StreamFrame=null;
               if(!data.bUseFrameMaskStream || File.Exists(t._pathMask))t.StreamMask=null;
            }
         }
         catch(Exception ex){Messages.ShowErrorForm(ex);}
      }

      /// <summary>
      /// Removes the steps from undoIndex to the end and disposes all their templates. Example:
      /// with 5 steps and undoIndex 3, steps 4 and 3 go and 3 remain. bClearAll sets undoIndex to 0
      /// first, so every step goes.
      /// </summary>
      public void TruncateUndoData(bool bClearAll)
      {
         try{
            if(bClearAll){undoIndex=0;bDocumentChanged=false;}
            if(undoIndex==aUndo.Count)return;
            ArrayList aRedo=new ArrayList();
            // Walks backward so that RemoveAt does not shift the indexes still to visit.
            for(int i=aUndo.Count-1;i>=undoIndex;i--){
               ArrayList aList=(ArrayList)aUndo[i];
               for(int j=aList.Count-1;j>=0;j--){
                  ViewUndoData data=(ViewUndoData)aList[j];
                  if(data.beforeTemplate!=null)aRedo.Add(data.beforeTemplate);
                  if(data.beforeShadow  !=null)aRedo.Add(data.beforeShadow);
                  if(data.afterTemplate !=null)aRedo.Add(data.afterTemplate);
                  if(data.afterShadow   !=null)aRedo.Add(data.afterShadow);
                  aList.RemoveAt(j);
               }
               aUndo.RemoveAt(i);
            }
            cView.DisposeViewTemplates(aRedo,true);
         }
         catch(Exception ex){Messages.ShowErrorForm(ex);}
      }

      public void Redo()
      {
         try{UndoRedo(true);}
         catch(Exception ex){Messages.ShowErrorForm(ex);}
      }

      public void Undo()
      {
         try{UndoRedo(false);}
         catch(Exception ex){Messages.ShowErrorForm(ex);}
      }
      #endregion

      #region UndoRedo
      /// <summary>
      /// Undo decrements undoIndex and then applies that step's before-states. Redo applies the
      /// step's after-states and then increments. Example: with 3 steps and undoIndex 3, undo
      /// applies step 2 and leaves 2, and redo then reapplies step 2 and returns to 3.
      /// </summary>
      private void UndoRedo(bool bRedo)
      {
         try{
            if(cView.TopLevelControl==null)return;
            if(aUndo.Count==0)return;
            if(bRedo && undoIndex>=aUndo.Count)return;
            if(!bRedo){
               if(undoIndex<1)return;
               undoIndex--;
            }
            // Set so that calls replay makes into the view, such as ContextDelete, add nothing to
            // the history.
            bSkipUndo=true;
            cView.TopLevelControl.Cursor=Cursors.WaitCursor;
            // Image rendering is paused during replay and restarted if it was running or if any
            // object was rebuilt.
            bool bRedrawImages=cView.StopImageThread();
            ArrayList aData=(ArrayList)aUndo[undoIndex];
            // Existing selections are dropped; entries with bSelection recreate theirs after they
            // are applied.
            cView.DisposeSelections(false,null);
            if(UndoDataArray(aData,bRedo))bRedrawImages=true;
            if(bRedo)undoIndex++;            
            cView.SendSelectionChangedEvent();
            if(bRedrawImages)cView.StartImageThread(false);
            cView.TopLevelControl.Cursor=Cursors.Default;
            bSkipUndo=false;
         }
         catch(Exception ex){Messages.ShowErrorForm(ex);}
      }

      /// <summary>
      /// Applies one step entry by entry and returns whether any object's images need redrawing.
      /// </summary>
      private bool UndoDataArray(ArrayList aData,bool bRedo)
      {
         try{
            bool bRedrawImages=false;
            bool bReSort=false;
            foreach(ViewUndoData data in aData){
               // Creation and deletion entries are handled entirely by DeleteObject.
               if(DeleteObject(data,bRedo))continue;
               bool bSelection=data.bSelection;
               ViewTemplate t;
               ViewTemplateShadow ts;
               if(bRedo){t=data.afterTemplate;ts=data.afterShadow;}
               else{
                  t=data.beforeTemplate;ts=data.beforeShadow;
                  // Undoing a photo drop does not reselect the photo.
                  if(data.undoType==UndoType.DropExistingPhoto)bSelection=false;
               }
               if(t==null)continue;
               if(t is ViewTemplatePage){
                  SetPage((ViewTemplatePage)t);
               } 
               else{
                  // The shadow is found or inserted before its object so that InsertNewObject's
                  // ConnectObjectsWithShadows can link the two.
                  ViewPageShadow o1=(ViewPageShadow)GetObjectFromGuid(ts.guid);
                  if(o1==null)o1=(ViewPageShadow)InsertNewObject(ts);
                  if(o1!=null){
                     ViewPageObject o=(ViewPageObject)GetObjectFromGuid(t.guid);
                     if(o==null)o=InsertNewObject(t);
                     if(o!=null){
                        bRedrawImages=true;
                        ElementVisibility v=o.Visibility;o.Visibility=ElementVisibility.Visible;
                        if(data.bUseMainStream)o.SetStreamMain(t.StreamMain,false,true);
                        if(data.bUseEffects || data.bUseMainStream){
                           if(t.aEffects==null)o.SetEffects(null,true);
                           else o.SetEffects((EffectArray)t.aEffects.Clone(),true);
                        }
                        o.bRedrawMainImage=true;
                        o.Bounds=t.Bounds;
                        o.AngleTransform=t.AngleTransform;
                        o.pathMain=t._pathMain;
                        // Any ZIndex change triggers a re-sort of the page children once the whole
                        // step is applied.
                        if(o.ZIndex!=t.ZIndex){o.ZIndex=t.ZIndex;bReSort=true;}
                        if(o is ViewPagePhoto){
                           ViewPagePhoto p=(ViewPagePhoto)o;
                           ViewTemplatePhoto tp=(ViewTemplatePhoto)t;
                           if(data.bUseFrameMaskStream){
                              p.SetStreamFrame(tp.StreamFrame,false,true);
                              p.SetStreamMask(tp.StreamMask,false,true);
                           }
                           p.padFactor=tp.padFactor;
                           p.pathFrame=tp._pathFrame;
                           p.pathMask=tp._pathMask;
                           p.ptCenterPhotoFrame=tp.ptCenterPhotoFrame;
                           p.zoom=tp.zoom;
                        }
                        if(o is ViewPageBackground){
                           ViewPageBackground b=(ViewPageBackground)o;
                           ViewTemplateBackground bt=(ViewTemplateBackground)t;
                           b.tileIndex=bt.tileIndex;
                           b.Visibility=ElementVisibility.Visible;
                           b.layout=bt.layout;
                           v=bt.Visibility;
                           b.SetBitmapTile(null,true);
                        }
                        if(o is ViewPageText){
                           ViewPageText p1=(ViewPageText)o;ViewTemplateText p2=(ViewTemplateText)t;
                           p1.html=p2.Text;
                           p1.zoom=0;
                           p1.bFontMissing=p2.bFontMissing;
                        }
                        o1.Visibility=ElementVisibility.Visible;
                        ElementVisibility v1=ts.Visibility;
                        o1.Bounds=ts.Bounds;
                        o1.AngleTransform=ts.AngleTransform;
                        o1.angle=ts.angle;
                        o1.color=ts.color;
                        o1.distance=ts.distance;
                        o1.ZIndex=ts.ZIndex;
                        o1.shadowOpacity=ts.shadowOpacity;
                        o1.blur=ts.blur;
                        o.Visibility=v;
                        o1.Visibility=v1;
                        if(bSelection){
                           if(!cView.RedrawSelection(o))cView.NewSelection(o,false,false);
                        }
                     }
                  }
               }
            }
            // Reorders the page children by ZIndex after all objects are updated.
            if(bReSort)cView.ePage.Children.Sort(new SortZIndex());
            return bRedrawImages;
         }
         catch(Exception ex){
            Messages.ShowErrorForm(ex);
            return false;
         }
      }

      /// <summary>
      /// Copies the page template onto ePage; the zoom is refit only when the page size actually
      /// changes.
      /// </summary>
      private void SetPage(ViewTemplatePage templatePage)
      {
         try{
            if(cView.ePage.Size!=templatePage.Size){
               cView.ePage.Size=templatePage.Size;
               cView.MaximizeZoom(false);
            }
            cView.ePage.color1     =templatePage.color1;     
            cView.ePage.color2     =templatePage.color2;     
            cView.ePage.colorStyle =templatePage.colorStyle; 
            cView.ePage.GradientAngle=templatePage.GradientAngle;
            cView.ePage.bVisible   =templatePage.bVisible;   
         }
         catch(Exception ex){Messages.ShowErrorForm(ex);}
      }

      /// <summary>
      /// Returns true when an entry is a creation being undone or a deletion being redone. It then
      /// deletes the live object if the object is found. It also returns true on error, so that the
      /// caller skips that entry.
      /// </summary>
      private bool DeleteObject(ViewUndoData data,bool bRedo)
      {
         try{
            if(bRedo){
               if(data.afterTemplate==null && data.beforeTemplate!=null){
                  ArrayList aObjects=new ArrayList();
                  aObjects.Add(GetObjectFromGuid(data.beforeTemplate.guid));
                  if(aObjects[0]!=null)cView.ContextDelete(aObjects,false,false);
                  return true;
               }
            }
            else{ //undo
               if(data.beforeTemplate==null && data.afterTemplate!=null){
                  ArrayList aObjects=new ArrayList();
                  aObjects.Add(GetObjectFromGuid(data.afterTemplate.guid));
                  if(aObjects[0]!=null)cView.ContextDelete(aObjects,false,false);
                  return true;
               }
            }
            return false;
         }
         catch(Exception ex){
            Messages.ShowErrorForm(ex);
            return true;
         }
      }

      /// <summary>
      /// Rebuilds a page object from its template. It restores the object's guid so that later
      /// lookups by guid find it, and inserts it at its ZIndex position, or appends it when that
      /// index is past the end.
      /// </summary>
      private ViewPageObject InsertNewObject(ViewTemplate template)
      {
         try{
            ViewPageObject o=(ViewPageObject)template.GetObject(cView);
            o.guid=template.guid;
            if(o.ZIndex>=cView.ePage.Children.Count)cView.ePage.Children.Add(o);
            else cView.ePage.Children.Insert(o.ZIndex,o);
            // Only a non-shadow insert relinks shadows and renumbers z-order.
            if(!(o is ViewPageShadow)){
               cView.ConnectObjectsWithShadows();
               cView.ResetZIndex();
            }
            return o;
         }
         catch(Exception ex){
            Messages.ShowErrorForm(ex);
            return null;
         }
      }
      #endregion

      #region Utilities
      /// <summary>
      /// On the first call of a step, it truncates the redo tail and appends a new list. The open
      /// step then sits at index undoIndex, which is why later calls fetch aUndo[undoIndex].
      /// </summary>
      private ArrayList GetCurrentUndoData()
      {
         try{
            ArrayList aUndos;
            if(!bUndoStarted){
               bUndoStarted=true;
               TruncateUndoData(false);
               aUndos=new ArrayList();
               aUndo.Add(aUndos);
            }
            else aUndos=(ArrayList)aUndo[undoIndex];
            return aUndos;
         }
         catch(Exception ex){
            Messages.ShowErrorForm(ex);
            return null;
         }
      }

      /// <summary>
      /// Searches the page children first, then the page itself, so page templates resolve too; it
      /// returns null when nothing matches.
      /// </summary>
      private object GetObjectFromGuid(Guid guid)
      {
         try{
            foreach(ViewPageObject o in cView.ePage.Children)if(o.guid==guid)return o;
            if(cView.ePage.guid==guid)return cView.ePage;
            return null;
         }
         catch(Exception ex){
            Messages.ShowErrorForm(ex);
            return null;
         }
      }
      #endregion
   }

   /// <summary>
   /// One recorded change: template snapshots of an object or page and of its shadow, before and
   /// after, plus flags that Complete sets to decide what replay restores.
   /// </summary>
   public class ViewUndoData
   {
      public UndoType undoType;
      public ViewTemplate beforeTemplate;
      public ViewTemplateShadow beforeShadow;
      public ViewTemplate afterTemplate;
      public ViewTemplateShadow afterShadow;
      public bool bSelection;
      public bool bUseEffects;
      public bool bUseMainStream;
      public bool bUseFrameMaskStream;

      /// <summary>
      /// Takes template snapshots of eBefore and eAfter immediately. A shadow snapshot is taken
      /// only for page objects, so page entries have no shadow templates.
      /// </summary>
      public ViewUndoData(UndoType _undoType,object eBefore,ViewPageObject eAfter,bool _bSelection)
      {
         try{
            undoType=_undoType;bSelection=_bSelection;
            if(eBefore!=null){
               beforeTemplate=ViewTemplate.GetTemplate(eBefore,true);
               if(eBefore is ViewPageObject)beforeShadow=(ViewTemplateShadow)ViewTemplate.GetTemplate(((ViewPageObject)eBefore).eShadow,true);
            }
            if(eAfter!=null){
               afterTemplate=ViewTemplate.GetTemplate(eAfter,true);
               afterShadow=(ViewTemplateShadow)ViewTemplate.GetTemplate(eAfter.eShadow,true);
            }
         }
         catch(Exception ex){Messages.ShowErrorForm(ex);}
      }
   }
}
