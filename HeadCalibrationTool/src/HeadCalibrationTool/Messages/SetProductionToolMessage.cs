namespace HeadCalibrationTool.Messages
{
    /// <summary>
    /// Shows the production order controls when the tool runs as a production tool.
    /// </summary>
    public class SetProductionToolMessage
    {
        public bool IsProductionTool { get; set; }
    }
}
