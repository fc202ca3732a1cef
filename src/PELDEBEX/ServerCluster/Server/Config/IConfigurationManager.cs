/*
 * Groups the per-server handles: typed access, lookup by ServerType, summary listings, and Clean,
 * called before stored settings are read again.
 */
namespace PELDEBEX.ServerCluster.Server.Config
{
  public interface IConfigurationManager
  {
    IApplicationServerDB ApplicationServerDB { get; }

    IAudioVisualServerDB AudioVisualServerDB { get; }

    IServerConfigDB[] GetAllServersConfig();

    IServerShort[] GetAllServers();

    IServerConfigDB GetServer(ServerType serverType);

    void Clean();
  }
}
