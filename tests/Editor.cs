using System;
using System.IO;
using System.Windows.Forms;

using DescendEd.Forms;

namespace DescendEd.Tests
{
    /// <summary>
    /// Starts the editor as Program does, in a working folder of its own with two pools and three
    /// entity types, and reads what the engine stand-in logged there.
    /// </summary>
    class Editor : IDisposable
    {
        public EditorWindow Window { get; private set; }
        private readonly String previousFolder_ = Directory.GetCurrentDirectory();
        private readonly String folder_ = Path.Combine(Path.GetTempPath(), "DescendEd.Tests." + Guid.NewGuid());

        static Editor()
        {
            // An exception in a handler fails the test instead of opening a dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
        }

        public Editor()
        {
            Directory.CreateDirectory(Path.Combine(folder_, "Data/Entities"));
            Directory.CreateDirectory(Path.Combine(folder_, "Editor/Fringe"));
            foreach (String file in new[] { "Data/a.pol", "Data/b.pol", "Data/Entities/grass", "Data/Entities/dirt", "Data/Entities/rock" })
                File.WriteAllText(Path.Combine(folder_, file), "");
            Directory.SetCurrentDirectory(folder_);
            Window = new EditorWindow();
            Window.Show();
            Application.DoEvents();
        }

        public String[] Log()
        {
            return File.ReadAllLines("engine.log");
        }

        /// <summary>
        /// Chooses the entity types in the Terraform Fill panel and presses Fill.
        /// </summary>
        public void Fill(params String[] types)
        {
            ListBox entityList = Find<ListBox>(Window.TerraformFill, "entityList");
            entityList.ClearSelected();
            foreach (String type in types) entityList.SelectedItems.Add(type);
            Find<Button>(Window.TerraformFill, "fillButton").PerformClick();
        }

        public static T Find<T>(Control panel, String name) where T : Control
        {
            return (T)panel.Controls.Find(name, true)[0];
        }

        public void Dispose()
        {
            Window.Close();
            Window.Dispose();
            Directory.SetCurrentDirectory(previousFolder_);
            Directory.Delete(folder_, true);
        }
    }
}
