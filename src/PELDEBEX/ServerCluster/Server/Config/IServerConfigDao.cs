namespace PELDEBEX.ServerCluster.Server.Config
{
  /// <summary>
  /// The settings store, handed in by the library's caller.
  /// </summary>
  public interface IServerConfigDao
  {
    /// <summary>
    /// Returns null where no record is stored for the server type.
    /// </summary>
    ServerConfig Read(ServerType serverType);

    void SaveOrUpdate(ServerConfig serverConfig);
  }
}
