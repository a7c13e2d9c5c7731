namespace DraviTroWriteParameters.Tests
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;
    using DraviTroWriteParameters.Screens;
    using ObveZo.Screens;
    using Xunit;

    /// <summary>
    /// Types into the screens' boxes through the character messages that key presses send.
    /// </summary>
    public class TypingTests
    {
        private static void Type(UserControl screen, string boxName, string keys)
        {
            using (Form form = new Form())
            {
                form.Controls.Add(screen);
                form.Show();
                TextBox box = Ui.Find<TextBox>(screen, boxName);
                MethodInfo wndProc = typeof(TextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (char key in keys)
                {
                    // WM_CHAR
                    wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x0102, (IntPtr)key, IntPtr.Zero) });
                }
            }
        }

        [Fact]
        public void TheManualNADBox_SwallowsLetters_AndTakesDigitsAndBackspace()
        {
            AutodetectScreen autodetectScreen = new AutodetectScreen();

            Type(autodetectScreen, "textBoxManualNAD", "21a00\b5");

            Assert.Equal(2105, autodetectScreen.GetSelectedNADNumber());
        }

        [Fact]
        public void TheInputFileBox_TakesATypedPathWhole()
        {
            InputFileScreen inputFileScreen = new InputFileScreen();

            Type(inputFileScreen, "textBoxInputFilePath", "/tmp/variables.xml");

            Assert.Equal("/tmp/variables.xml", inputFileScreen.VariableInputFilePath);
        }
    }
}
