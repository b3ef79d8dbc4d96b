using System.Windows;

namespace HeadCalibrationTool.Messages
{
    /// <summary>
    /// Asks the main window to show a message box.
    /// </summary>
    public class ShowWindowMessage
    {
        public string MessageBoxText { get; set; }

        public string Caption { get; set; }

        public MessageBoxButton Button { get; set; }

        public MessageBoxImage Icon { get; set; }
    }
}
