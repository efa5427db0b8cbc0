// Stand-in for the Telerik RadControls for WinForms primitives (Telerik.WinControls.Primitives: fill, image,
// text, border), the paint interface (Telerik.WinControls.Paint) and the layout panels
// (Telerik.WinControls.Layouts): a small replacement written from the project's calls, drawing with
// System.Drawing at the element's local (0,0) in its own Size.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Telerik.WinControls.Paint;
namespace Telerik.WinControls.Primitives
{
    public class BasePrimitive : VisualElement
    {
        internal static Color Fade(Color c, double opacity) { return opacity >= 1 ? c : Color.FromArgb((int)(c.A * opacity), c); }
        internal Rectangle LocalRectangle { get { return new Rectangle(Point.Empty, Size); } }
    }
    /// <summary>Solid or gradient fill of the element's rectangle (or Shape) from BackColor..BackColor4.</summary>
    public class FillPrimitive : BasePrimitive
    {
        Color backColor2, backColor3, backColor4;
        GradientStyles gradientStyle;
        float gradientAngle = 90, gradientPercentage = 0.5f;
        int numberOfColors = 2;
        public Color BackColor2 { get { return backColor2; } set { SetValue(ref backColor2, value, "BackColor2"); } }
        public Color BackColor3 { get { return backColor3; } set { SetValue(ref backColor3, value, "BackColor3"); } }
        public Color BackColor4 { get { return backColor4; } set { SetValue(ref backColor4, value, "BackColor4"); } }
        public GradientStyles GradientStyle { get { return gradientStyle; } set { SetValue(ref gradientStyle, value, "GradientStyle"); } }
        public float GradientAngle { get { return gradientAngle; } set { SetValue(ref gradientAngle, value, "GradientAngle"); } }
        public float GradientPercentage { get { return gradientPercentage; } set { SetValue(ref gradientPercentage, value, "GradientPercentage"); } }
        public int NumberOfColors { get { return numberOfColors; } set { SetValue(ref numberOfColors, value, "NumberOfColors"); } }

        /// <summary>The brush for a rectangle: one colour when Solid or NumberOfColors is 1, else a gradient.</summary>
        public Brush CreateBrush(Rectangle r)
        {
            double op = TotalOpacity;
            Color c1 = Fade(BackColor, op), c2 = Fade(backColor2, op);
            if (gradientStyle == GradientStyles.Solid || numberOfColors <= 1) return new SolidBrush(c1);
            if (gradientStyle == GradientStyles.Radial)
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddEllipse(r);
                    return new PathGradientBrush(path) { CenterColor = c1, SurroundColors = new[] { c2 } };
                }
            }
            RectangleF rf = r;
            rf.Inflate(1, 1); // no wrapped stripe at the far edge
            LinearGradientBrush brush = new LinearGradientBrush(rf, c1, c2, gradientAngle);
            if (numberOfColors >= 3)
            {
                float pct = Math.Max(0.01f, Math.Min(0.99f, gradientPercentage));
                brush.InterpolationColors = numberOfColors == 3
                    ? new ColorBlend { Colors = new[] { c1, c2, Fade(backColor3, op) }, Positions = new[] { 0f, pct, 1f } }
                    : new ColorBlend { Colors = new[] { c1, c2, Fade(backColor3, op), Fade(backColor4, op) }, Positions = new[] { 0f, pct, (1 + pct) / 2, 1f } };
            }
            return brush;
        }
        protected override void PaintElement(IGraphics graphics, float angle, SizeF scale)
        {
            Rectangle r = LocalRectangle;
            if (r.Width <= 0 || r.Height <= 0) return;
            Graphics g = (Graphics)graphics.UnderlayGraphics;
            using (Brush b = CreateBrush(r))
            {
                if (Shape == null) g.FillRectangle(b, r);
                else using (GraphicsPath path = Shape.CreatePath(r)) g.FillPath(b, path);
            }
        }
    }
    /// <summary>Draws Image in the element by ImageLayout (Stretch fills it, Zoom keeps the aspect, Tile repeats, else centred), faded by Opacity.</summary>
    public class ImagePrimitive : BasePrimitive
    {
        Image image;
        ImageLayout imageLayout;
        public ImagePrimitive() { StretchHorizontally = StretchVertically = false; }
        public Image Image { get { return image; } set { SetValue(ref image, value, "Image"); } }
        public ImageLayout ImageLayout { get { return imageLayout; } set { SetValue(ref imageLayout, value, "ImageLayout"); } }
        public int ImageIndex { get; set; }
        public override Size GetPreferredSize(Size available)
        {
            if (!AutoSize || image == null) return base.GetPreferredSize(available);
            return ClampSize(new Size(image.Width + Padding.Horizontal, image.Height + Padding.Vertical));
        }
        protected override void PaintElement(IGraphics graphics, float angle, SizeF scale)
        {
            if (image == null || Size.Width <= 0 || Size.Height <= 0) return;
            Graphics g = (Graphics)graphics.UnderlayGraphics;
            Rectangle r = LocalRectangle, dest;
            int iw = image.Width, ih = image.Height;
            if (imageLayout == ImageLayout.Stretch) dest = r;
            else if (imageLayout == ImageLayout.Zoom)
            {
                float f = Math.Min((float)r.Width / iw, (float)r.Height / ih);
                dest = new Rectangle((int)(r.Width - iw * f) / 2, (int)(r.Height - ih * f) / 2, (int)(iw * f), (int)(ih * f));
            }
            else dest = new Rectangle((r.Width - iw) / 2, (r.Height - ih) / 2, iw, ih);
            double op = TotalOpacity;
            using (ImageAttributes attr = new ImageAttributes())
            {
                if (op < 1) attr.SetColorMatrix(new ColorMatrix { Matrix33 = (float)op });
                if (imageLayout == ImageLayout.Tile)
                    using (TextureBrush tb = new TextureBrush(image, new Rectangle(0, 0, iw, ih), attr)) g.FillRectangle(tb, r);
                else if (op < 1) g.DrawImage(image, dest, 0, 0, iw, ih, GraphicsUnit.Pixel, attr);
                else g.DrawImage(image, dest);
            }
        }
    }
    /// <summary>Plain text in Font and ForeColor, placed by TextAlignment; wraps only when TextWrap is set.</summary>
    public class TextPrimitive : BasePrimitive
    {
        ContentAlignment textAlignment = ContentAlignment.MiddleLeft;
        bool textWrap;
        public TextPrimitive() { StretchHorizontally = StretchVertically = false; }
        public ContentAlignment TextAlignment { get { return textAlignment; } set { SetValue(ref textAlignment, value, "TextAlignment"); } }
        public bool TextWrap { get { return textWrap; } set { SetValue(ref textWrap, value, "TextWrap"); } }
        public static StringFormat CreateFormat(ContentAlignment a, bool wrap)
        {
            int v = (int)a;
            StringFormat sf = new StringFormat();
            sf.Alignment = (v & 0x222) != 0 ? StringAlignment.Center : (v & 0x444) != 0 ? StringAlignment.Far : StringAlignment.Near;
            sf.LineAlignment = (v & 0x070) != 0 ? StringAlignment.Center : (v & 0x700) != 0 ? StringAlignment.Far : StringAlignment.Near;
            if (!wrap) { sf.FormatFlags |= StringFormatFlags.NoWrap; sf.Trimming = StringTrimming.None; }
            return sf;
        }
        public override Size GetPreferredSize(Size available)
        {
            if (!AutoSize) return base.GetPreferredSize(available);
            using (Bitmap bm = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bm))
            {
                SizeF s = string.IsNullOrEmpty(Text) ? new SizeF(0, Font.Height) : g.MeasureString(Text, Font, textWrap && available.Width > 0 ? available.Width : int.MaxValue);
                return ClampSize(new Size((int)Math.Ceiling(s.Width) + Padding.Horizontal, (int)Math.Ceiling(s.Height) + Padding.Vertical));
            }
        }
        protected override void PaintElement(IGraphics graphics, float angle, SizeF scale)
        {
            if (string.IsNullOrEmpty(Text)) return;
            Graphics g = (Graphics)graphics.UnderlayGraphics;
            Rectangle r = new Rectangle(Padding.Left, Padding.Top, Size.Width - Padding.Horizontal, Size.Height - Padding.Vertical);
            GraphicsState state = g.Save();
            g.IntersectClip(r); // as GDI+ clips to the layout rectangle (libgdiplus does not with NoWrap)
            using (StringFormat sf = CreateFormat(textAlignment, textWrap))
            using (Brush b = new SolidBrush(Fade(ForeColor, TotalOpacity)))
                g.DrawString(Text, Font, b, r, sf);
            g.Restore(state);
        }
    }
    /// <summary>Per-side border lines (width and colour per side), or the outline of Shape in ForeColor.</summary>
    public class BorderPrimitive : BasePrimitive
    {
        static readonly Color DefaultColor = Color.FromArgb(160, 160, 160);
        float leftWidth = 1, topWidth = 1, rightWidth = 1, bottomWidth = 1;
        Color leftColor = DefaultColor, topColor = DefaultColor, rightColor = DefaultColor, bottomColor = DefaultColor;
        public BorderPrimitive() { ForeColor = DefaultColor; }
        public float LeftWidth { get { return leftWidth; } set { SetValue(ref leftWidth, value, "LeftWidth"); } }
        public float TopWidth { get { return topWidth; } set { SetValue(ref topWidth, value, "TopWidth"); } }
        public float RightWidth { get { return rightWidth; } set { SetValue(ref rightWidth, value, "RightWidth"); } }
        public float BottomWidth { get { return bottomWidth; } set { SetValue(ref bottomWidth, value, "BottomWidth"); } }
        public Color LeftColor { get { return leftColor; } set { SetValue(ref leftColor, value, "LeftColor"); } }
        public Color TopColor { get { return topColor; } set { SetValue(ref topColor, value, "TopColor"); } }
        public Color RightColor { get { return rightColor; } set { SetValue(ref rightColor, value, "RightColor"); } }
        public Color BottomColor { get { return bottomColor; } set { SetValue(ref bottomColor, value, "BottomColor"); } }
        protected override void PaintElement(IGraphics graphics, float angle, SizeF scale)
        {
            Graphics g = (Graphics)graphics.UnderlayGraphics;
            double op = TotalOpacity;
            float w = Size.Width, h = Size.Height;
            if (Shape != null)
            {
                float pw = Math.Max(Math.Max(leftWidth, rightWidth), Math.Max(topWidth, bottomWidth));
                if (pw <= 0 || w <= 1 || h <= 1) return;
                using (GraphicsPath path = Shape.CreatePath(new RectangleF(0, 0, w - 1, h - 1)))
                using (Pen pen = new Pen(Fade(ForeColor, op), pw))
                    g.DrawPath(pen, path);
                return;
            }
            Side(g, leftColor, op, 0, 0, leftWidth, h);
            Side(g, topColor, op, 0, 0, w, topWidth);
            Side(g, rightColor, op, w - rightWidth, 0, rightWidth, h);
            Side(g, bottomColor, op, 0, h - bottomWidth, w, bottomWidth);
        }
        static void Side(Graphics g, Color c, double op, float x, float y, float w, float h)
        {
            if (w <= 0 || h <= 0) return;
            using (Brush b = new SolidBrush(Fade(c, op))) g.FillRectangle(b, x, y, w, h);
        }
    }
}
namespace Telerik.WinControls.Paint
{
    public interface IGraphics { object UnderlayGraphics { get; } void DrawRectangle(Rectangle rectangle, Color color); }
    /// <summary>The IGraphics handed to PaintElement/PaintChildren: the Graphics in its current state.</summary>
    public class ElementGraphics : IGraphics
    {
        readonly Graphics g;
        public ElementGraphics(Graphics g) { this.g = g; }
        public object UnderlayGraphics { get { return g; } }
        public void DrawRectangle(Rectangle rectangle, Color color) { using (Pen p = new Pen(color)) g.DrawRectangle(p, rectangle); }
    }
}
namespace Telerik.WinControls.Layouts
{
    public class LayoutPanel : RadElement { }
    public class ImageAndTextLayoutPanel : LayoutPanel { public ContentAlignment TextAlignment { get; set; } }
}
