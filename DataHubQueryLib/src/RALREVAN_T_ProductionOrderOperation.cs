/*
 * Property bag for one production order operation, keyed by order number. It holds scheduling,
 * actual and latest dates, routing counters, operation texts and keys, quantities and times.
 * Nearly every date and numeric field is nullable, so a field the source leaves blank stays null.
 */
using System;

namespace DataHubQueryLib
{
    public partial class RALREVAN_T_ProductionOrderOperation
    {
        /// <summary>
        /// POO_ID is the only non-nullable number here and is 0 on a new instance.
        /// </summary>
        public int POO_ID { get; set; }
        public string POO_PO_OrderNumber { get; set; }
        public string POO_MRP_Controller { get; set; }
        public Nullable<System.DateTime> POO_ScheduledFinishTime { get; set; }
        public Nullable<System.DateTime> POO_ScheduledStartTime { get; set; }
        public Nullable<System.DateTime> POO_ActualStartDate { get; set; }
        public Nullable<System.DateTime> POO_ActualOrderFinishDate { get; set; }
        public Nullable<System.DateTime> POO_ActualFinishDate { get; set; }
        public Nullable<System.DateTime> POO_ActualReleaseDate { get; set; }
        /// <summary>
        /// Item number and the routing and operation counters are decimals, not ints, while
        /// sequence, group and counter are strings.
        /// </summary>
        public Nullable<decimal> POO_ItemNumber { get; set; }
        public string POO_StaorageLocation { get; set; }
        public Nullable<decimal> POO_OperationCount { get; set; }
        public Nullable<decimal> POO_RoutingNumberOperation { get; set; }
        public Nullable<decimal> POO_RoutingCounter { get; set; }
        public string POO_Sequence { get; set; }
        public string POO_TaskListNode { get; set; }
        public string POO_Group { get; set; }
        public string POO_Counter { get; set; }
        public string POO_OperationActivity { get; set; }
        public string POO_ControlKey { get; set; }
        public string POO_ObjectID { get; set; }
        public string POO_StandardTextKey { get; set; }
        public string POO_OperationShortText { get; set; }
        /// <summary>
        /// Base, standard, operation and confirmed quantities are nullable decimals with no unit
        /// field beside them.
        /// </summary>
        public Nullable<decimal> POO_BaseQuantity { get; set; }
        public Nullable<decimal> POO_StandardValue { get; set; }
        public Nullable<decimal> POO_OperationQuantity { get; set; }
        public Nullable<decimal> POO_ConfirmedYield { get; set; }
        /// <summary>
        /// Latest start and finish are each split into a date property and a time property, both
        /// typed as DateTime.
        /// </summary>
        public Nullable<System.DateTime> POO_LatestStartDate { get; set; }
        public Nullable<System.DateTime> POO_LatestStartTime { get; set; }
        public Nullable<System.DateTime> POO_LatestFinishDate { get; set; }
        public Nullable<System.DateTime> POO_LatestFinishTime { get; set; }
        public Nullable<System.DateTime> POO_OperationActualFinishDate { get; set; }
        public Nullable<System.DateTime> POO_OperationActualStartDate { get; set; }
        public Nullable<System.DateTime> POO_OperationActualStartTime { get; set; }
        /// <summary>
        /// Setup and processing times are nullable decimals with no unit stored alongside them.
        /// </summary>
        public Nullable<decimal> POO_SetupTime { get; set; }
        public Nullable<decimal> POO_ProcessingTime { get; set; }
        public Nullable<System.DateTime> POO_Modified { get; set; }
        public Nullable<System.DateTime> POO_Created { get; set; }
    }
}
