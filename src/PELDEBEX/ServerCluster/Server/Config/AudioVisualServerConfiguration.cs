using System.Xml.Serialization;

namespace PELDEBEX.ServerCluster.Server.Config
{
  /// <summary>
  /// A new one holds the defaults, and its ServerIps are the expected IP layout.
  /// </summary>
  public class AudioVisualServerConfiguration : ServerConfiguration, IAudioVisualServerConfiguration
  {
    public AudioVisualServerConfiguration()
    {
      this.TcpPort = 9001;
      this.CurrentCountryCode = "DEFAULT";
      this.ServerIps = new ServerIp[] { new ServerIp { ServerType = ServerType.AudioRecordingSystem }, new ServerIp { ServerType = ServerType.ApplicationServer } };
    }

    /// <summary>
    /// Kept in the messaging settings, not in the XML.
    /// </summary>
    [XmlIgnore]
    public string CurrentCountryCode { get; set; }
  }
}
