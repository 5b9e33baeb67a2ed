namespace DescendEd.Forms
{
    partial class ReloadResources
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
            this.checkBoxReloadMaterials = new System.Windows.Forms.CheckBox();
            this.checkBoxReloadModels = new System.Windows.Forms.CheckBox();
            this.buttonReload = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBoxReloadMaterials
            // 
            this.checkBoxReloadMaterials.AutoSize = true;
            this.checkBoxReloadMaterials.Checked = true;
            this.checkBoxReloadMaterials.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxReloadMaterials.Location = new System.Drawing.Point(3, 3);
            this.checkBoxReloadMaterials.Name = "checkBoxReloadMaterials";
            this.checkBoxReloadMaterials.Size = new System.Drawing.Size(136, 21);
            this.checkBoxReloadMaterials.TabIndex = 0;
            this.checkBoxReloadMaterials.Text = "Reload Materials";
            this.checkBoxReloadMaterials.UseVisualStyleBackColor = true;
            // 
            // checkBoxReloadModels
            // 
            this.checkBoxReloadModels.AutoSize = true;
            this.checkBoxReloadModels.Checked = true;
            this.checkBoxReloadModels.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxReloadModels.Location = new System.Drawing.Point(3, 30);
            this.checkBoxReloadModels.Name = "checkBoxReloadModels";
            this.checkBoxReloadModels.Size = new System.Drawing.Size(124, 21);
            this.checkBoxReloadModels.TabIndex = 1;
            this.checkBoxReloadModels.Text = "Reload Models";
            this.checkBoxReloadModels.UseVisualStyleBackColor = true;
            // 
            // buttonReload
            // 
            this.buttonReload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReload.Location = new System.Drawing.Point(320, 472);
            this.buttonReload.Name = "buttonReload";
            this.buttonReload.Size = new System.Drawing.Size(113, 34);
            this.buttonReload.TabIndex = 2;
            this.buttonReload.Text = "Reload";
            this.buttonReload.UseVisualStyleBackColor = true;
            this.buttonReload.Click += new System.EventHandler(this.buttonReload_Click);
            // 
            // ReloadResources
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonReload);
            this.Controls.Add(this.checkBoxReloadModels);
            this.Controls.Add(this.checkBoxReloadMaterials);
            this.Name = "ReloadResources";
            this.Size = new System.Drawing.Size(436, 509);
            this.Load += new System.EventHandler(this.ReloadResources_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxReloadMaterials;
        private System.Windows.Forms.CheckBox checkBoxReloadModels;
        private System.Windows.Forms.Button buttonReload;
    }
}
