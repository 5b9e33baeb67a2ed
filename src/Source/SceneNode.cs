/*
 * A node for the Aga tree view that carries display text together with the native game object
 * handle it represents.
 */
using System;
using Aga.Controls.Tree;
using System.Windows.Forms;

namespace DescendEd.Source
{
    class SceneNode : Aga.Controls.Tree.Node
    {
        public IntPtr GameObject
        {
            get { return gameObject; }
            set { gameObject = value; }
        }
        private IntPtr gameObject;

        public SceneNode(String text, IntPtr gameObject)
        {
            this.Text = text;
            this.GameObject = gameObject;
        }
    }
}
