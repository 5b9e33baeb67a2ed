namespace DescendEd.Forms
{
    partial class SceneEditor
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
            this.treeViewScene = new Aga.Controls.Tree.TreeViewAdv();
            this.SuspendLayout();
            // 
            // treeViewScene
            // 
            this.treeViewScene.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewScene.HideSelection = false;
            this.treeViewScene.Location = new System.Drawing.Point(0, 0);
            this.treeViewScene.Name = "treeViewScene";
            this.treeViewScene.Size = new System.Drawing.Size(250, 400);
            this.treeViewScene.TabIndex = 0;
            this.treeViewScene.SelectionChanged += new System.EventHandler(this.treeViewScene_SelectionChanged);
            // 
            // SceneEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeViewScene);
            this.Name = "SceneEditor";
            this.Size = new System.Drawing.Size(250, 400);
            this.Load += new System.EventHandler(this.SceneEditor_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private Aga.Controls.Tree.TreeViewAdv treeViewScene;
    }
}
