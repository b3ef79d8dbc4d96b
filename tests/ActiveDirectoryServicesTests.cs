/*
 * Checks that validating credentials against an unreachable domain returns false and reports text
 * through the static Debug event. The handler is removed in finally so the static event does not
 * keep it for later tests.
 */
using System;
using V5.Common.Libraries;
using Xunit;

namespace Backend.Tests
{
    public class ActiveDirectoryServicesTests
    {
        [Fact]
        public void UnreachableDomainGivesFalseAndReportsTheFailure()
        {
            string reported = null;
            EventHandler<string> handler = (sender, text) => reported = text;
            ActiveDirectoryServices.Debug += handler;
            try
            {
                Assert.False(ActiveDirectoryServices.ValidateUsernameAndPassword("user", "password"));
                Assert.NotNull(reported);
            }
            finally
            {
                ActiveDirectoryServices.Debug -= handler;
            }
        }
    }
}
