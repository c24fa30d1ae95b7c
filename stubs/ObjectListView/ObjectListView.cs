// Stand-in for the ObjectListView library (namespace BrightIdeasSoftware); no registry here serves it.
// Only the members that the form calls, written from its callers: a row per object, cell text and
// the row image read from the properties that the columns name, progress bars drawn by a
// BarRenderer, and rows shown in groups by a column's value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);

    public class CellEditEventArgs : EventArgs
    {
        public OLVColumn Column { get; set; }
    }

    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        public string ImageAspectName { get; set; }
        public bool IsEditable { get; set; } = true;
        public bool IsVisible { get; set; } = true;
        public bool Searchable { get; set; } = true;
        public bool ShowTextInHeader { get; set; } = true;
        public bool UseFiltering { get; set; } = true;
        public BarRenderer Renderer { get; set; }

        internal static object GetValue(object row, string aspect)
        {
            if (string.IsNullOrEmpty(aspect))
                return null;
            return row.GetType().GetProperty(aspect)?.GetValue(row, null);
        }
    }

    /// <summary>Draws a cell's value, 0 to 100, as a progress bar.</summary>
    public class BarRenderer
    {
        public int MaximumHeight { get; set; }
        public int MaximumWidth { get; set; }
        public int Padding { get; set; }

        internal void Render(Graphics g, Rectangle cell, object value)
        {
            int width = Math.Min(cell.Width - 2 * Padding, MaximumWidth);
            int height = Math.Min(cell.Height - 4, MaximumHeight);
            if (width <= 0 || height <= 0)
                return;
            Rectangle frame = new Rectangle(cell.X + Padding, cell.Y + (cell.Height - height) / 2, width, height);
            int percent = Math.Max(0, Math.Min(100, Convert.ToInt32(value)));
            g.FillRectangle(Brushes.White, frame);
            g.FillRectangle(Brushes.MediumSeaGreen, frame.X, frame.Y, frame.Width * percent / 100, frame.Height);
            g.DrawRectangle(Pens.Gray, frame);
        }
    }

    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum CellEditActivateMode { DoubleClick }

        public enum ColumnSelectBehaviour { None }

        OLVColumn groupColumn;

        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();
        public CellEditActivateMode CellEditActivation { get; set; }
        public bool CellEditEnterChangesRows { get; set; }
        public bool CellEditTabChangesRows { get; set; }
        public bool SelectColumnsOnRightClick { get; set; }
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }

        /// <summary>
        /// Nothing in this stub edits cells or raises this event, unlike ObjectListView, which
        /// raises it while a cell edit is being committed.
        /// </summary>
        public event CellEditEventHandler CellEditValidating;

        public void BeginInit() { }

        public void EndInit() { }

        public IList SelectedObjects
        {
            get
            {
                ArrayList rows = new ArrayList();
                foreach (ListViewItem item in SelectedItems)
                    rows.Add(item.Tag);
                return rows;
            }
        }

        public object GetSelectedObject()
        {
            return SelectedItems.Count > 0 ? SelectedItems[0].Tag : null;
        }

        public void SetObjects(IEnumerable rows)
        {
            Items.Clear();
            foreach (object row in rows)
                AddObject(row);
        }

        public void AddObject(object row)
        {
            ListViewItem item = new ListViewItem { Tag = row };
            for (int i = 1; i < Columns.Count; i++)
                item.SubItems.Add("");
            Items.Add(item);
            RefreshObject(row);
            if (groupColumn != null)
                Sort(groupColumn);
        }

        public void RemoveObject(object row)
        {
            ListViewItem item = FindItem(row);
            if (item != null)
                Items.Remove(item);
            if (groupColumn != null)
                Sort(groupColumn);
        }

        public void RefreshObject(object row)
        {
            ListViewItem item = FindItem(row);
            if (item == null)
                return;
            for (int i = 0; i < Columns.Count; i++)
                item.SubItems[i].Text = Convert.ToString(OLVColumn.GetValue(row, ((OLVColumn)Columns[i]).AspectName));
            Invalidate();
        }

        /// <summary>Shows the rows in groups, one for each value of the column, in the order of the values.</summary>
        public void Sort(OLVColumn column)
        {
            // ObjectListView's Sort orders the rows by the column and groups them only while
            // ShowGroups is on. This stub never orders rows and always turns grouping on.
            groupColumn = column;
            ShowGroups = true;
            BeginUpdate();
            Groups.Clear();
            SortedSet<string> keys = new SortedSet<string>();
            foreach (ListViewItem item in Items)
                keys.Add(Convert.ToString(OLVColumn.GetValue(item.Tag, column.AspectName)));
            foreach (string key in keys)
                Groups.Add(key, key);
            foreach (ListViewItem item in Items)
                item.Group = Groups[Convert.ToString(OLVColumn.GetValue(item.Tag, column.AspectName))];
            EndUpdate();
        }

        public void SetNativeBackgroundImage(Image image, int xAlignment, int yAlignment)
        {
            // Both alignment arguments are ignored and the image becomes the plain
            // BackgroundImage, unlike ObjectListView, which positions the image by them.
            BackgroundImage = image;
        }

        ListViewItem FindItem(object row)
        {
            foreach (ListViewItem item in Items)
                if (item.Tag == row)
                    return item;
            return null;
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            OLVColumn column = (OLVColumn)Columns[e.ColumnIndex];
            Rectangle bounds = e.Bounds;
            e.Graphics.FillRectangle(e.Item.Selected ? SystemBrushes.Highlight : SystemBrushes.Window, bounds);
            if (column.Renderer != null)
            {
                column.Renderer.Render(e.Graphics, bounds, OLVColumn.GetValue(e.Item.Tag, column.AspectName));
                return;
            }
            object image = OLVColumn.GetValue(e.Item.Tag, column.ImageAspectName);
            if (image is int && SmallImageList != null && (int)image < SmallImageList.Images.Count)
            {
                SmallImageList.Draw(e.Graphics, bounds.X, bounds.Y + (bounds.Height - SmallImageList.ImageSize.Height) / 2, (int)image);
                bounds = new Rectangle(bounds.X + SmallImageList.ImageSize.Width + 2, bounds.Y, bounds.Width - SmallImageList.ImageSize.Width - 2, bounds.Height);
            }
            TextRenderer.DrawText(e.Graphics, e.SubItem.Text, Font, bounds, e.Item.Selected ? SystemColors.HighlightText : SystemColors.WindowText,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
