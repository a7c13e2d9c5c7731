using DraviTroWriteParameters.Helpers;
using DraviTroWriteParameters.Properties;
using DraviTroWriteParameters.Structures;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace ObveZo.Screens
{
    public partial class SaveScreen : UserControl
    {
        /// <summary>
        /// Delegate to report when the file path or name changes
        /// </summary>
        public delegate void SelectionChangedEventHandler();

        /// <summary>
        /// Raised on every change of the folder or file name box, including the changes SetDefaults
        /// and the folder dialog make.
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>
        /// Delegate to report when reading data is done
        /// </summary>
        public delegate void ReadEndedEventHandler();

        /// <summary>
        /// Event to trigger on read done
        /// </summary>
        public event ReadEndedEventHandler ReadEnded;

        /// <summary>
        /// Get/Set selected device NAD
        /// </summary>
        public int DeviceNAD { get; set; }

        /// <summary>
        /// Communication timeout
        /// </summary>
        public int Timeout { get; set; } = 500;

        /// <summary>
        /// Communication number of retries
        /// </summary>
        public int Retries { get; set; } = 1;

        /// <summary>
        /// Number of parameters per requested message
        /// </summary>
        public int Segmentation { get; set; } = 200;

        /// <summary>
        /// Get/Set application name
        /// </summary>
        public string AppName { get; set; } = "DraviTro";

        /// <summary>
        /// XML document string for reading data
        /// </summary>
        public string InputFileXmlDocumentString { get; set; } = "";

        /// <summary>
        /// Get currently selected file path for saving
        /// </summary>
        public string FilePath { get; private set; } = "";

        /// <summary>
        /// Get currently entered file name for saving
        /// </summary>
        public string FileName { get; private set; } = "";

        /// <summary>
        /// Get/Set caretaker device valid flag
        /// </summary>
        public bool ReadValid { get; set; }

        /// <summary>
        /// Get/Set NAD reading data
        /// </summary>
        public Dictionary<string, string> ReadData { get; private set; }

        /// <summary>
        /// Detected DraviTro devices list
        /// </summary>
        private List<DravitroDevice> DetectedDravitroDevices { get; set; }

        /// <summary>
        /// Name of the DraviTro Communication Server
        /// </summary>
        private readonly string DravitroComServerName = "DravitroComServer.exe";

        /// <summary>
        /// List of errors at reading
        /// </summary>
        private List<string> ErrorData { get; set; }

        /// <summary>
        /// String for last read error
        /// </summary>
        private string LastReadError { get; set; }

        /// <summary>
        /// String for last read error additional info
        /// </summary>
        private string LastErrorAdditionalInfo { get; set; }

        /// <summary>
        /// List of variable names in segmentations
        /// </summary>
        private List<List<string>> varNamesSegmented;

        /// <summary>
        /// List of variable values in segmentations
        /// </summary>
        private List<List<string>> varValuesSegmented;

        /// <summary>
        /// Background worker instance
        /// </summary>
        BackgroundWorker bw = new BackgroundWorker();

        /// <summary>
        /// Maximum number of characters in parameters names
        /// </summary>
        private readonly int MaxCharacters = 8000;

        /// <summary>
        /// Wires the worker once, and the same worker and handlers serve every later ReadDevice
        /// call.
        /// </summary>
        public SaveScreen()
        {
            // Created only here and never cleared, so devices found in earlier reads stay listed
            // and can be matched on later reads.
            DetectedDravitroDevices = new List<DravitroDevice>();

            /* Initialize controls */
            InitializeComponent();

            /* Initialize background work */
            bw.WorkerReportsProgress = true;
            bw.RunWorkerCompleted += Bw_RunWorkerCompleted;
            bw.ProgressChanged += Bw_ProgressChanged;
            // Must run once only, because each call adds another DoWork handler and the read would
            // then run once per handler.
            AttachWork();
        }

        /// <summary>
        /// Read caretaker device data
        /// </summary>
        public void ReadDevice()
        {
            /* Clean caretaker infos text */
            pictureBoxInfo.Image = null;
            // Resets the bar and label on the UI thread before the worker starts. RunWorkerAsync
            // throws if a previous read is still running.
            progressBarBackup.Value = 0;
            labelProgressBarBackup.Text = "Detecting available networks...";

            /* Start background process */
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Set predefined settings for backup
        /// </summary>
        public void SetDefaults()
        {
            // The caret is moved to the end so the tail of a long path stays visible in the narrow
            // box.
            textBoxFolderPath.Text = Application.StartupPath;
            textBoxFolderPath.SelectionLength = 0;
            textBoxFolderPath.SelectionStart = textBoxFolderPath.Text.Length;
            textBoxFolderPath.ScrollToCaret();
            DateTime timestamp = DateTime.Now;
            // Gives names of the form BAC_c<NAD>_yyyyMMdd_HHmmss. The 00 format only sets a
            // minimum of two digits, so the year prints in full.
            textBoxFileName.Text = String.Format("BAC_c{0}_{1:00}{2:00}{3:00}_{4:00}{5:00}{6:00}",
                DeviceNAD, timestamp.Year, timestamp.Month, timestamp.Day, timestamp.Hour, timestamp.Minute, timestamp.Second);
        }

        #region Backing functions

        /// <summary>
        /// Attach the function to run on background when
        /// reading values
        /// </summary>
        private void AttachWork()
        {
            // Runs on a worker thread, so it touches no controls and hands all text to the UI
            // through ReportProgress. Progress is 0 while finding networks, 10 while scanning for
            // the device, 20 when reading starts, then climbs to 100.
            bw.DoWork += (sender, args) =>
            {
                var actualPath = Application.StartupPath;
                double actProgress = 0;
                // Read once so every message and the device match use the same value, even if
                // DeviceNAD changes mid-read.
                int SelectedNAD = DeviceNAD;
                // A zero timeout or retry count leaves that switch off the command line.
                string TimeoutString = Timeout != 0 ? String.Format("/t={0}", Timeout) : "";
                string RetriesString = Retries != 0 ? String.Format("/r={0}", Retries) : "";

                // Reset here because the control and its state are reused from one read to the
                // next.
                ReadValid = true;
                LastReadError = "";
                LastErrorAdditionalInfo = "";
                ErrorData = null;
                bw.ReportProgress((int)actProgress, "Detecting available networks...");
                List<IPAddress> networkIPs = AvailableNetworkAdaptersIP.GetNetworkAdaptersIP();
                actProgress += 10;
                bw.ReportProgress((int)actProgress, String.Format("Detecting device c{0}...", SelectedNAD));
                foreach (IPAddress iPAddress in networkIPs)
                {
                    // Each adapter address is scanned in its own server call, passed as /b.
                    string actScanCmd = String.Format("/c {0} {1} {2} /b={3} /scan", DravitroComServerName, TimeoutString, RetriesString, iPAddress);

                    /* List of detected devices Nad */
                    List<string> detectedDevices = new List<string>();

                    /* Call the DravitroComServer */
                    string serverOut = DravitroComServerCommunicator.CallDravitroComServer(actualPath, actScanCmd);
                    // Output that is not XML leaves this adapter with no devices instead of ending
                    // the read.
                    try
                    {
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.LoadXml(serverOut);

                        /* List of items */
                        XmlNodeList nodeItems = xmlDoc.GetElementsByTagName("item");

                        /* List of detected devices Nad */
                        foreach (XmlNode nodeItem in nodeItems)
                            if (!detectedDevices.Contains(nodeItem.InnerText))
                                detectedDevices.Add(nodeItem.InnerText);
                    }
                    catch
                    {
                    }

                    /* Populate reading devices */
                    foreach (string Nad in detectedDevices)
                    {
                        DravitroDevice detectedDravitroDevice = new DravitroDevice { DravitroNAD = Nad, DravitroIP = iPAddress };
                        bool AlreadyDetected = false;
                        // A NAD is kept with the first adapter that reported it. Later adapters
                        // reporting the same NAD are skipped, so the read goes through that first
                        // address.
                        foreach (DravitroDevice dravitroDevice in DetectedDravitroDevices)
                            if (dravitroDevice.DravitroNAD == detectedDravitroDevice.DravitroNAD)
                                AlreadyDetected = true;
                        if (!AlreadyDetected)
                            DetectedDravitroDevices.Add(detectedDravitroDevice);
                    }
                }

                /* Check if selected NAD is detected as valid */
                bool detected = false;
                foreach (DravitroDevice dravitroDevice in DetectedDravitroDevices)
                {
                    // Compares strings against the decimal form of the NAD, so the item text from
                    // the scan must match it exactly, with no prefix or padding.
                    if (dravitroDevice.DravitroNAD.Equals(SelectedNAD.ToString()))
                    {
                        detected = true;

                        /* Initialize list of messages to detect errors at import */
                        ErrorData = new List<string>();

                        // Only a null string selects the retentive read. Any other value,
                        // including the default, is parsed as the input file.
                        if (InputFileXmlDocumentString == null)
                        {
                            actProgress += 10;
                            bw.ReportProgress((int)actProgress, String.Format("Reading device c{0} retentive data...", SelectedNAD));
                            string actReadCmd = String.Format("/c {0} {1} {2} /b={3} /readretentive=c{4}", DravitroComServerName, TimeoutString, RetriesString, dravitroDevice.DravitroIP, dravitroDevice.DravitroNAD);

                            /* Call the DravitroComServer */
                            string serverRetInfos = DravitroComServerCommunicator.CallDravitroComServer(actualPath, actReadCmd);

                            /* Parse the XML output of the call */
                            try
                            {
                                XmlDocument xmlDoc = new XmlDocument();
                                xmlDoc.LoadXml(serverRetInfos);
                                // The retentive read yields a single chunk, and names and values
                                // are paired by position within it.
                                varNamesSegmented = new List<List<string>>();
                                varValuesSegmented = new List<List<string>>();

                                /* Get the number of names */
                                XmlNodeList nodeNames = xmlDoc.GetElementsByTagName("name");
                                if (nodeNames.Count != 0)
                                {
                                    /* Build the variable names list */
                                    List<string> varNames = new List<string>();
                                    foreach (XmlNode nodeName in nodeNames)
                                        varNames.Add(nodeName.InnerText);
                                    varNamesSegmented.Add(varNames);
                                }
                                else
                                {
                                    ReadValid = false;
                                    LastReadError = "Received invalid XML...";
                                }

                                /* Get the number of values */
                                XmlNodeList nodeValues = xmlDoc.GetElementsByTagName("value");
                                if (nodeValues.Count != 0)
                                {
                                    /* Build the variable values list */
                                    List<string> varValues = new List<string>();
                                    int varIndex = 0;
                                    foreach (XmlNode nodeValue in nodeValues)
                                    {
                                        // A "?" value is a failure for that one variable. It is
                                        // listed for the user but leaves ReadValid true, so the
                                        // completion dialog offers to continue without those
                                        // values.
                                        if (nodeValue.InnerText.Equals("?"))
                                        {
                                            /* Add error infos */
                                            LastErrorAdditionalInfo = String.Format("Error reading from c{0} at:", SelectedNAD);
                                            LastReadError = String.Format("Error reading from c{0}...", SelectedNAD);
                                            ErrorData.Add(String.Format("{0} -> Response was ?", varNamesSegmented[0][varIndex]));
                                        }
                                        varValues.Add(nodeValue.InnerText);
                                        varIndex++;
                                    }
                                    varValuesSegmented.Add(varValues);
                                }
                                else
                                {
                                    ReadValid = false;
                                    LastReadError = "Received invalid XML...";
                                }
                            }
                            catch
                            {
                                ReadValid = false;
                                LastReadError = "Error in received XML...";
                            }
                            actProgress = 100;
                            bw.ReportProgress((int)actProgress, String.Format("Reading device c{0} done...", SelectedNAD));
                            // Stops at the first matching device, and the input file read is
                            // skipped.
                            break;
                        }

                        actProgress += 10;
                        bw.ReportProgress((int)actProgress, String.Format("Reading device c{0} data...", SelectedNAD));
                        try
                        {
                            /* Load the input XML file */
                            XmlDocument xmlDocInput = new XmlDocument();
                            // A file that does not parse lands in the outer catch with "Problem
                            // with XML input file...".
                            xmlDocInput.LoadXml(InputFileXmlDocumentString);

                            /* Get the number of names */
                            XmlNodeList nodeNames = xmlDocInput.GetElementsByTagName("name");
                            varNamesSegmented = new List<List<string>>();
                            varValuesSegmented = new List<List<string>>();
                            if (nodeNames.Count != 0)
                            {
                                int varIndex = 0;
                                int varSegmentationIndex = 0;
                                int charactersCounter = 0;
                                List<string> varNames = new List<string>();

                                /* Segment the variable list */
                                // Splits the names into chunks of at most Segmentation names and
                                // under MaxCharacters characters, counting one extra per name for
                                // its separator. With 200 and 8000, 450 short names give chunks of
                                // 200, 200 and 50. Names of 39 characters (40 counted) split after
                                // 199, since the 200th would bring the count to exactly 8000.
                                for (varIndex = 0; varIndex < nodeNames.Count; varIndex++)
                                {
                                    int characterLength = nodeNames[varIndex].InnerText.Length + 1;
                                    if (varSegmentationIndex >= Segmentation || (charactersCounter + characterLength) >= MaxCharacters)
                                    {
                                        charactersCounter = 0;
                                        varSegmentationIndex = 0;
                                        varNamesSegmented.Add(varNames);
                                        varNames = new List<string>();
                                    }
                                    varNames.Add(nodeNames[varIndex].InnerText);
                                    varSegmentationIndex++;
                                    charactersCounter += characterLength;

                                    // The last chunk is added only here, after the final name.
                                    if(varIndex == (nodeNames.Count - 1))
                                        varNamesSegmented.Add(varNames);
                                }

                                /* Calculate step for each segmentation */
                                double progressStart = actProgress;
                                // Spreads the remaining range over the chunks. Starting from 20
                                // with 3 chunks, each step is about 26.7, so the bar shows 46 and
                                // then 73 before the last chunk.
                                double progressStep = (100 - progressStart) / varNamesSegmented.Count;

                                /* Loop for all segmentations */
                                int readSegmentationIndex = 0;
                                varIndex = 0;
                                varSegmentationIndex = 0;
                                foreach (List<string> varNamesSegments in varNamesSegmented)
                                {
                                    readSegmentationIndex++;
                                    actProgress += progressStep;
                                    bw.ReportProgress((int)actProgress, String.Format("Reading device c{0} data {1}/{2}...", SelectedNAD, readSegmentationIndex, varNamesSegmented.Count));

                                    /* Build the names list */
                                    StringBuilder varNamesString = new StringBuilder();
                                    // Builds one quoted argument of the form "a&b&c". Quotes are
                                    // stripped from the names so none can end the argument early,
                                    // and the trailing & is removed.
                                    varNamesString.Append("\"");
                                    foreach (string name in varNamesSegments)
                                        varNamesString.Append(name.Replace("\"", "") + "&");
                                    varNamesString.Remove(varNamesString.Length - 1, 1);
                                    varNamesString.Append("\"");

                                    string actReadVariablesCmd = String.Format("/c {0} {1} {2} /b={3} {4}",
                                        DravitroComServerName, TimeoutString, RetriesString, dravitroDevice.DravitroIP, varNamesString);

                                    /* Call the DravitroComServer */
                                    string serverVariableResponse = DravitroComServerCommunicator.CallDravitroComServer(actualPath, actReadVariablesCmd);

                                    /* Parse the XML output of the call */
                                    try
                                    {
                                        /* Load XML parser */
                                        XmlDocument xmlDoc = new XmlDocument();
                                        xmlDoc.LoadXml(serverVariableResponse);

                                        /* Get the number of values */
                                        XmlNodeList nodeValues = xmlDoc.GetElementsByTagName("value");
                                        if (nodeValues.Count != 0)
                                        {
                                            /* Build the variable values list */
                                            List<string> varValues = new List<string>();
                                            // Values are matched to this chunk's names by
                                            // position.
                                            varIndex = 0;
                                            foreach (XmlNode nodeValue in nodeValues)
                                            {
                                                if (nodeValue.InnerText.Equals("?"))
                                                {
                                                    /* Add error infos */
                                                    LastErrorAdditionalInfo = String.Format("Error reading from c{0} at:", SelectedNAD);
                                                    LastReadError = String.Format("Error reading from c{0}...", SelectedNAD);
                                                    ErrorData.Add(varNamesSegmented[varSegmentationIndex][varIndex] + " -> Response was ?");
                                                }
                                                varValues.Add(nodeValue.InnerText);
                                                varIndex++;
                                            }
                                            varValuesSegmented.Add(varValues);
                                        }
                                        else
                                        {
                                            ReadValid = false;
                                            LastReadError = "Received invalid XML...";
                                        }
                                    }
                                    catch
                                    {
                                        ReadValid = false;
                                        LastReadError = "Error in received XML...";
                                    }
                                    // Advances even when a chunk fails, which keeps the names
                                    // lined up with the chunk the next response answers. Any
                                    // invalid chunk stops the remaining chunks.
                                    varSegmentationIndex++;

                                    /* Cancel at error */
                                    if (!ReadValid)
                                        break;
                                }
                            }
                            else
                            {
                                ReadValid = false;
                                LastReadError = "Invalid XML input file...";
                            }
                        }
                        catch
                        {
                            ReadValid = false;
                            LastReadError = "Problem with XML input file...";
                        }
                        // Only the first device with the selected NAD is read.
                        break;
                    }
                }

                /* Cancel if device not detected */
                if (!detected)
                {
                    ReadValid = false;
                    LastReadError = String.Format("Device c{0} not detected...", SelectedNAD);
                }

                /* If not read and errors occured return */
                actProgress = 100;
                // On failure the error text replaces the done message as the final label, at 100
                // percent.
                if (!ReadValid)
                {
                    bw.ReportProgress((int)actProgress, LastReadError);
                    return;
                }
                bw.ReportProgress((int)actProgress, String.Format("Reading device c{0} done...", SelectedNAD));
            };
        }

        #endregion

        #region Event triggerings

        /// <summary>
        /// Event triggered when backing process is completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            /* A fault thrown inside the background work ends the read as failed */
            if (e.Error != null)
            {
                ReadValid = false;
                labelProgressBarBackup.Text = e.Error.Message;
            }

            /* Show popup for errors when reading */
            if (!LastErrorAdditionalInfo.Equals("") || (ErrorData != null && ErrorData.Count != 0))
            {
                // Uses the internal WinForms grid error dialog through reflection. It depends on
                // the internal type name, its Details and Message properties, and the cancelBtn
                // and okBtn child names. If any of these is absent, the lookups return null or
                // empty and the code throws.
                string internalTypeName = "System.Windows.Forms.PropertyGridInternal.GridErrorDlg";
                Type internalType = typeof(Form).Assembly.GetType(internalTypeName);
                PropertyGrid propertyGrid = new PropertyGrid();
                Form form = (Form)Activator.CreateInstance(internalType, propertyGrid);
                form.Text = AppName;
                internalType.GetProperty("Details").SetValue(form, LastErrorAdditionalInfo + " " + Environment.NewLine + " " + String.Join(Environment.NewLine, ErrorData), null);
                internalType.GetProperty("Message").SetValue(form, "ObveZo encountered an error while reading!", null);

                // Partial "?" failures on an otherwise valid read ask the user to decide. Continue
                // keeps ReadValid true and Cancel sets it false.
                if (ErrorData.Count != 0 && ReadValid)
                {
                    var cbtn = form.Controls.Find("cancelBtn", true);
                    cbtn[0].Visible = true;
                    cbtn[0].Text = "Cancel";
                    var obtn = form.Controls.Find("okBtn", true);
                    obtn[0].Visible = true;
                    obtn[0].Text = "Continue";

                    /* Show message */
                    form.ShowDialog();

                    if (form.DialogResult == DialogResult.OK)
                        ReadValid = true;
                    else
                        ReadValid = false;
                }
                else
                {
                    // Any other failure shows a single button labelled Cancel and leaves ReadValid
                    // as the worker set it.
                    var cbtn = form.Controls.Find("cancelBtn", true);
                    cbtn[0].Visible = false;
                    var obtn = form.Controls.Find("okBtn", true);
                    obtn[0].Visible = true;
                    obtn[0].Text = "Cancel";

                    /* Show message */
                    form.ShowDialog();
                }

                /* Release the closed dialog and its owner grid */
                form.Dispose();
                propertyGrid.Dispose();
            }

            /* Update caretaker infos */
            if (ReadValid)
                pictureBoxInfo.Image = Resources.accept;
            else
                pictureBoxInfo.Image = Resources.warning;
            pictureBoxInfo.Visible = true;

            /* Populate the read back variables if reading is correct without errors */
            if (ReadValid)
            {
                // Name and value chunks are paired by index, and any value containing '?' is left
                // out. Names must be unique across all chunks because Dictionary.Add throws on a
                // repeat. If nothing is left, ReadValid turns false so there is nothing to submit.
                ReadData = new Dictionary<string, string>();
                for (int varSegmentIndex = 0; varSegmentIndex < varNamesSegmented.Count; varSegmentIndex++)
                {
                    for (int varIndex = 0; varIndex < varNamesSegmented[varSegmentIndex].Count; varIndex++)
                    {
                        if (!varValuesSegmented[varSegmentIndex][varIndex].Contains('?'))
                            ReadData.Add(varNamesSegmented[varSegmentIndex][varIndex], varValuesSegmented[varSegmentIndex][varIndex]);
                    }
                }

                /* Disable submit option when nothing to read */
                if (ReadData.Count == 0)
                    ReadValid = false;
            }
            else
                ReadData = null;

            /* Handle read back completed event */
            ReadEnded?.Invoke();
        }

        /// <summary>
        /// Event triggered when the backup value
        /// changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            /* Get stage description */
            labelProgressBarBackup.Text = e.UserState as string;

            /* Set progress */
            progressBarBackup.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Event triggered pressing the open folder button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonOpenFolderDialog_Click(object sender, EventArgs e)
        {
            // SelectedPath stays empty until a folder is chosen, and in that case the box is left
            // as it is.
            folderBrowserDialogPath.ShowDialog();
            if (folderBrowserDialogPath.SelectedPath != "")
            {
                textBoxFolderPath.Text = folderBrowserDialogPath.SelectedPath;
                textBoxFolderPath.SelectionLength = 0;
                textBoxFolderPath.SelectionStart = textBoxFolderPath.Text.Length;
                textBoxFolderPath.ScrollToCaret();
            }
        }

        /// <summary>
        /// Event triggered when the file name was changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxFileName_TextChanged(object sender, EventArgs e)
        {
            // Mirrors the box so owners can read the name without touching the control.
            FileName = textBoxFileName.Text;

            /* Handle selection change event */
            SelectionChanged?.Invoke();
        }

        /// <summary>
        /// Event triggered when the file path was changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxFolderPath_TextChanged(object sender, EventArgs e)
        {
            FilePath = textBoxFolderPath.Text;

            /* Handle selection change event */
            SelectionChanged?.Invoke();
        }

        #endregion
    }
}
