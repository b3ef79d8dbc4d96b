using GalaSoft.MvvmLight.Messaging;

namespace HeadCalibrationTool.Messages
{
    /// <summary>
    /// Closes the calculate reference phase window.
    /// </summary>
    public class CalculateRefPhaseClosedWindowMessage : GenericMessage<bool>
    {
        public CalculateRefPhaseClosedWindowMessage(bool content) : base(content)
        {
        }
    }
}
