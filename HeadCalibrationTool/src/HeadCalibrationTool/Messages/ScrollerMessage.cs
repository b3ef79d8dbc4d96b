namespace HeadCalibrationTool.Messages
{
    /// <summary>
    /// Asks the main window to move its scroll viewer.
    /// </summary>
    public class ScrollerMessage
    {
        public enum ScrollerEventType
        {
            ScrollToTop
        }

        public ScrollerMessage(ScrollerEventType eventType)
        {
            this.EventType = eventType;
        }

        public ScrollerEventType EventType { get; private set; }
    }
}
