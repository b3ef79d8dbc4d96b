namespace V5.HeadCalibrationTool.ViewModels
{
    /// <summary>
    /// A board parameter shown on the main window. Type holds a sample value whose type decides how
    /// it is read and written; FullName, when set, is used for reading instead of Group and Name.
    /// </summary>
    public class Parameter
    {
        public string FullName { get; set; }

        public string Group { get; set; }

        public string Name { get; set; }

        public string PropertyName { get; set; }

        public object Type { get; set; }

        public int DecimalPlaces { get; set; }

        public int ScalingFactor { get; set; }
    }
}
