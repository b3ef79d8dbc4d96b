/*
 * Holds one serial number of a production order, with the same generated, regenerate and MES
 * status fields as the order itself and nullable timestamps.
 */
using System;

namespace DataHubQueryLib
{
    public partial class RALREVAN_T_ProductionOrderSerials
    {
        public int POSE_ID { get; set; }
        public string POSE_PO_OrderNumber { get; set; }
        public string POSE_SerialNumber { get; set; }
        public string POSE_OSPC_Generated { get; set; }
        public bool POSE_OSPC_Regenerate { get; set; }
        public string POSE_MES_Status { get; set; }
        public Nullable<System.DateTime> POSE_Modified { get; set; }
        public Nullable<System.DateTime> POSE_Created { get; set; }
    }
}
