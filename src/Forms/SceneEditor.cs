/*
 * Shows the game's object hierarchy as a tree and passes the selection on to the property panel.
 * UpdateSceneTree walks GameHooks depth first from the root, builds a new TreeModel and swaps it
 * in whole. Each node is a SceneNode that holds the object pointer. On a selection change the
 * pointer is read back from the node's Tag: zero clears the properties, and any other value shows
 * that object's components.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Aga.Controls.Tree;

using DescendEd.Source;

namespace DescendEd.Forms
{
    public partial class SceneEditor : UserControl
    {
        public SceneEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Zero when nothing is selected or the Tag is not a SceneNode.
        /// </summary>
        public IntPtr SelectedGameObject
        {
            get
            {
                SceneNode node = treeViewScene.SelectedNode == null ? null : treeViewScene.SelectedNode.Tag as SceneNode;
                return node == null ? IntPtr.Zero : node.GameObject;
            }
        }

        private void SceneEditor_Load(object sender, EventArgs e)
        {
            // Parent is the tool window that EditorWindow wraps around this panel.
            Parent.Text = "Scene";
        }

        public void UpdateSceneTree()
        {
            TreeModel model = new TreeModel();
            addGameObjects_(model.Nodes, IntPtr.Zero);
            treeViewScene.Model = model;
        }

        // A zero parent is the scene root.
        private void addGameObjects_(Collection<Node> nodes, IntPtr parent)
        {
            uint count = GameHooks.GetGameObjectCount(parent);
            for (uint i = 0; i < count; i++)
            {
                IntPtr gameObject = GameHooks.GetGameObject(parent, i);
                SceneNode node = new SceneNode(Marshal.PtrToStringAnsi(GameHooks.GetGameObjectName(gameObject)), gameObject);
                // Children are added before the node joins its list, so each subtree is complete
                // when the model is assigned.
                addGameObjects_(node.Nodes, gameObject);
                nodes.Add(node);
            }
        }

        private void treeViewScene_SelectionChanged(object sender, EventArgs e)
        {
            if (SelectedGameObject == IntPtr.Zero)
                EditorWindow.Instance.PropertyEditor.ClearProperties();
            else
                EditorWindow.Instance.PropertyEditor.ShowComponents(SelectedGameObject);
        }
    }
}
