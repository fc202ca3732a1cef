using PELDEBEX.ServerCluster.Server;
using PELDEBEX.ServerCluster.Server.Config;
using Stubs;
using Xunit;

namespace Tests
{
  /// <summary>
  /// Drives the library as its caller does: a ConfigurationManager over the in-memory store and
  /// messaging settings, with records stored as the store would hold them.
  /// </summary>
  public class ConfigurationManagerTests
  {
    private readonly InMemoryServerConfigDao dao = new InMemoryServerConfigDao();
    private readonly InMemorySMSSettingService smsSettingService = new InMemorySMSSettingService();
    private readonly ConfigurationManager manager;

    public ConfigurationManagerTests()
    {
      this.manager = new ConfigurationManager(this.dao, this.smsSettingService);
    }

    [Fact]
    public void EmptyStoreGivesDefaultsAndListsNothing()
    {
      Assert.False(this.manager.ApplicationServerDB.Installed);
      Assert.False(this.manager.AudioVisualServerDB.Installed);
      Assert.Equal(8080, this.manager.ApplicationServerDB.Config.HttpPort);
      Assert.Equal("DEFAULT", this.manager.AudioVisualServerDB.Config.CurrentCountryCode);
      Assert.Empty(this.manager.GetAllServers());
    }
  }
}
