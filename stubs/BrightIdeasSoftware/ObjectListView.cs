// Small working replacement for the outside object-list-view control library: a ListView that
// shows one row per model object, column text read by reflection from each column's AspectName,
// check boxes optionally bound to a bool member named by CheckedAspectName.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        public int ButtonMaxWidth { get; set; }
        public bool Groupable { get; set; }
        public bool HeaderCheckBoxUpdatesRowCheckBoxes { get; set; }
        public Color HeaderForeColor { get; set; }
        public bool FillsFreeSpace { get; set; }
    }

    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject) { RowObject = rowObject; }
        public object RowObject { get; private set; }
    }

    public class ObjectListView : ListView, ISupportInitialize
    {
        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();
        public string CheckedAspectName { get; set; }
        public bool CellEditUseWholeCell { get; set; }
        public bool HeaderUsesThemes { get; set; }
        public bool HeaderWordWrap { get; set; }
        public Color HighlightBackgroundColor { get; set; }
        public Color HighlightForegroundColor { get; set; }
        public bool IncludeColumnHeadersInCopy { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        public bool UseSubItemCheckBoxes { get; set; }
        // Stored only: rows are real items, so ItemChecked and selection work as in a plain list.
        public new bool VirtualMode { get; set; }

        public void BeginInit() { }
        public void EndInit() { }

        static object Member(object model, string name)
        {
            if (model == null || string.IsNullOrEmpty(name)) return null;
            var t = model.GetType();
            var p = t.GetProperty(name);
            if (p != null) return p.GetValue(model, null);
            var f = t.GetField(name);
            return f != null ? f.GetValue(model) : null;
        }

        public void AddObjects(ICollection modelObjects) { AddRows(modelObjects); }

        public void SetObjects(IEnumerable modelObjects)
        {
            Items.Clear();
            if (modelObjects != null) AddRows(modelObjects);
        }

        void AddRows(IEnumerable models)
        {
            BeginUpdate();
            foreach (object model in models)
            {
                var item = new OLVListItem(model);
                for (int i = 0; i < Columns.Count; i++)
                {
                    string text = Convert.ToString(Member(model, (Columns[i] as OLVColumn)?.AspectName));
                    if (i == 0) item.Text = text; else item.SubItems.Add(text);
                }
                item.Checked = Member(model, CheckedAspectName) as bool? == true;
                Items.Add(item);
            }
            EndUpdate();
            FillFreeSpace();
        }

        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            var item = e.Item as OLVListItem;
            if (item != null && !string.IsNullOrEmpty(CheckedAspectName))
            {
                var model = item.RowObject;
                var p = model.GetType().GetProperty(CheckedAspectName);
                if (p != null) p.SetValue(model, item.Checked, null);
                else model.GetType().GetField(CheckedAspectName)?.SetValue(model, item.Checked);
            }
            base.OnItemChecked(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            FillFreeSpace();
        }

        void FillFreeSpace()
        {
            var filler = Columns.OfType<OLVColumn>().FirstOrDefault(c => c.FillsFreeSpace);
            if (filler == null || View != View.Details) return;
            int others = Columns.Cast<ColumnHeader>().Where(c => c != filler).Sum(c => c.Width);
            filler.Width = Math.Max(30, ClientSize.Width - others);
        }

        public IEnumerable Objects
        {
            get { return Items.Cast<OLVListItem>().Select(i => i.RowObject).ToList(); }
        }

        public IList CheckedObjects
        {
            get { return new ArrayList(Items.Cast<OLVListItem>().Where(i => i.Checked).Select(i => i.RowObject).ToList()); }
        }

        public void UncheckObjects(IEnumerable modelObjects)
        {
            var models = new HashSet<object>(modelObjects.Cast<object>());
            foreach (OLVListItem item in Items)
                if (item.Checked && models.Contains(item.RowObject)) item.Checked = false;
        }

        public object SelectedObject
        {
            get { return SelectedItem?.RowObject; }
        }

        public OLVListItem SelectedItem
        {
            get { return SelectedIndices.Count > 0 ? (OLVListItem)Items[SelectedIndices[0]] : null; }
            set
            {
                if (value != null && value.Selected && SelectedIndices.Count == 1) return;
                SelectedIndices.Clear();
                if (value == null) return;
                value.Selected = true;
                value.Focused = true;
                value.EnsureVisible();
            }
        }

        public int SelectedIndex
        {
            get { return SelectedIndices.Count > 0 ? SelectedIndices[0] : -1; }
            set { SelectedItem = value >= 0 && value < Items.Count ? (OLVListItem)Items[value] : null; }
        }

        public static ArrayList EnumerableToArray(IEnumerable collection, bool alwaysCreate)
        {
            var list = collection as ArrayList;
            if (list != null && !alwaysCreate) return list;
            list = new ArrayList();
            foreach (object o in collection) list.Add(o);
            return list;
        }
    }

    public class FastObjectListView : ObjectListView { }
}
