using DataHubCommon.Model;
using System.Collections.Generic;

namespace DataHubCommon
{
    /// <summary>
    /// What the ball-size lookup needs of the DataHub.
    /// </summary>
    public interface IDataHubQueryInterface
    {
        /// <summary>
        /// The characteristics defined against the production order, with no processing applied.
        /// </summary>
        List<Characteristic> GetProductionOrderCharacteristicsRaw(string poNumber);
    }
}
