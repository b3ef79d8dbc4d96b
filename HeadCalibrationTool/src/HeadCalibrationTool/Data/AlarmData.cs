namespace HeadCalibrationTool.Data
{
    /// <summary>
    /// One active board alarm, read from the "code|name|description" text of its alarms_dsp entry.
    /// </summary>
    public class AlarmData
    {
        public uint ErrorCode { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
    }
}
