/*
 * Drives each tool panel through its controls in a fresh Editor and checks the lines written to
 * engine.log. The first log line is StartGame, so most asserts skip it. The tests cover linking
 * pools and syncing the list with the game, the reload flags, where Fill places objects in the
 * scene tree, the Fringe argument format and its fallback offset, and saving and restoring Fringe
 * profiles.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Xunit;

using DescendEd.Forms;

namespace DescendEd.Tests
{
    public class PanelTests
    {
        [Fact]
        public void TickingLinksUntickingUnlinksAndUpdateTicksWhatTheEngineLinked()
        {
            using (Editor editor = new Editor())
            {
                CheckedListBox pools = Editor.Find<CheckedListBox>(editor.Window.PoolFiles, "checkedListBoxPools");
                // Items are found by text, so the list's order does not matter.
                int a = pools.Items.IndexOf("Data/a.pol");
                int b = pools.Items.IndexOf("Data/b.pol");

                pools.SetItemChecked(a, true);
                pools.SetItemChecked(b, true);
                pools.SetItemChecked(a, false);
                // Each tick or untick logs one link or unlink of the quoted path, in order.
                Assert.Equal(new[] { "LinkPoolFile \"Data/a.pol\"", "LinkPoolFile \"Data/b.pol\"", "UnlinkPoolFile \"Data/a.pol\"" }, editor.Log().Skip(1));

                // After the sync only b stays ticked and nothing is logged: the four lines are
                // StartGame plus the three above.
                editor.Window.PoolFiles.UpdatePoolFiles();
                Assert.Equal(new Object[] { "Data/b.pol" }, pools.CheckedItems.Cast<Object>());
                Assert.Equal(4, editor.Log().Length);

                // A pool that the engine linked and the list does not hold leaves the ticks working.
                typeof(EditorWindow).Assembly.GetType("DescendEd.Source.GameHooks").GetMethod("LinkPoolFile").Invoke(null, new Object[] { new StringBuilder("Data/other.pol") });
                editor.Window.PoolFiles.UpdatePoolFiles();
                Assert.Equal(new Object[] { "Data/b.pol" }, pools.CheckedItems.Cast<Object>());
                // Ticking a after the sync still logs a new link.
                pools.SetItemChecked(a, true);
                Assert.Equal("LinkPoolFile \"Data/a.pol\"", editor.Log().Last());
            }
        }

        [Fact]
        public void ReloadPassesBothCheckBoxes()
        {
            using (Editor editor = new Editor())
            {
                Button reload = Editor.Find<Button>(editor.Window.ReloadResources, "buttonReload");
                // Both boxes start checked, so the first click logs 1 1. Unchecking models turns
                // the second flag to 0.
                reload.PerformClick();
                Editor.Find<CheckBox>(editor.Window.ReloadResources, "checkBoxReloadModels").Checked = false;
                reload.PerformClick();
                Assert.Equal(new[] { "ReloadResources 1 1", "ReloadResources 1 0" }, editor.Log().Skip(1));
            }
        }

        [Fact]
        public void FillAddsTheChosenTypesUnderTheSelectedObjectAndNothingWithoutAChoice()
        {
            using (Editor editor = new Editor())
            {
                TreeViewAdv tree = Editor.Find<TreeViewAdv>(editor.Window.SceneEditor, "treeViewScene");
                // With no types chosen, Fill logs nothing, and StartGame stays the only line.
                editor.Fill();
                Assert.Single(editor.Log());

                // With no selection in the tree, both objects go to the root. They are compared
                // sorted so that their order does not matter, and the rebuilt tree has no
                // selection.
                editor.Fill("grass", "dirt");
                Assert.Equal(new[] { "dirt", "grass" }, tree.Nodes.Cast<TreeNode>().Select(node => node.Text).OrderBy(text => text));
                Assert.Equal(IntPtr.Zero, editor.Window.SceneEditor.SelectedGameObject);

                // The selected node becomes the parent of the next Fill.
                tree.SelectedNode = tree.Nodes[0];
                String parent = tree.Nodes[0].Text;
                long parentObject = editor.Window.SceneEditor.SelectedGameObject.ToInt64();
                editor.Fill("rock");
                // The types are sent as one quoted string, each name followed by a space, and then
                // the parent pointer as a number.
                Assert.Equal("TerraformFill \"rock \" " + parentObject, editor.Log().Last());
                // The parent keeps its place and gets rock as its only child.
                Assert.Equal(parent, tree.Nodes[0].Text);
                Assert.Equal("rock", tree.Nodes[0].Nodes.Cast<TreeNode>().Single().Text);
            }
        }

        [Fact]
        public void FringeSendsTheFourListsAndTheOffsetOrZero()
        {
            using (Editor editor = new Editor())
            {
                TerraformFringe fringe = editor.Window.TerraformFringe;
                Button fringeButton = Editor.Find<Button>(fringe, "fringeButton");
                fringe.SideList.SelectedItems.Add("grass");
                fringe.CornerList.SelectedItems.Add("dirt");
                fringe.FillList.SelectedItems.Add("rock");
                fringe.KnobList.SelectedItems.Add("grass");
                // An offset that parses is sent as written, as 0.5 here. The text half is sent as
                // 0.
                fringe.textBoxKnobOffset.Text = "0.5";
                fringeButton.PerformClick();
                fringe.textBoxKnobOffset.Text = "half";
                fringeButton.PerformClick();
                // The order is side, corner, fill and knob, each a quoted list of names ending in
                // a space, then the offset and a final 0.
                Assert.Equal(new[] { "TerraformFringe \"grass \" \"dirt \" \"rock \" \"grass \" 0.5 0", "TerraformFringe \"grass \" \"dirt \" \"rock \" \"grass \" 0 0" },
                    editor.Log().Skip(1));
            }
        }

        [Fact]
        public void ResetClearsAndASavedProfileChosenAgainRestoresThePanel()
        {
            using (Editor editor = new Editor())
            {
                TerraformFringe fringe = editor.Window.TerraformFringe;
                ComboBox profiles = Editor.Find<ComboBox>(fringe, "comboBoxProfiles");
                Button reset = Editor.Find<Button>(fringe, "buttonReset");
                fringe.SideList.SelectedItems.Add("grass");
                fringe.CornerList.SelectedItems.Add("dirt");
                fringe.FillList.SelectedItems.Add("rock");
                fringe.KnobList.SelectedItems.Add("dirt");
                fringe.textBoxKnobOffset.Text = "0.25";

                // Save with no profile name writes no file.
                Editor.Find<Button>(fringe, "buttonSave").PerformClick();
                Assert.Empty(System.IO.Directory.GetFiles("Editor/Fringe"));
                profiles.Text = "hills";
                Editor.Find<Button>(fringe, "buttonSave").PerformClick();
                Assert.True(System.IO.File.Exists("Editor/Fringe/hills"));
                Assert.Contains("hills", profiles.Items.Cast<String>());

                reset.PerformClick();
                foreach (ListBox list in new[] { fringe.SideList, fringe.CornerList, fringe.FillList, fringe.KnobList })
                    Assert.Empty(list.SelectedItems);
                Assert.Equal("0", fringe.textBoxKnobOffset.Text);

                // Clearing the selection first makes choosing hills a real change, which loads the
                // saved lists and offset back into the panel.
                profiles.SelectedIndex = -1;
                profiles.SelectedItem = "hills";
                Assert.Equal(new Object[] { "grass" }, fringe.SideList.SelectedItems.Cast<Object>());
                Assert.Equal(new Object[] { "dirt" }, fringe.CornerList.SelectedItems.Cast<Object>());
                Assert.Equal(new Object[] { "rock" }, fringe.FillList.SelectedItems.Cast<Object>());
                Assert.Equal(new Object[] { "dirt" }, fringe.KnobList.SelectedItems.Cast<Object>());
                Assert.Equal("0.25", fringe.textBoxKnobOffset.Text);
            }
        }
    }
}
