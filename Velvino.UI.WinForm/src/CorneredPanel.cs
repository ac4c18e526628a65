/*
 * Paints a panel as a rounded-rectangle outline filled with either a horizontal two-colour
 * gradient or a picture stretched to the panel, in which one colour is made see-through. The
 * corner, image and colour setters, and each resize, call Refresh when something changes. Refresh
 * rebuilds the shared outline path from the current size and radix, then repaints. OnPaint builds
 * a new brush each time and fills that path with it. The path field is protected and
 * InitializeGraphicPath is virtual, so a subclass can supply its own outline.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Velvino.UI.WinForm
{
    public class CorneredPanel : DoubleBufferPanel, ISkinnable
    {
        /// <summary>
        /// Used as both width and height of each corner arc's bounding box, so it is the corner's
        /// diameter: 10 gives arcs of radius 5. Zero or a negative value gives square corners.
        /// </summary>
        private int _cornerRadix = 10;
        private Image _bgImage = null;
        protected GraphicsPath _graphicPath;
        private string _skinTypeName = string.Empty;
        private Color _lowColor = Color.Gray;
        private Color _highColor = Color.Black;
        /// <summary>
        /// Pixels of exactly this colour in the background image become fully transparent in the
        /// brush.
        /// </summary>
        private Color _transparentColor = Color.FromArgb(0, 255, 255);

        /// <summary>
        /// used to create the rectangular that defines the region for the ellipse whose arc is being drawn.
        /// </summary>
        [Browsable(true)]
        [Description("used to create the rectangular that defines the region for the ellipse whose arc is being drawn.")]
        [Category("Appearance")]
        public int CornerRadix
        {
            get { return _cornerRadix; }
            set
            {
                if (_cornerRadix != value)
                {
                    _cornerRadix = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Declared with new rather than override, so the base control never draws this image
        /// itself; it is only used through CreateBgBrush.
        /// </summary>
        public new Image BackgroundImage
        {
            get
            {
                return _bgImage;
            }
            set
            {
                if (_bgImage != value)
                {
                    _bgImage = value;
                    this.Refresh();
                }
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Description("low color used to draw background.")]
        public Color LowColor
        {
            get { return _lowColor; }
            set
            {
                if (_lowColor != value)
                {
                    _lowColor = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// high color used to draw background.
        /// </summary>
        [Description("high color used to draw background.")]
        [Browsable(true)]
        [Category("Appearance")]
        public Color HighColor
        {
            get { return _highColor; }
            set
            {
                if (_highColor != value)
                {
                    _highColor = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Transparent Color to draw background. 
        /// </summary>
        [Category("Appearance")]
        [Description("Transparent Color to draw background.")]
        [Browsable(true)]
        public Color TransparentColor
        {
            get { return _transparentColor; }
            set
            {
                if (_transparentColor != value)
                {
                    _transparentColor = value;
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// The path is rebuilt before base.Refresh repaints, so the paint uses the current Width,
        /// Height and CornerRadix.
        /// </summary>
        public override void Refresh()
        {
            this.InitializeGraphicPath();
            base.Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            SetGraphicQuality(g);
            // Covers a paint that happens before any Refresh has built the path.
            if (_graphicPath == null)
            {
                InitializeGraphicPath();
            }
            // The brush is created and disposed on every paint, so an image background is rescaled
            // on each repaint.
            using (Brush brush = CreateBgBrush())
            {
                g.FillPath(brush, _graphicPath);
            }
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // A size change makes the old outline wrong, so it is rebuilt and repainted.
            this.Refresh();
        }

        protected virtual void InitializeGraphicPath()
        {
            if (_graphicPath != null)
            {
                _graphicPath.Dispose();
                _graphicPath = null;
            }
            _graphicPath = new GraphicsPath();
            if (_cornerRadix > 0)
            {
                // The four arcs and lines are added to one figure, which FillPath closes. Each
                // line starts where the previous arc ends. For Width 100 and radix 10, the
                // top-left arc ends at x = 10 - 10/2 = 5, and the top line runs to 100 - 10 + 5 -
                // 1 = 94, where the top-right arc (box x 89 to 99) begins.
                _graphicPath.AddArc(0, 0, _cornerRadix, _cornerRadix, 180, 90);
                _graphicPath.AddLine(_cornerRadix - _cornerRadix / 2, 0, this.Width - _cornerRadix + _cornerRadix / 2 - 1, 0);
                _graphicPath.AddArc(this.Width - _cornerRadix - 1, 0, _cornerRadix, _cornerRadix, -90, 90);
                _graphicPath.AddLine(this.Width - 1, _cornerRadix - _cornerRadix / 2, this.Width - 1, this.Height - _cornerRadix + _cornerRadix / 2);
                _graphicPath.AddArc(this.Width - _cornerRadix - 1, this.Height - 1 - _cornerRadix, _cornerRadix, _cornerRadix, 0, 90);
                _graphicPath.AddLine(_cornerRadix - _cornerRadix / 2, this.Height - 1, this.Width - _cornerRadix + _cornerRadix / 2, this.Height - 1);
                _graphicPath.AddArc(0, this.Height - _cornerRadix - 1, _cornerRadix, _cornerRadix, 90, 90);
                _graphicPath.AddLine(0, _cornerRadix - _cornerRadix / 2, 0, this.Height - _cornerRadix + _cornerRadix / 2);
            }
            else
            {
                // Edges sit at Width-1 and Height-1 so the outline lies on the last visible pixel
                // column and row.
                _graphicPath.AddLine(0, 0, this.Width - 1, 0);
                _graphicPath.AddLine(this.Width - 1, 0, this.Width - 1, this.Height - 1);
                _graphicPath.AddLine(this.Width - 1, this.Height - 1, 0, this.Height - 1);
                _graphicPath.AddLine(0, this.Height - 1, 0, 0);
            }
        }

        private Brush CreateBgBrush()
        {
            if (_bgImage == null)
            {
                // The gradient runs left to right across the client area, from LowColor to
                // HighColor.
                return new LinearGradientBrush(this.ClientRectangle, LowColor, HighColor, LinearGradientMode.Horizontal);
            }
            else
            {
                // Maps TransparentColor to the same RGB with alpha 0, so those pixels let the
                // parent show through.
                ColorMap colorMap = new ColorMap();
                colorMap.OldColor = TransparentColor;
                colorMap.NewColor = Color.FromArgb(0, this.TransparentColor);
                // The picture is stretched to the current panel size on every paint; the brush
                // keeps its own copy, so the stretched bitmap is released here.
                using (ImageAttributes imgAttr = new ImageAttributes())
                using (Bitmap bitmap = ResizeBitmap((Bitmap)_bgImage, this.Width, this.Height))
                {
                    imgAttr.SetRemapTable(new ColorMap[] { colorMap });
                    // The background image is cast to Bitmap, so it must be one. The bitmap is
                    // already Width by Height, so the ClientRectangle source covers all of it.
                    return new TextureBrush(bitmap, this.ClientRectangle, imgAttr);
                }
            }
        }

        /// <summary>
        /// Scales by nearest-neighbour sampling, with no blending between source pixels.
        /// </summary>
        private static Bitmap ResizeBitmap(Bitmap b, int nWidth, int nHeight)
        {
            // Reads from a clone so the caller's image is left untouched. The result has the
            // default 32bpp ARGB format, since SetPixel cannot write an indexed one (e.g. a GIF).
            using (Bitmap bitmap = (Bitmap)b.Clone())
            {
                b = new Bitmap(nWidth, nHeight);
                // These are source pixels per target pixel. A 200-wide source drawn at width 100
                // gives 2.0, so target x 37 reads source x 74. Since x stays below nWidth, the
                // floored index stays below the source width.
                double srcWidth = (double)bitmap.Width / nWidth;
                double srcHeight = (double)bitmap.Height / nHeight;
                for (int x = 0; x < b.Width; x++)
                {
                    for (int y = 0; y < b.Height; y++)
                    {
                        // Per-pixel GetPixel and SetPixel make the cost grow with the panel area
                        // on every paint.
                        b.SetPixel(x, y, bitmap.GetPixel((int)Math.Floor(x * srcWidth), (int)Math.Floor(y * srcHeight)));
                    }
                }
                return b;
            }
        }

        private static void SetGraphicQuality(Graphics g)
        {
            // HighQuality smoothing anti-aliases the curved edges of the filled path.
            g.CompositingMode = CompositingMode.SourceOver;
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.InterpolationMode = InterpolationMode.High;
            g.PixelOffsetMode = PixelOffsetMode.None;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        }

        #region ISkinnable 成员

        [Category("Appearance")]
        [Description("skin's type name.")]
        [Browsable(true)]
        public string SkinTypeName
        {
            get
            {
                return _skinTypeName;
            }
            set
            {
                // Only stored; unlike the appearance setters, it triggers no repaint.
                _skinTypeName = value;
            }
        }

        #endregion
    }
}
