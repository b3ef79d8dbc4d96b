namespace HeadCalibrationTool.Messages
{
    /// <summary>
    /// Progress of the reference phase calibration, shown in the calculate reference phase window.
    /// </summary>
    public class StatusMessage
    {
        public StatusMessage(string status, string warning)
        {
            this.Status = status;
            this.Warning = warning;
        }

        public string Status { get; private set; }

        public string Warning { get; private set; }
    }
}
