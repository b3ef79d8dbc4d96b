/*
 * Property bag for one material, with identifying number, plant and revision fields, texts in
 * three languages, price, weight, procurement and storage fields. It holds no logic. Free-text and
 * code values are strings, while amounts, prices and dates are nullable so that absent values stay
 * null.
 */
using System;

namespace DataHubQueryLib
{
    public partial class RALREVAN_T_Material
    {
        /// <summary>
        /// MAT_Id is a non-nullable int, so a new instance holds 0 until it is set.
        /// </summary>
        public int MAT_Id { get; set; }
        public string MAT_PlantNumber { get; set; }
        public string MAT_Number { get; set; }
        public string MAT_RevisionLevel { get; set; }
        public string MAT_ShortTextEN { get; set; }
        public string MAT_ShortTextDE { get; set; }
        public string MAT_ShortTextCN { get; set; }
        public string MAT_SmartConfKey { get; set; }
        public string MAT_Status { get; set; }
        public string MAT_Type { get; set; }
        public string MAT_ValuationClass { get; set; }
        public string MAT_ABC { get; set; }
        /// <summary>
        /// Scrap percent and standard price are nullable decimals; their unit and currency are kept
        /// apart as strings in MAT_PriceUnit and MAT_PriceCurrency.
        /// </summary>
        public Nullable<decimal> MAT_ScrapPercent { get; set; }
        public Nullable<decimal> MAT_PriceStandard { get; set; }
        public string MAT_PriceUnit { get; set; }
        public string MAT_PriceCurrency { get; set; }
        public string MAT_LabOffice { get; set; }
        public string MAT_ProcurementType { get; set; }
        public string MAT_GroupCode { get; set; }
        public string MAT_GroupCodeDesc { get; set; }
        public string MAT_PurchasingGroup { get; set; }
        public string MAT_StandardLeadTime { get; set; }
        public string MAT_SerialNumberProfile { get; set; }
        public string MAT_ProductHierarchy { get; set; }
        /// <summary>
        /// Modified and created timestamps are nullable and are not set by this class.
        /// </summary>
        public Nullable<System.DateTime> MAT_Modified { get; set; }
        public Nullable<System.DateTime> MAT_Created { get; set; }
        public string MAT_PlantSpecificMaterialStatus { get; set; }
        public string MAT_ProdStorLocation { get; set; }
        public string MAT_SpecialProcurementType { get; set; }
        public string MAT_BaseUom { get; set; }
        public string MAT_RevisionLevelFlag { get; set; }
        public string MAT_ChangeNumber { get; set; }
        public string MAT_SparePartFlag { get; set; }
        public string MAT_WMStorageBin { get; set; }
        public string MAT_PlantStorageBin { get; set; }
        public string MAT_StrategyGroup { get; set; }
        public string MAT_WeightUnit { get; set; }
        /// <summary>
        /// Gross and net weight carry no unit themselves; MAT_WeightUnit holds it as a string.
        /// </summary>
        public Nullable<decimal> MAT_WeightGross { get; set; }
        public Nullable<decimal> MAT_WeightNet { get; set; }
    }
}
