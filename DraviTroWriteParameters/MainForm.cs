namespace DraviTroWriteParameters
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Main window that creates the screens and joins them.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Whether a backup or a restore is running.
        /// </summary>
        private bool busy;

        /// <summary>
        /// Initializes a new instance of the <see cref="MainForm"/> class.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // No input file is chosen yet, which selects the retentive read.
            this.saveScreen.InputFileXmlDocumentString = null;
        }

        /// <summary>
        /// Event when the window is first shown: starts the first scan behind the loading screen.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            // The designer shows the loading screen and hides the others until the scan ends.
            this.restoreScreen.SetDefaults();
            this.autodetectScreen.ScanDevices();
        }

        /// <summary>
        /// Event when the scan has ended: replaces the loading screen by the other screens.
        /// </summary>
        private void AutodetectScreen_ScanEnded()
        {
            this.loadingScreen.Visible = false;
            this.panelScreens.Visible = true;
        }

        /// <summary>
        /// Event when the NAD selection has changed: hands the NAD on to the backup and the restore.
        /// </summary>
        private void AutodetectScreen_SelectionChanged()
        {
            int nad = this.autodetectScreen.GetSelectedNADNumber();
            this.saveScreen.DeviceNAD = nad;
            this.restoreScreen.DeviceNAD = nad;
            // The backup name carries the NAD.
            this.saveScreen.SetDefaults();
            this.UpdateButtons();
        }

        /// <summary>
        /// Event when the variable input file has changed: loads its text for the backup.
        /// </summary>
        /// <param name="isSelected">Whether a path is given.</param>
        private void InputFileScreen_InputFileChanged(bool isSelected)
        {
            // A path to no file gives "", which the backup reports as a bad input file.
            string path = this.inputFileScreen.VariableInputFilePath;
            this.saveScreen.InputFileXmlDocumentString = !isSelected ? null : File.Exists(path) ? File.ReadAllText(path) : "";
        }

        /// <summary>
        /// Event when the backup file has changed: loads its text for the restore.
        /// </summary>
        private void RestoreScreen_SelectionChanged()
        {
            string path = this.restoreScreen.InputFileXmlDocumentPath;
            this.restoreScreen.InputFileXmlDocumentString = File.Exists(path) ? File.ReadAllText(path) : "";
            this.UpdateButtons();
        }

        /// <summary>
        /// Enables Backup and Restore while a NAD and their files are given and nothing runs.
        /// </summary>
        private void UpdateButtons()
        {
            this.buttonBackup.Enabled = !this.busy && this.saveScreen.DeviceNAD != 0 && this.saveScreen.FilePath != "" && this.saveScreen.FileName != "";
            this.buttonRestore.Enabled = !this.busy && this.restoreScreen.DeviceNAD != 0 && this.restoreScreen.InputFileXmlDocumentPath != "";
        }

        /// <summary>
        /// Event on backup button click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ButtonBackup_Click(object sender, EventArgs e)
        {
            this.busy = true;
            this.UpdateButtons();
            this.saveScreen.ReadDevice();
        }

        /// <summary>
        /// Event when the read has ended: saves what was read as name and value elements, the
        /// form the restore reads.
        /// </summary>
        private void SaveScreen_ReadEnded()
        {
            this.busy = false;
            this.UpdateButtons();
            if (this.saveScreen.ReadValid)
            {
                XmlDocument document = new XmlDocument();
                XmlNode variables = document.AppendChild(document.CreateElement("variables"));
                foreach (KeyValuePair<string, string> variable in this.saveScreen.ReadData)
                {
                    variables.AppendChild(document.CreateElement("name")).InnerText = variable.Key;
                    variables.AppendChild(document.CreateElement("value")).InnerText = variable.Value;
                }

                document.Save(Path.Combine(this.saveScreen.FilePath, this.saveScreen.FileName + ".xml"));
            }
        }

        /// <summary>
        /// Event on restore button click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ButtonRestore_Click(object sender, EventArgs e)
        {
            this.busy = true;
            this.UpdateButtons();
            this.restoreScreen.WriteDevice();
        }

        /// <summary>
        /// Event when the write has ended.
        /// </summary>
        private void RestoreScreen_WriteEnded()
        {
            this.busy = false;
            this.UpdateButtons();
        }
    }
}
