/*
 * Looks up ball size information for a production order. Each query builds a fresh
 * HeadDescription, fills it from the data hub given to the constructor, and passes it to
 * BallSizeUtility for either the V3/V4 or the V45 list. Construction initialises BallSizeUtility,
 * so it comes before any query.
 */
using BallSizeQueryLib.Model;
using DataHubCommon;
using System.Collections.Generic;

namespace BallSizeQueryLib
{
    // ---------------------------------------------------------------

    public class BallSizeQueryInterface
    {
        // ---------------------------------------------------------------
        private IDataHubQueryInterface dataHub;

        // ---------------------------------------------------------------
        public BallSizeQueryInterface(IDataHubQueryInterface dataHub)
        {
            this.dataHub = dataHub;
            // Runs on every construction, since the utility is static.
            BallSizeUtility.Initialise();
        }

        // ---------------------------------------------------------------

        public List<BallSizeInfo> GetV3V4Info(string productionOrderNumber)
        {
            // No head is kept between calls, so each query reads the order again through the data
            // hub.
            HeadDescription head = new HeadDescription();
            head.PopulateWithDataHub(productionOrderNumber, dataHub);

            return BallSizeUtility.GetV3V4Info(head);
        }
        //-----------------------------------------------------------------

        public List<BallSizeInfo> GetV45Info(string productionOrderNumber)
        {
            HeadDescription head = new HeadDescription();
            head.PopulateWithDataHub(productionOrderNumber, dataHub);

            // Only the utility method called here differs from GetV3V4Info.
            return BallSizeUtility.GetV45Info(head);
        }
      //-----------------------------------------------------------------

    }
}
