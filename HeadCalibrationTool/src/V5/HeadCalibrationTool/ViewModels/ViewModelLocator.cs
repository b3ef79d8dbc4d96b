using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;
using HeadCalibrationTool.Interfaces;
using HeadCalibrationTool.Services;
using HeadCalibrationTool.ViewModels;
using V5DSPDataWrapper;

namespace V5.HeadCalibrationTool.ViewModels
{
    /// <summary>
    /// This class contains static references to all the view models in the
    /// application and provides an entry point for the bindings.
    /// </summary>
    public class ViewModelLocator
    {

        /// <summary>
        /// 初始化        
        /// </summary> 
        #region block ctor
        /// <summary>
        /// Initializes a new instance of the ViewModelLocator class.
        /// </summary>
        public ViewModelLocator()
        {
            // The provider must be set before any GetInstance call, because every property below
            // resolves through ServiceLocator.Current.
            ServiceLocator.SetLocatorProvider(() => new SimpleIocServiceLocator());
            // SimpleIoc keeps one default instance per registered type, so each property below
            // returns the same view model on every read.
            SimpleIoc.Default.Register<DSPInterface, USBInterface>();
            SimpleIoc.Default.Register<IMessageBoxService, MessageBoxService>();
            SimpleIoc.Default.Register<DspViewModel>();
            SimpleIoc.Default.Register<CalculateReferencePhaseViewModel>();
            SimpleIoc.Default.Register<IDataHubService, DataHubService>();
            SimpleIoc.Default.Register<AlarmsInfoViewModel>();
            SimpleIoc.Default.Register<SelectServerViewModel>();


        }
        #endregion
        #region block notification
        /// <summary>
        /// Bindings read these properties, so every type resolved here must be registered in the
        /// constructor above or resolution fails.
        /// </summary>
        public DspViewModel Main => ServiceLocator.Current.GetInstance<DspViewModel>();

        public CalculateReferencePhaseViewModel CalculateReferencePhase => ServiceLocator.Current.GetInstance<CalculateReferencePhaseViewModel>();

        public AlarmsInfoViewModel AlarmsInfoViewModel => ServiceLocator.Current.GetInstance<AlarmsInfoViewModel>();
        public SelectServerViewModel SelectServerViewModel => ServiceLocator.Current.GetInstance<SelectServerViewModel>();

        #endregion：END notification
        public static void Cleanup()
        {
        }
    }
}
