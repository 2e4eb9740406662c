using Xunit;
using ZenraRo.Command;

namespace Backend.Tests
{
    /// <summary>Job 46: the setup tool's account-set save (the WPF pages themselves don't run here).</summary>
    public class SetupToolTests
    {
        // Job 46: saving an account set first checks the registration, which no key passes here.
        [Fact]
        public void Saving_an_account_set_is_refused_without_registration()
        {
            Assert.Equal("软件未注册！", new WindowHelper().SaveAccountSet());
        }
    }
}
