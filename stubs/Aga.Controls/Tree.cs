// Stand-in for the tree control library Aga.Controls (TreeViewAdv), which no registry serves:
// only the members the editor calls, on top of the Windows Forms TreeView.
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Aga.Controls.Tree
{
    public class Node
    {
        public String Text { get; set; }
        public Collection<Node> Nodes { get; private set; }

        public Node()
        {
            Nodes = new Collection<Node>();
        }
    }

    public class TreeModel
    {
        public Collection<Node> Nodes { get; private set; }

        public TreeModel()
        {
            Nodes = new Collection<Node>();
        }
    }

    public class TreeColumn
    {
        public String Header { get; set; }
        public SortOrder SortOrder { get; set; }
        public String TooltipText { get; set; }
        public int Width { get; set; }
    }

    /// <summary>
    /// Shows the model's nodes as TreeNodes whose Tag is the model node. Setting Model rebuilds
    /// the tree, which clears the selection.
    /// </summary>
    public class TreeViewAdv : TreeView
    {
        private TreeModel model_;

        public event EventHandler SelectionChanged;

        public TreeModel Model
        {
            get { return model_; }
            set
            {
                model_ = value;
                BeginUpdate();
                Nodes.Clear();
                if (model_ != null) addNodes_(Nodes, model_.Nodes);
                ExpandAll();
                EndUpdate();
                onSelectionChanged_();
            }
        }

        /// <summary>
        /// Setting null clears the selection, which a plain TreeView does without an event.
        /// </summary>
        public new TreeNode SelectedNode
        {
            get { return base.SelectedNode; }
            set
            {
                base.SelectedNode = value;
                if (value == null) onSelectionChanged_();
            }
        }

        private void addNodes_(TreeNodeCollection treeNodes, Collection<Node> nodes)
        {
            foreach (Node node in nodes)
            {
                TreeNode treeNode = treeNodes.Add(node.Text);
                treeNode.Tag = node;
                addNodes_(treeNode.Nodes, node.Nodes);
            }
        }

        private void onSelectionChanged_()
        {
            if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            onSelectionChanged_();
        }

        /// <summary>
        /// A click on empty space clears the selection.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (GetNodeAt(e.Location) == null) SelectedNode = null;
        }
    }
}

namespace Aga.Controls.Tree.NodeControls
{
    public class NodeTextBox
    {
        public String DataPropertyName { get; set; }
        public bool IncrementalSearchEnabled { get; set; }
        public int LeftMargin { get; set; }
        public TreeColumn ParentColumn { get; set; }
        public bool EditEnabled { get; set; }
        public bool EditOnClick { get; set; }
    }
}
