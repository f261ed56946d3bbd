using WelleVia.Exceptions;
using WelleVia.Utils.Security;
using Xunit;

namespace GsgStudio.Tests.WelleVia
{
    public class SecurityManagerTests
    {
        [Fact]
        public void KeyIsRefusedAndExpiryFollowsRegistrationRequirement()
        {
            SecurityManager.SetRegistrationRequired(false);
            SecurityManager.Initialize();

            Assert.False(SecurityManager.Register("AB12CD34EF56GH78"));
            Assert.False(SecurityManager.IsRegistered());
            Assert.False(SecurityManager.IsExpired());
            SecurityManager.ThrowIfExpired();

            // Once registration is required, an unregistered program is expired.
            SecurityManager.SetRegistrationRequired(true);
            Assert.True(SecurityManager.IsExpired());
            var ex = Assert.ThrowsAny<BaseException>(() => SecurityManager.ThrowIfExpired());
            Assert.Contains("licence has expired", ex.Message);
            SecurityManager.SetRegistrationRequired(false);
        }
    }
}
