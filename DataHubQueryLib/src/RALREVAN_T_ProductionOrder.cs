/*
 * Property bag for one production order. It carries order, plant, material and customer
 * references, four pairs of nullable basic and planned start and finish dates, quantities, ship-to
 * address fields, sales and purchase order references, status flags, texts and two nullable
 * counts. It has no behaviour of its own.
 */
using System;

namespace DataHubQueryLib
{
    public partial class RALREVAN_T_ProductionOrder
    {
        /// <summary>
        /// PO_ID is a non-nullable int and is 0 on a new instance.
        /// </summary>
        public int PO_ID { get; set; }
        public string PO_OrderNumber { get; set; }
        public string PO_PlantNumber { get; set; }
        public string PO_OrderType { get; set; }
        public string PO_MaterialNumber { get; set; }
        public string PO_MaterialDescriptionEN { get; set; }
        public string PO_CustomerNumber { get; set; }
        public string PO_CustomerName { get; set; }
        public Nullable<System.DateTime> PO_BasicOrderStartDate { get; set; }
        public Nullable<System.DateTime> PO_BasicOrderFinishDate { get; set; }
        public Nullable<System.DateTime> PO_PlannedOrderStartDate { get; set; }
        public Nullable<System.DateTime> PO_PlannedOrderFinishDate { get; set; }
        /// <summary>
        /// Quantity and delivery quantity are nullable decimals, and the quantity unit is held
        /// separately in PO_QuantityUnit.
        /// </summary>
        public Nullable<decimal> PO_Quantity { get; set; }
        public string PO_QuantityUnit { get; set; }
        public string PO_ProductionVersion { get; set; }
        public string PO_CountryCode { get; set; }
        public string PO_GeoCode { get; set; }
        public string PO_SmartConfigurationKey { get; set; }
        public string PO_Status { get; set; }
        public Nullable<decimal> PO_DeliveryQuantity { get; set; }
        public string PO_ShipToName { get; set; }
        public string PO_ShipToName2 { get; set; }
        public string PO_ShipToStreet { get; set; }
        public string PO_ShipToHouseNumber { get; set; }
        public string PO_ShipToPostalCode { get; set; }
        public string PO_ShipToCity { get; set; }
        public string PO_ShipToCountry { get; set; }
        public string PO_ProductionScheduler { get; set; }
        public string PO_SalesOrderNumber { get; set; }
        public string PO_SalesOrderItemNumber { get; set; }
        public string PO_PurchaseOrderNumber { get; set; }
        public string PO_OSPC_Generated { get; set; }
        /// <summary>
        /// Unlike the string PO_OSPC_Generated, this flag is a non-nullable bool, so an unset value
        /// reads as false rather than null.
        /// </summary>
        public bool PO_OSPC_Regenerate { get; set; }
        public string PO_MES_Status { get; set; }
        public Nullable<System.DateTime> PO_Modified { get; set; }
        public Nullable<System.DateTime> PO_Created { get; set; }
        public string PO_ProductionText { get; set; }
        public string PO_Longtext { get; set; }
        /// <summary>
        /// Item and configuration counts are nullable ints, so an order without counts holds null
        /// instead of 0.
        /// </summary>
        public Nullable<int> PO_BOMItemCount { get; set; }
        public Nullable<int> PO_POConfigurationCount { get; set; }
    }
}
