namespace HeadCalibrationTool.Messages
{
    /// <summary>
    /// Puts the focus back on the production order number box.
    /// </summary>
    public class SetFocusMessage
    {
    }
}
