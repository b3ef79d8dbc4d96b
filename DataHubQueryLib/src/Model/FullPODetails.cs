/*
 * Holds the details of one production order as settable properties: order, customer,
 * configuration, serial and material identifiers and texts, with no logic of its own.
 */
using System;

namespace DataHubQueryLib.Model
{
    public class FullPODetails
    {
        public string ProductionOrderNumber { get; set; }
        public string CustomerNumber { get; set; }
        public string CustomerName { get; set; }
        public string SmartConfigurationKey { get; set; }
        public string SalesOrderNumber { get; set; }
        public string PurchaseOrderNumber { get; set; }
        /// <summary>
        /// Nullable, so an order without a recorded purchase-order date holds null rather than a
        /// default DateTime.
        /// </summary>
        public DateTime? PurchaseOrderCreatedDate { get; set; }
        public DateTime? PurchaseOrderModifiedDate { get; set; }
        public string ProductionOrderText { get; set; }
        public string ProductionOrderLongText { get; set; }
        public string SerialNumber { get; set; }
        public string MaterialNumber { get; set; }
        public string MaterialTextEnglish { get; set; }
    }
}
