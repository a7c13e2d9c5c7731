namespace DraviTroWriteParameters.Screens
{
    partial class AutodetectScreen
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelManualEntry;
        private System.Windows.Forms.TextBox textBoxManualNAD;
        private System.Windows.Forms.Label labelFoundDevices;
        private System.Windows.Forms.ListBox listBoxFoundDevices;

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
            this.labelManualEntry = new System.Windows.Forms.Label();
            this.textBoxManualNAD = new System.Windows.Forms.TextBox();
            this.labelFoundDevices = new System.Windows.Forms.Label();
            this.listBoxFoundDevices = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // labelManualEntry
            // 
            this.labelManualEntry.ForeColor = System.Drawing.Color.White;
            this.labelManualEntry.Location = new System.Drawing.Point(22, 133);
            this.labelManualEntry.Name = "labelManualEntry";
            this.labelManualEntry.Size = new System.Drawing.Size(206, 23);
            this.labelManualEntry.TabIndex = 15;
            this.labelManualEntry.Text = "Not listed? Enter NAD manually:";
            this.labelManualEntry.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxManualNAD
            // 
            this.textBoxManualNAD.BackColor = System.Drawing.Color.White;
            this.textBoxManualNAD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxManualNAD.Location = new System.Drawing.Point(22, 159);
            this.textBoxManualNAD.MaxLength = 6;
            this.textBoxManualNAD.Name = "textBoxManualNAD";
            this.textBoxManualNAD.Size = new System.Drawing.Size(206, 20);
            this.textBoxManualNAD.TabIndex = 18;
            this.textBoxManualNAD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxManualNAD.TextChanged += new System.EventHandler(this.TextBoxManualNAD_TextChanged);
            this.textBoxManualNAD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxManualNAD_KeyPress);
            // 
            // labelFoundDevices
            // 
            this.labelFoundDevices.ForeColor = System.Drawing.Color.White;
            this.labelFoundDevices.Location = new System.Drawing.Point(22, 11);
            this.labelFoundDevices.Name = "labelFoundDevices";
            this.labelFoundDevices.Size = new System.Drawing.Size(206, 23);
            this.labelFoundDevices.TabIndex = 16;
            this.labelFoundDevices.Text = "Found devices: 0";
            this.labelFoundDevices.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // listBoxFoundDevices
            // 
            this.listBoxFoundDevices.BackColor = System.Drawing.Color.White;
            this.listBoxFoundDevices.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listBoxFoundDevices.ForeColor = System.Drawing.Color.Black;
            this.listBoxFoundDevices.FormattingEnabled = true;
            this.listBoxFoundDevices.Location = new System.Drawing.Point(22, 37);
            this.listBoxFoundDevices.Name = "listBoxFoundDevices";
            this.listBoxFoundDevices.Size = new System.Drawing.Size(206, 93);
            this.listBoxFoundDevices.TabIndex = 17;
            this.listBoxFoundDevices.SelectedIndexChanged += new System.EventHandler(this.ListBoxFoundDevices_SelectedIndexChanged);
            // 
            // AutodetectScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(25)))), ((int)(((byte)(25)))));
            this.Controls.Add(this.labelManualEntry);
            this.Controls.Add(this.textBoxManualNAD);
            this.Controls.Add(this.labelFoundDevices);
            this.Controls.Add(this.listBoxFoundDevices);
            this.Name = "AutodetectScreen";
            this.Size = new System.Drawing.Size(250, 190);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
