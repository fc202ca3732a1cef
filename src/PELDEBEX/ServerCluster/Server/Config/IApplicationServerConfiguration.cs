/*
 * Read-only view of application server settings, adding HttpPort to the shared ones.
 */
namespace PELDEBEX.ServerCluster.Server.Config
{
  public interface IApplicationServerConfiguration : IServerConfiguration
  {
    int HttpPort { get; }
  }
}
