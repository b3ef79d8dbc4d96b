using DataHubCommon.Model;
using System.Collections.Generic;

namespace DataHubQueryLib.Interfaces
{
    // Normalisation rules are related to ensuring that characteristic values are normalised and checking compatbility
    public interface INormalisationRule
    {
        /// <summary>
        /// Updates chars in place for the given production order number; nothing is returned.
        /// </summary>
        void Execute(List<Characteristic> chars, string poNumber);

        /// <summary>
        /// Names of what this rule depends on, so rules can run in a suitable order.
        /// </summary>
        List<string> GetDependencies();
    }
}
