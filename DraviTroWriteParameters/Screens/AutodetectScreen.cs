namespace DraviTroWriteParameters.Screens
{
    using DraviTroWriteParameters.Helpers;
    using DraviTroWriteParameters.Structures;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Net;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Screen for auto-detect loading.
    /// </summary>
    public partial class AutodetectScreen : UserControl
    {
        /// <summary>
        /// Occurs when NAD is selected
        /// </summary>
        public event SelectionChangedEventHandler SelectionChanged;
        /// <summary>
        /// Deleagte defintion for SelectionChanged Event
        /// </summary>
        public delegate void SelectionChangedEventHandler();

        /// <summary>
        /// Occurs when scan is completed
        /// </summary>
        public event ScanEndedEventHandler ScanEnded;
        /// <summary>
        /// Deleagte defintion for ScanEnded Event
        /// </summary>
        public delegate void ScanEndedEventHandler();

        /// <summary>
        /// Gets or sets the name of the device.
        /// </summary>
        /// <value>
        /// The name of the device.
        /// </value>
        public string DeviceName { get; set; } = "DraviTro";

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
        /// Gets the detected Dravitro devices.
        /// </summary>
        /// <value>
        /// The detected Dravitro devices.
        /// </value>
        public List<DravitroDevice> DetectedDravitroDevices { get; private set; }

        /// <summary>
        /// The executable name
        /// </summary>
        private readonly string DravitroComServerName = "DravitroComServer.exe";

        /// <summary>
        /// The background worker that runs in the background
        /// </summary>
        private BackgroundWorker bw = new BackgroundWorker();

        /// <summary>
        /// Initializes a new instance of the <see cref="AutodetectScreen"/> class.
        /// </summary>
        public AutodetectScreen()
        {
            InitializeComponent();
            // Created after InitializeComponent and cleared at the start of each scan. It is
            // filled on the worker thread, so read it only after ScanEnded.
            DetectedDravitroDevices = new List<DravitroDevice>();

            bw.RunWorkerCompleted += Bw_RunWorkerCompleted;
            AttachWork();
        }

        /// <summary>
        /// Gets the selected nad number.
        /// </summary>
        /// <returns>The selected nad nmuber.</returns>
        public int GetSelectedNADNumber()
        {
            // check manual entry
            if(textBoxManualNAD.TextLength > 2)
            {
                // Manual entry wins once it holds more than two characters; shorter text falls
                // back to the list. Text that does not parse gives 0, which is also the result
                // when nothing is listed, so 0 means no usable NAD.
                int nadNumber;
                if (!int.TryParse(textBoxManualNAD.Text, out nadNumber))
                {
                    return 0;
                }else
                {
                    return nadNumber;
                }
            }
            else
            {
                // check list entry
                if (listBoxFoundDevices.Items.Count > 0)
                {
                    // List items are the NAD strings added in Bw_RunWorkerCompleted, where the
                    // first one is selected after each scan.
                    int nadNumber;
                    if (!int.TryParse(listBoxFoundDevices.SelectedItem.ToString(), out nadNumber))
                    {
                        return 0;
                    }
                    else
                    {
                        return nadNumber;
                    }
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Scans the DraviTro devices.
        /// </summary>
        public void ScanDevices()
        {
            // Throws InvalidOperationException if a scan is still running, so wait for ScanEnded
            // before scanning again.
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Attaches the work to the background worker.
        /// </summary>
        private void AttachWork()
        {
            // set worker 
            this.bw.DoWork += delegate (object sender, DoWorkEventArgs args)
            {
                // init datalists
                DetectedDravitroDevices.Clear();

                // set app location
                string appLocation = Application.StartupPath;

                // generate timeout string
                string timeoutString = Timeout != 0 ? string.Format("/t={0}", Timeout) : "";

                // generate retries string
                string retryString = Retries != 0 ? string.Format("/r={0}", Retries) : "";

                // scan network
                List<IPAddress> ipAddressList = AvailableNetworkAdaptersIP.GetNetworkAdaptersIP();
                // With no adapter addresses, the scan loop below does nothing and the scan ends
                // with zero devices after this pause.
                if(ipAddressList.Count == 0)
                {
                    // to give the process a bit of time to find it, astonishingly it fails 4 out of 5 times every time re-tried until it finds it...
                    System.Threading.Thread.Sleep(500);
                }

                // scan devices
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
                        // Empty or malformed responses throw here and are swallowed, so that
                        // adapter just yields no devices.
                        XmlDocument xmlDocument = new XmlDocument();
                        xmlDocument.LoadXml(serverResponse);

                        // check items in received xml
                        foreach(XmlNode node in xmlDocument.GetElementsByTagName("item"))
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
                    foreach(string nadNumber in foundDevicesList)
                    {
                        DravitroDevice dravitroDevice = new DravitroDevice()
                        {
                            DravitroNAD = nadNumber,
                            DravitroIP = ipAddress
                        };

                        bool add = true;

                        // A NAD reachable through several adapters is kept once, with the first
                        // address it was found at.
                        foreach(DravitroDevice detectedDevice in DetectedDravitroDevices)
                        {
                            if(detectedDevice.DravitroNAD == dravitroDevice.DravitroNAD)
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
            };
        }

        /// <summary>
        /// Set the label text based on the number of devices arg.
        /// </summary>
        /// <param name="nmbOfDevices">The NMB of devices.</param>
        private void SetText(int nmbOfDevices)
        {
            // An empty name falls back to "DraviTro" so the label text never has a gap.
            if (this.DeviceName.Length <= 0)
            {
                this.DeviceName = "DraviTro";
            }

            // Singular wording for exactly one controller, plural for two or more.
            if (nmbOfDevices == 0)
            {
                this.labelFoundDevices.Text = "No " + this.DeviceName + " controllers found!";
            }
            else if (nmbOfDevices > 1)
            {
                this.labelFoundDevices.Text = string.Format("Found {0} {1} controllers:", nmbOfDevices, this.DeviceName);
            }
            else
            {
                this.labelFoundDevices.Text = string.Format("Found {0} {1} controller:", nmbOfDevices, this.DeviceName);
            }
        }

        /// <summary>
        /// Event when background worker has completed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="AsyncCompletedEventArgs"/> instance containing the event data.</param>
        private void Bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // fill list box
            this.listBoxFoundDevices.Items.Clear();
            // Filled here on the UI thread, after DoWork has finished changing
            // DetectedDravitroDevices.
            foreach (DravitroDevice device in DetectedDravitroDevices)
            {
                this.listBoxFoundDevices.Items.Add(device.DravitroNAD);
            }

            if(this.listBoxFoundDevices.Items.Count != 0)
            {
                // Setting SelectedIndex raises SelectedIndexChanged, which already raises
                // SelectionChanged. Listeners therefore get it twice after a scan and must
                // tolerate repeats.
                this.listBoxFoundDevices.SelectedIndex = 0;
                this.SelectionChanged?.Invoke();
            }


            // update label
            SetText(DetectedDravitroDevices.Count);

            // update number of devices
            this.ScanEnded?.Invoke();
        }

        /// <summary>
        /// Event handler for manual NAD text box number only entry.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyPressEventArgs"/> instance containing the event data.</param>
        private void TextBoxManualNAD_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as backspace pass through; every other non-digit key is
            // swallowed.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Event when text box text has been changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void TextBoxManualNAD_TextChanged(object sender, EventArgs e)
        {
            this.SelectionChanged?.Invoke();
        }

        /// <summary>
        /// Event handler for when list box item has been selected.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ListBoxFoundDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SelectionChanged?.Invoke();
        }
    }
}
