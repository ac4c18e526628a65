/*
 * Shows a DataView one page at a time as an owner-drawn list of Entity items. Reset stores the
 * view and page size and calls ShowPage, which rebuilds the items for one page from the view's
 * rows and selects the first. MoveKey moves the selection within the page or turns to a
 * neighbouring page through ShowPage. The draw overrides paint each entity's icon and name, using
 * the highlight font and color for the selected item.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SmartStart.Plugin.Interface;
using Velvino.UI.WinForm;

namespace SmartStart.UI.Controls
{
    /// <summary>
    /// Owner-drawn list showing one page of a result view at a time; each item is an Entity.
    /// </summary>
    public class PagedListBox : ListBox, ISkinnable
    {
        private DataView _view;
        /// <summary>
        /// Reset clamps this to at least 1, so a page size of 0 still shows one row per page.
        /// </summary>
        private int _pageSize = 1;
        /// <summary>
        /// Zero-based index of the page now shown.
        /// </summary>
        private int _page;
        private Font _highlightFont;
        private Color _highlightTextColor = Color.Red;
        private string _skinTypeName = string.Empty;

        public Font HighlightFont
        {
            // Falls back to the control's own Font until a highlight font is set.
            get { return _highlightFont ?? Font; }
            set { _highlightFont = value; }
        }

        public Color HighlightTextColor
        {
            get { return _highlightTextColor; }
            set { _highlightTextColor = value; }
        }

        public string SkinTypeName
        {
            get { return _skinTypeName; }
            set { _skinTypeName = value; }
        }

        /// <summary>
        /// Shows the first page of the view with its first item selected; null clears the list.
        /// </summary>
        public void Reset(DataView view, int pageSize)
        {
            _view = view;
            _pageSize = Math.Max(1, pageSize);
            ShowPage(0);
        }

        /// <summary>
        /// Entity.Empty when nothing is selected.
        /// </summary>
        public Entity GetSelectedEntity()
        {
            return SelectedItem is Entity ? (Entity)SelectedItem : Entity.Empty;
        }

        /// <summary>
        /// Up and Down move the selection within the page; Left and Right turn the page.
        /// </summary>
        public void MoveKey(Keys key)
        {
            switch (key)
            {
                case Keys.Up:
                    if (SelectedIndex > 0)
                    {
                        SelectedIndex--;
                    }
                    break;
                case Keys.Down:
                    if (SelectedIndex < Items.Count - 1)
                    {
                        SelectedIndex++;
                    }
                    break;
                case Keys.Left:
                    if (_page > 0)
                    {
                        ShowPage(_page - 1);
                    }
                    break;
                case Keys.Right:
                    // Turns only when the next page holds a row: with page size 5 and 12 rows,
                    // page 1 goes to page 2 (10 < 12), which shows rows 10 and 11; page 2 stays
                    // put (15 < 12 is false).
                    if (_view != null && (_page + 1) * _pageSize < _view.Count)
                    {
                        ShowPage(_page + 1);
                    }
                    break;
            }
        }

        private void ShowPage(int page)
        {
            _page = page;
            // Batches the rebuild so the list redraws once, at EndUpdate.
            BeginUpdate();
            Items.Clear();
            if (_view != null)
            {
                // Takes rows from page * _pageSize up to the next page's start, stopping early at
                // the end of the view.
                for (int i = page * _pageSize; i < _view.Count && i < (page + 1) * _pageSize; i++)
                {
                    Items.Add(Entity.CreateFromDataRowView(_view[i]));
                }
            }
            // An empty page leaves nothing selected, so GetSelectedEntity returns Entity.Empty.
            if (Items.Count > 0)
            {
                SelectedIndex = 0;
            }
            EndUpdate();
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            // At least 20 pixels, so the 16-pixel icon fits; larger fonts get 4 pixels of padding.
            e.ItemHeight = Math.Max(20, Font.Height + 4);
            base.OnMeasureItem(e);
        }

        /// <summary>
        /// Draws the entity's icon and name; the selected item uses the highlight font and color.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                Entity entity = (Entity)Items[e.Index];
                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                // The icon is centred vertically: a 20-pixel row puts it 2 pixels below the row's
                // top.
                e.Graphics.DrawIcon(entity.GetIcon(), new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + (e.Bounds.Height - 16) / 2, 16, 16));
                // The text starts 22 pixels in, past the icon, and long names are cut with an
                // ellipsis.
                TextRenderer.DrawText(e.Graphics, entity.Name, selected ? HighlightFont : Font,
                    new Rectangle(e.Bounds.Left + 22, e.Bounds.Top, e.Bounds.Width - 22, e.Bounds.Height),
                    selected ? HighlightTextColor : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            base.OnDrawItem(e);
        }
    }
}
