namespace DescendEd.Forms
{
    partial class TerraformFill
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
            this.entityList = new System.Windows.Forms.ListBox();
            this.fillButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // entityList
            // 
            this.entityList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.entityList.FormattingEnabled = true;
            this.entityList.ItemHeight = 16;
            this.entityList.Location = new System.Drawing.Point(3, 0);
            this.entityList.Name = "entityList";
            this.entityList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.entityList.Size = new System.Drawing.Size(436, 436);
            this.entityList.TabIndex = 0;
            // 
            // fillButton
            // 
            this.fillButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.fillButton.Location = new System.Drawing.Point(314, 457);
            this.fillButton.Name = "fillButton";
            this.fillButton.Size = new System.Drawing.Size(125, 34);
            this.fillButton.TabIndex = 1;
            this.fillButton.Text = "Fill";
            this.fillButton.UseVisualStyleBackColor = true;
            this.fillButton.Click += new System.EventHandler(this.fillButton_Click);
            // 
            // TerraformFill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fillButton);
            this.Controls.Add(this.entityList);
            this.Name = "TerraformFill";
            this.Size = new System.Drawing.Size(442, 499);
            this.Load += new System.EventHandler(this.TerraformFill_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox entityList;
        private System.Windows.Forms.Button fillButton;
    }
}
