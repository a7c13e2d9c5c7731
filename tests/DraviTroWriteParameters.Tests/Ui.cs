namespace DraviTroWriteParameters.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using DraviTroWriteParameters.Screens;
    using ObveZo.Screens;
    using Xunit;

    /// <summary>
    /// Drives the program's window as a user would.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Removes the backups that earlier tests saved in the program's folder, and writes the
        /// stand-in server's devices.txt there.
        /// </summary>
        internal static void Prepare(params string[] lines)
        {
            foreach (string backup in Directory.GetFiles(Application.StartupPath, "BAC_*.xml"))
            {
                File.Delete(backup);
            }

            File.WriteAllLines(Path.Combine(Application.StartupPath, "devices.txt"), lines);
        }

        /// <summary>
        /// Finds a control by name anywhere inside the parent.
        /// </summary>
        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Pumps the window's messages until done is true.
        /// </summary>
        internal static void PumpUntil(Func<bool> done)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(stopwatch.Elapsed < TimeSpan.FromSeconds(30), "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Opens the main window and waits until its first scan has ended.
        /// </summary>
        /// <param name="beforeShow">What to do with the window before it is shown.</param>
        internal static MainForm Start(Action<MainForm> beforeShow = null)
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            MainForm form = new MainForm();
            beforeShow?.Invoke(form);
            bool ended = false;
            Find<AutodetectScreen>(form, "autodetectScreen").ScanEnded += () => ended = true;
            form.Show();
            PumpUntil(() => ended);
            return form;
        }

        /// <summary>
        /// Clicks Backup and waits until the read has ended.
        /// </summary>
        internal static SaveScreen Backup(MainForm form)
        {
            SaveScreen saveScreen = Find<SaveScreen>(form, "saveScreen");
            bool ended = false;
            saveScreen.ReadEnded += () => ended = true;
            Find<Button>(form, "buttonBackup").PerformClick();
            PumpUntil(() => ended);
            return saveScreen;
        }

        /// <summary>
        /// Types the backup file's path, clicks Restore and waits until the write has ended.
        /// </summary>
        internal static RestoreScreen Restore(MainForm form, string backupPath)
        {
            RestoreScreen restoreScreen = Find<RestoreScreen>(form, "restoreScreen");
            bool ended = false;
            restoreScreen.WriteEnded += () => ended = true;
            Find<TextBox>(restoreScreen, "textBoxFilePath").Text = backupPath;
            Find<Button>(form, "buttonRestore").PerformClick();
            PumpUntil(() => ended);
            return restoreScreen;
        }

        /// <summary>
        /// Writes a test's input or backup file into the program's folder and gives its path.
        /// </summary>
        internal static string TestFile(string text)
        {
            string path = Path.Combine(Application.StartupPath, "test-file.xml");
            File.WriteAllText(path, text);
            return path;
        }
    }
}
