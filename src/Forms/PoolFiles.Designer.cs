namespace DescendEd.Forms
{
    partial class PoolFiles
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkedListBoxPools = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // checkedListBoxPools
            // 
            this.checkedListBoxPools.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkedListBoxPools.CheckOnClick = true;
            this.checkedListBoxPools.FormattingEnabled = true;
            this.checkedListBoxPools.Location = new System.Drawing.Point(3, 3);
            this.checkedListBoxPools.Name = "checkedListBoxPools";
            this.checkedListBoxPools.Size = new System.Drawing.Size(395, 429);
            this.checkedListBoxPools.TabIndex = 0;
            this.checkedListBoxPools.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxPools_ItemCheck);
            // 
            // PoolFiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkedListBoxPools);
            this.Name = "PoolFiles";
            this.Size = new System.Drawing.Size(401, 441);
            this.Load += new System.EventHandler(this.PoolFiles_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.CheckedListBox checkedListBoxPools;
    }
}
