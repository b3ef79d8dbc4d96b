using System.Windows;

namespace HeadCalibrationTool
{
    /// <summary>
    /// The Head Calibration Tool; App.xaml holds the view-model locator and starts MainWindow.
    /// </summary>
    public partial class App : Application
    {
    }
}
