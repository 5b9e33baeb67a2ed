/*
 * The Reload button passes the two check boxes' states, both checked by default, to the game
 * library's resource reload.
 */
using System;
using System.Windows.Forms;

namespace DescendEd.Forms
{
    public partial class ReloadResources : UserControl
    {
        public ReloadResources()
        {
            InitializeComponent();
        }

        private void ReloadResources_Load(object sender, EventArgs e)
        {
            // Parent must already be set when Load fires.
            Parent.Text = "Reload Resources";
        }

        private void buttonReload_Click(object sender, EventArgs e)
        {
            Source.GameHooks.ReloadResources(checkBoxReloadMaterials.Checked, checkBoxReloadModels.Checked);
        }
    }
}
