namespace DraviTroWriteParameters.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using DraviTroWriteParameters.Screens;
    using Xunit;

    /// <summary>
    /// Drives the program's window as a user would.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Writes the stand-in server's devices.txt into the program's folder.
        /// </summary>
        internal static void WriteDevices(params string[] lines)
        {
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
        internal static MainForm Start()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            MainForm form = new MainForm();
            bool ended = false;
            Find<AutodetectScreen>(form, "autodetectScreen").ScanEnded += () => ended = true;
            form.Show();
            PumpUntil(() => ended);
            return form;
        }
    }
}
