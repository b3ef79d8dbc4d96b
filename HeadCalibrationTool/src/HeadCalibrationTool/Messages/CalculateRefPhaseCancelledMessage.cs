using GalaSoft.MvvmLight.Messaging;

namespace HeadCalibrationTool.Messages
{
    /// <summary>
    /// Ends the reference phase calibration; true when the user cancelled it.
    /// </summary>
    public class CalculateRefPhaseCancelledMessage : GenericMessage<bool>
    {
        public CalculateRefPhaseCancelledMessage(bool content) : base(content)
        {
        }
    }
}
