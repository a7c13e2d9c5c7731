namespace DraviTroWriteParameters.Screens
{
    using DraviTroWriteParameters.Helpers;
    using DraviTroWriteParameters.Properties;
    using DraviTroWriteParameters.Structures;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Screen for the file restore loading.
    /// </summary>
    public partial class RestoreScreen : UserControl
    {
        /// <summary>
        /// Occurs when input file has been selected
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged;
        /// <summary>
        /// Deleagte defintion for SelectionChanged Event
        /// </summary>
        public delegate void SelectionChangedEventHandler();

        /// <summary>
        /// Occurs when writing is completed
        /// </summary>
        public event WriteEndedEventHandler WriteEnded;
        /// <summary>
        /// Deleagte defintion for WriteEnded Event
        /// </summary>
        public delegate void WriteEndedEventHandler();

        /// <summary>
        /// Gets or sets the device NAD.
        /// </summary>
        /// <value>
        /// The device NAD.
        /// </value>
        public int DeviceNAD { get; set; }

        /// <summary>
        /// Gets or sets the timeout for each network request.
        /// </summary>
        /// <value>
        /// The timeout.
        /// </value>
        public int Timeout { get; set; } = 500;

        /// <summary>
        /// Gets or sets the number of retries for each network request.
        /// </summary>
        /// <value>
        /// The retries.
        /// </value>
        public int Retries { get; set; } = 1;

        /// <summary>
        /// Gets or sets the segmentation count of number of parameters per request.
        /// </summary>
        /// <value>
        /// The segmentation.
        /// </value>
        public int Segmentation { get; set; } = 200;

        /// <summary>
        /// Gets or sets the name of this application.
        /// </summary>
        /// <value>
        /// The name of the application.
        /// </value>
        public string AppName { get; set; } = "DraviTro";
        
        /// <summary>
        /// Gets or sets the input file XML document string.
        /// </summary>
        /// <value>
        /// The input file XML document string.
        /// </value>
        public string InputFileXmlDocumentString { get; set; } = "";

        /// <summary>
        /// Gets or sets the input file XML document path.
        /// </summary>
        /// <value>
        /// The input file XML document path.
        /// </value>
        public string InputFileXmlDocumentPath { get; set; } = "";

        /// <summary>
        /// Gets or sets the detected DraviTro devices.
        /// </summary>
        /// <value>
        /// The detected DraviTro devices.
        /// </value>
        private List<DravitroDevice> DetectedDravitroDevices { get; set; }

        /// <summary>
        /// Gets or sets the error data.
        /// </summary>
        /// <value>
        /// The error data.
        /// </value>
        private List<string> ErrorData { get; set; }

        /// <summary>
        /// The executable name
        /// </summary>
        private readonly string DravitroComServerName = "DravitroComServer.exe";

        /// <summary>
        /// The maximum number of characters per request
        /// </summary>
        private readonly int MaxCharacters = 8000;

        /// <summary>
        /// The background worker that runs in the background
        /// </summary>
        private BackgroundWorker bw = new BackgroundWorker();

        /// <summary>
        /// Gets or sets whether writing was successful
        /// </summary>
        /// <value>
        ///   <c>true</c> if [write valid]; otherwise, <c>false</c>.
        /// </value>
        public bool WriteValid { get; set; }

        /// <summary>
        /// Gets or sets last write error informtion.
        /// </summary>
        /// <value>
        /// The last write error.
        /// </value>
        private string LastWriteError { get; set; }

        /// <summary>
        /// Gets or sets the last error additional information.
        /// </summary>
        /// <value>
        /// The last error additional information.
        /// </value>
        private string LastErrorAdditionalInfo { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RestoreScreen"/> class.
        /// </summary>
        public RestoreScreen()
        {
            // The list is created once per screen and never cleared here. A NAD seen in an earlier
            // write keeps the address it was first found at, and later scans only add new NADs.
            this.DetectedDravitroDevices = new List<DravitroDevice>();
            InitializeComponent();

            // Must be set before any ReportProgress call in DoWork, otherwise BackgroundWorker
            // throws InvalidOperationException.
            bw.WorkerReportsProgress = true;
            bw.RunWorkerCompleted += Bw_RunWorkerCompleted;
            bw.ProgressChanged += Bw_ProgressChanged;

            // DoWork is attached exactly once per instance. Attaching it again would run the whole
            // scan and write twice per RunWorkerAsync.
            AttachWork();
        }

        /// <summary>
        /// Called through interface to start writing data.
        /// </summary>
        public void WriteDevice()
        {
            // Prepares the UI for a run and disables file selection until Bw_RunWorkerCompleted
            // re-enables it, so the path cannot change mid-write.
            this.pictureBoxInfo.Visible = false;
            this.progressBarRestore.Value = 0;
            this.progressBarRestore.Visible = true;
            this.labelProgressBarRestore.Visible = true;
            this.btnSelectBackupFile.Enabled = false;
            this.textBoxFilePath.Enabled = false;
            this.pictureBoxInfo.Image = null;
            this.labelProgressBarRestore.Text = "Detecting available networks...";
            // RunWorkerAsync throws InvalidOperationException if a previous write is still
            // running, so callers should wait for WriteEnded before calling again.
            this.bw.RunWorkerAsync();
        }

        /// <summary>
        /// Sets the defaults.
        /// </summary>
        public void SetDefaults()
        {
            this.progressBarRestore.Visible = false;
            this.progressBarRestore.Value = 0;
            this.labelProgressBarRestore.Visible = false;
            this.labelProgressBarRestore.Text = "Detecting available networks...";
            this.pictureBoxInfo.Image = null;
        }

        /// <summary>
        /// Removes quotes so a value cannot leave the quoted command line argument.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>The value without quotes.</returns>
        private static string RemoveQuotes(string value)
        {
            // Null passes through unchanged. Quotes are removed, not escaped, so a value
            // containing them is written without them.
            return value == null ? value : value.Replace("\"", "");
        }

        /// <summary>
        /// Attaches the work to the background worker.
        /// </summary>
        private void AttachWork()
        {
            // set worker 
            this.bw.DoWork += delegate (object sender, DoWorkEventArgs args)
            {
                // set app location
                string appLocation = Application.StartupPath;

                // init progress bar with 0
                double progress = 0.0;

                // store device nad
                int deviceNAD = this.DeviceNAD;

                // generate timeout string
                string timeoutString = Timeout != 0 ? string.Format("/t={0}", Timeout) : "";

                // generate retries string
                string retryString = Retries != 0 ? string.Format("/r={0}", Retries) : "";

                // set write valid as default
                WriteValid = true;
                // Cleared on every run because Bw_RunWorkerCompleted shows the error dialog only
                // when LastErrorAdditionalInfo is non-empty, and stale text from a previous run
                // would reopen it.
                LastWriteError = "";
                LastErrorAdditionalInfo = "";

                // scan network
                bw.ReportProgress((int)progress, "Detecting available networks...");
                // Adapter discovery counts as the first 10 percent of the bar.
                List<IPAddress> ipAddressList = AvailableNetworkAdaptersIP.GetNetworkAdaptersIP();
                progress += 10.0;

                // scan devices
                bw.ReportProgress((int)progress, string.Format("Detecting device c{0}...",deviceNAD));
                // Every adapter address is scanned even after the target NAD shows up, because the
                // lookup below runs only after all scans finish.
                foreach (IPAddress ipAddress in ipAddressList)
                {
                    // set arguments
                    string executableArguments = string.Format("/c {0} {1} {2} /b={3} /scan", DravitroComServerName, timeoutString, retryString, ipAddress);

                    // store found devices list
                    List<string> foundDevicesList = new List<string>();

                    // call comm server
                    string serverResponse = DravitroComServerCommunicator.CallDravitroComServer(appLocation, executableArguments);

                    // handle response
                    try
                    {
                        // An empty or malformed scan response throws here and the empty catch
                        // swallows it, so that adapter simply contributes no devices.
                        XmlDocument xmlDocument = new XmlDocument();
                        xmlDocument.LoadXml(serverResponse);

                        // check items in received xml
                        foreach (XmlNode node in xmlDocument.GetElementsByTagName("item"))
                        {
                            // Removes duplicate NADs within one adapter's response.
                            if (!foundDevicesList.Contains(node.InnerText))
                            {
                                foundDevicesList.Add(node.InnerText);
                            }
                        }
                    }
                    catch { }

                    // check nad list
                    foreach (string nadNumber in foundDevicesList)
                    {
                        DravitroDevice dravitroDevice = new DravitroDevice()
                        {
                            DravitroNAD = nadNumber,
                            DravitroIP = ipAddress
                        };

                        bool add = true;

                        // A NAD already known from another adapter, or from an earlier run, keeps
                        // its first address and the new one is dropped.
                        foreach (DravitroDevice detectedDevice in DetectedDravitroDevices)
                        {
                            if (detectedDevice.DravitroNAD == dravitroDevice.DravitroNAD)
                            {
                                add = false;
                            }
                        }

                        if (add)
                        {
                            DetectedDravitroDevices.Add(dravitroDevice);
                        }
                    }
                }

                // start with writing
                // find nad in list
                bool foundNAD = false;

                // Exact string match against the decimal form of DeviceNAD, so the scanned item
                // text must match it character for character.
                foreach(DravitroDevice device in DetectedDravitroDevices)
                {
                    if (device.DravitroNAD.Equals(deviceNAD.ToString()))
                    {
                        foundNAD = true;
                        // ErrorData is created only here, once the target was found.
                        // Bw_RunWorkerCompleted reads it only when a "?" response set
                        // LastErrorAdditionalInfo, which can only happen after this point.
                        ErrorData = new List<string>();

                        // start with the writing progress update
                        progress += 10.0;
                        // Finding the device adds another 10 percent, so writing starts at 20.
                        bw.ReportProgress((int)progress, string.Format("Writing device c{0} data...", deviceNAD));

                        // parse xml file
                        try
                        {
                            XmlDocument xmlDocument = new XmlDocument();
                            xmlDocument.LoadXml(InputFileXmlDocumentString);

                            // Names and values are paired by position across the whole document,
                            // not per parent element. The check below rejects the file unless both
                            // counts are equal and non-zero.
                            XmlNodeList parameterName = xmlDocument.GetElementsByTagName("name");
                            XmlNodeList parameterValue = xmlDocument.GetElementsByTagName("value");

                            // separate data into segments
                            List<List<string>> segmentedParameterName = new List<List<string>>();
                            List<List<string>> segmentedParameterValue = new List<List<string>>();

                            // check if data is valid
                            if (parameterName.Count != 0 && parameterValue.Count != 0 && parameterName.Count == parameterValue.Count)
                            {
                                int i = 0;
                                int segmentCounter = 0;
                                int characterCounter = 0;

                                // build segments
                                List<string> tempParamNameSegment = new List<string>();
                                List<string> tempParamValueSegment = new List<string>();
                                while (i < parameterName.Count)
                                {
                                    // check if to big
                                    int tempCharacters = parameterName[i].InnerText.Length + parameterValue[i].InnerText.Length + 2;
                                    // Checked before adding, so a segment is closed once it holds
                                    // Segmentation entries or the next pair would reach
                                    // MaxCharacters. With 450 short pairs and Segmentation 200
                                    // this gives segments of 200, 200 and 50. With pairs of 40
                                    // characters (42 counted), a segment closes after 190 entries,
                                    // since 190 × 42 = 7980 and the next pair would make 8022.
                                    if (segmentCounter >= Segmentation || characterCounter + tempCharacters >= MaxCharacters)
                                    {
                                        characterCounter = 0;
                                        segmentCounter = 0;
                                        segmentedParameterName.Add(tempParamNameSegment);
                                        segmentedParameterValue.Add(tempParamValueSegment);
                                        tempParamNameSegment = new List<string>();
                                        tempParamValueSegment = new List<string>();
                                    }
                                    // add stuff
                                    tempParamNameSegment.Add(parameterName[i].InnerText);
                                    tempParamValueSegment.Add(parameterValue[i].InnerText);

                                    // count items
                                    segmentCounter++;
                                    characterCounter += tempCharacters;

                                    // Segments are only closed before an entry is added, so the
                                    // last, partly filled one has to be added after the final
                                    // entry.
                                    if(i == parameterName.Count - 1)
                                    {
                                        // at the end 
                                        segmentedParameterName.Add(tempParamNameSegment);
                                        segmentedParameterValue.Add(tempParamValueSegment);
                                    }

                                    i++;
                                }

                                // start iterating through segments
                                double startProgress = progress;
                                // The remaining range is split evenly across segments. Starting
                                // from 20 with 4 segments, each adds 20, reporting 40, 60, 80 and
                                // 100. Count is non-zero here because the input check guarantees
                                // at least one entry.
                                double progressSegmentation = (100.0 - startProgress) / segmentedParameterName.Count;
                                int segmentCount = 0;
                                i = 0;
                                // segmentCounter is reused as the index of the current segment and
                                // advances with k; i is reused as the position within the
                                // response.
                                segmentCounter = 0;
                                for (int k = 0; k < segmentedParameterName.Count; k++)
                                {
                                    // increase count
                                    segmentCount++;
                                    // Progress is reported before the segment is sent, so the bar
                                    // shows a segment as started, not finished.
                                    progress += progressSegmentation;
                                    bw.ReportProgress((int)progress, string.Format("Writing device c{0} data {1}/{2}...", deviceNAD, segmentCount, segmentedParameterName.Count));

                                    // build request string
                                    StringBuilder requestString = new StringBuilder();
                                    // The whole request is one quoted argument of name=value pairs
                                    // joined by "&", for example "a=1&b=2". RemoveQuotes keeps
                                    // names and values from closing that quote early.
                                    requestString.Append("\"");
                                    for(int t = 0; t < segmentedParameterName[k].Count; t++)
                                    {
                                        requestString.Append(RemoveQuotes(segmentedParameterName[k][t]) + "=" + RemoveQuotes(segmentedParameterValue[k][t]) + "&");
                                    }
                                    // Drops the trailing "&" left by the loop.
                                    requestString.Remove(requestString.Length - 1, 1);
                                    requestString.Append("\"");

                                    // set arguments
                                    string executableArguments = string.Format("/c {0} {1} {2} /b={3} {4}", DravitroComServerName, timeoutString, retryString, device.DravitroIP, requestString);

                                    // call comm server
                                    string serverResponse = DravitroComServerCommunicator.CallDravitroComServer(appLocation, executableArguments);

                                    // handle response
                                    try
                                    {
                                        XmlDocument xmlDocumentResponse = new XmlDocument();
                                        // A response that fails to parse, or holds no value
                                        // elements, stops the write at this segment. Earlier
                                        // segments have already been sent by then.
                                        xmlDocumentResponse.LoadXml(serverResponse);

                                        XmlNodeList responseValues = xmlDocumentResponse.GetElementsByTagName("value");
                                        if(responseValues.Count != 0)
                                        {
                                            List<string> responseValuesList = new List<string>();
                                            i = 0;
                                            foreach (XmlNode responseValue in responseValues)
                                            {
                                                // "?" marks a single rejected entry. It is logged
                                                // but WriteValid stays true, so the remaining
                                                // segments are still written and the user decides
                                                // afterwards whether to accept the result.
                                                if (responseValue.InnerText.Equals("?"))
                                                {
                                                    LastErrorAdditionalInfo = string.Format("Error writing to c{0} at:", deviceNAD);
                                                    LastWriteError = string.Format("Error writing to c{0}...", deviceNAD);
                                                    // The i-th response value is taken to belong to the
                                                    // i-th name of the current segment.
                                                    ErrorData.Add(segmentedParameterName[segmentCounter][i] + " -> Response was ?");
                                                }
                                                responseValuesList.Add(responseValue.InnerText);
                                                i++;
                                            }
                                            segmentedParameterValue.Add(responseValuesList);
                                        }
                                        else
                                        {
                                            // error 
                                            WriteValid = false;
                                            LastWriteError = "Received invalid XML response...";
                                        }
                                    }
                                    catch
                                    {
                                        // error 
                                        WriteValid = false;
                                        LastWriteError = "Error in received XML response...";
                                    }

                                    segmentCounter++;

                                    // Only parse failures or empty responses end the loop early;
                                    // per-entry "?" results do not.
                                    if (!WriteValid)
                                    {
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                WriteValid = false;
                                LastWriteError = "Invalid XML input file...";
                            }
                        }
                        catch 
                        {
                            WriteValid = false;
                            LastWriteError = "Problem with XML input file...";
                        }

                        // Only the first detected device with the matching NAD is written.
                        break;
                    }
                }

                // check if nad was found
                if (!foundNAD)
                {
                    // Also covers the case where no adapter or no device was found at all.
                    WriteValid = false;
                    LastWriteError = string.Format("Device c{0} not detected...",deviceNAD);
                }
                
                // update progress bar
                progress = 100.0;

                // check for error
                if (!WriteValid)
                {
                    // The final report always sets the bar to 100, whether or not the write
                    // succeeded.
                    bw.ReportProgress((int)progress, LastWriteError);
                }
                else
                {
                    bw.ReportProgress((int)progress, string.Format("Write c{0} done...",deviceNAD));
                }
            };
        }

        /// <summary>
        /// Event when background worker has completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="AsyncCompletedEventArgs"/> instance containing the event data.</param>
        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A fault thrown inside the background work ends the write as failed, with its
            // message in the progress label.
            if (e.Error != null)
            {
                WriteValid = false;
                this.labelProgressBarRestore.Text = e.Error.Message;
            }

            // additional info button
            if (!this.LastErrorAdditionalInfo.Equals(""))
            {
                // create dialog
                string internalTypeName = "System.Windows.Forms.PropertyGridInternal.GridErrorDlg";
                // Builds the internal WinForms property-grid error dialog by reflection to get its
                // Details expander. This depends on several internal parts of the loaded
                // System.Windows.Forms being present: the type name, its PropertyGrid constructor,
                // the Details and Message properties, and the cancelBtn and okBtn control names.
                Type type = typeof(Form).Assembly.GetType(internalTypeName);
                PropertyGrid propertyGrid = new PropertyGrid();
                Form form = (Form)Activator.CreateInstance(type, propertyGrid);

                form.Text = this.AppName;
                type.GetProperty("Details").SetValue(form, this.LastErrorAdditionalInfo + " " + Environment.NewLine + " " + string.Join(Environment.NewLine, this.ErrorData), null);
                type.GetProperty("Message").SetValue(form, "DraviTroWriteParameters encountered an error while writing!", null);

                // When entries were rejected but the write otherwise completed, the user chooses.
                // Continue (OK) keeps WriteValid true, and Cancel marks the write failed.
                if (ErrorData.Count != 0 && this.WriteValid)
                {
                    // change button layout
                    Control[] cancelButtonArray = form.Controls.Find("cancelBtn", true);
                    cancelButtonArray[0].Visible = true;
                    cancelButtonArray[0].Text = "Cancel";

                    Control[] okButtonArray = form.Controls.Find("okBtn", true);
                    okButtonArray[0].Visible = true;
                    okButtonArray[0].Text = "Continue";

                    // button pressed
                    form.ShowDialog();
                    if(form.DialogResult == DialogResult.OK)
                    {
                        WriteValid = true;
                    }
                    else
                    {
                        WriteValid = false;
                    }
                }
                else
                {
                    // change button layout
                    Control[] cancelButtonArray = form.Controls.Find("cancelBtn", true);
                    // A failed write gets a single button: okBtn is relabelled Cancel, and
                    // WriteValid is left as the worker set it.
                    cancelButtonArray[0].Visible = false;

                    Control[] okButtonArray = form.Controls.Find("okBtn", true);
                    okButtonArray[0].Visible = true;
                    okButtonArray[0].Text = "Cancel";

                    // button pressed
                    form.ShowDialog();
                }

                // The dialog is closed by now, so it and its owner grid are released.
                form.Dispose();
                propertyGrid.Dispose();
            }

            if (WriteValid)
            {
                this.pictureBoxInfo.Image = Resources.accept;
            }
            else
            {
                this.pictureBoxInfo.Image = Resources.warning;
            }

            this.pictureBoxInfo.Visible = true;
            this.btnSelectBackupFile.Enabled = true;
            this.textBoxFilePath.Enabled = true;
            // Raised last, after the controls are re-enabled and WriteValid holds its final value,
            // including the user's dialog choice.
            this.WriteEnded?.Invoke();
        }

        /// <summary>
        /// Event when background worker has made progress.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ProgressChangedEventArgs"/> instance containing the event data.</param>
        private void Bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread. ProgressPercentage must stay within the bar's 0 to 100 range
            // or setting Value throws.
            this.labelProgressBarRestore.Text = e.UserState as string;
            this.progressBarRestore.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Event handler when the file path has been changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void textBoxFilePath_TextChanged(object sender, EventArgs e)
        {
            // Only the path is stored here. The write parses InputFileXmlDocumentString, so
            // whoever handles SelectionChanged has to load the file's text into it.
            InputFileXmlDocumentPath = textBoxFilePath.Text;
            SelectionChanged?.Invoke();
        }

        /// <summary>
        /// Event handler on select backup file button click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void btnSelectBackupFile_Click(object sender, EventArgs e)
        {
            openFileDialogBackup.RestoreDirectory = true;
            openFileDialogBackup.Filter = "XML |*.xml";
            openFileDialogBackup.Title = "Open backup file";
            // On cancel, FileName keeps its previous value, so only a file chosen with OK that
            // exists changes the path box.
            DialogResult dialogResult = openFileDialogBackup.ShowDialog();

            //read the file and display it
            if (dialogResult == DialogResult.OK && File.Exists(openFileDialogBackup.FileName))
            {
                textBoxFilePath.Text = openFileDialogBackup.FileName;
                // Moves the caret to the end so the file name, rather than the start of a long
                // path, is visible in the narrow box.
                textBoxFilePath.SelectionLength = 0;
                textBoxFilePath.SelectionStart = textBoxFilePath.Text.Length;
                textBoxFilePath.ScrollToCaret();
            }
        }
    }
}
