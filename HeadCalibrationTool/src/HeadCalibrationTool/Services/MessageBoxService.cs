using System.Windows;

namespace HeadCalibrationTool.Services
{
    /// <summary>
    /// Shows message boxes on the main window.
    /// </summary>
    public class MessageBoxService : IMessageBoxService
    {
        public MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return MessageBox.Show(Application.Current.MainWindow, messageBoxText, caption, button, icon);
        }
    }
}
