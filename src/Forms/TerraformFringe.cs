/*
 * Lets the user pick entity types for four roles, side, corner, fill and knob, plus a knob offset,
 * and passes them with the scene's selected game object to GameHooks.TerraformFringe. The lists
 * are filled from the entity editor's types when the control loads. Selections can be kept as
 * named profiles: a FringeProfile is built from this control and binary-serialized to a file under
 * Editor/Fringe. Picking a name in the combo box deserializes that file and applies it back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DescendEd.Source;

namespace DescendEd.Forms {
    public class TerraformFringe : UserControl {
        private Button fringeButton;
        private Panel panel1;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private Label label6;
        private Button buttonReset;
        private ComboBox comboBoxProfiles;
        private Button buttonSave;
        public ListBox KnobList;
        public ListBox FillList;
        public ListBox CornerList;
        public ListBox SideList;
        public TextBox textBoxKnobOffset;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        public TerraformFringe() {
            InitializeComponent();
        }

        /// <summary>
        /// The folder must exist, or GetFiles throws. The folder and one separator are cut off each
        /// path, so only the file name is listed.
        /// </summary>
        private void loadProfiles_() {
            String folder = "Editor/Fringe";
            String[] files = System.IO.Directory.GetFiles(folder);

            comboBoxProfiles.Items.Clear();
            foreach (String file in files) comboBoxProfiles.Items.Add(file.Substring(folder.Length + 1));
        }

        private void fillList_(ListBox list) {
            list.Items.Clear();
            foreach (String type in EditorWindow.Instance.EntityEditor.EntityTypes) list.Items.Add(type);
        }

        private void TerraformFringe_Load(object sender, EventArgs e) {
            this.Parent.Text = "Terraform Fringe";
            fillList_(SideList);
            fillList_(CornerList);
            fillList_(FillList);
            fillList_(KnobList);
            loadProfiles_();
        }

        /// <summary>
        /// Each selected item is followed by a space, as in "rock bush ". An empty selection gives
        /// "".
        /// </summary>
        private String getSelected_(ListBox list) {
            String selected = "";
            foreach (String selectedString in list.SelectedItems) selected += selectedString + " ";
            return selected;
        }

        private void fringeButton_Click(object sender, EventArgs e) {
            String side = getSelected_(SideList);
            String corner = getSelected_(CornerList);
            String fill = getSelected_(FillList);
            String knob = getSelected_(KnobList);
            float knobOffset = 0;
            // An offset that cannot be parsed is ignored and 0 is sent. Parsing follows the
            // current culture.
            try {
                knobOffset = float.Parse(textBoxKnobOffset.Text);
            } catch(Exception) {}

            GameHooks.TerraformFringe(new StringBuilder(side), new StringBuilder(corner), new StringBuilder(fill), new StringBuilder(knob), knobOffset, EditorWindow.Instance.SceneEditor.SelectedGameObject);
        }

        private void buttonReset_Click(object sender, EventArgs e) {
            SideList.ClearSelected();
            FillList.ClearSelected();
            CornerList.ClearSelected();
            KnobList.ClearSelected();
            // The profile chosen in the combo box is left unchanged.
            textBoxKnobOffset.Text = "0";
        }

        private void buttonSave_Click(object sender, EventArgs e) {
            FringeProfile profile = new FringeProfile();
            // The profile is captured before the name check, so an empty name only discards it.
            profile.Create(this);

            String current = comboBoxProfiles.Text;
            if (current == "") return;
            // FileMode.Create overwrites any existing profile with the same name.
            System.IO.FileStream file = new System.IO.FileStream("Editor/Fringe/" + comboBoxProfiles.Text, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

            serializer.Serialize(file, profile);
            file.Close();

            loadProfiles_();
            // After the list is reloaded, reselecting the saved name raises SelectedIndexChanged,
            // which reads the file back and applies it.
            comboBoxProfiles.SelectedItem = current;
        }

        private void comboBoxProfiles_SelectedIndexChanged(object sender, System.EventArgs e) {
            // A typed name with no file is ignored.
            if (!System.IO.File.Exists("Editor/Fringe/" + comboBoxProfiles.Text)) return;
            System.IO.FileStream file = new System.IO.FileStream("Editor/Fringe/" + comboBoxProfiles.Text, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter serializer = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            FringeProfile profile;
            try { profile = serializer.Deserialize(file) as FringeProfile; }
            finally { file.Close(); }
            profile.Set(this);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.fringeButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxKnobOffset = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.KnobList = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.FillList = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.CornerList = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SideList = new System.Windows.Forms.ListBox();
            this.buttonReset = new System.Windows.Forms.Button();
            this.comboBoxProfiles = new System.Windows.Forms.ComboBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // fringeButton
            // 
            this.fringeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.fringeButton.Location = new System.Drawing.Point(218, 783);
            this.fringeButton.Name = "fringeButton";
            this.fringeButton.Size = new System.Drawing.Size(143, 36);
            this.fringeButton.TabIndex = 8;
            this.fringeButton.Text = "Fringe";
            this.fringeButton.UseVisualStyleBackColor = true;
            this.fringeButton.Click += new System.EventHandler(this.fringeButton_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.textBoxKnobOffset);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.KnobList);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.FillList);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.CornerList);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.SideList);
            this.panel1.Location = new System.Drawing.Point(3, 33);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(358, 744);
            this.panel1.TabIndex = 9;
            // 
            // textBoxKnobOffset
            // 
            this.textBoxKnobOffset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxKnobOffset.Location = new System.Drawing.Point(250, 713);
            this.textBoxKnobOffset.Name = "textBoxKnobOffset";
            this.textBoxKnobOffset.Size = new System.Drawing.Size(105, 22);
            this.textBoxKnobOffset.TabIndex = 17;
            this.textBoxKnobOffset.Text = "0";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(161, 713);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(83, 17);
            this.label6.TabIndex = 16;
            this.label6.Text = "Knob Offset";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 539);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 17);
            this.label4.TabIndex = 15;
            this.label4.Text = "Knob";
            // 
            // KnobList
            // 
            this.KnobList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.KnobList.FormattingEnabled = true;
            this.KnobList.ItemHeight = 16;
            this.KnobList.Location = new System.Drawing.Point(3, 559);
            this.KnobList.Name = "KnobList";
            this.KnobList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.KnobList.Size = new System.Drawing.Size(352, 148);
            this.KnobList.TabIndex = 14;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 362);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(25, 17);
            this.label3.TabIndex = 13;
            this.label3.Text = "Fill";
            // 
            // FillList
            // 
            this.FillList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FillList.FormattingEnabled = true;
            this.FillList.ItemHeight = 16;
            this.FillList.Location = new System.Drawing.Point(3, 382);
            this.FillList.Name = "FillList";
            this.FillList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.FillList.Size = new System.Drawing.Size(352, 148);
            this.FillList.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 181);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 17);
            this.label2.TabIndex = 11;
            this.label2.Text = "Corner";
            // 
            // CornerList
            // 
            this.CornerList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CornerList.FormattingEnabled = true;
            this.CornerList.ItemHeight = 16;
            this.CornerList.Location = new System.Drawing.Point(3, 201);
            this.CornerList.Name = "CornerList";
            this.CornerList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.CornerList.Size = new System.Drawing.Size(352, 148);
            this.CornerList.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 17);
            this.label1.TabIndex = 9;
            this.label1.Text = "Side";
            // 
            // SideList
            // 
            this.SideList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SideList.FormattingEnabled = true;
            this.SideList.ItemHeight = 16;
            this.SideList.Location = new System.Drawing.Point(3, 23);
            this.SideList.Name = "SideList";
            this.SideList.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.SideList.Size = new System.Drawing.Size(352, 148);
            this.SideList.TabIndex = 8;
            // 
            // buttonReset
            // 
            this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReset.Location = new System.Drawing.Point(3, 783);
            this.buttonReset.Name = "buttonReset";
            this.buttonReset.Size = new System.Drawing.Size(143, 36);
            this.buttonReset.TabIndex = 10;
            this.buttonReset.Text = "Reset";
            this.buttonReset.UseVisualStyleBackColor = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // comboBoxProfiles
            // 
            this.comboBoxProfiles.FormattingEnabled = true;
            this.comboBoxProfiles.Location = new System.Drawing.Point(3, 3);
            this.comboBoxProfiles.Name = "comboBoxProfiles";
            this.comboBoxProfiles.Size = new System.Drawing.Size(277, 24);
            this.comboBoxProfiles.TabIndex = 11;
            this.comboBoxProfiles.SelectedIndexChanged += new System.EventHandler(this.comboBoxProfiles_SelectedIndexChanged);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(286, 4);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 12;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // TerraformFringe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.comboBoxProfiles);
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.fringeButton);
            this.Name = "TerraformFringe";
            this.Size = new System.Drawing.Size(364, 822);
            this.Load += new System.EventHandler(this.TerraformFringe_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
