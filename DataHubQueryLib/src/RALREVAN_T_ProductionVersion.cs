/*
 * Holds one production version for a material, plant and alternative BOM, with a description and a
 * nullable validity window plus timestamps.
 */
using System;

namespace DataHubQueryLib
{
    public partial class RALREVAN_T_ProductionVersion
    {
        public int PVER_ID { get; set; }
        public string PVER_BOHE_Number { get; set; }
        public string PVER_BOHE_MaterialNumber { get; set; }
        public string PVER_BOHE_PlantNumber { get; set; }
        public string PVER_BOHE_AlternativeBOM { get; set; }
        public string PVER_Version { get; set; }
        public string PVER_Description { get; set; }
        /// <summary>
        /// ValidFrom and ValidTo are nullable, so either end of the window may be open.
        /// </summary>
        public Nullable<System.DateTime> PVER_ValidFrom { get; set; }
        public Nullable<System.DateTime> PVER_ValidTo { get; set; }
        public Nullable<System.DateTime> PVER_Modified { get; set; }
        public Nullable<System.DateTime> PVER_Created { get; set; }
    }
}
