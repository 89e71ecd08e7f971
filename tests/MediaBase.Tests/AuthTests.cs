using System.Net;
using MediaBase.Manager.Authentication;
using MediaBase.Properties;
using MediaBaseServers;
using Xunit;

namespace MediaBase.Tests
{
    public class AuthTests
    {
        [Fact]
        public void TheLicenceServerRefusesTheKey()
        {
            // The server listens on loopback and the setting below points the manager at it; the
            // key is expected to be refused there, which authenticate reports as Unknown.
            LicenceUpdateServer server = new LicenceUpdateServer(IPAddress.Loopback, "9.9.0.0", "http://127.0.0.1/setup.exe");
            server.Start();
            Settings.Default["LicenseServer"] = "127.0.0.1";
            try
            {
                Assert.Equal(AuthResult.Unknown, new AuthManager().authenticate("Jane Doe", "ABCD-1234-EFGH"));
            }
            finally
            {
                server.Stop();
                // Settings.Default is shared by every test in the process, so the server name is
                // put back even when the assertion fails.
                Settings.Default["LicenseServer"] = "license-server.example";
            }
        }

        [Fact]
        public void NoLicenceServerGivesNoResponse()
        {
            // The test relies on nothing listening at this loopback address, so authenticate gets
            // no answer at all.
            Settings.Default["LicenseServer"] = "127.0.0.2";
            try
            {
                Assert.Equal(AuthResult.NoResponse, new AuthManager().authenticate("Jane Doe", "ABCD-1234-EFGH"));
            }
            finally
            {
                Settings.Default["LicenseServer"] = "license-server.example";
            }
        }
    }
}
