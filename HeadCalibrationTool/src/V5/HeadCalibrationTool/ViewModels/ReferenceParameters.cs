namespace V5.HeadCalibrationTool.ViewModels
{
    /// <summary>
    /// A live measurement and the per-mode reference it is copied to, with the view-model property
    /// that shows it, if any.
    /// </summary>
    public class ReferenceParameters
    {
        public string ReadParam { get; set; }

        public string WriteParam { get; set; }

        public string PropertyName { get; set; }
    }
}
