/*
 * Shows a message box and returns the button the user chose.
 */
using System.Windows;

namespace HeadCalibrationTool.Services
{
    public interface IMessageBoxService
    {
        MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon);
    }
}
