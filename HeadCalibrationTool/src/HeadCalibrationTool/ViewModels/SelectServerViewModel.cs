using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using HeadCalibrationTool.Data;
using HeadCalibrationTool.Messages;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using HeadCalibrationTool.Properties;

namespace HeadCalibrationTool.ViewModels
{
    /// <summary>
    /// This class contains properties that the main View can data bind to.
    /// <para>
    /// Use the <strong>mvvminpc</strong> snippet to add bindable properties to this ViewModel.
    /// </para>
    /// <para>
    /// You can also use Blend to data bind with the tool's support.
    /// </para>
    /// <para>
    /// See http://www.galasoft.ch/mvvm
    /// </para>
    /// </summary>
    public class SelectServerViewModel : ViewModelBase
    {
        /// <summary>
        /// 功能: 字段编辑区域
        /// </summary> 
        #region block property
        public RelayCommand SaveCommand { get; private set; }
        public RelayCommand CancelCommand { get; private set; }

        
        private SupportedServer selectedItem;
        /// <summary>
        /// Currently selected item to bind on screen
        /// </summary>
        public SupportedServer SelectedItem
        {
            get { return selectedItem; }
            set
            {
                // SupportedServer does not override Equals, so this compares references. Current
                // returns an instance from All, which keeps the combobox match working.
                if (selectedItem != value)
                {
                    selectedItem = value;
                    RaisePropertyChanged("SelectedItem");
                    SaveCommand.RaiseCanExecuteChanged(); //so that apply button is enabled when an item is selected, and disabled otherwise. 
                }
            }
        }

        private IReadOnlyList<SupportedServer> servers;
        /// <summary>
        /// List of servers to bind to combobox on screen
        /// </summary>
        public IReadOnlyList<SupportedServer> Servers //Need it to be IReadOnlyList for binding
        {
            get { return servers; }
            private set
            {
                if (servers != value)
                {
                    servers = value;
                    RaisePropertyChanged("Servers");
                }
            }
        }

        #endregion: END property

  

        /// <summary>
        /// 功能: 类初始化, 如果希望初始化时触发,请在构造函数中进行
        /// </summary>  
        #region block ctor
        public SelectServerViewModel()
        {
            // Save is enabled only when a server is selected, so saving never writes a null ID
            // from this command.
            SaveCommand = new RelayCommand(() => { SaveAndExitDialog(); }, () => SelectedItem != null);
            CancelCommand = new RelayCommand(() => { ExitDialog(); });

            // The view model is shared, so data is loaded here once and reloaded on every show
            // message. This drops any pick left unsaved by Cancel.
            BindData();

            Messenger.Default.Register<NotificationMessage>(this, (message) =>
            {
                switch (message.Notification)
                {
                    case MessageIds.SelectServerWindowShowMessage:
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => {
                            BindData();
                        }));
                        break;
                    //处理其他情况的代码
                    default:
                        break;
                }
            });
        }
        #endregion：END ctor



        private void SaveAndExitDialog()
        {
            //persist currently selected item in Server settings
            Settings.Default.SelectedServerID = SelectedItem?.ID;
            // Save writes the user-scoped setting so the choice survives restarts. The assignment
            // above also makes CurrentSelectedServer raise Current.
            Settings.Default.Save();

            ExitDialog();
        }

        private void ExitDialog()
        {
            // Whoever handles this message closes the window. Cancel reaches here without touching
            // settings.
            Messenger.Default.Send(new NotificationMessage(MessageIds.SelectServerWindowExitMessage));
        }

        /// <summary>
        /// With no saved server, SelectedItem becomes null and Save stays disabled until the user
        /// picks one.
        /// </summary>
        private void BindData()
        {
            //Currently selected server
            SelectedItem = CurrentSelectedServer.Instance.Current;
            //List of available servers
            Servers = SupportedServer.All;
        }
    }
}
