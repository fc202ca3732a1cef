using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Server.Config
{
  /// <summary>
  /// One server's stored settings record; the configuration itself is kept as XML.
  /// </summary>
  public class ServerConfig : ObjectBase<Guid>
  {
    public ServerType ServerType { get; set; }

    public string HostName { get; set; }

    public string ConfigXml { get; set; }
  }
}
