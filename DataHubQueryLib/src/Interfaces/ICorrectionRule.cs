using DataHubCommon.Model;
using System.Collections.Generic;

namespace DataHubQueryLib.Interfaces
{
    // Correction rules are related to checking and updating characteristic values
    public interface ICorrectionRule
    {
        /// <summary>
        /// Works on the list in place; nothing is returned, so every change has to be made to chars
        /// itself.
        /// </summary>
        void Execute(List<Characteristic> chars, string poNumber);

        /// <summary>
        /// Names of what this rule depends on, giving callers what they need to order rule
        /// execution.
        /// </summary>
        List<string> GetDependencies();
    }
}
