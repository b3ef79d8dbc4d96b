/*
 * Pairs a material number with a single string value, using the same property names as the
 * material classification record.
 */
namespace DataHubQueryLib
{
    public partial class RALREVAN_V_LO_MES_BUID
    {
        public string MATCLA_MAT_Number { get; set; }
        public string MATCLA_Value { get; set; }
    }
}
