/*
 * Represents a page on the editing surface as a Telerik fill primitive whose background is a solid
 * color or a two-color gradient, together with helpers for page sizes. The public color fields and
 * the colorStyle and bVisible properties feed UpdateColors, which copies them onto the fill
 * settings. Both properties call it on every set, while changes to color1 or color2 take effect
 * only on the next UpdateColors call. PaintChildren adds a black border after children are drawn,
 * and PageSizeData stores a size with its unit and converts it once into Document units through
 * ConvertPageSize.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using OBLARIA.Components;

namespace OBLARIA.App_Code
{
    public class ViewPage : FillPrimitive
    {
        /// <summary>
        /// First color: the single color in Solid style, and the start of the gradient otherwise.
        /// Assigning it alone does not repaint.
        /// </summary>
        public Color color1;
        public Color color2;
        GradientStyles _colorStyle;
		bool visible;
        ViewControl cView;
        /// <summary>
        /// A new identifier is generated for every instance.
        /// </summary>
        public Guid guid = Guid.NewGuid();
        public Size sizeOriginal;

        public ViewPage(ViewControl _cView)
        {
            cView = _cView;
            AutoSize = false;
            UseNewLayoutSystem = true;
            ClipDrawing = true;
            this.BackColor = Color.White;

            // The color fields are set before colorStyle and bVisible, since both setters run
            // UpdateColors, which reads them.
            GradientPercentage = 0.5f;
            NumberOfColors = 2;
            color1 = Color.CornflowerBlue;
            color2 = Color.White;
            GradientAngle = 90;
            // visible is still false here, so this first UpdateColors applies the plain white
            // look; the bVisible assignment below then applies the stored gradient.
            colorStyle = GradientStyles.Linear;

			Size = new Size(110000,85000);
			bVisible = true;

            // Keeps the size from construction; later Size changes do not alter it.
            sizeOriginal = Size;
		}

		public bool bVisible
		{
			get
			{
				return visible;
			}
			set
			{
                try
                {
                    visible = value;
                    UpdateColors();
                }
                catch (Exception ex)
                {
                    Messages.ShowErrorForm(ex);
                }
			}
		}

		public GradientStyles colorStyle
		{
			get
			{
				return _colorStyle;
			}
			set
			{
                try
                {
                    _colorStyle = value;
                    UpdateColors();
                }
                catch (Exception ex)
                {
                    Messages.ShowErrorForm(ex);
                }
			}
		}

		public void UpdateColors()
		{
            try
            {
                // When not visible the page is drawn plain white and solid, whatever colors and
                // style are stored.
                if (visible)
                {
                    GradientStyle = _colorStyle;
                    if (_colorStyle == GradientStyles.Solid)
                    {
                        NumberOfColors = 1;
                        BackColor = color1;
                    }
                    else
                    {
                        NumberOfColors = 2;
                        BackColor = color1;
                        BackColor2 = color2;
                    }
                }
                else
                {
                    GradientStyle = GradientStyles.Solid;
                    NumberOfColors = 1;
                    BackColor = Color.White;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        protected override void PaintChildren(Telerik.WinControls.Paint.IGraphics graphics, Rectangle clipRectange, float angle, SizeF scale, bool useRelativeTransformation)
        {
            try
            {
                // Children are painted first so the border ends up on top of them.
                base.PaintChildren(graphics, clipRectange, angle, scale, useRelativeTransformation);
                Graphics gOut = (System.Drawing.Graphics)graphics.UnderlayGraphics;
                // The transform and clip are cleared so the border is drawn at the control bounds
                // without clipping; the earlier clip is saved and put back afterwards.
                gOut.ResetTransform();
                RectangleF rectClip = gOut.ClipBounds;
                gOut.ResetClip();
                graphics.DrawRectangle(ControlBoundingRectangle, Color.Black);
                gOut.SetClip(rectClip);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Gives a plain FillPrimitive with this page's colors and current gradient settings at the
        /// given size; it is not a ViewPage and is not linked to this one. Returns null on failure.
        /// </summary>
        public FillPrimitive Clone(Size size)
		{
            try
            {
                FillPrimitive cNew = new FillPrimitive();
                cNew.Size = size;
                cNew.BackColor = color1;
                cNew.BackColor2 = color2;

                cNew.GradientStyle = GradientStyle;
                cNew.GradientAngle = GradientAngle;
                cNew.NumberOfColors = NumberOfColors;
                return cNew;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                return null;
            }
		}

        public static SizeF ConvertPageSize(PageSizeData _psd, GraphicsUnit unitsOut)
        {
            try
            {
                GraphicsUnit units = _psd.units;
                SizeF size = _psd.size;
                // Uses 25.4 mm, 300 pixels and 10000 Document units per inch, so 8.5 inches
                // becomes 215.9 mm, 2550 pixels or 85000 Document units. Equal units, or a pair
                // not listed here, return the size unchanged.
                if (units != unitsOut)
                {
                    if (units == GraphicsUnit.Inch && unitsOut == GraphicsUnit.Millimeter)
                    {
                        size.Width *= 25.4f;
                        size.Height *= 25.4f;
                    }
                    else if (units == GraphicsUnit.Inch && unitsOut == GraphicsUnit.Pixel)
                    {
                        size.Width *= 300;
                        size.Height *= 300;
                    }
                    else if (units == GraphicsUnit.Inch && unitsOut == GraphicsUnit.Document)
                    {
                        size.Width *= 100 * 100;
                        size.Height *= 100 * 100;
                    }
                    else if (units == GraphicsUnit.Millimeter && unitsOut == GraphicsUnit.Inch)
                    {
                        size.Width /= 25.4f;
                        size.Height /= 25.4f;
                    }
                    else if (units == GraphicsUnit.Millimeter && unitsOut == GraphicsUnit.Pixel)
                    {
                        size.Width = size.Width / 25.4f * 300;
                        size.Height = size.Height / 25.4f * 300;
                    }
                    else if (units == GraphicsUnit.Millimeter && unitsOut == GraphicsUnit.Document)
                    {
                        size.Width = size.Width / 25.4f * 100 * 100;
                        size.Height = size.Height / 25.4f * 100 * 100;
                    }
                    else if (units == GraphicsUnit.Pixel && unitsOut == GraphicsUnit.Inch)
                    {
                        size.Width /= 300f;
                        size.Height /= 300f;
                    }
                    else if (units == GraphicsUnit.Pixel && unitsOut == GraphicsUnit.Millimeter)
                    {
                        size.Width = size.Width / 300f * 25.4f;
                        size.Height = size.Height / 300f * 25.4f;
                    }
                    else if (units == GraphicsUnit.Pixel && unitsOut == GraphicsUnit.Document)
                    {
                        size.Width = size.Width / 300f * 100 * 100;
                        size.Height = size.Height / 300f * 100 * 100;
                    }
                    else if (units == GraphicsUnit.Document && unitsOut == GraphicsUnit.Inch)
                    {
                        size.Width /= 100 * 100;
                        size.Height /= 100 * 100;
                    }
                    else if (units == GraphicsUnit.Document && unitsOut == GraphicsUnit.Millimeter)
                    {
                        size.Width = size.Width / 100 / 100 * 25.4f;
                        size.Height = size.Height / 100 / 100 * 25.4f;
                    }
                    else if (units == GraphicsUnit.Document && unitsOut == GraphicsUnit.Pixel)
                    {
                        size.Width = size.Width / 100 / 100 * 300;
                        size.Height = size.Height / 100 / 100 * 300;
                    }
                }
                return size;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
                // On error the result is a size of 0 by 0.
                return Size.Empty;
            }
		}

        /// <summary>
        /// Returns a square twice the page's longer side, so 110000 by 85000 gives 220000 by
        /// 220000. There is no error handling here, so a null page throws to the caller.
        /// </summary>
        public static Size GetMaxObjectSize(ViewPage ePage)
        {
            Size sizeMax = ePage.Size;
            if (sizeMax.Width > sizeMax.Height)
            {
                sizeMax = new Size(sizeMax.Width * 2, sizeMax.Width * 2);
            }
            else
            {
                sizeMax = new Size(sizeMax.Height * 2, sizeMax.Height * 2);
            }
            return sizeMax;
        }
	}
		
	public class PageSizeData
	{
		public SizeF size;
		public GraphicsUnit units;
		/// <summary>
		/// The size in Document units, computed once by the constructor; changing size or units
		/// later does not update it.
		/// </summary>
		public Size sizeDoc;

        public PageSizeData(SizeF _size, GraphicsUnit _units)
		{
            try
            {
                size = _size;
                units = _units;
                // Rounded to whole units, so 8.5 by 11 inches becomes 85000 by 110000.
                sizeDoc = Size.Round(ViewPage.ConvertPageSize(this, GraphicsUnit.Document));
            }
            catch (Exception ex)
            {
                Messages.ShowErrorForm(ex);
            }
		}
		
		public PageSizeData Clone()
		{
			// Built through the constructor, so sizeDoc is computed again from size and units.
			return new PageSizeData(size, units);
		}
	}
}
