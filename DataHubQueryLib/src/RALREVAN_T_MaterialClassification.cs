/*
 * Links a material number to one characteristic of a class, with its name, description, value and
 * value description as strings, plus nullable modified and created timestamps.
 */
using System;

namespace DataHubQueryLib
{
    public partial class RALREVAN_T_MaterialClassification
    {
        public int MATCLA_Id { get; set; }
        public string MATCLA_MAT_Number { get; set; }
        public string MATCLA_Classname { get; set; }
        public string MATCLA_CharacteristicName { get; set; }
        public string MATCLA_CharacteristicDescription { get; set; }
        public string MATCLA_Value { get; set; }
        public string MATCLA_ValueDescription { get; set; }
        public Nullable<System.DateTime> MATCLA_Modified { get; set; }
        public Nullable<System.DateTime> MATCLA_Created { get; set; }
    }
}
