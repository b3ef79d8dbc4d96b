using System;
using System.Windows;
using CommonServiceLocator;
using GalaSoft.MvvmLight.Messaging;
using HeadCalibrationTool.Messages;
using HeadCalibrationTool.Services;
using HeadCalibrationTool.Views;

namespace HeadCalibrationTool
{
    /// <summary>
    /// The main window: starts the board auto-connect when loaded, stops it when closing, and
    /// shows the message boxes and windows the view models ask for.
    /// </summary>
    public partial class MainWindow : Window
    {
        private AlarmsInfo alarmsInfo;

        private SelectServerWindow selectServerWindow;

        public MainWindow()
        {
            // Registered before InitializeComponent, because the main view model it creates may
            // already ask for the server selection window.
            Messenger.Default.Register<NotificationMessage>(this, m => this.Dispatcher.Invoke(() => this.HandleNotification(m)));
            Messenger.Default.Register<ShowWindowMessage>(this, this.HandleShowWindowMessage);
            Messenger.Default.Register<SetFocusMessage>(this, m => this.Dispatcher.BeginInvoke(new Action(() => this.ProductionOrderTextBox.Focus())));
            Messenger.Default.Register<ScrollerMessage>(this, m => this.Dispatcher.BeginInvoke(new Action(() => this.Scroller.ScrollToTop())));

            this.InitializeComponent();

            this.Loaded += (s, e) => Messenger.Default.Send(new NotificationMessage("StartAutoConnect"));
            this.Closing += (s, e) => Messenger.Default.Send(new NotificationMessage("ExitApplication"));
        }

        private void HandleShowWindowMessage(ShowWindowMessage message)
        {
            this.Dispatcher.Invoke(() => ServiceLocator.Current.GetInstance<IMessageBoxService>().Show(message.MessageBoxText, message.Caption, message.Button, message.Icon));
        }

        private void HandleNotification(NotificationMessage message)
        {
            switch (message.Notification)
            {
                case "AlarmsInfoStart":
                    if (this.alarmsInfo == null)
                    {
                        this.alarmsInfo = this.Open(new AlarmsInfo());
                        this.alarmsInfo.Closed += (s, e) => this.alarmsInfo = null;
                    }

                    Messenger.Default.Send(new NotificationMessage(this, message.Target, "AlarmsInfoList"));
                    break;
                case "AlarmsInfoExit":
                    this.alarmsInfo?.Close();
                    break;
                case MessageIds.SelectServerWindowShowMessage:
                    if (this.selectServerWindow == null)
                    {
                        this.selectServerWindow = this.Open(new SelectServerWindow());
                        this.selectServerWindow.Closed += (s, e) => this.selectServerWindow = null;
                    }

                    break;
                case MessageIds.SelectServerWindowExitMessage:
                    this.selectServerWindow?.Close();
                    break;
            }
        }

        /// <summary>
        /// Shows the window over this one, or on its own while this one is not shown yet.
        /// </summary>
        private T Open<T>(T window) where T : Window
        {
            if (this.IsLoaded)
            {
                window.Owner = this;
            }

            window.Show();
            return window;
        }
    }
}
