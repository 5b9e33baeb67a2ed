/*
 * Checks that selecting a scene object shows its components in the property grid, and that edits
 * made in the grid come back when the object is selected again. item_ walks the grid down from its
 * root by labels. edit_ sets a value through the same text path the grid uses for typing. The
 * values cover nested objects, list items by index, and strings holding quotes, a backslash and
 * markup characters.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Xunit;

namespace DescendEd.Tests
{
    public class PropertyTests
    {
        private static GridItem item_(PropertyGrid grid, params String[] labels)
        {
            // The walk starts at the root, found by climbing Parent from the selected item, so
            // each label path is read from the top.
            GridItem item = grid.SelectedGridItem;
            while (item.Parent != null) item = item.Parent;
            foreach (String label in labels)
            {
                GridItem found = null;
                // If labels repeat under one parent, the last match wins.
                foreach (GridItem child in item.GridItems)
                    if (child.Label == label) found = child;
                Assert.True(found != null, "no grid item " + label);
                item = found;
            }
            return item;
        }

        // As the grid does when a value is typed into it.
        private static void edit_(GridItem item, String value)
        {
            // The method is found with both public and non-public flags by its (Object, out
            // String) signature. Its result must be true, and the out text in arguments[1] becomes
            // the failure message.
            MethodInfo setValue = item.GetType().GetMethod("SetValue", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Object), typeof(String).MakeByRefType() }, null);
            Object[] arguments = { value, null };
            Assert.True((bool)setValue.Invoke(item, arguments), (String)arguments[1]);
        }

        [Fact]
        public void SelectingShowsComponentsAndEditsGoBackToTheEngine()
        {
            using (Editor editor = new Editor())
            {
                // With nothing selected, one grass object is added at the root, and it is the only
                // node to select.
                editor.Fill("grass");
                TreeViewAdv tree = Editor.Find<TreeViewAdv>(editor.Window.SceneEditor, "treeViewScene");
                PropertyGrid grid = Editor.Find<PropertyGrid>(editor.Window.PropertyEditor, "PropertyGrid");

                tree.SelectedNode = tree.Nodes[0];
                Assert.Equal("0", item_(grid, "Transform", "Position", "X").Value);
                Assert.Equal("1", item_(grid, "Transform", "Scale").Value);
                Assert.Equal("grass", item_(grid, "Info", "Tags", "[0]").Value);
                Assert.Equal("walk", item_(grid, "Info", "Sprite", "Animations", "[1]", "Name").Value);
                Assert.Equal("2", item_(grid, "Info", "Sprite", "Animations", "[1]", "Frames", "[1]").Value);

                edit_(item_(grid, "Transform", "Scale"), "2");
                edit_(item_(grid, "Transform", "Position", "X"), "5");
                // Quotes, a backslash, angle brackets and an ampersand must come back unchanged.
                edit_(item_(grid, "Info", "Tags", "[1]"), "say \"hi\" \\ <there> & back");
                edit_(item_(grid, "Info", "Layer"), "<top> & front");
                edit_(item_(grid, "Info", "Sprite", "Animations", "[1]", "Frames", "[1]"), "3");

                // Clearing the selection empties the grid, so the next selection reads every value
                // again.
                tree.SelectedNode = null;
                Assert.Null(grid.SelectedObject);

                tree.SelectedNode = tree.Nodes[0];
                Assert.Equal("2", item_(grid, "Transform", "Scale").Value);
                Assert.Equal("5", item_(grid, "Transform", "Position", "X").Value);
                // Values that were not edited, such as Position.Y and Tags[0], stay as they were.
                Assert.Equal("0", item_(grid, "Transform", "Position", "Y").Value);
                Assert.Equal("grass", item_(grid, "Info", "Tags", "[0]").Value);
                Assert.Equal("say \"hi\" \\ <there> & back", item_(grid, "Info", "Tags", "[1]").Value);
                Assert.Equal("<top> & front", item_(grid, "Info", "Layer").Value);
                Assert.Equal("3", item_(grid, "Info", "Sprite", "Animations", "[1]", "Frames", "[1]").Value);
                Assert.Equal("1", item_(grid, "Info", "Sprite", "Animations", "[0]", "Frames", "[0]").Value);
            }
        }
    }
}
