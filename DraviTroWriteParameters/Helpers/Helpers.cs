namespace DraviTroWriteParameters.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Security.AccessControl;
    using System.Text;
    using Microsoft.Win32;

    /// <summary>
    /// returns all the IP of avaibale network adapter
    /// </summary>
    public static class AvailableNetworkAdaptersIP
    {
        /// <summary>
        /// returns IP of available network adapters
        /// </summary>
        /// <returns>list of IP</returns>
        public static List<IPAddress> GetNetworkAdaptersIP()
        {
            List<IPAddress> ipAddressList = new List<IPAddress>();
            foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Adapters in any state other than Up are skipped, so with none up the returned
                // list is empty.
                if (n.OperationalStatus == OperationalStatus.Up)
                {
                    foreach (UnicastIPAddressInformation uniIP in n.GetIPProperties().UnicastAddresses)
                    {
                        if (uniIP.Address.AddressFamily == AddressFamily.InterNetwork && uniIP.Address.Equals(IPAddress.Loopback) == false)
                        {
                            ipAddressList.Add(uniIP.Address);
                        }
                    }
                }
            }

            return ipAddressList;
        }
    }

    /// <summary>
    /// Calls DravitroComServer and deletes its registry key
    /// </summary>
    public static class DravitroComServerCommunicator
    {
        /// <summary>
        /// Deletes Dravitro com server from registry
        /// </summary>
        public static void DeleteRegistry()
        {
            string userDomainName = Environment.UserDomainName;
            string userName = Environment.UserName;

            RegistrySecurity registrySecurity = new RegistrySecurity();

            string userAccount = userDomainName + "\\" + userName;

            RegistryAccessRule registryAccessRule = new RegistryAccessRule(
                                                                            userAccount,
                                                                            RegistryRights.QueryValues |
                                                                            RegistryRights.EnumerateSubKeys |
                                                                            RegistryRights.Notify |
                                                                            RegistryRights.Delete |
                                                                            RegistryRights.ReadPermissions,
                                                                            InheritanceFlags.None,
                                                                            PropagationFlags.None,
                                                                            AccessControlType.Allow);

            registrySecurity.AddAccessRule(registryAccessRule);

            RegistryKey rgkCurrentUser = Registry.CurrentUser;
            // With false as the second argument a missing key is not an error, but the call still
            // throws if the key has subkeys of its own.
            rgkCurrentUser.DeleteSubKey("SOFTWARE\\Calvito\\DravitroComServer", false);
            rgkCurrentUser.Close();
        }

        /// <summary>
        /// Calls Dravitro com server and performs the specified action
        /// </summary>
        /// <param name="CurrentDirectory">path where exe is located</param>
        /// <param name="argumentString">action to perform</param>
        /// <returns>Data got from Dravitro server</returns>
        public static string CallDravitroComServer(string CurrentDirectory, string argumentString)
        {
            StringBuilder DataFromProcess = new StringBuilder();
            Process process = new Process();

            // argumentString goes to cmd.exe as it stands, so it must hold the shell switch as
            // well as the server command line.
            process.StartInfo = new ProcessStartInfo("cmd.exe")
            {
                WorkingDirectory = CurrentDirectory,
                Arguments = argumentString,
                RedirectStandardOutput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };

            process.Start();
            if (process != null)
            {
                process.OutputDataReceived += new DataReceivedEventHandler((s, ev) =>
                {
                    // ev.Data has no line break, so output lines are joined with nothing between
                    // them; the null at end of stream appends nothing.
                    DataFromProcess.Append(ev.Data); // Read the Data Received by Process and Append it to the StringBuilder.
                });
                process.BeginOutputReadLine();  // Begins the asynchronous read of the Standard Output stream of the Process.
            }

            // With no timeout this blocks until the shell exits and the redirected output has been
            // read to the end, so the builder is complete afterwards.
            process.WaitForExit();
            string data = DataFromProcess.ToString();
            process.Dispose();
            return data;
        }
    }
}
