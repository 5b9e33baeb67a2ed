/*
 * Checks the editor's life cycle. StartGame receives the viewport's handle as the first log line,
 * and the six tool windows are owned in show order with their titles. Resizing the window sends
 * the viewport size to ResizeWindow, and closing logs ShutdownGame last.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DescendEd.Tests
{
    public class StartTests
    {
        [Fact]
        public void EditorStartsTheEngineOnItsViewportShowsSixToolWindowsAndShutsDown()
        {
            using (Editor editor = new Editor())
            {
                Control viewport = Editor.Find<Control>(editor.Window, "viewport");
                Assert.True(editor.Window.Visible);
                Assert.Equal("StartGame " + viewport.Handle.ToInt64(), editor.Log()[0]);
                Assert.Equal(new[] { "Scene", "Properties", "Pool Files", "Reload Resources", "Terraform Fill", "Terraform Fringe" },
                    editor.Window.OwnedForms.Select(tool => tool.Text));

                editor.Window.ClientSize = new Size(640, 480);
                Assert.Contains("ResizeWindow 640 480", editor.Log());

                editor.Window.Close();
                Assert.Equal("ShutdownGame", editor.Log().Last());
            }
        }
    }
}
