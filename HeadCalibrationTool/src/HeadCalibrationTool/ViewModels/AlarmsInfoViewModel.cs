using System;
using System.Windows;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using V5.HeadCalibrationTool.ViewModels;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;


using HeadCalibrationTool.Data;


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
    public class AlarmsInfoViewModel : ViewModelBase
    {
        /// <summary>
        /// 功能: 字段编辑区域
        /// </summary> 
        #region block property

        public RelayCommand ExitCommand { get; private set; }
        public ObservableCollection<AlarmData> Alarms
        {
            get { return _alarms; }
            set
            {
                 _alarms = value;
                 RaisePropertyChanged("Alarms");
            }
        }

        #endregion: END property

        /// <summary>
        /// 字段
        /// </summary>
        #region block fields
        private ObservableCollection<AlarmData> _alarms = new ObservableCollection<AlarmData>();
        #endregion：END fields

        /// <summary>
        /// 功能: 类初始化, 如果希望初始化时触发,请在构造函数中进行
        /// </summary>  
        #region block ctor
        public AlarmsInfoViewModel()
        {
            ExitCommand = new RelayCommand(() => { ExitDialog(); });
            
            // Only "AlarmsInfoList" is acted on. Its Target must be a List<AlarmData>; otherwise
            // alarmList is null and the collection constructor below throws.
            Messenger.Default.Register<NotificationMessage>(this, (message) =>
            {
                switch (message.Notification)
                {
                    case "AlarmsInfoList":
                       
                        var alarmList = message.Target as List<AlarmData>;

                        // The bound collection is replaced on the UI thread, and the sender blocks
                        // until the swap finishes.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            if (Alarms != null)
                            {
                                Alarms.Clear();
                                // Setting Alarms to null raises a change before the new list is
                                // set, so the view gets two notifications per update.
                                Alarms = null;
                            }

                            // The collection copies the list's items, so later changes to the sent
                            // list do not reach the view.
                            Alarms = new ObservableCollection<AlarmData>(alarmList);
                        }));
                        break;
                    //处理其他情况的代码
                    default:
                        break;
                }
            });



            ////在设计模式下进行测试,仅设计模式设置为真
            if (IsInDesignMode || IsInDesignModeStatic)
            {
                // This sample data is used only in the designer and never appears at run time.
                Alarms = new ObservableCollection<AlarmData>()
                {
                     new AlarmData() { ErrorCode = 1234, Name="DSP Error" , Description="DSP Balance Warning"},
                     new AlarmData() { Description="DSP Balance Fault"},
                     new AlarmData() { Description="DSP Power Drive Fault"}
                };
            }
        }
        #endregion：END ctor

      
        //CloseWindow Method Function：The purpose of this method is to close window
        private void ExitDialog()
        {
            // The exit notification goes out first, then the list is emptied. Alarms stays null
            // until the next "AlarmsInfoList" message.
            Messenger.Default.Send(new NotificationMessage("AlarmsInfoExit"));
            if (Alarms != null)
            {
                Alarms.Clear();
                Alarms = null;
            }
        }

  
    }
}
