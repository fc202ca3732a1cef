/*
 * xUnit constructs the class once per test, so each test starts with an empty store, no messaging
 * setting and a fresh manager. Store writes records straight into the in-memory store, bypassing
 * the manager, and Xml builds their configuration XML with a chosen ServerIp layout. The tests
 * check defaults, values read from XML, the country code, saving, listing order, lookup by type,
 * caching until Clean, and fallback to defaults for bad XML or a mismatched IP layout.
 */
using PELDEBEX.ServerCluster.Module;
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
    /// <summary>
    /// IpAddress differs per entry, so a test can tell which entry was read; element names match
    /// ServerIp's properties and ServerType's member names.
    /// </summary>
    private const string ApplicationServerIp = "<ServerIp><ServerType>ApplicationServer</ServerType><IpAddress>127.0.0.1</IpAddress></ServerIp>";
    private const string AudioVisualServerIp = "<ServerIp><ServerType>AudioRecordingSystem</ServerType><IpAddress>127.0.0.2</IpAddress></ServerIp>";
    private readonly InMemoryServerConfigDao dao = new InMemoryServerConfigDao();
    private readonly InMemorySMSSettingService smsSettingService = new InMemorySMSSettingService();
    private readonly ConfigurationManager manager;

    public ConfigurationManagerTests()
    {
      // Built over the same store and messaging service the tests write to, so Store and
      // SaveOrUpdate calls reach what the manager reads.
      this.manager = new ConfigurationManager(this.dao, this.smsSettingService);
    }

    /// <summary>
    /// The application server's XML has TcpPort 9100 and HttpPort 8180, the audio-visual's TcpPort 9101.
    /// </summary>
    private static string Xml(ServerType serverType, string serverIps)
    {
      // Root element names match the configuration class names, XmlSerializer's default root; the
      // audio-visual XML has no HttpPort element because its class has none.
      return serverType == ServerType.ApplicationServer
        ? "<ApplicationServerConfiguration><ServerIps>" + serverIps + "</ServerIps><TcpPort>9100</TcpPort><HttpPort>8180</HttpPort></ApplicationServerConfiguration>"
        : "<AudioVisualServerConfiguration><ServerIps>" + serverIps + "</ServerIps><TcpPort>9101</TcpPort></AudioVisualServerConfiguration>";
    }

    private ServerConfig Store(ServerType serverType, string xml)
    {
      // Id stays Guid.Empty here, so the store assigns a new one; HostName becomes, for example,
      // "AudioRecordingSystem-host".
      ServerConfig record = new ServerConfig { ServerType = serverType, HostName = serverType + "-host", ConfigXml = xml };
      this.dao.SaveOrUpdate(record);
      return record;
    }

    private ServerConfig StoreApplicationServer()
    {
      // One ApplicationServer entry, matching ApplicationServerConfiguration's default layout.
      return this.Store(ServerType.ApplicationServer, Xml(ServerType.ApplicationServer, ApplicationServerIp));
    }

    private ServerConfig StoreAudioVisualServer()
    {
      // AudioRecordingSystem then ApplicationServer, the same order as
      // AudioVisualServerConfiguration's constructor.
      return this.Store(ServerType.AudioRecordingSystem, Xml(ServerType.AudioRecordingSystem, AudioVisualServerIp + ApplicationServerIp));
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

    [Fact]
    public void ReadsApplicationServerSettings()
    {
      this.StoreApplicationServer();
      IApplicationServerDB server = this.manager.ApplicationServerDB;
      Assert.True(server.Installed);
      // 9100 rather than the default 9000, so the value came from the stored XML.
      Assert.Equal(9100, server.Config.TcpPort);
      Assert.Equal(8180, server.Config.HttpPort);
      Assert.Equal("127.0.0.1", server.Config.ServerIps[0].IpAddress);
    }

    [Fact]
    public void ReadsAudioVisualSettingsWithCountryCodeFromMessagingSettings()
    {
      this.StoreAudioVisualServer();
      // No SMSSetting has been saved yet, so the stub returns null, and the expected code is still
      // the default.
      Assert.Equal("DEFAULT", this.manager.AudioVisualServerDB.Config.CurrentCountryCode);
      // A whitespace-only code is expected to leave the default in place too.
      this.smsSettingService.SaveOrUpdate(new SMSSetting { CurrentCountryCode = " " });
      // Clean comes first, because reads before it are expected to keep the earlier object, as
      // ReadsTheStoreAgainOnlyAfterClean checks.
      this.manager.Clean();
      Assert.Equal("DEFAULT", this.manager.AudioVisualServerDB.Config.CurrentCountryCode);
      this.smsSettingService.SaveOrUpdate(new SMSSetting { CurrentCountryCode = "FR" });
      this.manager.Clean();
      IAudioVisualServerDB server = this.manager.AudioVisualServerDB;
      Assert.Equal("FR", server.Config.CurrentCountryCode);
      Assert.Equal(9101, server.Config.TcpPort);
      // Index 1 is the ApplicationServer entry, appended second by StoreAudioVisualServer.
      Assert.Equal("127.0.0.1", server.Config.ServerIps[1].IpAddress);
    }

    [Fact]
    public void SaveWritesTheStoreAndTheCountryCodeToTheMessagingSettings()
    {
      // Initializers run after the constructor, so TcpPort keeps its default 9000 and HttpPort
      // becomes 8181.
      this.manager.ApplicationServerDB.SaveConfig(new ApplicationServerConfiguration { HttpPort = 8181 });
      this.manager.AudioVisualServerDB.SaveConfig(new AudioVisualServerConfiguration { TcpPort = 9102, CurrentCountryCode = "NL" });
      Assert.True(this.manager.ApplicationServerDB.Installed);
      Assert.True(this.manager.AudioVisualServerDB.Installed);
      Assert.Contains("<HttpPort>8181</HttpPort>", this.dao.Read(ServerType.ApplicationServer).ConfigXml);
      // CurrentCountryCode is marked XmlIgnore, so "NL" is expected only in the messaging
      // settings.
      Assert.DoesNotContain("NL", this.dao.Read(ServerType.AudioRecordingSystem).ConfigXml);
      this.manager.Clean();
      Assert.Equal(8181, this.manager.ApplicationServerDB.Config.HttpPort);
      Assert.Equal(9102, this.manager.AudioVisualServerDB.Config.TcpPort);
      // The stored XML lacks the code, so "NL" here must come back through the messaging settings.
      Assert.Equal("NL", this.manager.AudioVisualServerDB.Config.CurrentCountryCode);
    }

    [Fact]
    public void ListsOnlyInstalledServersApplicationServerFirst()
    {
      ServerConfig audioVisualRecord = this.StoreAudioVisualServer();
      // Only the audio-visual record exists, and Assert.Single returns that one entry.
      IServerShort audioVisual = Assert.Single(this.manager.GetAllServers());
      Assert.Equal(audioVisualRecord.Id, audioVisual.ServerId);
      Assert.Equal("AudioRecordingSystem-host", audioVisual.HostName);
      Assert.Equal(9101, audioVisual.TcpPort);
      // -1 is expected for a server whose configuration has no HttpPort.
      Assert.Equal(-1, audioVisual.HttpPort);
      Assert.Equal("Audio Recording System", audioVisual.ServerTypeFriendlyName);

      // Stored after the audio-visual record, yet expected first in the listing.
      this.StoreApplicationServer();
      this.manager.Clean();
      IServerShort[] servers = this.manager.GetAllServers();
      Assert.Equal(new[] { ServerType.ApplicationServer, ServerType.AudioRecordingSystem }, new[] { servers[0].ServerType, servers[1].ServerType });
      Assert.Equal(8180, servers[0].HttpPort);
      Assert.Equal("Application Server", servers[0].ServerTypeFriendlyName);
      // Expected to be the same two handle objects, in listing order.
      Assert.Equal(new IServerConfigDB[] { this.manager.ApplicationServerDB, this.manager.AudioVisualServerDB }, this.manager.GetAllServersConfig());
    }

    [Fact]
    public void GetServerGivesTheObjectOfEachTypeAndNullOutsideTheEnum()
    {
      Assert.Same(this.manager.ApplicationServerDB, this.manager.GetServer(ServerType.ApplicationServer));
      Assert.Same(this.manager.AudioVisualServerDB, this.manager.GetServer(ServerType.AudioRecordingSystem));
      // 99 lies outside ServerType's two members, whose values are 0 and 1.
      Assert.Null(this.manager.GetServer((ServerType) 99));
    }

    [Fact]
    public void ReadsTheStoreAgainOnlyAfterClean()
    {
      Assert.Empty(this.manager.GetAllServers());
      this.StoreApplicationServer();
      this.StoreAudioVisualServer();
      // Expected still empty, because records stored after the first read stay unseen until Clean.
      Assert.Empty(this.manager.GetAllServers());
      this.manager.Clean();
      Assert.Equal(2, this.manager.GetAllServers().Length);
    }

    [Fact]
    public void UnparsableXmlGivesDefaults()
    {
      // This is malformed XML, which XmlSerializer rejects with an exception; the handles are
      // expected to fall back to defaults instead.
      this.Store(ServerType.ApplicationServer, "<not xml");
      this.Store(ServerType.AudioRecordingSystem, "<not xml");
      Assert.Equal(8080, this.manager.ApplicationServerDB.Config.HttpPort);
      Assert.Equal(9001, this.manager.AudioVisualServerDB.Config.TcpPort);
    }

    [Theory]
    [InlineData(ServerType.ApplicationServer, ApplicationServerIp + AudioVisualServerIp, 9000)]
    [InlineData(ServerType.AudioRecordingSystem, ApplicationServerIp + AudioVisualServerIp, 9001)]
    public void ServerIpsOfAnotherLayoutGiveDefaults(ServerType serverType, string serverIps, int defaultTcpPort)
    {
      // The application server gets two entries instead of one, and the audio-visual pair comes in
      // reversed order. So 9100 or 9101 in the XML is expected to give way to the constructor
      // default, 9000 or 9001.
      this.Store(serverType, Xml(serverType, serverIps));
      Assert.Equal(defaultTcpPort, this.manager.GetServer(serverType).ConfigBase.TcpPort);
    }
  }
}
