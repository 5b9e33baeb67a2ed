/*
 * Fills a list with the editor's entity types and, on Fill, sends the selected names to the game
 * library together with the scene's selected object, then refreshes the game and the scene tree.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace DescendEd.Forms
{
    public partial class TerraformFill : UserControl
    {
        public TerraformFill()
        {
            InitializeComponent();
        }

        private void TerraformFill_Load(object sender, EventArgs e)
        {
            this.Parent.Text = "Terraform Fill";

            entityList.Items.Clear();

            foreach (String s in EditorWindow.Instance.EntityEditor.EntityTypes)
                entityList.Items.Add(s);
        }

        private void fillButton_Click(object sender, EventArgs e)
        {
            // With nothing selected the button does nothing.
            if (entityList.SelectedItems.Count > 0)
            {
                String tiles = "";

                foreach (String s in entityList.SelectedItems)
                    tiles += s + " ";

                // Each name is followed by a space, so selecting A and B sends "A B " with a
                // trailing space.
                Source.GameHooks.TerraformFill(new StringBuilder(tiles), EditorWindow.Instance.SceneEditor.SelectedGameObject);

                Source.GameHooks.UpdateGame();
                EditorWindow.Instance.SceneEditor.UpdateSceneTree();
            }
        }
    }
}
