namespace DraviTroWriteParameters.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;
    using DraviTroWriteParameters.Screens;
    using ObveZo.Screens;
    using Xunit;

    /// <summary>
    /// The device jobs, run through the main window against the stand-in server in stubs/.
    /// </summary>
    public class DeviceJobTests
    {
        private static string SavedFile(SaveScreen saveScreen)
        {
            return Path.Combine(saveScreen.FilePath, saveScreen.FileName + ".xml");
        }

        private static string[] Elements(string path, string tag)
        {
            XmlDocument document = new XmlDocument();
            document.Load(path);
            return document.GetElementsByTagName(tag).Cast<XmlNode>().Select(node => node.InnerText).ToArray();
        }

        [Fact]
        public void FindControllers_ListsEachNADAndSelectsTheFirst_AndANADTypedByHandWins()
        {
            Ui.Prepare("c21005.Mode=1", "c21005.Setpoint=22", "c21006.Mode=2");
            using (MainForm form = Ui.Start())
            {
                ListBox list = Ui.Find<ListBox>(form, "listBoxFoundDevices");
                SaveScreen saveScreen = Ui.Find<SaveScreen>(form, "saveScreen");
                TextBox manualNAD = Ui.Find<TextBox>(form, "textBoxManualNAD");

                Assert.Equal(new[] { "21005", "21006" }, list.Items.Cast<string>());
                Assert.Equal(0, list.SelectedIndex);
                Assert.Equal("Found 2 DraviTro controllers:", Ui.Find<Label>(form, "labelFoundDevices").Text);
                Assert.StartsWith("BAC_c21005_", saveScreen.FileName);

                manualNAD.Text = "12";
                Assert.StartsWith("BAC_c21005_", saveScreen.FileName);
                manualNAD.Text = "21006";
                Assert.StartsWith("BAC_c21006_", saveScreen.FileName);
                Assert.Equal(21006, Ui.Find<RestoreScreen>(form, "restoreScreen").DeviceNAD);
            }
        }

        [Fact]
        public void NoControllerFound_ButtonsFollowTheNADAndTheFiles()
        {
            Ui.Prepare();
            using (MainForm form = Ui.Start())
            {
                Button backup = Ui.Find<Button>(form, "buttonBackup");
                Button restore = Ui.Find<Button>(form, "buttonRestore");
                Assert.Equal("No DraviTro controllers found!", Ui.Find<Label>(form, "labelFoundDevices").Text);
                Assert.False(backup.Enabled);
                Assert.False(restore.Enabled);

                Ui.Find<TextBox>(form, "textBoxManualNAD").Text = "21005";
                Assert.True(backup.Enabled);
                Assert.False(restore.Enabled);

                Ui.Find<TextBox>(form, "textBoxFilePath").Text = "backup.xml";
                Assert.True(restore.Enabled);
                Ui.Find<TextBox>(form, "textBoxFileName").Text = "";
                Assert.False(backup.Enabled);
            }
        }

        [Fact]
        public void Backup_ReadsTheInputFilesNamesInChunks_AndSavesTheirValues()
        {
            Ui.Prepare("c21005.Temperature=21.5", "c21005.Setpoint=22", "c21005.Mode=1", "c21006.Mode=2");
            string input = Ui.TestFile("<variables><name>c21005.Mode</name><name>c21005.Temperature</name><name>c21005.Setpoint</name></variables>");
            using (MainForm form = Ui.Start())
            {
                SaveScreen saveScreen = Ui.Find<SaveScreen>(form, "saveScreen");
                Label progress = Ui.Find<Label>(saveScreen, "labelProgressBarBackup");
                List<string> steps = new List<string>();
                progress.TextChanged += (sender, e) => steps.Add(progress.Text);
                saveScreen.Segmentation = 2;
                Ui.Find<TextBox>(form, "textBoxInputFilePath").Text = input;

                Ui.Backup(form);

                Assert.True(saveScreen.ReadValid);
                Assert.Contains("Reading device c21005 data 2/2...", steps);
                Assert.Equal("Reading device c21005 done...", progress.Text);
                Assert.Equal(new[] { "c21005.Mode", "c21005.Temperature", "c21005.Setpoint" }, Elements(SavedFile(saveScreen), "name"));
                Assert.Equal(new[] { "1", "21.5", "22" }, Elements(SavedFile(saveScreen), "value"));
            }
        }

        [Fact]
        public void Backup_WithNoInputFile_SavesTheControllersRetentiveData()
        {
            Ui.Prepare("c21005.Mode=1", "c21006.Temperature=19", "c21006.FanSpeed=3");
            using (MainForm form = Ui.Start())
            {
                Ui.Find<TextBox>(form, "textBoxManualNAD").Text = "21006";

                SaveScreen saveScreen = Ui.Backup(form);

                Assert.True(saveScreen.ReadValid);
                Assert.Equal(new[] { "c21006.Temperature", "c21006.FanSpeed" }, Elements(SavedFile(saveScreen), "name"));
                Assert.Equal(new[] { "19", "3" }, Elements(SavedFile(saveScreen), "value"));
            }
        }

        [Fact]
        public void Restore_WritesTheBackupsValuesInChunks()
        {
            Ui.Prepare("c21005.Setpoint=22", "c21005.Mode=1", "c21006.Mode=2");
            string backup = Ui.TestFile("<variables><name>c21005.Setpoint</name><value>23.5</value><name>c21005.Mode</name><value>3</value></variables>");
            using (MainForm form = Ui.Start())
            {
                Ui.Find<RestoreScreen>(form, "restoreScreen").Segmentation = 1;

                RestoreScreen restoreScreen = Ui.Restore(form, backup);

                Assert.True(restoreScreen.WriteValid);
                Assert.Equal("Write c21005 done...", Ui.Find<Label>(form, "labelProgressBarRestore").Text);
                Assert.Equal(
                    new[] { "c21005.Setpoint=23.5", "c21005.Mode=3", "c21006.Mode=2" },
                    File.ReadAllLines(Path.Combine(Application.StartupPath, "devices.txt")));
            }
        }

        [Fact]
        public void ANADNoControllerHolds_EndsBackupAndRestoreInvalid_AndSavesNothing()
        {
            Ui.Prepare("c21005.Mode=1");
            string backup = Ui.TestFile("<variables><name>c999.Mode</name><value>1</value></variables>");
            using (MainForm form = Ui.Start())
            {
                Ui.Find<TextBox>(form, "textBoxManualNAD").Text = "999";

                SaveScreen saveScreen = Ui.Backup(form);
                RestoreScreen restoreScreen = Ui.Restore(form, backup);

                Assert.False(saveScreen.ReadValid);
                Assert.Equal("Device c999 not detected...", Ui.Find<Label>(form, "labelProgressBarBackup").Text);
                Assert.False(File.Exists(SavedFile(saveScreen)));
                Assert.False(restoreScreen.WriteValid);
                Assert.Equal("Device c999 not detected...", Ui.Find<Label>(form, "labelProgressBarRestore").Text);
            }
        }

        [Theory]
        [InlineData("<variables/>", "Invalid XML input file...")]
        [InlineData("<variables><name>c21005.Mode</name>", "Problem with XML input file...")]
        public void ABadInputFile_EndsTheBackupInvalid(string input, string message)
        {
            Ui.Prepare("c21005.Mode=1");
            using (MainForm form = Ui.Start())
            {
                SaveScreen saveScreen = Ui.Find<SaveScreen>(form, "saveScreen");
                Ui.Find<TextBox>(form, "textBoxInputFilePath").Text = Ui.TestFile(input);

                Ui.Backup(form);

                Assert.False(saveScreen.ReadValid);
                Assert.Equal(message, Ui.Find<Label>(form, "labelProgressBarBackup").Text);
                Assert.False(File.Exists(SavedFile(saveScreen)));
            }
        }

        [Theory]
        [InlineData("<variables><name>c21005.Mode</name><value>2</value><name>c21005.Setpoint</name></variables>", "Invalid XML input file...")]
        [InlineData("<variables><name>c21005.Mode</name><value>2</value>", "Problem with XML input file...")]
        public void ABadBackupFile_EndsTheRestoreInvalid_AndWritesNothing(string backup, string message)
        {
            Ui.Prepare("c21005.Mode=1", "c21005.Setpoint=22");
            using (MainForm form = Ui.Start())
            {
                RestoreScreen restoreScreen = Ui.Restore(form, Ui.TestFile(backup));

                Assert.False(restoreScreen.WriteValid);
                Assert.Equal(message, Ui.Find<Label>(form, "labelProgressBarRestore").Text);
                Assert.Equal(new[] { "c21005.Mode=1", "c21005.Setpoint=22" }, File.ReadAllLines(Path.Combine(Application.StartupPath, "devices.txt")));
            }
        }

        [Fact]
        public void AServerAnswerThatDoesNotParse_EndsBackupAndRestoreInvalid()
        {
            // A server found first on PATH that lists controller 21005 twice and answers every
            // read or write with broken XML.
            string folder = Path.Combine(Application.StartupPath, "broken-server");
            Directory.CreateDirectory(folder);
            string server = Path.Combine(folder, "DravitroComServer.exe");
            File.WriteAllText(server, "#!/bin/sh\ncase \"$*\" in *\"/scan\"*) echo '<r><item>21005</item><item>21005</item></r>' ;; *) echo '<r><value>' ;; esac\n");
            Process.Start("chmod", "+x " + server).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            try
            {
                using (MainForm form = Ui.Start())
                {
                    Assert.Single(Ui.Find<ListBox>(form, "listBoxFoundDevices").Items);

                    SaveScreen saveScreen = Ui.Backup(form);
                    RestoreScreen restoreScreen = Ui.Restore(form, Ui.TestFile("<variables><name>c21005.Mode</name><value>2</value></variables>"));

                    Assert.False(saveScreen.ReadValid);
                    Assert.Equal("Error in received XML...", Ui.Find<Label>(form, "labelProgressBarBackup").Text);
                    Assert.False(File.Exists(SavedFile(saveScreen)));
                    Assert.False(restoreScreen.WriteValid);
                    Assert.Equal("Error in received XML response...", Ui.Find<Label>(form, "labelProgressBarRestore").Text);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void AServerCallThatThrows_EndsBackupAndRestoreInvalid()
        {
            Ui.Prepare("c21005.Mode=1");
            string path = Environment.GetEnvironmentVariable("PATH");
            using (MainForm form = Ui.Start())
            {
                // From here on no cmd.exe is on PATH, so each server call throws in the worker.
                Environment.SetEnvironmentVariable("PATH", Path.Combine(Application.StartupPath, "no-shell"));
                try
                {
                    SaveScreen saveScreen = Ui.Backup(form);
                    RestoreScreen restoreScreen = Ui.Restore(form, Ui.TestFile("<variables><name>c21005.Mode</name><value>2</value></variables>"));

                    Assert.False(saveScreen.ReadValid);
                    Assert.Contains("cmd.exe", Ui.Find<Label>(form, "labelProgressBarBackup").Text);
                    Assert.False(File.Exists(SavedFile(saveScreen)));
                    Assert.False(restoreScreen.WriteValid);
                    Assert.Contains("cmd.exe", Ui.Find<Label>(form, "labelProgressBarRestore").Text);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }
        }
    }
}
