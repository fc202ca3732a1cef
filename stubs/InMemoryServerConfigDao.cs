// Stand-in for the settings store that the library's caller hands to ConfigurationManager: one
// record per server type, held in memory.
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Server;
using PELDEBEX.ServerCluster.Server.Config;

namespace Stubs
{
  public class InMemoryServerConfigDao : IServerConfigDao
  {
    private readonly Dictionary<ServerType, ServerConfig> _records = new Dictionary<ServerType, ServerConfig>();

    public ServerConfig Read(ServerType serverType)
    {
      return this._records.GetValueOrDefault(serverType);
    }

    public void SaveOrUpdate(ServerConfig serverConfig)
    {
      // As a database would, a record saved for the first time gets its Id here.
      if (serverConfig.Id == Guid.Empty)
        serverConfig.Id = Guid.NewGuid();
      this._records[serverConfig.ServerType] = serverConfig;
    }
  }
}
