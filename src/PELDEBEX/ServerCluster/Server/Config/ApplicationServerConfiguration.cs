namespace PELDEBEX.ServerCluster.Server.Config
{
  /// <summary>
  /// A new one holds the defaults, and its ServerIps are the expected IP layout.
  /// </summary>
  public class ApplicationServerConfiguration : ServerConfiguration, IApplicationServerConfiguration
  {
    public ApplicationServerConfiguration()
    {
      this.TcpPort = 9000;
      this.HttpPort = 8080;
      this.ServerIps = new ServerIp[] { new ServerIp { ServerType = ServerType.ApplicationServer } };
    }

    public int HttpPort { get; set; }
  }
}
