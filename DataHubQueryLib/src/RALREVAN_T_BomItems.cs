/*
 * Entity class for the RALREVAN_T_BomItems set of DataHubEntities, one object per item row.
 */
namespace DataHubQueryLib
{
    using System;
    
    public class RALREVAN_T_BomItems
    {
        public int BOIT_ID { get; set; }
        /// <summary>
        /// These seven BOIT_BOHE_ properties mirror the Number, MaterialNumber, PlantNumber,
        /// AlternativeBOM, OrderNumber, SalesOrderNumber and SalesOrderItemNumber fields of
        /// RALREVAN_T_BomHeader. No navigation property joins the two classes, so linking an item
        /// to its header means matching these values in a query.
        /// </summary>
        public string BOIT_BOHE_Number { get; set; }
        public string BOIT_BOHE_MaterialNumber { get; set; }
        public string BOIT_BOHE_PlantNumber { get; set; }
        public string BOIT_BOHE_AlternativeBOM { get; set; }
        public string BOIT_BOHE_OrderNumber { get; set; }
        public string BOIT_BOHE_SalesOrderNumber { get; set; }
        public string BOIT_BOHE_SalesOrderItemNumber { get; set; }
        public string BOIT_Category { get; set; }
        public string BOIT_MaterialNumber { get; set; }
        public string BOIT_Position { get; set; }
        /// <summary>
        /// Quantity is the only non-nullable decimal here, so every row must supply it.
        /// </summary>
        public decimal BOIT_Quantity { get; set; }
        public string BOIT_Unit { get; set; }
        public string BOIT_SortString { get; set; }
        public string BOIT_ItemText1 { get; set; }
        public string BOIT_ItemText2 { get; set; }
        public Nullable<decimal> BOIT_ComponentScrap { get; set; }
        public Nullable<System.DateTime> BOIT_ValidFrom { get; set; }
        public Nullable<System.DateTime> BOIT_ValidTo { get; set; }
        public string BOIT_DocumentNumber { get; set; }
        public string BOIT_DocumentType { get; set; }
        public string BOIT_DocumentPart { get; set; }
        public string BOIT_DocumentVersion { get; set; }
        public Nullable<bool> BOIT_Phantom { get; set; }
        public Nullable<System.DateTime> BOIT_Modified { get; set; }
        public Nullable<System.DateTime> BOIT_Created { get; set; }
        public string BOIT_Hierarchy { get; set; }
    }
}
