/*
 * Backs a reference-phase calculation screen that shows status and warning text sent from
 * elsewhere through the shared MvvmLight messenger. The constructor sets the starting texts and
 * subscribes to StatusMessage, and each message replaces both texts. Cancelling broadcasts a
 * cancellation message, then restores the starting texts.
 */
using System.Runtime.CompilerServices;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using HeadCalibrationTool.Messages;

namespace V5.HeadCalibrationTool.ViewModels
{
    public class CalculateReferencePhaseViewModel : ViewModelBase
    {
        private string _calculateRefPhaseInfoText;
        public RelayCommand CalculateRefPhaseCancelCommand { get; private set; }
        public string CalculateRefPhaseInfoText
        {
            get { return _calculateRefPhaseInfoText; }
            set
            {
                _calculateRefPhaseInfoText = value;
                // The literal name must match the property name, or bound views won't refresh.
                RaisePropertyChanged("CalculateRefPhaseInfoText");
            }
        }

        private string _calculateRefPhaseWarningText;
        public string CalculateRefPhaseWarningText
        {
            get { return _calculateRefPhaseWarningText; }
            set
            {
                _calculateRefPhaseWarningText = value;
                RaisePropertyChanged("CalculateRefPhaseWarningText");
            }
        }

        public CalculateReferencePhaseViewModel()
        {
            CalculateRefPhaseInfoText = "Initialising....";
            CalculateRefPhaseWarningText = "";

            // Every StatusMessage sent on the default messenger reaches this instance.
            Messenger.Default.Register<StatusMessage>(this, HandleStatusMessage);

            CalculateRefPhaseCancelCommand = new RelayCommand(CalculateRefPhaseCancel);
        }

        private void CalculateRefPhaseCancel()
        {
            // The cancellation is broadcast before the texts are reset.
            Messenger.Default.Send(new CalculateRefPhaseCancelledMessage(true));
            CalculateRefPhaseInfoText = "Initialising....";
            CalculateRefPhaseWarningText = "";
        }

        private void HandleStatusMessage(StatusMessage statusMessage)
        {
            CalculateRefPhaseInfoText = statusMessage.Status;
            // The warning is replaced too, so a message with an empty warning clears the earlier
            // one.
            CalculateRefPhaseWarningText = statusMessage.Warning;
        }
    }
}
