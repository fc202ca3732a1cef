/*
 * Per-server handle that loads or saves settings, reports whether a record is installed, and
 * exposes untyped configuration and display info.
 */
namespace PELDEBEX.ServerCluster.Server.Config
{
  public interface IServerConfigDB
  {
    void LoadConfig();

    void SaveConfig();

    void SaveConfig(IServerConfiguration configuration);

    bool Installed { get; }

    IConfigurationItem ConfigurationItem { get; }

    IServerConfiguration ConfigBase { get; }
  }
}
