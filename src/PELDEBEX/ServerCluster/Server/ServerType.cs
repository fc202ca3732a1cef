/*
 * The two server kinds, written by member name in configuration XML.
 */
namespace PELDEBEX.ServerCluster.Server
{
  public enum ServerType
  {
    ApplicationServer,
    AudioRecordingSystem,
  }
}
