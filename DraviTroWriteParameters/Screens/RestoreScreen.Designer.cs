namespace DraviTroWriteParameters.Screens
{
    partial class RestoreScreen
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBoxInfo;
        private System.Windows.Forms.Label labelProgressBarRestore;
        private System.Windows.Forms.Button btnSelectBackupFile;
        private System.Windows.Forms.TextBox textBoxFilePath;
        private System.Windows.Forms.ProgressBar progressBarRestore;
        private System.Windows.Forms.OpenFileDialog openFileDialogBackup;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestoreScreen));
            this.pictureBoxInfo = new System.Windows.Forms.PictureBox();
            this.labelProgressBarRestore = new System.Windows.Forms.Label();
            this.btnSelectBackupFile = new System.Windows.Forms.Button();
            this.textBoxFilePath = new System.Windows.Forms.TextBox();
            this.progressBarRestore = new System.Windows.Forms.ProgressBar();
            this.openFileDialogBackup = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxInfo
            // 
            this.pictureBoxInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.pictureBoxInfo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxInfo.Image")));
            this.pictureBoxInfo.Location = new System.Drawing.Point(22, 88);
            this.pictureBoxInfo.Name = "pictureBoxInfo";
            this.pictureBoxInfo.Size = new System.Drawing.Size(206, 50);
            this.pictureBoxInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxInfo.TabIndex = 12;
            this.pictureBoxInfo.TabStop = false;
            this.pictureBoxInfo.Visible = false;
            // 
            // labelProgressBarRestore
            // 
            this.labelProgressBarRestore.ForeColor = System.Drawing.Color.White;
            this.labelProgressBarRestore.Location = new System.Drawing.Point(22, 138);
            this.labelProgressBarRestore.Name = "labelProgressBarRestore";
            this.labelProgressBarRestore.Size = new System.Drawing.Size(206, 23);
            this.labelProgressBarRestore.TabIndex = 7;
            this.labelProgressBarRestore.Text = "Searching for device c21005...";
            this.labelProgressBarRestore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelProgressBarRestore.Visible = false;
            // 
            // btnSelectBackupFile
            // 
            this.btnSelectBackupFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnSelectBackupFile.Location = new System.Drawing.Point(22, 4);
            this.btnSelectBackupFile.Name = "btnSelectBackupFile";
            this.btnSelectBackupFile.Size = new System.Drawing.Size(206, 23);
            this.btnSelectBackupFile.TabIndex = 9;
            this.btnSelectBackupFile.Text = "Select backup file";
            this.btnSelectBackupFile.UseVisualStyleBackColor = false;
            this.btnSelectBackupFile.Click += new System.EventHandler(this.btnSelectBackupFile_Click);
            // 
            // textBoxFilePath
            // 
            this.textBoxFilePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxFilePath.Location = new System.Drawing.Point(22, 33);
            this.textBoxFilePath.Name = "textBoxFilePath";
            this.textBoxFilePath.Size = new System.Drawing.Size(206, 20);
            this.textBoxFilePath.TabIndex = 10;
            this.textBoxFilePath.TextChanged += new System.EventHandler(this.textBoxFilePath_TextChanged);
            // 
            // progressBarRestore
            // 
            this.progressBarRestore.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.progressBarRestore.Location = new System.Drawing.Point(23, 164);
            this.progressBarRestore.Name = "progressBarRestore";
            this.progressBarRestore.Size = new System.Drawing.Size(206, 23);
            this.progressBarRestore.TabIndex = 8;
            this.progressBarRestore.Visible = false;
            // 
            // RestoreScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.Controls.Add(this.pictureBoxInfo);
            this.Controls.Add(this.labelProgressBarRestore);
            this.Controls.Add(this.btnSelectBackupFile);
            this.Controls.Add(this.textBoxFilePath);
            this.Controls.Add(this.progressBarRestore);
            this.Name = "RestoreScreen";
            this.Size = new System.Drawing.Size(250, 190);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
