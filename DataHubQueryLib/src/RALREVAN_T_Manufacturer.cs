/*
 * Entity class for the RALREVAN_T_Manufacturer set of DataHubEntities, one object per row, with
 * the validity dates, deletion flag and timestamps all allowed to be empty.
 */
namespace DataHubQueryLib
{
    using System;
    
    public class RALREVAN_T_Manufacturer
    {
        public int MANU_Id { get; set; }
        public string MANU_PosNumber { get; set; }
        public string MANU_MAT_Number { get; set; }
        public string MANU_Number { get; set; }
        public string MANU_Name { get; set; }
        public string MANU_PartNumber { get; set; }
        public string MANU_HERSNumber { get; set; }
        public Nullable<System.DateTime> MANU_ValidFrom { get; set; }
        public Nullable<System.DateTime> MANU_ValidTo { get; set; }
        public string MANU_PartPlantNumber { get; set; }
        public string MANU_Status { get; set; }
        /// <summary>
        /// As a nullable bool the flag has three states: a query testing == true or == false skips
        /// rows where it is null.
        /// </summary>
        public Nullable<bool> MANU_DeletionIndicator { get; set; }
        public Nullable<System.DateTime> MANU_Modified { get; set; }
        public Nullable<System.DateTime> MANU_Created { get; set; }
        public string MANU_InternalMatNumber { get; set; }
    }
}
