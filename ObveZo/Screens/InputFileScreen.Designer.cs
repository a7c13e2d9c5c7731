namespace ObveZo.Screens
{
    partial class InputFileScreen
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBoxInputFilePath;
        private System.Windows.Forms.Button btnSelectInputFile;
        private System.Windows.Forms.OpenFileDialog openFileDialogVariableInput;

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
            this.textBoxInputFilePath = new System.Windows.Forms.TextBox();
            this.btnSelectInputFile = new System.Windows.Forms.Button();
            this.openFileDialogVariableInput = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // textBoxInputFilePath
            // 
            this.textBoxInputFilePath.BackColor = System.Drawing.Color.White;
            this.textBoxInputFilePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxInputFilePath.Location = new System.Drawing.Point(22, 32);
            this.textBoxInputFilePath.Name = "textBoxInputFilePath";
            this.textBoxInputFilePath.Size = new System.Drawing.Size(206, 20);
            this.textBoxInputFilePath.TabIndex = 19;
            this.textBoxInputFilePath.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxInputFilePath.TextChanged += new System.EventHandler(this.TextBoxInputFilePath_TextChanged);
            // 
            // btnSelectInputFile
            // 
            this.btnSelectInputFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnSelectInputFile.Location = new System.Drawing.Point(22, 3);
            this.btnSelectInputFile.Name = "btnSelectInputFile";
            this.btnSelectInputFile.Size = new System.Drawing.Size(206, 23);
            this.btnSelectInputFile.TabIndex = 20;
            this.btnSelectInputFile.Text = "Select variable input file";
            this.btnSelectInputFile.UseVisualStyleBackColor = false;
            this.btnSelectInputFile.Click += new System.EventHandler(this.BtnSelectInputFile_Click);
            // 
            // InputFileScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.Controls.Add(this.textBoxInputFilePath);
            this.Controls.Add(this.btnSelectInputFile);
            this.Name = "InputFileScreen";
            this.Size = new System.Drawing.Size(250, 190);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
