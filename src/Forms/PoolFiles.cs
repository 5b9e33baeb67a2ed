/*
 * Shows the .pol files found in the Data folder as a checklist and keeps the ticks in step with
 * the game engine's linked pools. Ticking or unticking an item links or unlinks that file through
 * GameHooks. UpdatePoolFiles rereads the engine's list and sets the ticks itself, muting the link
 * handler meanwhile so that syncing does not relink or unlink files.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

using DescendEd.Source;

namespace DescendEd.Forms
{
    public partial class PoolFiles : UserControl
    {
        /// <summary>
        /// Set while UpdatePoolFiles sets ticks itself, so the ItemCheck handler skips calling into
        /// the engine.
        /// </summary>
        private bool disableLinking_ = false;

        public PoolFiles()
        {
            InitializeComponent();
        }

        private void PoolFiles_Load(object sender, EventArgs e)
        {
            Parent.Text = "Pool Files";

            checkedListBoxPools.Items.Clear();

            // Searches only the top level of Data relative to the working directory; every file
            // starts unticked.
            string[] pools = Directory.GetFiles("Data", "*.pol");
            foreach (string pool in pools)
            {
                string p = pool.Replace('\\', '/');
                checkedListBoxPools.Items.Add(p, false);
            }
        }

        public void UpdatePoolFiles()
        {
            disableLinking_ = true;

            // call out to native and update ourselves.
            int numPools = GameHooks.GetPoolFileCount();

            // start all as cleared.
            for (int i = 0; i < checkedListBoxPools.Items.Count; i++)
                checkedListBoxPools.SetItemChecked(i, false);

            for (int i = 0; i < numPools; i++)
            {
                // Fixed 512-character buffer that the native call fills with the path of pool i.
                StringBuilder path = new StringBuilder(512);
                GameHooks.GetPoolFilePath(i, path);

                // Matches by prefix against the forward-slash paths added at load; an engine path
                // in another form, or not listed, stays unticked.
                int idx = checkedListBoxPools.FindString(path.ToString());
                if (idx >= 0) checkedListBoxPools.SetItemChecked(idx, true); 
            }

            disableLinking_ = false;
        }

        private void checkedListBoxPools_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (disableLinking_) return;

            // ItemCheck fires before the tick changes, so e.NewValue, not the current state,
            // decides which call to make.
            string item = checkedListBoxPools.Items[e.Index].ToString();
            if (e.NewValue == CheckState.Checked)
                GameHooks.LinkPoolFile(new StringBuilder(item));
            else
                GameHooks.UnlinkPoolFile(new StringBuilder(item));
        }
    }
}
