/*
 * Keeps an ordered list of Effect objects for one image and applies them incrementally. AddEffect
 * either reuses a matching effect or adds a new one, putting effects with bNoImageProcess at the
 * front. ProcessEffects walks the list and applies each pending effect to a bitmap taken from
 * cached streams or from StreamMain. Around the last effect it stores streams of the image before
 * and after that effect, so the effect can be redone from its input. The realtime methods instead
 * keep plain before/after bitmaps for preview and swap them for on/off effects. None of the cached
 * images are serialized.
 */
using System;
using System.Collections;
using System.Drawing;

namespace OBLARIA.App_Code
{
	[Serializable]
	public class EffectArray : ArrayList
	{
		[NonSerialized]
		private BitmapStream _StreamBeforeEffect;
		[NonSerialized]
		private BitmapStream _StreamAfterEffect;

		[NonSerialized]
		private Bitmap _bitmapBeforeEffect;

		[NonSerialized]
		private Bitmap _bitmapAfterEffect;


		public BitmapStream StreamBeforeEffect
		{
			get
			{
				return _StreamBeforeEffect;
			}
		}

		/// <summary>
		/// Disposes the old before stream when bDispose is set. With bResetData the after stream is
		/// also disposed and cleared, since an after image belongs to the before image it was made
		/// from.
		/// </summary>
		public void SetStreamBeforeEffect(BitmapStream stream, bool bDispose, bool bResetData)
		{
			try
			{
				if(bDispose==true && _StreamBeforeEffect != null)
				{
					_StreamBeforeEffect.Dispose();
				}
				_StreamBeforeEffect = stream;

				//Если вставляется новый пустой поток, то нужно обнулить и поток после эффекта
				if(bResetData==true)
				{
					this.SetStreamAfterEffect(null, true);
				}
			}
			catch(Exception ex){
				Messages.ShowErrorForm(ex);
			}
		}

		public BitmapStream StreamAfterEffect
		{
			get
			{
				return _StreamAfterEffect;
			}
		}

		public void SetStreamAfterEffect(BitmapStream stream, bool bDispose)
		{
			try
			{
				if(bDispose==true && _StreamAfterEffect != null)
				{
					_StreamAfterEffect.Dispose();
				}
				_StreamAfterEffect = stream;
			}
			catch(Exception ex){
				Messages.ShowErrorForm(ex);
			}
		}

		public Bitmap BitmapBeforeEffect
		{
			get
			{
				return _bitmapBeforeEffect;
			}
		}

		/// <summary>
		/// Same pattern for the preview bitmaps: bResetData also disposes and clears
		/// BitmapAfterEffect.
		/// </summary>
		public void SetBitmapBeforeEffect(Bitmap bm, bool bDispose, bool bResetData)
		{
			try
			{
				if(bDispose==true && _bitmapBeforeEffect != null)
				{
					_bitmapBeforeEffect.Dispose();
				}
				_bitmapBeforeEffect = bm;

				//Если вставляется пустой битмап, то нужно обнулить и битмап после эффекта
				if(bResetData==true)
				{
					this.SetBitmapAfterEffect(null, true);
				}
			}
			catch(Exception ex){
				Messages.ShowErrorForm(ex);
			}
		}

		public Bitmap BitmapAfterEffect
		{
			get
			{
				return _bitmapAfterEffect;
			}
		}

		public void SetBitmapAfterEffect(Bitmap bm, bool bDispose)
		{
			try
			{
				if(bDispose==true && _bitmapAfterEffect != null)
				{
					_bitmapAfterEffect.Dispose();
				}
				_bitmapAfterEffect = bm;
			}
			catch(Exception ex){
				Messages.ShowErrorForm(ex);
			}
		}

		/// <summary>
		/// When bNewEffect is false it tries GetLastEffect first, and sets bNewEffect to true if
		/// nothing fits, so the caller learns a new entry was made. A reused effect only takes the
		/// new effectValue and is marked unprocessed, so the next ProcessEffects reapplies it.
		/// Returns null if anything throws.
		/// </summary>
		public Effect AddEffect(Effect effectTemplate, ref bool bNewEffect)
		{
			try
			{
				Effect effectNew=null;

				//Ищем последний эффект в массиве, отвечающий параметрам нового эффекта
				if(bNewEffect==false)
				{
					effectNew = this.GetLastEffect(effectTemplate);
					if(effectNew==null)
						bNewEffect=true;
				}

				//В этом случае нужно создать новый эффект и добавить его в массив эффектов
				if(bNewEffect==true)
				{
					effectNew = Effect.FromEffectTemplate(effectTemplate);
					// Non-image effects go first, which leaves the last slot for the effect whose
					// input and output ProcessEffects caches.
					if(effectNew.bNoImageProcess == true)
						Insert(0, effectNew);
					else
						this.Add(effectNew);
				}
				else
				{
					effectNew.effectValue=effectTemplate.effectValue;
					effectNew.bProcessed=false;
				}
				return effectNew;
			}
			catch(Exception ex){
				Messages.ShowErrorForm(ex);
				return null;
			}
		}

		/// <summary>
		/// Non-image templates match the first entry of the same runtime type anywhere in the list;
		/// others match only the last entry. Example: for a list [A, B], an A template returns
		/// null, so AddEffect appends a second A.
		/// </summary>
		public Effect GetLastEffect(Effect effectTemplate)
		{
			try
			{
				if((effectTemplate.bNoImageProcess==true))
				{
					foreach(Effect eff in this)
					{
						if(eff.GetType()==effectTemplate.GetType())
							return eff;
					}
					return null;
				}

				if(Count == 0)
					return null;
				Effect eff1 = (Effect)this[Count-1];
				if(eff1.GetType()==effectTemplate.GetType())
					return eff1;
				else
					return null;
			}
			catch(Exception ex)
			{
				Messages.ShowErrorForm(ex);
				return null;
			}
		}

		/// <summary>
		/// The working bitmap is disposed at the end instead of being returned.
		/// </summary>
		public bool ProcessEffects(BitmapStream StreamMain)
		{
			try
			{
				Bitmap bmSource=null;
				return ProcessEffects(StreamMain, ref bmSource, false);
			}
			catch(Exception ex)
			{
				Messages.ShowErrorForm(ex);
				return false;
			}
		}

		/// <summary>
		/// Returns the result through bmSource, fetching it even when no effect needed work.
		/// </summary>
		public bool ProcessEffects(BitmapStream StreamMain, ref Bitmap bmSource)
		{
			try
			{
				return ProcessEffects(StreamMain, ref bmSource, true);
			}
			catch(Exception ex)
			{
				Messages.ShowErrorForm(ex);
				return false;
			}
		}
		
		/// <summary>
		/// Returns true if any effect was pending; false on a null stream, an empty list or any
		/// failure.
		/// </summary>
		public bool ProcessEffects(BitmapStream StreamMain, ref Bitmap bmSource, bool bReturnBitmap)
		{
			try
			{
				if(StreamMain == null) return false;

				if(this.Count == 0)
					return false;

				//Вернуть истину, если хоть где-то была сделана обработка
				bool bProcess=false;

				for(int i=0; i<this.Count; i++)
				{
					Effect effect = (Effect)this[i];

					// Each remaining effect is marked processed below, even if it changed no
					// pixels.
					if(effect.bProcessed==false && effect.bNoImageProcess==false)
					{
						bProcess=true;

						//Если данный эффект кешируется(определяется в наследнике от Effect), то ему передается поток с картинкой
						if(effect.bEffectCache==true)
						{
							if(effect.bReverseEffect==true)
								bmSource = ResetReverseEffect(effect, StreamMain);
							else
								bmSource = ResetEffect(effect, StreamMain);
						}
						else if(effect.effectValue!=0)
						{
							// An uncached effect with value 0 is only marked processed. Otherwise
							// the bitmap is fetched once, from the after stream or else
							// StreamMain, and then passed through the remaining effects.
							if(bmSource == null) bmSource = GetAfterBitmap(StreamMain);

							//Если это последний эффект сохраняем поток до эффекта (для correction LevelsAdjust)
							if(effect==this[this.Count-1] && Count!=1)
							{
								// The last effect's input is saved as the before stream, which
								// also drops the after stream, so ResetEffect can rerun it. With
								// only one effect no copy is made, and GetBeforeBitmap falls back
								// to StreamMain.
								BitmapStream StreamNext = new BitmapStream(bmSource, false);
								if(StreamNext.IsStreamNull())
									return false;
								SetStreamBeforeEffect(StreamNext, true, true);
							}

							if(effect.ProcessEffect(ref bmSource)==false)
								return false;
							
							//Если это последний эффект обновляем поток после эффекта (для correction LevelsAdjust)
							if(effect==this[this.Count-1])
							{
								// The last effect's output becomes the after stream, where effects
								// added later start from.
								BitmapStream StreamNext = new BitmapStream(bmSource, false);
								if(StreamNext.IsStreamNull())
									return false;
								SetStreamAfterEffect(StreamNext, true);
							}

							effect.bEffectCache=true;
						}
						
						// ProcessReverseEffectRealtime compares this stored value with effectValue
						// to tell which way an on/off effect was switched.
						effect.prevEffectValue=effect.effectValue;
						effect.bProcessed=true;
					}
				}

				//Если битмап до этого не был получен, то получить его
				if(bReturnBitmap==true && bmSource==null)
					bmSource = GetAfterBitmap(StreamMain);
				else if(bReturnBitmap==false && bmSource!=null)
					bmSource.Dispose();

				// By now a caller asking for a bitmap holds one even if no effect ran, and a
				// caller not asking has had it disposed.
				return bProcess;
			}
			catch(Exception ex)
			{
				Messages.ShowErrorForm(ex);
				return false;
			}
		}

		/// <summary>
		/// Reads the bitmap from the before stream if present, else from StreamMain, then gives
		/// that stream a null bitmap, leaving the returned object with the caller.
		/// </summary>
		public Bitmap GetBeforeBitmap(BitmapStream StreamMain)
		{
			try
			{
				Bitmap result;
				//Получаем битмап из потока предыдущего эффкета
				if(this.StreamBeforeEffect!=null)
				{
					result = StreamBeforeEffect.Bitmap;
					StreamBeforeEffect.SetBitmap(null, false);
				}
				//Получаем битмап из основного потока
				else
				{
					result = StreamMain.Bitmap;
					StreamMain.SetBitmap(null, false);
				}

                return result;
            }
			catch(Exception ex){
				Messages.ShowErrorForm(ex);
				return null;
			}
		}

		/// <summary>
		/// Mirror of GetBeforeBitmap for the after stream.
		/// </summary>
		private Bitmap GetAfterBitmap(BitmapStream StreamMain)
		{
			try
			{
				Bitmap result;
				if(this.StreamAfterEffect!=null)
				{
					result = StreamAfterEffect.Bitmap;
					StreamAfterEffect.SetBitmap(null, false);
				}
				else
				{
					result = StreamMain.Bitmap;
					StreamMain.SetBitmap(null, false);
				}

                return result;
			}
			catch(Exception ex){
				Messages.ShowErrorForm(ex);
				return null;
			}
		}

		/// <summary>
		/// On/off effects are not recomputed. Value 0 returns the before image, value 1 the after
		/// image, and any other value returns null.
		/// </summary>
		private Bitmap ResetReverseEffect(Effect effect, BitmapStream StreamMain)
		{
			try
			{
				if(effect.effectValue==0)
					return GetBeforeBitmap(StreamMain);
				else if(effect.effectValue==1)
					return GetAfterBitmap(StreamMain);
			}
			catch(Exception ex){
				Messages.ShowErrorForm(ex);
			}
			return null;
		}

		/// <summary>
		/// If processing fails, the unprocessed before image is returned; on success the result
		/// replaces and disposes the after stream.
		/// </summary>
		private Bitmap ResetEffect(Effect effect, BitmapStream StreamMain)
		{
			try
			{
				Bitmap result = GetBeforeBitmap(StreamMain);
				if(effect.ProcessEffect(ref result)==false)
					return result;

				SetStreamAfterEffect(new BitmapStream(result, false), true);

				return result;
			}
			catch(Exception ex){
				Messages.ShowErrorForm(ex);
				return null;
			}
		}

		/// <summary>
		/// Other effects are redrawn from BitmapBeforeEffect into BitmapMain, so repeated changes
		/// never stack; this returns false until a snapshot exists.
		/// </summary>
		public bool ProcessEffectRealtime(Effect effect, ref Bitmap BitmapMain, bool bNewEffect)
		{
			try
			{
				if(bNewEffect==true)
					return ProcessNewEffectRealtime(effect, ref BitmapMain);
				else if(effect.bReverseEffect==true)
					return ProcessReverseEffectRealtime(effect, ref BitmapMain);
				else
				{
					if(this.BitmapBeforeEffect==null)
						return false;
					else//Если обычный эффект и битмап не пустой, то заменяем его
						return effect.ProcessEffect(this.BitmapBeforeEffect, ref BitmapMain);
				}
			}
			catch(Exception ex)
			{
				Messages.ShowErrorForm(ex);
				return false;
			}
		}

		private bool ProcessNewEffectRealtime(Effect effect, ref Bitmap BitmapMain)
		{
			try
			{
				// High-quality effects are not previewed and no snapshot is taken.
				if(effect.bProcessHighQuality==true)
					return false;

				// The copy becomes BitmapBeforeEffect, disposing both older preview bitmaps.
				Bitmap bm = BitmapSafe.New(BitmapMain, false);
				if(bm==null)
					return false;

				this.SetBitmapBeforeEffect(bm, true, true);
				
				return effect.ProcessEffect(this.BitmapBeforeEffect, ref BitmapMain);
			}
			catch(Exception ex)
			{
				Messages.ShowErrorForm(ex);
				return false;
			}
		}

		private bool ProcessReverseEffectRealtime(Effect effect, ref Bitmap BitmapMain)
		{
			try
			{
				//Высчитываем битмапы, только если они не были получены до этого
				if(this.BitmapBeforeEffect==null && this.BitmapAfterEffect==null)
				{
					//При HighQuality эти битмапы не высчитываются
					if(effect.bProcessHighQuality==true)
						return false;
					
					// Neither cached image exists, so the missing one is built once. When
					// switching 0 to 1, a copy of BitmapMain is processed into the after image.
					if(effect.effectValue==1 && effect.prevEffectValue==0)
					{
						Bitmap bm = BitmapSafe.New(BitmapMain, false);

						if(bm==null) return false;
						
						if(effect.ProcessEffect(BitmapMain, ref bm)==false)
						{
							if(bm!=null) bm.Dispose();
							return false;
						}
					
						this.SetBitmapAfterEffect(bm, true);
					}
					//При инверсном эффекте BitmapBeforeEffect меняет местами BitmapAfterEffect и BitmapMain
					//нужно иначе если эффект вырождается полностью, а показывать то что есть
					else if(effect.effectValue==0 && effect.prevEffectValue==1 && effect.bInverseEffect==true)
					{
						// When switching 1 to 0 on an inverse effect, the before image is rebuilt
						// with the value held at 1 and then restored to 0. Storing it also drops
						// any after image.
						Bitmap bm = BitmapSafe.New(BitmapMain, false);

						if(bm==null) return false;
						
						//Чтобы нормально обработать прошлый inverseEffect нужно вернуть значение 1
						effect.effectValue=1;
						if(effect.ProcessEffect(BitmapMain, ref bm)==false)
						{
							if(bm!=null) bm.Dispose();
							return false;
						}
						effect.effectValue=0;
						
						this.SetBitmapBeforeEffect(bm, true, true);
					}
				}

				// The swap moves ownership. For value 0 the current image is parked as the after
				// image and the before image becomes BitmapMain. The before slot is then cleared
				// without disposing, since BitmapMain now holds that bitmap. Value 1 does the
				// reverse.
				if(effect.effectValue==0 && this.BitmapBeforeEffect!=null)
				{
					this.SetBitmapAfterEffect(BitmapMain, true);
					BitmapMain=this.BitmapBeforeEffect;
					this.SetBitmapBeforeEffect(null, false, false);
				}
				else if(effect.effectValue==1 && this.BitmapAfterEffect!=null)
				{
					// bResetData is false here, otherwise the after image about to be used would
					// be disposed.
					this.SetBitmapBeforeEffect(BitmapMain, true, false);
					BitmapMain=this.BitmapAfterEffect;
					this.SetBitmapAfterEffect(null, false);
				}
				else
					return false;

				return true;
			}
			catch(Exception ex)
			{
				Messages.ShowErrorForm(ex);
				return false;
			}
		}

		/// <summary>
		/// Only the effects are copied; cached streams and bitmaps are not. On failure an empty
		/// array is returned.
		/// </summary>
		public override object Clone()
		{
			try
			{
				EffectArray eca = new EffectArray();
				foreach(Effect effect in this)
					eca.Add(Effect.FromEffectTemplate(effect));

				return eca;
			}
			catch(Exception ex){
				Messages.ShowErrorForm(ex);
				return new EffectArray();
			}
		}

		/// <summary>
		/// Both before setters pass bResetData, so all four cached images are disposed; the effects
		/// stay in the list.
		/// </summary>
		public void Dispose()
		{
			try
			{
				SetStreamBeforeEffect(null, true, true);
				SetBitmapBeforeEffect(null, true, true);
			}
			catch(Exception ex){
				Messages.ShowErrorForm(ex);
			}
		}

		/// <summary>
		/// Forces a full reprocess from StreamMain, because the streams are dropped and every
		/// effect becomes unprocessed and uncached. prevEffectValue -1 matches neither 0 nor 1, so
		/// no on/off switch is seen until a value is applied again.
		/// </summary>
		public void ResetEffects()
		{
			try
			{
				SetStreamBeforeEffect(null, true, true);
				for (int i=0; i<this.Count; i++)
				{
					Effect effect = (Effect)this[i];
					effect.bProcessed=false;
					effect.bEffectCache=false;
					effect.prevEffectValue=-1;
				}
			}
			catch(Exception ex){
				Messages.ShowErrorForm(ex);
			}
		}
	}


}
