/*
 * Holds one characteristic of a production order, keyed by order number, with the same four fields
 * (name, description, value and value description) that a Characteristic carries.
 */
using System;

namespace DataHubQueryLib
{
    public partial class RALREVAN_T_ProductionOrderConfiguration
    {
        public int POC_Id { get; set; }
        public string POC_OrderNumber { get; set; }
        public string POC_CharacteristicName { get; set; }
        public string POC_CharacteristicDescription { get; set; }
        public string POC_Value { get; set; }
        public string POC_ValueDescription { get; set; }
        public Nullable<System.DateTime> POC_Modified { get; set; }
        public Nullable<System.DateTime> POC_Created { get; set; }
    }
}
