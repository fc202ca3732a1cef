/*
 * Summary row for a listed server, joining stored record fields with configured ports and a
 * display name.
 */
using System;

namespace PELDEBEX.ServerCluster.Server
{
  public interface IServerShort
  {
    Guid ServerId { get; }

    ServerType ServerType { get; }

    string HostName { get; }

    int TcpPort { get; }

    int HttpPort { get; }

    string ServerTypeFriendlyName { get; }
  }
}
