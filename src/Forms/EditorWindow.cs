/*
 * Hosts the game inside the main window and arranges the editor's panels around it. On Load the
 * viewport panel's handle goes to GameHooks.StartGame, the timer then calls UpdateGame every tick,
 * and on close the timer stops before ShutdownGame. The constructor records the window in Instance
 * and builds each panel, which other panels reach through Instance. Load puts the six UserControl
 * panels into owned tool windows stacked in columns, then fills the scene tree and pool list
 * before starting the timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DescendEd.Source;

namespace DescendEd.Forms
{
    public partial class EditorWindow : Form
    {
        /// <summary>
        /// Set before InitializeComponent; SceneEditor uses it to reach PropertyEditor when the
        /// selection changes.
        /// </summary>
        public static EditorWindow Instance { get; private set; }

        public EntityEditor EntityEditor { get; private set; }
        public SceneEditor SceneEditor { get; private set; }
        public PropertyEditor PropertyEditor { get; private set; }
        public PoolFiles PoolFiles { get; private set; }
        public ReloadResources ReloadResources { get; private set; }
        public TerraformFill TerraformFill { get; private set; }
        public TerraformFringe TerraformFringe { get; private set; }

        /// <summary>
        /// Top-left corner for the next tool window; columnWidth_ is the widest window in the
        /// current column, added to X when a new column starts.
        /// </summary>
        private Point nextTool_;
        private int columnWidth_ = 0;

        public EditorWindow()
        {
            Instance = this;
            InitializeComponent();

            EntityEditor = new EntityEditor();
            SceneEditor = new SceneEditor();
            PropertyEditor = new PropertyEditor();
            PoolFiles = new PoolFiles();
            ReloadResources = new ReloadResources();
            TerraformFill = new TerraformFill();
            TerraformFringe = new TerraformFringe();
        }

        private void EditorWindow_Load(object sender, EventArgs e)
        {
            GameHooks.StartGame(viewport.Handle);
            // Followed only once the engine runs, so that no resize reaches it before StartGame.
            viewport.Resize += new EventHandler(viewport_Resize);

            nextTool_ = Screen.FromControl(this).WorkingArea.Location;
            showTool_(SceneEditor);
            showTool_(PropertyEditor);
            showTool_(PoolFiles);
            showTool_(ReloadResources);
            showTool_(TerraformFill);
            showTool_(TerraformFringe);

            // The scene tree is read from the game, so it is built only after StartGame.
            SceneEditor.UpdateSceneTree();
            PoolFiles.UpdatePoolFiles();
            timerUpdate.Start();
        }

        /// <summary>
        /// Each panel gets a tool window of its own, owned by this window. The windows are stacked
        /// in columns down the screen so that none hides another. Showing a window runs the panel's
        /// Load, which names the window.
        /// </summary>
        private void showTool_(UserControl panel)
        {
            Form tool = new Form();
            tool.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            tool.ShowInTaskbar = false;
            tool.StartPosition = FormStartPosition.Manual;
            tool.ClientSize = panel.Size;

            Rectangle screen = Screen.FromControl(this).WorkingArea;
            // A window that would pass the bottom opens a new column at the top. Example: working
            // area top 0 and bottom 1000, next Y 900, window 300 high: 1200 > 1000, so X grows by
            // the column width and Y becomes 0. The second test keeps a window taller than the
            // screen in an empty column.
            if (nextTool_.Y + tool.Height > screen.Bottom && nextTool_.Y > screen.Top)
            {
                nextTool_ = new Point(nextTool_.X + columnWidth_, screen.Top);
                columnWidth_ = 0;
            }
            tool.Location = nextTool_;
            nextTool_.Y += tool.Height;
            columnWidth_ = Math.Max(columnWidth_, tool.Width);

            panel.Dock = DockStyle.Fill;
            tool.Controls.Add(panel);
            // Show(this) makes the window owned, so it appears in OwnedForms in the order shown.
            tool.Show(this);
        }

        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            GameHooks.UpdateGame();
        }

        private void viewport_Resize(object sender, EventArgs e)
        {
            GameHooks.ResizeWindow(viewport.Width, viewport.Height);
        }

        /// <summary>
        /// Stopping first means no tick calls UpdateGame after ShutdownGame.
        /// </summary>
        private void EditorWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            timerUpdate.Stop();
            GameHooks.ShutdownGame();
        }
    }
}
