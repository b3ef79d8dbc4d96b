/*
 * Loads one production order's characteristics and details from the DataHub server currently
 * selected in the app, then answers head-property getters from that cached load.
 * GetProductionDetails must be called first, and it clears both caches before anything else, so
 * after a failed call the getters return empty strings rather than values from an earlier order.
 * All the string getters except the serial number go through GetValue, which matches a
 * characteristic by its upper-cased name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataHubCommon.Model;
using DataHubQueryLib;
using DataHubQueryLib.Model;
using HeadCalibrationTool.Interfaces;

namespace HeadCalibrationTool.Services
{
    /// <summary>
    /// Reads a production order's head details from the DataHub server selected in the app. The
    /// getters answer for the order last loaded by GetProductionDetails.
    /// </summary>
    public class DataHubService : IDataHubService
    {
        /// <summary>
        /// Starts empty so that getters called before any load return empty strings instead of
        /// failing.
        /// </summary>
        private List<Characteristic> characteristics = new List<Characteristic>();

        /// <summary>
        /// Stays null until a load finds the order, and GetHeadSerialNumber then gives an empty
        /// string.
        /// </summary>
        private FullPODetails details;

        /// <summary>
        /// Returns true only when a server is selected, the order exists, both queries succeed and
        /// at least one characteristic comes back. On false, errorString holds the reason.
        /// </summary>
        public bool GetProductionDetails(string productionOrderNumber, ref string errorString)
        {
            // Reset first so that a failed load never leaves the previous order's values behind.
            this.characteristics = new List<Characteristic>();
            this.details = null;

            // Read once so that the null check and the connection use the same selected server.
            SupportedServer server = CurrentSelectedServer.Instance.Current;
            if (server == null)
            {
                errorString = "No DataHub server is selected";
                return false;
            }

            try
            {
                var dataHub = new DataHubQueryInterface(server.ServerName, server.DbName);
                if (!dataHub.DoesProductionOrderNumberExist(productionOrderNumber))
                {
                    errorString = "Production Order " + productionOrderNumber + " does not exist";
                    return false;
                }

                // Takes the processed characteristics, not the raw list the query interface also
                // offers.
                this.characteristics = dataHub.GetProductionOrderCharacteristicsProcessed(productionOrderNumber);
                this.details = dataHub.GetProductionOrderDetails(productionOrderNumber);
            }
            catch (Exception e)
            {
                // Server not reachable or a failed query. EF's own message only points at the
                // inner exception, so the innermost one is given.
                errorString = e.GetBaseException().Message;
                return false;
            }

            // An order that exists but has no characteristics counts as a failure, though details
            // stay loaded and the serial number can still be read.
            if (this.characteristics.Count == 0)
            {
                errorString = "Production Order " + productionOrderNumber + " has no characteristics";
                return false;
            }

            return true;
        }

        public string GetHeadSerialNumber()
        {
            // Gives an empty string when no order is loaded or the last load failed before the
            // details were read.
            return this.details?.SerialNumber ?? string.Empty;
        }

        public string GetApertureHeight()
        {
            return this.GetValue(CharacteristicConstants.CharacteristicsID_ApertureHeight);
        }

        public string GetApertureWidth()
        {
            return this.GetValue(CharacteristicConstants.CharacteristicsID_ApertureWidth);
        }

        public string GetZDimension()
        {
            return this.GetValue(CharacteristicConstants.CharacteristicsID_ZDimension);
        }

        public string GetHeadFrequency()
        {
            return this.GetValue(CharacteristicConstants.CharacteristicsID_FrequencyText);
        }

        public string GetCoilPitch()
        {
            return this.GetValue(CharacteristicConstants.CharacteristicsID_CoilPitch);
        }

        public string GetHeadType()
        {
            return this.GetValue(CharacteristicConstants.CharacteristicsID_HeadType);
        }

        public string GetConstruction()
        {
            return this.GetValue(CharacteristicConstants.CharacteristicsID_ConstructionType);
        }

        /// <summary>
        /// The value of the named characteristic, or an empty string when the order has none.
        /// </summary>
        private string GetValue(string name)
        {
            // Only the stored name is upper-cased, so the match ignores case only when the
            // constant itself is upper-case. With duplicate names, the first one in the list wins.
            Characteristic characteristic = this.characteristics.FirstOrDefault(x => x.Name.ToUpper().Equals(name));
            return characteristic?.Value ?? string.Empty;
        }
    }
}
