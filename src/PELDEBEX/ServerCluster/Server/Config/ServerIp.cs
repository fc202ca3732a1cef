/*
 * One expected IP entry: which server type it belongs to, and its address.
 */
namespace PELDEBEX.ServerCluster.Server.Config
{
  public class ServerIp
  {
    public ServerType ServerType { get; set; }

    public string IpAddress { get; set; }
  }
}
