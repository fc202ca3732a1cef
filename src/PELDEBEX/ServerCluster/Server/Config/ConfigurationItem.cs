/*
 * Derives a display name from a stored record's server type; any value other than
 * ApplicationServer, even one outside the enum, is named "Audio Recording System".
 */
namespace PELDEBEX.ServerCluster.Server.Config
{
  public class ConfigurationItem : IConfigurationItem
  {
    public ConfigurationItem(ServerConfig serverConfig)
    {
      this.ServerTypeFriendlyName = serverConfig.ServerType == ServerType.ApplicationServer ? "Application Server" : "Audio Recording System";
    }

    public string ServerTypeFriendlyName { get; }
  }
}
