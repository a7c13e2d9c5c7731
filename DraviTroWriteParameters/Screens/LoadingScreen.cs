namespace DraviTroWriteParameters.Screens
{
    using System.Windows.Forms;

    /// <summary>
    /// Screen for the loading function.
    /// </summary>
    public partial class LoadingScreen : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LoadingScreen"/> class.
        /// </summary>
        public LoadingScreen()
        {
            // Has no logic of its own; the designer docks a logo image to fill the control.
            InitializeComponent();
        }
    }
}
