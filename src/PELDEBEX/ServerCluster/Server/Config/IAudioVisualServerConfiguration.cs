/*
 * Read-only view of audio-visual server settings, adding the current country code.
 */
namespace PELDEBEX.ServerCluster.Server.Config
{
  public interface IAudioVisualServerConfiguration : IServerConfiguration
  {
    string CurrentCountryCode { get; }
  }
}
