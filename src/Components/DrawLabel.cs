using System;
using System.Collections.Generic;
using Telerik.WinControls.UI;
using OBLARIA.App_Code;
using Telerik.WinControls;
using System.Drawing;
using System.Drawing.Imaging;
using System.Web;
using System.Windows.Forms;
using System.Globalization;


namespace OBLARIA.Components
{
	/// <summary>
	/// Label used off-screen as a renderer: its HTML text is laid out, then printed into a bitmap.
	/// </summary>
	public class DrawLabel : Telerik.WinControls.UI.RadLabel
	{
		public DrawLabel(System.Drawing.ContentAlignment alignment)
		{
			this.LabelElement.LabelText.TextAlignment = alignment;
			this.LabelElement.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			this.Margin = new Padding(0);
			this.Padding = new Padding(0);
		}

		///<summary>
		///apComposer: Call from apFree to get Add Text stream w/o any invalid exceptions
		///</summary>
		public static bool GetTextStream(ViewPageText eText, Rectangle rcInches, SizeF scale, float _zoom, Size sizeMax, int failCount)
		{
			DrawLabel lbl = null;
			Graphics dc = null;
			Bitmap bmDest = null;
			try
			{
				// The render factor is always 0.1 above the caller's value. Retries pass _zoom,
				// not zoom, so the 0.1 is added once per attempt.
				float zoom = _zoom + 0.1f;
				if (eText.bFontMissing)
				{
					// With a missing font nothing is rendered. The current stream bitmap keeps its
					// size, and zoom is fitted to the rcInches width.
					eText.sizeDevice = eText.StreamMain.Bitmap.Size;
					eText.zoom = rcInches.Width / ((double)eText.sizeDevice.Width / scale.Width);
					return true;
				}

				//Remove <p align>, and set TextAlignment
				string html = eText.html;
				string spanStyle = ParseHtml.GetSpanStyle(html);
				float fontsize = ParseHtml.GetFontSizeFloat(spanStyle, 1);
				//check if Composer is using zoom (16pt font size) or auto-resize
				float testFontSize = 21f;//set this too high
				// Runs before the 21pt replacement below, which overwrites the span's own size.
				SetAutoSize(eText, fontsize);

				//Test at FontSize 21 pt, to avoid Bitmap error when size > 65535
				ParseHtml.ReplaceFontSize(ref spanStyle, testFontSize + "pt");
				ParseHtml.ReplaceSpanStyle(ref html, spanStyle);

				ContentAlignment align = RemoveAlignmentFromHtml(ref html);
				lbl = new DrawLabel(align);
				lbl.Text = html;
				dc = lbl.CreateGraphics();

				//Check if FontName is valid
				if (lbl.Size == Size.Empty)
					throw (new Exception("Ignore Exception"));

				//Get device size of GDI+ text block, before any real scaling
				eText.sizeDevice = lbl.Size;


				//Calculate _actualZoom "zoom" to set font to 16pt with correct graphics size
				//This zoom is for Font Size: 16
				if (eText.bAutoSize == false)
				{
					//calculate device size of test font
					SizeF scaleWO = eText.cView.ScaleWithoutZoom;
					// Width scales linearly with font size: 420 device units at 21pt become 420 *
					// 14 / 21 = 280 at 14pt.
					double widthDevice = eText.sizeDevice.Width * fontsize / testFontSize;
					double widthInches = widthDevice / scaleWO.Width;
					eText.zoom = (widthInches) / ((double)eText.sizeDevice.Width / scale.Width);
				}
				else
				{
					//if zoom = 0 then must be PDF or Composer
					//if Composer, then handled here from Save routine
					//if BMR or TextUI, then zoom = 0 is handled here
					if (eText.zoom == 0)
						eText.zoom = rcInches.Width / ((double)eText.sizeDevice.Width / scale.Width);
				}

				float scaleModifier = 1.0f;
				// Each counted failure shrinks the final size by a tenth: failCount 1 gives 0.9, 5
				// gives 0.5.
				if (failCount > 0)
					scaleModifier = (10 - failCount) * 0.1f;
				//Check if as set, text size/position too large for printer margins
				AdjustMaxObjectSize(eText, scale, testFontSize);
				// Order matters: this reads the zoom that AdjustMaxObjectSize may have just
				// lowered.
				double _actualZoom = AdjustMaxBitmapSize(eText, zoom, sizeMax);

				// The final font factor combines the bitmap-limited zoom, the render factor and
				// the retry shrink.
				lbl.Text = ScaleFontSize(html, _actualZoom * zoom * scaleModifier);
				lbl.PerformLayout();
				bmDest = BitmapSafe.New(lbl.Size.Width, lbl.Size.Height, PixelFormat.Format32bppArgb, true);
				// A failed print is thrown into the catch below, which retries.
				if (lbl.OnPrint2(bmDest) == false)
					throw (new Exception());
				dc.Dispose();
				lbl.Dispose();
				//convert text GDI+ to stream
				eText.SetStreamMain(new BitmapStream(bmDest, true), true, false);
				//Reset Text Effects
				if (eText.aEffects != null)
					eText.aEffects.ResetEffects();

				bmDest.Dispose();
				return true;
			}
			catch (Exception ex)
			{
				// Cleanup runs first, so every exit below releases the label, its graphics and the
				// bitmap. This includes the "Ignore Exception" return of true, which leaves the
				// stream unchanged.
				if (dc != null) dc.Dispose();
				if (lbl != null) lbl.Dispose();
				if (bmDest != null) bmDest.Dispose();
				GC.Collect();
				GC.WaitForPendingFinalizers();
				//Exception to catch in DrawLabel, and ignore
				if (ex.Message == "Ignore Exception") return true;

				// failCount grows only when SetMissingFont returns false, and the sixth such
				// failure returns false. While it returns true, retries repeat with the same
				// count.
				if (eText.SetMissingFont() == false)
				{
					failCount++;
					if (failCount > 5)
						return false;
				}
				//work recursively
				return GetTextStream(eText, rcInches, scale, _zoom, sizeMax, failCount);
			}
		}

		/// <summary>
		/// Lowers eText.zoom so the text fits the page's max object size, keeping aspect ratio.
		/// Errors go to the funnel and leave zoom as already set.
		/// </summary>
		private static void AdjustMaxObjectSize(ViewPageText eText, SizeF scale, float testFontSize)
		{
			try
			{
				Size sizeMax = ViewPage.GetMaxObjectSize(eText.cView.ePage);
				// Sizes are truncated to whole units before being compared with the limit.
				Size sizeInches = new Size((int)(eText.sizeDevice.Width / scale.Width * eText.zoom), (int)(eText.sizeDevice.Height / scale.Height * eText.zoom));
				if (sizeInches.Width > sizeMax.Width || sizeInches.Height > sizeMax.Height)
				{
					//One of the dimensions is too large, so adjust to fit
					SizeF testSize = ViewSupport.AdjustAspectRatio(sizeInches, sizeMax);

					//change the zoom to fix max page size
					eText.zoom = testSize.Width / ((double)eText.sizeDevice.Width / scale.Width);

					//now I should recalculate the font size for the autosize text, based on the new zoom
					if (eText.AutoSize == false)
					{
						double fontsize = testFontSize * eText.zoom;
						// Rounds to a whole point size, midpoint to even: zoom 0.5 gives 21 * 0.5
						// = 10.5, stored as 10.
						fontsize = Math.Round(fontsize);
						string spanStyle = ParseHtml.GetSpanStyle(eText.html);
						ParseHtml.ReplaceFontSize(ref spanStyle, fontsize + "pt");
						ParseHtml.ReplaceSpanStyle(ref eText.html, spanStyle);

						eText.cView.SetFormTextFontSize(fontsize.ToString());
					}
				}
			}
			catch (System.Exception ex) { Program.ExceptionFunnel(ex, ""); }
		}

		/// <summary>
		/// Returns the zoom to use in place of eText.zoom, which is never changed here. On error
		/// the unchanged eText.zoom is returned.
		/// </summary>
		private static double AdjustMaxBitmapSize(ViewPageText eText, float zoom, Size sizeMax)
		{
			try
			{
				double _actualZoom = eText.zoom;
				//use new zoom to calculate actual render size
				Size sizeCurrent = new Size((int)(eText.sizeDevice.Width * eText.zoom * zoom), (int)(eText.sizeDevice.Height * eText.zoom * zoom));
				//check if exceeds max GDI+ bitmap size of (16,384)	
				if (sizeCurrent.Width > sizeMax.Width || sizeCurrent.Height > sizeMax.Height)
				{
					SizeF testSize = ViewSupport.AdjustAspectRatio(sizeCurrent, sizeMax);
					// Example: device width 1000 and render factor 10 with a fitted width of 16384
					// give 16384 / (1000 * 10) = 1.6384.
					_actualZoom = testSize.Width / (eText.sizeDevice.Width * zoom);
				}
				return _actualZoom;
			}
			catch (System.Exception ex) { Program.ExceptionFunnel(ex, ""); return eText.zoom; }
		}

		/// <summary>
		/// Returns false instead of throwing, so the caller decides to retry. The graphics is
		/// disposed on both paths.
		/// </summary>
		private bool OnPrint2(Bitmap bmDest)
		{
			//Modified version of LightVisualElement.OnPrint
			//required for printing a detached control not attached to Form for Composer
			//http://www.telerik.com/community/forums/winforms/custom-controls/custom-print-on-a-radlabel-the-drawme-and-onpaint-solution.aspx#4015273_frt-lightvisualelement-printdraw
			Graphics dc = null;
			try
			{
				dc = Graphics.FromImage(bmDest);
				this.OnPrint(new PaintEventArgs(dc, new Rectangle(Point.Empty, bmDest.Size)));
				dc.Dispose();
				return true;
			}
			catch
			{
				if (dc != null) dc.Dispose();
				return false;
			}
		}

		///<summary>
		///apComposer: Called from ViewPageText zoom = {set}, but only used for autoscaling text when printing entire document
		///apComposer: Called from FormTextUI.frm_Shown for "zoom = distribute"
		///</summary>
		public static string ScaleFontSize(string html, double zoom)
		{
			try
			{
				// Scales each "font-size:NNpt" value in turn. An unparsable value stops the loop,
				// leaving it and all later sizes unscaled. On error the html as edited so far is
				// returned.
				int indexStart = 0;
				while (indexStart != -1)
				{
					//Get the Font Size Index
					indexStart = html.IndexOf("font-size:", indexStart);
					if (indexStart == -1) break;
					// Skips the 10 characters of "font-size:" so the number starts here.
					indexStart += 10;
					int indexStop = html.IndexOf("pt", indexStart);
					if (indexStop == -1) break;

					//Parse the Font Size Digit
					int len = indexStop - indexStart;
					double fontsize;
					if (double.TryParse(html.Substring(indexStart, len), NumberStyles.Float | NumberStyles.AllowThousands, Program.cultureUS, out fontsize) == false)
						break;

					//Scale the Font Size Digit
					fontsize = Math.Round(fontsize * zoom, 1);

					//Overwrite existing Font Size Digit with Scaled Digit
					html = html.Remove(indexStart, len);
					// US culture on both parse and write keeps the decimal point a "." whatever
					// the machine culture.
					html = html.Insert(indexStart, fontsize.ToString(Program.cultureUS));
					indexStart = indexStop;
				}
				return html;
			}
			catch (System.Exception ex) { Program.ExceptionFunnel(ex, ""); return html; }
		}

		/// <summary>
		/// Only the first "&lt;p" tag is read and cut out up to its "&gt;", and every "&lt;/p&gt;"
		/// is removed. "center" and "right" map to TopCenter and TopRight; anything else stays
		/// TopLeft.
		/// </summary>
		private static ContentAlignment RemoveAlignmentFromHtml(ref string html)
		{
			try
			{
				ContentAlignment align = ContentAlignment.TopLeft;
				//<p align="left">, remove <p align...> >
				int indexStart = html.IndexOf("<p");
				if (indexStart != -1)
				{
					int indexAlign = html.IndexOf("align=\"", indexStart + 2);
					if (indexAlign != -1)
					{
						// Skips the 7 characters of align=".
						indexAlign += 7;
						int indexAlignEnd = html.IndexOf("\"", indexAlign);
						if (indexAlignEnd != -1)
						{
							int lenAlign = indexAlignEnd - indexAlign;
							string stringAlign = html.Substring(indexAlign, lenAlign);
							if (stringAlign == "center") align = ContentAlignment.TopCenter;
							else if (stringAlign == "right") align = ContentAlignment.TopRight;
						}
					}
					int indexEnd = html.IndexOf(">", indexStart + 2);
					if (indexEnd != -1)
						html = html.Substring(0, indexStart) + html.Substring(indexEnd + 1);
				}
				//remove paragraph alignment from rest of html text
				html = html.Replace("</p>", "");
				return align;
			}
			catch (System.Exception ex) { Program.ExceptionFunnel(ex, ""); return ContentAlignment.TopLeft; }
		}

		private static void SetAutoSize(ViewPageText eText, float fontSize)
		{
			try
			{
				// A positive span size means a fixed font; zero or less switches to auto-size.
				// Zeroing zoom on that switch makes GetTextStream refit it to rcInches.
				if (fontSize > 0f)
				{
					//use a hardcoded font size in the HTML span
					eText.bAutoSize = false;
				}
				else
				{
					//calculate the appropriate font size to use
					if (eText.bAutoSize == false)
					{
						//if never used AutoSize before, zoom is incorrect
						eText.zoom = 0;
					}
					eText.bAutoSize = true;
				}
			}
			catch (System.Exception ex) { Program.ExceptionFunnel(ex, ""); }
		}

	}
}
