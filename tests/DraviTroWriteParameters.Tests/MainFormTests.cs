namespace DraviTroWriteParameters.Tests
{
    using System.Threading;
    using System.Windows.Forms;
    using DraviTroWriteParameters.Screens;
    using Xunit;

    public class MainFormTests
    {
        [Fact]
        public void Start_ShowsTheLoadingScreenWhileScanning_ThenTheOtherScreens()
        {
            Ui.Prepare("c21005.Mode=1");
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            using (MainForm form = new MainForm())
            {
                LoadingScreen loadingScreen = Ui.Find<LoadingScreen>(form, "loadingScreen");
                AutodetectScreen autodetectScreen = Ui.Find<AutodetectScreen>(form, "autodetectScreen");
                bool loadingShown = false, screensShown = true, ended = false;
                // Runs after the window's own Shown handler has started the scan.
                form.Shown += (sender, e) =>
                {
                    loadingShown = loadingScreen.Visible;
                    screensShown = autodetectScreen.Visible;
                };
                autodetectScreen.ScanEnded += () => ended = true;

                form.Show();
                Ui.PumpUntil(() => ended);

                Assert.True(loadingShown);
                Assert.False(screensShown);
                Assert.False(loadingScreen.Visible);
                foreach (string name in new[] { "autodetectScreen", "inputFileScreen", "saveScreen", "restoreScreen", "buttonBackup", "buttonRestore" })
                {
                    Assert.True(Ui.Find<Control>(form, name).Visible, name);
                }
            }
        }
    }
}
