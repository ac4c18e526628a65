/*
 * A text box that carries a skin type name and keeps a background alpha. BackAlpha stores the
 * alpha and reassigns BackColor, whose override stamps that alpha onto every colour that is set.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Velvino.UI.WinForm
{
    /// <summary>
    /// TextBox whose background colour takes the alpha BackAlpha.
    /// </summary>
    public class TransparentTextBox : TextBox, ISkinnable
    {
        private byte _backAlpha = 255;
        private string _skinTypeName = string.Empty;

        public TransparentTextBox()
        {
            // Without this style, WinForms throws when BackColor is set to a colour whose alpha is
            // below 255.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        /// <summary>
        /// Alpha of the background colour, 0 fully transparent.
        /// </summary>
        [Category("Appearance")]
        [Description("alpha of the background color.")]
        [Browsable(true)]
        public byte BackAlpha
        {
            get { return _backAlpha; }
            set
            {
                _backAlpha = value;
                // Re-sets the current colour so the new alpha takes effect; e.g. alpha 128 turns
                // opaque White into ARGB(128, 255, 255, 255).
                this.BackColor = base.BackColor;
            }
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = Color.FromArgb(_backAlpha, value); }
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
                _skinTypeName = value;
            }
        }

        #endregion
    }
}
