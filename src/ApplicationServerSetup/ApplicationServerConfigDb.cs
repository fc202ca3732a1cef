/*
 * Loads the application server's settings. The base class reads the stored record, and its XML is
 * parsed into an ApplicationServerConfiguration. Any failure falls back to defaults.
 * ConfigurationManager creates this object on first use, and it supplies its own HTTP port to the
 * server summary.
 */
using Microsoft.Extensions.Logging;
using ServerBaseClasses;
using System;
using System.Reflection;
using PELDEBEX.ServerCluster.Server.Config;
using PELDEBEX.ServerCluster.Server;
using PELDEBEX.Utils.Common;

[assembly: AssemblyVersion("3.90.0.0")]
[assembly: AssemblyTitle("Server.Config.Manager")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyProduct("Server.Config.Manager")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyFileVersion("3.90.0.0")]

namespace ApplicationServerSetup
{
  internal sealed class ApplicationServerConfigDb : ServerConfigBase, IApplicationServerDB, IServerConfigDB
  {
    private static readonly ILogger _log = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

    /// <summary>
    /// Both fields must be set before LoadConfig, because the base read looks up the stored record
    /// by ServerKind through configDao.
    /// </summary>
    public ApplicationServerConfigDb(IServerConfigDao serverConfigDao)
    {
      this.configDao = serverConfigDao;
      this.ServerKind = ServerType.ApplicationServer;
      this.LoadConfig();
    }

    public override void LoadConfig()
    {
      base.LoadConfig();
      // An empty string means the base class found no stored record, so defaults are used without
      // parsing.
      if (this.StoredConfig.ConfigXml == string.Empty)
      {
        this.Configuration = new ApplicationServerConfiguration();
      }
      else
      {
        try
        {
          this.Configuration = XmlDataClass.FromXml<ApplicationServerConfiguration>(this.StoredConfig.ConfigXml);
          // Compares the loaded ServerIps with the default list in count and in ServerType at each
          // index. A mismatch throws, which sends control to the catch below.
          this.VerifyServerIps(new ApplicationServerConfiguration().ServerIps);
        }
        catch (Exception ex)
        {
          _log.LogError(ex, "Error loading the application server configuration.");
          this.Configuration = new ApplicationServerConfiguration();
        }
      }
    }

    public IApplicationServerConfiguration Config
    {
      get
      {
        return (IApplicationServerConfiguration) this.Configuration;
      }
    }

    /// <summary>
    /// Replaces the base value of -1, so this server's summary reports the HTTP port from its
    /// configuration.
    /// </summary>
    protected override int GetHttpPort()
    {
      return this.Config.HttpPort;
    }
  }
}
