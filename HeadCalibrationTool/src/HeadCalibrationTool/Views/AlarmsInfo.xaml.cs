/*
 * Code-behind for the alarms window: it loads its XAML and lets a left-button press anywhere drag
 * the window.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;


namespace HeadCalibrationTool.Views
{
    /// <summary>
    /// Interaction logic for AlarmsInfo.xaml
    /// </summary>
    public partial class AlarmsInfo 
    {
        public AlarmsInfo()
        {
            this.InitializeComponent();

            this.MouseDown += AlarmsInfo_MouseDown;
        }

        private void AlarmsInfo_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button to be down, so presses of other buttons are ignored.
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }
    }
}
