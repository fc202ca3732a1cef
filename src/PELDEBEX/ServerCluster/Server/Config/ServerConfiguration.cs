/*
 * Settable base that the application and audio-visual configurations extend.
 */
namespace PELDEBEX.ServerCluster.Server.Config
{
  public class ServerConfiguration : IServerConfiguration
  {
    public ServerIp[] ServerIps { get; set; }

    public int TcpPort { get; set; }
  }
}
