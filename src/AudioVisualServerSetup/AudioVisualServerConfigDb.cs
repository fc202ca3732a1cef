/*
 * Loads and saves the audio-visual server's settings, combining the stored XML with a country code
 * kept by a separate SMS setting service. Loading parses the XML, sets the country code from the
 * service, checks the server IP layout, and falls back to defaults on any exception. Saving writes
 * the XML through the base class and then sends the country code back to the service.
 */
using Microsoft.Extensions.Logging;
using ServerBaseClasses;
using System;
using System.Reflection;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Server.Config;
using PELDEBEX.ServerCluster.Server;
using PELDEBEX.Utils.Common;

namespace AudioVisualServerSetup
{
  internal sealed class AudioVisualServerConfigDb : ServerConfigBase, IAudioVisualServerDB, IServerConfigDB
  {
    private static readonly ILogger _log = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
    private readonly ISMSSettingService _smsSettingService;

    public AudioVisualServerConfigDb(IServerConfigDao serverConfigDao, ISMSSettingService smsSettingService)
    {
      this._smsSettingService = smsSettingService;
      this.configDao = serverConfigDao;
      this.ServerKind = ServerType.AudioRecordingSystem;
      this.LoadConfig();
    }

    public override void LoadConfig()
    {
      base.LoadConfig();
      if (this.StoredConfig.ConfigXml == string.Empty)
      {
        this.Configuration = new AudioVisualServerConfiguration();
      }
      else
      {
        try
        {
          AudioVisualServerConfiguration configuration = XmlDataClass.FromXml<AudioVisualServerConfiguration>(this.StoredConfig.ConfigXml);
          // Blocks on the service call. A missing setting or a blank code gives the literal
          // "DEFAULT", so whatever country code the XML held is replaced.
          SMSSetting smsSetting = this._smsSettingService.Get().Result;
          configuration.CurrentCountryCode = !string.IsNullOrWhiteSpace(smsSetting?.CurrentCountryCode) ? smsSetting.CurrentCountryCode : "DEFAULT";
          this.Configuration = configuration;
          // A mismatch in count or in per-index ServerType against the default list throws, so the
          // parsed configuration is discarded in favour of defaults.
          this.VerifyServerIps(new AudioVisualServerConfiguration().ServerIps);
        }
        catch (Exception ex)
        {
          _log.LogError(ex, "Error loading the audio-visual server configuration.");
          this.Configuration = new AudioVisualServerConfiguration();
        }
      }
    }

    public override void SaveConfig()
    {
      base.SaveConfig();
      // Runs after the base save, so the XML is stored before the country code is sent to the
      // service.
      this._smsSettingService.SaveOrUpdate(new SMSSetting { CurrentCountryCode = this.Config.CurrentCountryCode });
    }

    public IAudioVisualServerConfiguration Config
    {
      get
      {
        return (IAudioVisualServerConfiguration) this.Configuration;
      }
    }
  }
}
