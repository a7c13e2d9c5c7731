using System;
using System.IO;
using System.Windows.Forms;

namespace ObveZo.Screens
{
    public partial class InputFileScreen : UserControl
    {
        /// <summary>
        /// Raised with true whenever the path box holds any text, whether picked or typed. The
        /// file's existence is not checked here.
        /// </summary>
        public event InputFileChangedEventHandler InputFileChanged;

        /// <summary>
        /// Delegate to report when the input file selection changes
        /// </summary>
        public delegate void InputFileChangedEventHandler(bool IsSelected);

        public string VariableInputFilePath { get; private set; } = "";

        public InputFileScreen()
        {
            InitializeComponent();
        }

        private void BtnSelectInputFile_Click(object sender, EventArgs e)
        {
            openFileDialogVariableInput.RestoreDirectory = true;
            openFileDialogVariableInput.Filter = "XML |*.xml";
            openFileDialogVariableInput.Title = "Open variable input file";
            DialogResult dialogResult = openFileDialogVariableInput.ShowDialog();

            // Only a path to an existing file that the dialog returned with OK is copied, so
            // cancelling the dialog leaves the box unchanged.
            if (dialogResult == DialogResult.OK && File.Exists(openFileDialogVariableInput.FileName))
            {
                textBoxInputFilePath.Text = openFileDialogVariableInput.FileName;
            }
        }

        private void TextBoxInputFilePath_TextChanged(object sender, EventArgs e)
        {
            VariableInputFilePath = textBoxInputFilePath.Text;
            bool Selected = textBoxInputFilePath.TextLength > 0;
            /* Handle selection change event */
            InputFileChanged?.Invoke(Selected);
        }
    }
}
