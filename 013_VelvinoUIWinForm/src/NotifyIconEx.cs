using System;
using System.Drawing;
using System.Windows.Forms;
using Velvino.PInvoke;

namespace Velvino.UI.WinForm
{
    /// <summary>
    /// Tray icon that shows balloons with a NotifyInfoFlags icon.
    /// </summary>
    public class NotifyIconEx
    {
        private readonly NotifyIcon _notifyIcon = new NotifyIcon();

        public event EventHandler DoubleClick
        {
            add { _notifyIcon.DoubleClick += value; }
            remove { _notifyIcon.DoubleClick -= value; }
        }

        public Icon Icon
        {
            get { return _notifyIcon.Icon; }
            set { _notifyIcon.Icon = value; }
        }

        public bool Visible
        {
            get { return _notifyIcon.Visible; }
            set { _notifyIcon.Visible = value; }
        }

        public ContextMenu ContextMenu
        {
            get { return _notifyIcon.ContextMenu; }
            set { _notifyIcon.ContextMenu = value; }
        }

        /// <summary>
        /// The flags have the values of ToolTipIcon.
        /// </summary>
        public void ShowBalloon(string title, string text, NotifyInfoFlags type)
        {
            _notifyIcon.ShowBalloonTip(5000, title, text, (ToolTipIcon)type);
        }

        /// <summary>
        /// Takes the icon out of the tray for good.
        /// </summary>
        public void Remove()
        {
            _notifyIcon.Visible = false;
            _notifyIcon.Dispose();
        }
    }
}
