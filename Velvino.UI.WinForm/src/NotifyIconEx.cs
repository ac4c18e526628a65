using System;
using System.Drawing;
using System.Windows.Forms;
using Velvino.PInvoke;

namespace Velvino.UI.WinForm
{
    /// <summary>
    /// Tray icon that shows balloons with a NotifyInfoFlags icon. It may be driven from any thread:
    /// every change runs on the thread that created it, which runs the message loop.
    /// </summary>
    public class NotifyIconEx
    {
        private readonly NotifyIcon _notifyIcon = new NotifyIcon();
        private readonly Control _owner = new Control();

        public NotifyIconEx()
        {
            _owner.CreateControl();
        }

        public event EventHandler DoubleClick
        {
            add { _notifyIcon.DoubleClick += value; }
            remove { _notifyIcon.DoubleClick -= value; }
        }

        public Icon Icon
        {
            get { return _notifyIcon.Icon; }
            set { Run(delegate { _notifyIcon.Icon = value; }); }
        }

        public bool Visible
        {
            get { return _notifyIcon.Visible; }
            set { Run(delegate { _notifyIcon.Visible = value; }); }
        }

        public ContextMenu ContextMenu
        {
            get { return _notifyIcon.ContextMenu; }
            set { Run(delegate { _notifyIcon.ContextMenu = value; }); }
        }

        /// <summary>
        /// The flags have the values of ToolTipIcon.
        /// </summary>
        public void ShowBalloon(string title, string text, NotifyInfoFlags type)
        {
            Run(delegate { _notifyIcon.ShowBalloonTip(5000, title, text, (ToolTipIcon)type); });
        }

        /// <summary>
        /// Takes the icon out of the tray for good.
        /// </summary>
        public void Remove()
        {
            Run(delegate
                    {
                        _notifyIcon.Visible = false;
                        _notifyIcon.Dispose();
                    });
        }

        private void Run(MethodInvoker action)
        {
            _owner.Invoke(action);
        }
    }
}
