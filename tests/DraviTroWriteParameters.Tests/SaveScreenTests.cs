namespace DraviTroWriteParameters.Tests
{
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using ObveZo.Screens;
    using Xunit;

    public class SaveScreenTests
    {
        [Fact]
        public void SetDefaults_GivesTheProgramFolderAndATimestampedNameForTheNAD()
        {
            SaveScreen saveScreen = new SaveScreen { DeviceNAD = 21005 };

            saveScreen.SetDefaults();

            Assert.Equal(Application.StartupPath, saveScreen.FilePath);
            Assert.Matches(new Regex(@"^BAC_c21005_\d{8}_\d{6}$"), saveScreen.FileName);
        }
    }
}
