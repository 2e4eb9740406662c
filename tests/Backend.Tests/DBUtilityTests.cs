using System;
using System.Data.SqlClient;
using DBUtility.PhoneInterface;
using DBUtility.WEBEditionName;
using Xunit;

namespace Backend.Tests
{
    /// <summary>
    /// The phone jobs (1-17) reach the account set's data through the edition that BasePhoneInterface's factory
    /// creates from the account set's EditionName; the web jobs (18-42) through WEBEditionNameFactory.
    /// </summary>
    public class EditionFactoryTests
    {
        [Theory]
        [InlineData("ERPV3IITop_98_3")]
        [InlineData("ERPA8Top_98_3")]
        [InlineData("ElnoRix_12_8")]
        public void The_phone_factory_creates_the_named_edition(string editionName)
        {
            BasePhoneInterface edition = BasePhoneInterface.GetPhoneInterface(editionName);

            Assert.Equal("DBUtility.PhoneInterface." + editionName, edition.GetType().FullName);
            Assert.Equal(editionName, edition.EditionName);
        }

        [Theory]
        [InlineData("ERPA8Top_98_3")]
        [InlineData("ElnoRix_12_8")]
        public void The_web_factory_creates_the_named_edition(string editionName)
        {
            Assert.Equal("DBUtility.WEBEditionName." + editionName, WEBEditionNameFactory.Create(editionName).GetType().FullName);
        }

        [Theory]
        [InlineData("NoSuchEdition")]        // no class of that name
        [InlineData("BasePhoneInterface")]   // the abstract base
        [InlineData("InterfaceFactory")]     // a class of the namespace that is no edition
        public void The_phone_factory_refuses_a_name_that_is_no_edition(string editionName)
        {
            Assert.Throws<ArgumentException>(() => BasePhoneInterface.GetPhoneInterface(editionName));
        }

        [Theory]
        [InlineData("NoSuchEdition")]
        [InlineData("BaseWEBEditionName")]
        [InlineData("")]
        public void The_web_factory_refuses_a_name_that_is_no_edition(string editionName)
        {
            Assert.Throws<ArgumentException>(() => WEBEditionNameFactory.Create(editionName));
        }

        [Fact]
        public void The_account_sets_edition_is_looked_up_on_the_configured_SQL_Server()
        {
            Exception error;
            Assert.True(SqlServerHost.Reached(() => PhoneInterfaceManger.getPhoneInterfaceVersion("ZT001"), out error));
            Assert.IsType<SqlException>(error);
        }
    }

    /// <summary>Job 19: the product's registration (its licence) is read on the configured SQL Server; none is had here.</summary>
    public class RegistrationTests
    {
        [Fact]
        public void Without_a_readable_registration_the_server_runs_as_the_free_edition()
        {
            Exception error;
            DBUtility.RalmevelProductVersion.ValidVersionRecord version = null;

            Assert.True(SqlServerHost.Reached(() => version = DBUtility.RalmevelProductVersion.GetValidVersion(), out error));
            Assert.Null(error);
            Assert.Null(version);
        }
    }
}
