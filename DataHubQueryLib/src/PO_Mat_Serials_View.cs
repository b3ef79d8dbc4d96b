/*
 * Flat record of production order, customer, sales and purchase order, serial number and material
 * text fields. It has no behaviour, only settable properties, and is declared partial so other
 * declarations of the class can add members.
 */
using System;

namespace DataHubQueryLib
{
    public partial class PO_Mat_Serials_View
    {
        public string ProductionOrderNumber { get; set; }
        public string CustomerNumber { get; set; }
        public string CustomerName { get; set; }
        public string SmartConfigurationKey { get; set; }
        public string SalesOrderNumber { get; set; }
        public string PurchaseOrderNumber { get; set; }
        /// <summary>
        /// Both purchase order dates are nullable, so a row without a date holds null rather than a
        /// default DateTime.
        /// </summary>
        public Nullable<System.DateTime> PurchaseOrderCreatedDate { get; set; }
        public Nullable<System.DateTime> PurchaseOrderModifiedDate { get; set; }
        public string ProductionOrderText { get; set; }
        public string ProductionOrderLongText { get; set; }
        public string SerialNumber { get; set; }
        public string MaterialNumber { get; set; }
        public string MaterialTextEnglish { get; set; }
        public string MaterialTextGerman { get; set; }
        public string MaterialTextChinese { get; set; }
    }
}
