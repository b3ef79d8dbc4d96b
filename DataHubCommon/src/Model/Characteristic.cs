namespace DataHubCommon.Model
{
    /// <summary>
    /// One configuration characteristic of a production order: its name, what it is, its coded
    /// value and that value's text.
    /// </summary>
    public class Characteristic
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string Value { get; set; }

        public string ValueDescription { get; set; }
    }
}
