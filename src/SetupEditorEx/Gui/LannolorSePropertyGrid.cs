using System.Collections.Generic;
using System.Windows.Forms;

namespace LANNOLOR.SetupEditorEx.Gui
{
    /// <summary>
    /// One row of the property grid: a name and its value, with the rows grouped under it.
    /// </summary>
    public class LannolorSeProperty
    {
        internal LannolorSeProperty(string name, object value, bool expanded, string category, string text, bool visible)
        {
            this.Name = name;
            this.Value = value;
            this.Expanded = expanded;
            this.Category = category;
            this.Text = text;
            this.Visible = visible;
            this.Children = new LannolorSePropertyCollection();
        }

        public string Name { get; private set; }

        public object Value { get; private set; }

        /// <summary>
        /// Whether the rows under this one are shown unfolded.
        /// </summary>
        public bool Expanded { get; private set; }

        /// <summary>
        /// The heading that a top-level row is shown under.
        /// </summary>
        public string Category { get; private set; }

        /// <summary>
        /// The value as the grid shows it.
        /// </summary>
        public string Text { get; private set; }

        public bool Visible { get; private set; }

        /// <summary>
        /// Whether the value is a file that could be browsed to; the grid only shows it.
        /// </summary>
        public bool IsBrowsable { get; set; }

        /// <summary>
        /// A tag of the caller's own, such as the row's number.
        /// </summary>
        public object Tag1 { get; set; }

        /// <summary>
        /// A second tag of the caller's own, such as the setup the row shows.
        /// </summary>
        public object Tag2 { get; set; }

        public LannolorSePropertyCollection Children { get; private set; }

        public LannolorSeProperty Parent { get; set; }
    }

    /// <summary>
    /// The rows of the property grid, or the rows under one row.
    /// </summary>
    public class LannolorSePropertyCollection : List<LannolorSeProperty>
    {
        public LannolorSeProperty Add(string name, object value, bool expanded, string category, string text, bool visible)
        {
            LannolorSeProperty property = new LannolorSeProperty(name, value, expanded, category, text, visible);
            this.Add(property);
            return property;
        }
    }

    /// <summary>
    /// A read-only property grid: each row shows its name and value, the top-level rows under
    /// their category and the other rows under their group row.
    /// </summary>
    public class LannolorSePropertyGrid : TreeView
    {
        public LannolorSePropertyGrid()
        {
            this.Item = new LannolorSePropertyCollection();
        }

        public LannolorSePropertyCollection Item { get; private set; }

        /// <summary>
        /// Shows the rows as they are now.
        /// </summary>
        public override void Refresh()
        {
            this.BeginUpdate();
            this.Nodes.Clear();
            foreach (LannolorSeProperty property in this.Item)
            {
                TreeNode[] categories = this.Nodes.Find(property.Category ?? string.Empty, false);
                TreeNode category = categories.Length > 0 ? categories[0] : this.Nodes.Add(property.Category ?? string.Empty, property.Category);
                AddNode(category.Nodes, property);
                category.Expand();
            }

            this.EndUpdate();
            base.Refresh();
        }

        private static void AddNode(TreeNodeCollection nodes, LannolorSeProperty property)
        {
            if (!property.Visible)
                return;

            TreeNode node = nodes.Add(property.Name + ": " + property.Text);
            node.Tag = property;
            foreach (LannolorSeProperty child in property.Children)
            {
                AddNode(node.Nodes, child);
            }

            if (property.Expanded)
                node.Expand();
        }
    }
}
