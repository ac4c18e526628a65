/*
 * Runs a borderless launcher window that a global hotkey shows and hides. Text typed into txtInput
 * goes to the EntitySourceHub, and the results fill the paged list. The window switches between a
 * compact view (input bar only) and a detail view (input bar plus candidate panel). The candidate
 * panel sits below or above the input bar depending on how close the window is to the bottom of
 * the screen, a choice held in _clockwiseModeView. Enter launches the selected entity, or the
 * typed text, and then hides the window. Closing unregisters the hotkey, mails logged exceptions
 * when logging is on and saves the window position.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Velvino.PInvoke;
using Velvino.UI.WinForm;
using Velvino.Util;

using SmartStart.BackgroundTask.Default;
using SmartStart.BackgroundTask.Interface;
using SmartStart.Plugin.Interface;
using SmartStart.Resources;
using SmartStart.UI.Controls;
using SmartStart.UI.Forms;
using SmartStart.UI.Theme;
using SmartStart.Util;

namespace SmartStart.UI.Forms
{
    public class MainForm : Form
    {
        /// <summary>
        /// Gap in pixels between the input bar and the candidate panel, counted in every
        /// detail-view height and offset.
        /// </summary>
        private const int _space = 4;
        /// <summary>
        /// X and Y serve both as the fallback window position and as the base for the screen-edge
        /// thresholds (0.2 * Y and 0.4 * Y).
        /// </summary>
        private const int X = 100;
        private const int Y = 100;

        private readonly EntitySourceHub _sourcehub;
        private readonly WaitingThread _waiting;

        /// <summary>
        /// Tracks whether the form is currently activated, so the hotkey message can toggle between
        /// showing and hiding.
        /// </summary>
        private bool _active;
        /// <summary>
        /// True puts the input bar on top with the candidates below it; false puts the candidates
        /// above so the list does not run off the bottom of the screen.
        /// </summary>
        private bool _clockwiseModeView = true;
        private bool _dragging;
        /// <summary>
        /// Mouse offset inside the icon at the moment dragging began, used to move the window by
        /// the cursor's change in position.
        /// </summary>
        private int _dx;
        private int _dy;
        /// <summary>
        /// Window height after the last DetailView, used to work out how far to move the window up
        /// when the layout is flipped.
        /// </summary>
        private int _lastHeight;

        private ContextMenuStrip OptionsContextMeun;
        private IContainer components;
        private PictureBox picBoxAppIcon;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem pluginToolStripMenuItem;
        private TransparentTextBox txtInput;
        private PagedListBox listBoxShortcuts;
        private CorneredPanel panelInputBar;
        private ToolStripMenuItem reloadToolStripMenuItem;
        private CorneredPanel panelCandidate;
        private ToolStripMenuItem skinToolStripMenuItem;
        private ToolStripMenuItem sendFeedbackToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;

        #region life cycle

        public MainForm()
        {
            InitializeComponent();

            _sourcehub = new EntitySourceHub();

            _waiting = new WaitingThread();
            // The handler sends ShowCandidateList through SafeInvoker rather than touching
            // controls directly.
            _waiting.ActiveEvent += _waiting_ActiveEvent;
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                //hotkey

                case 0x0312:
                    {
                        // A second hotkey press while the window is active hides it through the
                        // same path as losing focus. Otherwise the window is made visible and
                        // Activated is called by hand, because Activate alone may not raise it for
                        // a hidden window.
                        if (_active)
                        {
                            MainForm_Deactivate(this, EventArgs.Empty);
                        }
                        else
                        {
                            Visible = true;
                            Activate();
                            MainForm_Activated(this, EventArgs.Empty);
                        }
                        break;
                    }
                case (int)Consts.WM_ReBuildIndex:
                    {
                        //second instance is starting
                        _sourcehub.LoadEntity(true);
                        break;
                    }
            }
            // Both handled messages still fall through to the base WndProc.
            base.WndProc(ref m);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            //Ensure main form is created before second start
            //the first instance found the second one
            lock (this)
            {
                // The handle is published only after it exists, so another instance reading shared
                // memory always gets a live window to message with WM_ReBuildIndex.
                Program.SharedMemory.WriteHandle(Handle);
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Order matters here: skin menu items must exist before RestoreLastSettings calls
            // LoadSkin, or the current skin would get no check mark. ResetUI then sets up the
            // compact view at the restored position.
            RegisterHotkey();
            LoadAllSkinsInfo();
            RestoreLastSettings();
            ResetUI();

            //first start on this computer
            //reload Start Now's data, maybe contains user's data
            if (Program.FirstRunOnThisComputer)
                _sourcehub.LoadEntity(true);

        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unregisters before anything that might fail, so the hotkey is always released.
            // Exceptions are mailed only when logging is on and some text was collected, and the
            // log is cleared only after sending.
            UnregisterHotkey();

            string exception;
            //send exception if enabled
            if (Settings.EnableLogging && TxtLogger.GetAllExceptionString(out exception))
            {
                MailUtils.Send(MailSubjectType.Logging, exception);
                TxtLogger.CleanUp();
            }

            Settings.LastWindowPos = new Point(Left, Top);
            Settings.Save();
        }

        private void MainForm_Activated(object sender, EventArgs e)
        {
            _active = true;
            // Undoes the translucency that Deactivate may have set.
            Opacity = 1;
        }

        private void MainForm_Deactivate(object sender, EventArgs e)
        {
            _active = false;
            ResetUI();

            // Hide
            if (Settings.Opacity == 100)
            {
                Visible = false;
            }
            else
            {
                double opacity = Settings.Opacity / 100.00;
                Opacity = (1.00 - opacity);
            }
        }

        #endregion

        #region event handler

        private void picBox_appIcon_MouseDown(object sender, MouseEventArgs e)
        {
            #region if left click, start dragging

            if (e.Button == MouseButtons.Left)
            {
                StartDragging(e.X, e.Y);
            }

            #endregion

            #region if right click, show setting menu

            else
            {
                ShowSettingsMenu();
            }

            #endregion
        }

        /// <summary>
        /// Only a left-button release ends a drag, matching the fact that only a left press starts
        /// one.
        /// </summary>
        private void picBox_appIcon_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Cursor = Cursors.Default;
                _dragging = false;
            }
        }

        private void picBox_appIcon_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_dragging) return;

            SuspendLayout();

            // Update position
            Top += e.Y - _dy;
            Left += e.X - _dx;

            // Rollback?
            if (NeedRollback())
            {
                _clockwiseModeView = false;

                panelInputBar.Top = Height - panelInputBar.Height;
                panelCandidate.Top = 0;
            }
            else if (Top < Y * 0.2)
            {
                _clockwiseModeView = true;

                panelInputBar.Top = 0;
                panelCandidate.Top = panelInputBar.Height + _space;
            }

            ResumeLayout();
        }

        private void pluginToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (PluginListForm plugins = new PluginListForm())
            {
                // not execute cancel
                if (plugins.ShowDialog() == DialogResult.OK)
                {
                    //reload entities, including static source & dynamic source
                    _sourcehub.LoadEntity(true);
                    //if new setting add, setup it
                    _sourcehub.SetupDynamicPlugin();
                }
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (AboutBox about = new AboutBox())
            {
                about.ShowDialog();
            }
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SettingsForm cfgForm = new SettingsForm())
            {
                cfgForm.MainForm = this;
                // not execute cancel
                if (cfgForm.ShowDialog() == DialogResult.OK)
                {
                    // hotkey changed
                    ReregisterHotkey();
                }
            }
        }

        private void reloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _sourcehub.LoadEntity(true);
        }

        private void sendFeedbackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SendFeedback feedbackForm = new SendFeedback())
            {
                feedbackForm.ShowDialog();
            }
        }

        private void checkForUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Not impleted yet!");
        }

        private void SelectSkin(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem == null)
                return;
            string skin = menuItem.Text;
            LoadSkin(skin);

            //save setting
            Settings.Skin = skin;
        }

        private void txtInput_TextChanged(object sender, EventArgs e)
        {
            // Only the text before the selection is used as the query. For example, "notepad" with
            // "pad" selected queries "note", so a suffix selected by the Alt or Backspace handling
            // does not count.
            string query = txtInput.Text.Substring(0, txtInput.Text.Length - txtInput.SelectionLength);
            listBoxShortcuts.Reset(_sourcehub.Process(query), Settings.ShowResultCount);
            // scan doesn't return any result
            SelectView(listBoxShortcuts.Items.Count == 0);
        }

        private void txtInput_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Tab:
                    {
                        // Passes the key's name ("Tab") to the hub and then reruns the current
                        // query so the change shows at once.
                        _sourcehub.EnableDynamicSource(e.KeyCode.ToString());
                        txtInput_TextChanged(txtInput, EventArgs.Empty);
                        break;
                    }
                case Keys.Menu:
                    {
                        _sourcehub.EnableDynamicSource(e.KeyCode.ToString());
                        // Alt replaces the text with the selected entity's ShiftValue and puts the
                        // caret at the end.
                        txtInput.Text = listBoxShortcuts.GetSelectedEntity().ShiftValue;
                        //show select text 
                        txtInput.Select(txtInput.Text.Length, 0);
                        break;
                    }
                case Keys.Back:
                    {
                        // deal with file system
                        string fileText = txtInput.Text.TrimEnd('\\');
                        int lastSlashIndex = fileText.LastIndexOf('\\');
                        if (lastSlashIndex != -1)
                        {
                            //change text to make only the last part of file selct
                            txtInput.Select(
                                lastSlashIndex + 1,
                                txtInput.Text.Length - 1);
                        }
                        break;
                    }
            }
        }

        private void txtInput_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                    {
                        // Suppressing the key keeps the caret in place; arrow keys move the list
                        // selection instead.
                        e.SuppressKeyPress = true;
                        listBoxShortcuts.MoveKey(e.KeyCode);
                        ShowSelectedEntity();
                        break;
                    }
                case Keys.Enter:
                    {
                        // Whitespace-only input launches nothing.
                        if (txtInput.Text.Trim().Length > 0)
                        {
                            StartProgram();
                        }
                        break;
                    }
                case Keys.Escape:
                    {
                        // The first Escape only clears the list selection; a second one, with
                        // nothing selected, resets the whole UI.
                        if (listBoxShortcuts.SelectedIndex == -1)
                        {
                            ResetUI();
                        }
                        else
                        {
                            listBoxShortcuts.ClearSelected();
                        }
                        break;
                    }
            }
        }

        #endregion

        #region UI operation

        private void ShowSettingsMenu()
        {
            // Opens the menu above the window in the normal layout and below it when the layout is
            // flipped.
            if (_clockwiseModeView)
                OptionsContextMeun.Show(Left,
                                        Top - OptionsContextMeun.Height);
            else
                OptionsContextMeun.Show(Left,
                                        Bottom);
        }

        /// <summary>
        // if the window is at the botton of the screen, 
        // roll back to a proper situation
        /// </summary>
        private bool NeedRollback()
        {
            // True when the form's bottom is less than 40 pixels (0.4 * Y) above the bottom of the
            // primary screen. For example, on a 1080-pixel screen a Bottom of 1050 leaves 30 and
            // returns true.
            return Screen.PrimaryScreen.Bounds.Height - Bottom < Y * 0.4;
        }

        private void StartProgram()
        {
            Cursor = Cursors.AppStarting;
            // Lets the AppStarting cursor paint before the launch blocks the UI thread.
            Application.DoEvents();
            try
            {
                //String is used to start program, if none item is selected
                Entity target = listBoxShortcuts.GetSelectedEntity();
                //all items are removed
                bool saveToShortcut = false;
                // With nothing selected, the typed text itself is parsed into an entity and
                // remembered with AddLaunchEntity, but only after Start returns without throwing.
                if (target.Equals(Entity.Empty))
                {
                    target = Entity.Parse(txtInput.Text.Trim());
                    saveToShortcut = true;
                }
                else
                {
                    //just file
                    if (String.IsNullOrEmpty(target.TargetPath))
                    {
                        // An entity without a target path is not launched; its name replaces the
                        // input instead. The finally block still restores the cursor.
                        txtInput.Text = target.Name;
                        return;
                    }
                }

                //start process
                StartProcessUtils.Start(target.TargetPath, target.Arguments);
                //hide main
                MainForm_Deactivate(this, EventArgs.Empty);

                //save curEntity
                if (saveToShortcut)
                {
                    _sourcehub.AddLaunchEntity(target);
                }
            }
            catch (Exception ex)
            {
                if (Settings.EnableLogging)
                {
                    TxtLogger.DumpException(ex);
                }
                // On failure the window stays open with the text selected for retyping and the
                // error icon shown.
                txtInput.SelectAll();
                ShowErrorIcon();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        ///<summary>
        ///Compact list is a view mode which combine the text box with the  list view.
        ///Whenever the input bar gets focus or lost focus the candidate list shows or hides.
        ///<value>true</value>smart list view implement
        ///<value>false</value>normal list view implement
        ///</summary>
        public void SelectView(bool smart)
        {
            // The compact view also resets the icon to the default one.
            if (smart) //smart mode view
            {
                ShowInitIcon();
                SmartView();
            }
            else
            {
                DetailView();

                // A Delay of 0 shows the list at once. A nonzero value below 5 starts the waiting
                // thread with Delay * 1000 ms (3 gives 3000), and the list then appears through
                // _waiting_ActiveEvent. Any other value leaves the list hidden here.
                if (Settings.Delay == 0)
                {
                    ShowCandidateList();
                }
                else if (Settings.Delay < 5)
                {
                    _waiting.Delay = Settings.Delay * 1000;
                    _waiting.Start();
                }
            }
        }

        private void SmartView()
        {
            SuspendLayout();

            // In the flipped layout the input bar sits at the bottom. Moving the window down by
            // the height it loses keeps the input bar in place on screen. For example, Height 300
            // and bar height 40 move Top down by 260.
            if (panelInputBar.Top > 0)
            {
                Top = Top + Height - panelInputBar.Height;
                panelInputBar.Top = 0;
            }

            Height = panelInputBar.Height;
            panelCandidate.Visible = false;
            listBoxShortcuts.Visible = false;

            ResumeLayout();
        }

        private void DetailView()
        {
            SuspendLayout();

            // For example, a 40-pixel bar and a 200-pixel candidate panel give Height 244.
            Height = panelInputBar.Height + panelCandidate.Height + _space;
            //change layout
            if (_clockwiseModeView)
            {
                panelInputBar.Top = 0;
                panelCandidate.Top = panelInputBar.Height + _space;
            }
            else
            {
                // Moves the window up so the input bar keeps its screen position. Coming from the
                // compact view, the window moves up by candidate height + _space (204 in the
                // example above); if already in the flipped detail view, it moves up by the change
                // in height since the last call.
                Top = Top - (panelInputBar.Top > 0 ? Height - _lastHeight : panelCandidate.Height + _space);
                panelInputBar.Top = panelCandidate.Height + _space;
                panelCandidate.Top = 0;
            }

            _lastHeight = Height;
            ShowSelectedEntity();

            ResumeLayout();
        }

        private void ShowSelectedEntity()
        {
            Entity entity = listBoxShortcuts.GetSelectedEntity();

            // With no selection, the current icon is left as it is.
            if (entity.Equals(Entity.Empty)) return;

            Icon icon = entity.GetIcon();

            if (icon == null)
            {
                ShowInitIcon();
            }
            else
            {
                ShowAppIcon(icon.ToBitmap());
            }
        }

        private void ResetUI()
        {
            ShowInitIcon();
            Cursor = Cursors.Default;
            // Changing Text raises TextChanged, which may pick a view. The SelectView(true) below
            // then forces the compact view either way.
            txtInput.Text = String.Empty;
            listBoxShortcuts.DataSource = null;

            // Sets the flipped layout when the window is near the bottom of the screen, so the
            // next detail view opens upward.
            if (NeedRollback())
            {
                _clockwiseModeView = false;
            }
            //smart view
            SelectView(true);
            // refresh ui
            Application.DoEvents();
        }

        private void ShowInitIcon()
        {
            // The full-size temporary bitmap is disposed here. The 24x24 copy is handed to
            // ShowAppIcon, which owns it from then on.
            using (Bitmap bitmap = SmartStart.Resources.Resource.Start.ToBitmap())
                ShowAppIcon(new Bitmap(bitmap, 24, 24));
        }

        private void ShowErrorIcon()
        {
            using (Bitmap bitmap = SmartStart.Resources.Resource.Error.ToBitmap())
                ShowAppIcon(new Bitmap(bitmap, 24, 24));
        }

        private void ShowAppIcon(Image image)
        {
            // clean the backgound image
            if (picBoxAppIcon.BackgroundImage != null)
            {
                // Disposes the image being replaced. Images passed in must therefore not be used
                // elsewhere afterwards.
                picBoxAppIcon.BackgroundImage.Dispose();
                picBoxAppIcon.BackgroundImage = null;
            }

            picBoxAppIcon.BackgroundImage = image;
        }

        private void RestoreLastSettings()
        {
            SuspendLayout();
            //window always on top
            TopMost = Settings.TopMost;

            int lastWndLeft = Settings.LastWindowPos.X;
            int lastWndTop = Settings.LastWindowPos.Y;

            // reset the window in a proper position
            Top = lastWndTop > Screen.PrimaryScreen.Bounds.Height - Y ? Y : lastWndTop;
            Left = lastWndLeft > Screen.PrimaryScreen.Bounds.Width - X ? X : lastWndLeft;

            LoadSkin(Settings.Skin);

            ResumeLayout();
        }

        private void _waiting_ActiveEvent(object sender, EventArgs e)
        {
            //UI operation 
            SafeInvoker.Invoke(this, "ShowCandidateList", new object[0]);
        }

        /// <summary>
        /// Public so it can be called by name through SafeInvoker.
        /// </summary>
        public void ShowCandidateList()
        {
            panelCandidate.Visible = true;
            listBoxShortcuts.Visible = true;
        }

        #endregion

        #region Util

        private void ReregisterHotkey()
        {
            UnregisterHotkey();
            RegisterHotkey();
        }

        private void RegisterHotkey()
        {
            // The setting is split on "+". If the first part names a KeyModifier, the second part
            // is the key. Otherwise the first part is the key, and the modifier stays at its
            // default value.
            string[] hotkey = StringUtils.Split(Settings.Hotkey, "+", false, true);
            KeyModifier modifier = default(KeyModifier);
            Keys key;
            if (StringEnum<KeyModifier>.TryParse(hotkey[0], ref modifier))
            {
                key = (Keys)new KeysConverter().ConvertFromInvariantString(hotkey[1]);
            }
            else
            {
                key = (Keys)new KeysConverter().ConvertFromInvariantString(hotkey[0]);
            }

            // The same id 100 is used in UnregisterHotkey; the two must match, or the old hotkey
            // stays registered after ReregisterHotkey.
            User32.RegisterHotKey(Handle, 100, modifier, key);

        }

        private void UnregisterHotkey()
        {
            User32.UnregisterHotKey(Handle, 100);
        }

        private void LoadSkin(string skinName)
        {
            try
            {
                //update the drop item checked state
                foreach (ToolStripMenuItem item in skinToolStripMenuItem.DropDownItems)
                {
                    item.Checked = StringUtils.InvariantCultureIgnoreCaseEquals(item.Text, skinName);
                }

                // The Skin object is disposed once Apply has copied its settings onto the form.
                using (Skin skin = SkinManager.Load(skinName))
                {
                    skin.Apply(this);
                }
            }
            catch (SkinException loadEx)
            {
                if (Settings.EnableLogging)
                {
                    TxtLogger.DumpException(loadEx);
                }
                MessageBox.Show(String.Format("Load Skin {0} failed. \r\n{1}", skinName, loadEx.Message));
            }
        }

        private void LoadAllSkinsInfo()
        {
            foreach (string skin in SkinManager.GetAllSkins())
            {
                // The menu text is the skin folder's name, and SelectSkin passes that text back to
                // LoadSkin and stores it in Settings.Skin.
                ToolStripMenuItem menuItem = new ToolStripMenuItem(new DirectoryInfo(skin).Name, null, SelectSkin);
                menuItem.CheckOnClick = true;
                skinToolStripMenuItem.DropDownItems.Add(menuItem);
            }
        }

        private void StartDragging(int x, int y)
        {
            Cursor = Cursors.SizeAll;

            // dragging
            this._dragging = true;
            this._dx = x;
            this._dy = y;
        }

        #endregion

        #region Windows Form Generated Code

#pragma warning disable 1591

        /// <summary>
        /// Disposes the designer container, which holds the context menu created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the two rounded panels (the input bar with the icon and text box, and the
        /// candidate panel with the list), the options menu and the event wiring. The form's
        /// BackColor equals its TransparencyKey, so only the panels are visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmartStart.UI.Forms.MainForm));
            this.OptionsContextMeun = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pluginToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.skinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendFeedbackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelInputBar = new Velvino.UI.WinForm.CorneredPanel();
            this.picBoxAppIcon = new System.Windows.Forms.PictureBox();
            this.txtInput = new Velvino.UI.WinForm.TransparentTextBox();
            this.panelCandidate = new Velvino.UI.WinForm.CorneredPanel();
            this.listBoxShortcuts = new SmartStart.UI.Controls.PagedListBox();
            this.OptionsContextMeun.SuspendLayout();
            this.panelInputBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxAppIcon)).BeginInit();
            this.panelCandidate.SuspendLayout();
            this.SuspendLayout();
            // 
            // OptionsContextMeun
            // 
            this.OptionsContextMeun.AccessibleDescription = null;
            this.OptionsContextMeun.AccessibleName = null;
            resources.ApplyResources(this.OptionsContextMeun, "OptionsContextMeun");
            this.OptionsContextMeun.BackgroundImage = null;
            this.OptionsContextMeun.Font = null;
            this.OptionsContextMeun.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.settingsToolStripMenuItem,
            this.pluginToolStripMenuItem,
            this.skinToolStripMenuItem,
            this.reloadToolStripMenuItem,
            this.toolStripSeparator2,
            this.sendFeedbackToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.OptionsContextMeun.Name = "OptionsContextMeun";
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.AccessibleDescription = null;
            this.settingsToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
            this.settingsToolStripMenuItem.BackgroundImage = null;
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // pluginToolStripMenuItem
            // 
            this.pluginToolStripMenuItem.AccessibleDescription = null;
            this.pluginToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.pluginToolStripMenuItem, "pluginToolStripMenuItem");
            this.pluginToolStripMenuItem.BackgroundImage = null;
            this.pluginToolStripMenuItem.Name = "pluginToolStripMenuItem";
            this.pluginToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.pluginToolStripMenuItem.Click += new System.EventHandler(this.pluginToolStripMenuItem_Click);
            // 
            // skinToolStripMenuItem
            // 
            this.skinToolStripMenuItem.AccessibleDescription = null;
            this.skinToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.skinToolStripMenuItem, "skinToolStripMenuItem");
            this.skinToolStripMenuItem.BackgroundImage = null;
            this.skinToolStripMenuItem.Name = "skinToolStripMenuItem";
            this.skinToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // reloadToolStripMenuItem
            // 
            this.reloadToolStripMenuItem.AccessibleDescription = null;
            this.reloadToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.reloadToolStripMenuItem, "reloadToolStripMenuItem");
            this.reloadToolStripMenuItem.BackgroundImage = null;
            this.reloadToolStripMenuItem.Name = "reloadToolStripMenuItem";
            this.reloadToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.reloadToolStripMenuItem.Click += new System.EventHandler(this.reloadToolStripMenuItem_Click);
            // 
            // sendFeedbackToolStripMenuItem
            // 
            this.sendFeedbackToolStripMenuItem.AccessibleDescription = null;
            this.sendFeedbackToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.sendFeedbackToolStripMenuItem, "sendFeedbackToolStripMenuItem");
            this.sendFeedbackToolStripMenuItem.BackgroundImage = null;
            this.sendFeedbackToolStripMenuItem.Name = "sendFeedbackToolStripMenuItem";
            this.sendFeedbackToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.sendFeedbackToolStripMenuItem.Click += new System.EventHandler(this.sendFeedbackToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.AccessibleDescription = null;
            this.toolStripSeparator2.AccessibleName = null;
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.AccessibleDescription = null;
            this.aboutToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.BackgroundImage = null;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.AccessibleDescription = null;
            this.exitToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.BackgroundImage = null;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // panelInputBar
            // 
            this.panelInputBar.AccessibleDescription = null;
            this.panelInputBar.AccessibleName = null;
            resources.ApplyResources(this.panelInputBar, "panelInputBar");
            this.panelInputBar.BackColor = System.Drawing.Color.Transparent;
            this.panelInputBar.BackgroundImage = null;
            this.panelInputBar.CausesValidation = false;
            this.panelInputBar.Controls.Add(this.picBoxAppIcon);
            this.panelInputBar.Controls.Add(this.txtInput);
            this.panelInputBar.CornerRadix = 20;
            this.panelInputBar.ForeColor = System.Drawing.Color.Red;
            this.panelInputBar.HighColor = System.Drawing.Color.Black;
            this.panelInputBar.LowColor = System.Drawing.Color.White;
            this.panelInputBar.Name = "panelInputBar";
            this.panelInputBar.SkinTypeName = "InputBarTheme";
            this.panelInputBar.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // picBoxAppIcon
            // 
            this.picBoxAppIcon.AccessibleDescription = null;
            this.picBoxAppIcon.AccessibleName = null;
            resources.ApplyResources(this.picBoxAppIcon, "picBoxAppIcon");
            this.picBoxAppIcon.BackColor = System.Drawing.Color.Transparent;
            this.picBoxAppIcon.BackgroundImage = null;
            this.picBoxAppIcon.Font = null;
            this.picBoxAppIcon.ImageLocation = null;
            this.picBoxAppIcon.Name = "picBoxAppIcon";
            this.picBoxAppIcon.TabStop = false;
            this.picBoxAppIcon.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picBox_appIcon_MouseMove);
            this.picBoxAppIcon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picBox_appIcon_MouseDown);
            this.picBoxAppIcon.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picBox_appIcon_MouseUp);
            // 
            // txtInput
            // 
            this.txtInput.AccessibleDescription = null;
            this.txtInput.AccessibleName = null;
            resources.ApplyResources(this.txtInput, "txtInput");
            this.txtInput.BackAlpha = ((byte)(0));
            this.txtInput.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.txtInput.BackgroundImage = null;
            this.txtInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInput.Name = "txtInput";
            this.txtInput.SkinTypeName = "";
            this.txtInput.TextChanged += new System.EventHandler(this.txtInput_TextChanged);
            this.txtInput.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtInput_PreviewKeyDown);
            this.txtInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInput_KeyDown);
            // 
            // panelCandidate
            // 
            this.panelCandidate.AccessibleDescription = null;
            this.panelCandidate.AccessibleName = null;
            resources.ApplyResources(this.panelCandidate, "panelCandidate");
            this.panelCandidate.BackColor = System.Drawing.Color.Transparent;
            this.panelCandidate.BackgroundImage = null;
            this.panelCandidate.CausesValidation = false;
            this.panelCandidate.Controls.Add(this.listBoxShortcuts);
            this.panelCandidate.CornerRadix = 10;
            this.panelCandidate.Font = null;
            this.panelCandidate.HighColor = System.Drawing.Color.Black;
            this.panelCandidate.LowColor = System.Drawing.Color.Silver;
            this.panelCandidate.Name = "panelCandidate";
            this.panelCandidate.SkinTypeName = "CandidateBar";
            this.panelCandidate.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            // 
            // listBoxShortcuts
            // 
            this.listBoxShortcuts.AccessibleDescription = null;
            this.listBoxShortcuts.AccessibleName = null;
            resources.ApplyResources(this.listBoxShortcuts, "listBoxShortcuts");
            this.listBoxShortcuts.BackColor = System.Drawing.Color.AliceBlue;
            this.listBoxShortcuts.BackgroundImage = null;
            this.listBoxShortcuts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxShortcuts.CausesValidation = false;
            this.listBoxShortcuts.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.listBoxShortcuts.Font = null;
            this.listBoxShortcuts.HighlightFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listBoxShortcuts.HighlightTextColor = System.Drawing.Color.Red;
            this.listBoxShortcuts.Name = "listBoxShortcuts";
            this.listBoxShortcuts.SkinTypeName = "PagedListBoxTheme";
            this.listBoxShortcuts.TabStop = false;
            // 
            // MainForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Controls.Add(this.panelInputBar);
            this.Controls.Add(this.panelCandidate);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TransparencyKey = System.Drawing.SystemColors.InactiveCaptionText;
            this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.OptionsContextMeun.ResumeLayout(false);
            this.panelInputBar.ResumeLayout(false);
            this.panelInputBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxAppIcon)).EndInit();
            this.panelCandidate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

#pragma warning restore 1591

        #endregion

    }
}
