/*
 * Handle for the audio-visual server's settings, exposing them through the typed Config view.
 */
namespace PELDEBEX.ServerCluster.Server.Config
{
  public interface IAudioVisualServerDB : IServerConfigDB
  {
    IAudioVisualServerConfiguration Config { get; }
  }
}
