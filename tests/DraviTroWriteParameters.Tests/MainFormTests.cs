namespace DraviTroWriteParameters.Tests
{
    using System.Windows.Forms;
    using DraviTroWriteParameters.Screens;
    using Xunit;

    public class MainFormTests
    {
        [Fact]
        public void Start_ShowsTheLoadingScreenWhileScanning_ThenTheOtherScreens()
        {
            Ui.Prepare("c21005.Mode=1");
            bool loadingShown = false, screensShown = true;
            // Runs after the window's own Shown handler has started the scan.
            MainForm shownForm = Ui.Start(form => form.Shown += (sender, e) =>
            {
                loadingShown = Ui.Find<LoadingScreen>(form, "loadingScreen").Visible;
                screensShown = Ui.Find<AutodetectScreen>(form, "autodetectScreen").Visible;
            });
            using (shownForm)
            {
                Assert.True(loadingShown);
                Assert.False(screensShown);
                Assert.False(Ui.Find<LoadingScreen>(shownForm, "loadingScreen").Visible);
                foreach (string name in new[] { "autodetectScreen", "inputFileScreen", "saveScreen", "restoreScreen", "buttonBackup", "buttonRestore" })
                {
                    Assert.True(Ui.Find<Control>(shownForm, name).Visible, name);
                }
            }
        }
    }
}
