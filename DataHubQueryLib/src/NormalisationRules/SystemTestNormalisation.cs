/*
 * Adds a SystemTestRequired entry after the system-type characteristics it finds: two matched by
 * exact name and three by name suffix. Each found entry goes in turn to
 * ApplyRelevantCharacteristic, which picks the Yes or No entry. InsertSystemTestCharacteristic
 * then moves that entry, so at most one of this rule's two entries remains. It is Yes after the
 * last processed type whose value isn't "N", or, if every found type is "N", No after the last
 * one.
 */
using DataHubCommon.Model;
using DataHubQueryLib;
using DataHubQueryLib.Interfaces;
using DataHubQueryLib.Model;
using System.Collections.Generic;
using System.Linq;

namespace DataHubQueryLib.NormalisationRules
{
    public class SystemTestNormalisation : INormalisationRule
    {
        /// <summary>
        /// The same two objects are reused on every call and inserted into every list this instance
        /// processes, which is how later calls find and move the earlier insertion.
        /// </summary>
        private Characteristic SystemTestCharYes = new Characteristic { Name = CharacteristicConstants.CharacteristicsID_SystemTestRequired, Description = "System Test Required", Value = "Y", ValueDescription = "Yes" };

        private Characteristic SystemTestCharNo = new Characteristic { Name = CharacteristicConstants.CharacteristicsID_SystemTestRequired, Description = "System Test Required", Value = "N", ValueDescription = "No" };

        public void Execute(List<Characteristic> chars, string poNumber)
        {
            #region DDTS-2407

            //Table Product
            Characteristic tabProduct = chars.Where(x => x.Name.ToUpper().Equals("SU_TABPRO_CT_TYPE_01")).FirstOrDefault();

            ApplyRelevantCharacteristic(chars, tabProduct);

            //Table Signal
            Characteristic tabSignal = chars.Where(x => x.Name.ToUpper().Equals("SU_TABSIG_CT_TYPE_01")).FirstOrDefault();

            ApplyRelevantCharacteristic(chars, tabSignal);

            #endregion DDTS-2407

            Characteristic convey = chars.Where(x => x.Name.ToUpper().EndsWith("_CONVY_01")).FirstOrDefault();

            ApplyRelevantCharacteristic(chars, convey);

            Characteristic pframe = chars.Where(x => x.Name.ToUpper().EndsWith("_PIPSYS_01")).FirstOrDefault();

            ApplyRelevantCharacteristic(chars, pframe);

            Characteristic gframe = chars.Where(x => x.Name.ToUpper().EndsWith("_GFSYS_01")).FirstOrDefault();

            ApplyRelevantCharacteristic(chars, gframe);
        }

        private void ApplyRelevantCharacteristic(List<Characteristic> chars, Characteristic systemType)
        {
            if (systemType != null)
            {
                // Any value other than exactly "N", including lowercase "n", counts as a system
                // type and selects Yes.
                if (systemType.Value != "N")
                {
                    //Has systemtype
                    //Insert system test char yes
                    this.InsertSystemTestCharacteristic(chars, systemType, this.SystemTestCharYes);
                }
                else
                {
                    //No systemtype
                    //Insert system test char no
                    this.InsertSystemTestCharacteristic(chars, systemType, this.SystemTestCharNo);
                }
            }
        }

        private void InsertSystemTestCharacteristic(List<Characteristic> chars, Characteristic systemType, Characteristic systemTestChar)
        {
            // No is removed first every time, so a Yes can replace it and a repeated No is moved
            // after the current type.
            if (chars.Contains(this.SystemTestCharNo))
            {
                chars.Remove(this.SystemTestCharNo);
            }

            if (chars.Contains(this.SystemTestCharYes) && systemTestChar == this.SystemTestCharYes)
            {
                chars.Remove(this.SystemTestCharYes);
            }

            // A Yes already placed outranks a No: with types A = "Y" then B = "N", the Yes stays
            // after A and nothing is added for B.
            if (chars.Contains(this.SystemTestCharYes) && systemTestChar == this.SystemTestCharNo)
            {
                return;
            }

            // systemType is found in chars, so the result is never -1 here.
            int insertingIndex = chars.IndexOf(systemType);

            chars.Insert(insertingIndex + 1, systemTestChar);
        }

        public List<string> GetDependencies()
        {
            return new List<string>();
        }
    }
}
