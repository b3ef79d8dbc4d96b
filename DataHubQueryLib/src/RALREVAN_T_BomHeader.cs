/*
 * Entity class for the RALREVAN_T_BomHeader set of DataHubEntities, one object per header row,
 * filled by Entity Framework from the mapped columns. The nullable properties, the base quantity
 * and three dates, correspond to columns that may hold no value.
 */
namespace DataHubQueryLib
{
    using System;
    
    public class RALREVAN_T_BomHeader
    {
        public int BOHE_ID { get; set; }
        public string BOHE_Number { get; set; }
        public string BOHE_MaterialNumber { get; set; }
        public string BOHE_PlantNumber { get; set; }
        public string BOHE_AlternativeBOM { get; set; }
        public string BOHE_OrderNumber { get; set; }
        public string BOHE_SalesOrderNumber { get; set; }
        public string BOHE_SalesOrderItemNumber { get; set; }
        public string BOHE_Usage { get; set; }
        public string BOHE_Status { get; set; }
        public string BOHE_LabOffice { get; set; }
        public Nullable<decimal> BOHE_BaseQuantity { get; set; }
        public Nullable<System.DateTime> BOHE_ValidFrom { get; set; }
        public Nullable<System.DateTime> BOHE_Modified { get; set; }
        public Nullable<System.DateTime> BOHE_Created { get; set; }
    }
}
