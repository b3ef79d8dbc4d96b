namespace HeadCalibrationTool.Views
{
    /// <summary>
    /// Interaction logic for SelectServerWindow.xaml
    /// </summary>
    public partial class SelectServerWindow
    {
        /// <summary>
        /// Initializes a new instance of the SelectServerWindow class.
        /// </summary>
        public SelectServerWindow()
        {
            this.InitializeComponent();
            this.MouseDown += SelectServerWindow_MouseDown;
        }
        private void SelectServerWindow_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove needs the left button held down, so presses of other buttons do not start a
            // drag of the window.
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
            {
                DragMove();
            }
        }
    }
}
