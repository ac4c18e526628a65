using System.Windows.Forms;

namespace Velvino.UI.WinForm
{
    /// <summary>
    /// Panel painted through an off-screen buffer, so repainting does not flicker.
    /// </summary>
    public class DoubleBufferPanel : Panel
    {
        public DoubleBufferPanel()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }
    }
}
