/*
 * Execute returns void, so a rule acts on the passed characteristic list using poNumber,
 * DataHubEntities and BallSizeQueryInterface.
 */
using BallSizeQueryLib;
using DataHubCommon.Model;
using System.Collections.Generic;

namespace DataHubQueryLib.Interfaces
{
    public interface IPostProcessingRule
    {
        void Execute(List<Characteristic> chars, string poNumber, DataHubEntities db, BallSizeQueryInterface ballSize);

        List<string> GetDependencies();
    }
}
