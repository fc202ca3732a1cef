/*
 * Hands out one cached config object per server kind, creating each on first access, which is when
 * its stored record is read. Clean drops both caches, so the next access reloads from storage. The
 * list methods return only servers whose record exists, with the application server first.
 */
using ApplicationServerSetup;
using AudioVisualServerSetup;
using System.Collections;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Server.Config
{
  public class ConfigurationManager : IConfigurationManager
  {
    private readonly IServerConfigDao _serverConfigDao;
    private IApplicationServerDB _applicationServerDB;
    private IAudioVisualServerDB _audioVisualServerDB;
    private readonly ISMSSettingService _smsSettingService;

    public ConfigurationManager()
    {
    }

    public ConfigurationManager(IServerConfigDao serverConfigDao, ISMSSettingService smsSettingService)
    {
      this._serverConfigDao = serverConfigDao;
      this._smsSettingService = smsSettingService;
    }

    public IApplicationServerDB ApplicationServerDB
    {
      get
      {
        return this._applicationServerDB ?? (this._applicationServerDB = new ApplicationServerConfigDb(this._serverConfigDao));
      }
    }

    public IAudioVisualServerDB AudioVisualServerDB
    {
      get
      {
        return this._audioVisualServerDB ?? (this._audioVisualServerDB = new AudioVisualServerConfigDb(this._serverConfigDao, this._smsSettingService));
      }
    }

    public IServerConfigDB[] GetAllServersConfig()
    {
      // ToArray with an element type builds a typed array. The cast works because each stored
      // object implements both IServerConfigDB and IServerShort.
      return (IServerConfigDB[]) this.GetAllServersConfigList().ToArray(typeof (IServerConfigDB));
    }

    public IServerShort[] GetAllServers()
    {
      return (IServerShort[]) this.GetAllServersConfigList().ToArray(typeof (IServerShort));
    }

    public IServerConfigDB GetServer(ServerType serverType)
    {
      switch (serverType)
      {
        case ServerType.ApplicationServer:
          return this.ApplicationServerDB;
        case ServerType.AudioRecordingSystem:
          return this.AudioVisualServerDB;
        default:
          // No other kind has a config object here, so callers get null.
          return null;
      }
    }

    public void Clean()
    {
      // Dropping the cached objects means the next property access builds a new one and reads its
      // record again.
      this._applicationServerDB = null;
      this._audioVisualServerDB = null;
    }

    private ArrayList GetAllServersConfigList()
    {
      ArrayList servers = new ArrayList();
      // Reading the property forces creation, so the field added on the next line is already set,
      // even on the first call.
      if (this.ApplicationServerDB.Installed)
        servers.Add(this._applicationServerDB);
      if (this.AudioVisualServerDB.Installed)
        servers.Add(this._audioVisualServerDB);
      return servers;
    }
  }
}
