/*
 * Holds the state shared by each server's config object: the stored record, the parsed
 * configuration and an installed flag. LoadConfig reads the record for ServerKind, or builds an
 * empty one marked not installed, and subclasses then parse its XML. SaveConfig writes the
 * configuration back as XML and marks the server installed. The same object answers the short
 * server summary, taking its id and host from the record and its ports from the configuration.
 */
using System;
using PELDEBEX.ServerCluster.Server.Config;
using PELDEBEX.ServerCluster.Server;
using PELDEBEX.Utils.Common;

namespace ServerBaseClasses
{
  internal abstract class ServerConfigBase : IServerConfigDB, IServerShort
  {
    protected IServerConfiguration Configuration;
    protected bool IsInstalled;
    protected ServerConfig StoredConfig;
    protected IServerConfigDao configDao;
    protected IConfigurationItem configItem;
    protected ServerType ServerKind;

    public virtual void LoadConfig()
    {
      // The subclass constructor must set configDao and ServerKind first. A null result means
      // nothing is stored for this kind.
      this.StoredConfig = this.configDao.Read(this.ServerKind);
      if (this.StoredConfig == null)
      {
        this.NewServerConfig();
      }
      else
      {
        this.IsInstalled = true;
      }
      // Built in both branches, so ConfigurationItem is set after any load.
      this.configItem = new ConfigurationItem(this.StoredConfig);
    }

    public virtual void SaveConfig()
    {
      // Needs a prior LoadConfig so StoredConfig exists. A record created by NewServerConfig is
      // first persisted here, which is why the flag becomes true.
      this.StoredConfig.ConfigXml = XmlDataClass.ToXml(this.Configuration);
      this.configDao.SaveOrUpdate(this.StoredConfig);
      this.IsInstalled = true;
    }

    public void SaveConfig(IServerConfiguration configuration)
    {
      this.Configuration = configuration;
      this.SaveConfig();
    }

    public bool Installed
    {
      get
      {
        return this.IsInstalled;
      }
    }

    public IConfigurationItem ConfigurationItem
    {
      get
      {
        return this.configItem;
      }
    }

    public IServerConfiguration ConfigBase
    {
      get
      {
        return this.Configuration;
      }
    }

    private void NewServerConfig()
    {
      this.StoredConfig = new ServerConfig();
      this.StoredConfig.ServerType = this.ServerKind;
      // Subclasses test for this empty string to skip parsing and use defaults.
      this.StoredConfig.ConfigXml = string.Empty;
      this.IsInstalled = false;
    }

    Guid IServerShort.ServerId
    {
      get
      {
        return this.StoredConfig.Id;
      }
    }

    ServerType IServerShort.ServerType
    {
      get
      {
        return this.ServerKind;
      }
    }

    string IServerShort.HostName
    {
      get
      {
        return this.StoredConfig.HostName;
      }
    }

    int IServerShort.TcpPort
    {
      get
      {
        return this.Configuration.TcpPort;
      }
    }

    int IServerShort.HttpPort
    {
      get
      {
        return this.GetHttpPort();
      }
    }

    string IServerShort.ServerTypeFriendlyName
    {
      get
      {
        return this.configItem.ServerTypeFriendlyName;
      }
    }

    protected virtual int GetHttpPort()
    {
      // -1 marks a server with no HTTP port unless a subclass overrides this method.
      return -1;
    }

    protected void VerifyServerIps(ServerIp[] serverIps)
    {
      CompareServerIps(this.Configuration.ServerIps, serverIps);
    }

    private static void CompareServerIps(ServerIp[] current, ServerIp[] expected)
    {
      // For example, expected kinds [A, B] against current [A, B, C] fail on length, and current
      // [B, A] fails at index 0.
      if (current.Length != expected.Length)
        throw new ApplicationException("The server IP list does not match the expected layout.");
      for (int i = 0; i < expected.Length; i++)
      {
        if (expected[i].ServerType != current[i].ServerType)
          throw new ApplicationException("The server IP list does not match the expected layout.");
      }
    }
  }
}
