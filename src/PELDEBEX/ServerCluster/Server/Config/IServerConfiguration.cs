/*
 * Settings shared by every server type: the expected IP entries and the TCP port.
 */
namespace PELDEBEX.ServerCluster.Server.Config
{
  public interface IServerConfiguration
  {
    ServerIp[] ServerIps { get; }

    int TcpPort { get; }
  }
}
