namespace ObveZo.Screens
{
    partial class SaveScreen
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
            this.labelName = new System.Windows.Forms.Label();
            this.labelPath = new System.Windows.Forms.Label();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
            this.labelProgressBarBackup = new System.Windows.Forms.Label();
            this.buttonOpenFolderDialog = new System.Windows.Forms.Button();
            this.textBoxFolderPath = new System.Windows.Forms.TextBox();
            this.progressBarBackup = new System.Windows.Forms.ProgressBar();
            this.folderBrowserDialogPath = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.ForeColor = System.Drawing.Color.White;
            this.labelName.Location = new System.Drawing.Point(22, 61);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(38, 13);
            this.labelName.TabIndex = 21;
            this.labelName.Text = "Name:";
            // 
            // labelPath
            // 
            this.labelPath.AutoSize = true;
            this.labelPath.ForeColor = System.Drawing.Color.White;
            this.labelPath.Location = new System.Drawing.Point(22, 35);
            this.labelPath.Name = "labelPath";
            this.labelPath.Size = new System.Drawing.Size(39, 13);
            this.labelPath.TabIndex = 20;
            this.labelPath.Text = "Folder:";
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxFileName.Location = new System.Drawing.Point(66, 59);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(162, 20);
            this.textBoxFileName.TabIndex = 19;
            this.textBoxFileName.TextChanged += new System.EventHandler(this.TextBoxFileName_TextChanged);
            // 
            // pictureBoxInfo
            // 
            this.pictureBoxInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBoxInfo.Location = new System.Drawing.Point(22, 85);
            this.pictureBoxInfo.Name = "pictureBoxInfo";
            this.pictureBoxInfo.Size = new System.Drawing.Size(206, 55);
            this.pictureBoxInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxInfo.TabIndex = 18;
            this.pictureBoxInfo.TabStop = false;
            // 
            // labelProgressBarBackup
            // 
            this.labelProgressBarBackup.ForeColor = System.Drawing.Color.White;
            this.labelProgressBarBackup.Location = new System.Drawing.Point(22, 138);
            this.labelProgressBarBackup.Name = "labelProgressBarBackup";
            this.labelProgressBarBackup.Size = new System.Drawing.Size(206, 23);
            this.labelProgressBarBackup.TabIndex = 14;
            this.labelProgressBarBackup.Text = "Searching for device c21005...";
            this.labelProgressBarBackup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonOpenFolderDialog
            // 
            this.buttonOpenFolderDialog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.buttonOpenFolderDialog.Location = new System.Drawing.Point(22, 4);
            this.buttonOpenFolderDialog.Name = "buttonOpenFolderDialog";
            this.buttonOpenFolderDialog.Size = new System.Drawing.Size(206, 23);
            this.buttonOpenFolderDialog.TabIndex = 16;
            this.buttonOpenFolderDialog.Text = "Select save folder";
            this.buttonOpenFolderDialog.UseVisualStyleBackColor = false;
            this.buttonOpenFolderDialog.Click += new System.EventHandler(this.ButtonOpenFolderDialog_Click);
            // 
            // textBoxFolderPath
            // 
            this.textBoxFolderPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxFolderPath.Location = new System.Drawing.Point(66, 33);
            this.textBoxFolderPath.Name = "textBoxFolderPath";
            this.textBoxFolderPath.Size = new System.Drawing.Size(162, 20);
            this.textBoxFolderPath.TabIndex = 17;
            this.textBoxFolderPath.TextChanged += new System.EventHandler(this.TextBoxFolderPath_TextChanged);
            // 
            // progressBarBackup
            // 
            this.progressBarBackup.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.progressBarBackup.Location = new System.Drawing.Point(23, 164);
            this.progressBarBackup.Name = "progressBarBackup";
            this.progressBarBackup.Size = new System.Drawing.Size(206, 23);
            this.progressBarBackup.TabIndex = 15;
            // 
            // SaveScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelPath);
            this.Controls.Add(this.textBoxFileName);
            this.Controls.Add(this.pictureBoxInfo);
            this.Controls.Add(this.labelProgressBarBackup);
            this.Controls.Add(this.buttonOpenFolderDialog);
            this.Controls.Add(this.textBoxFolderPath);
            this.Controls.Add(this.progressBarBackup);
            this.Name = "SaveScreen";
            this.Size = new System.Drawing.Size(250, 190);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelPath;
        private System.Windows.Forms.TextBox textBoxFileName;
        private System.Windows.Forms.PictureBox pictureBoxInfo;
        private System.Windows.Forms.Label labelProgressBarBackup;
        private System.Windows.Forms.Button buttonOpenFolderDialog;
        private System.Windows.Forms.TextBox textBoxFolderPath;
        private System.Windows.Forms.ProgressBar progressBarBackup;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogPath;
    }
}
