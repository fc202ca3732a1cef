/*
 * Handle for the application server's settings, exposing them through the typed Config view.
 */
namespace PELDEBEX.ServerCluster.Server.Config
{
  public interface IApplicationServerDB : IServerConfigDB
  {
    IApplicationServerConfiguration Config { get; }
  }
}
