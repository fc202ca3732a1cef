/*
 * Runs the library end to end on in-memory stubs. It prints how many servers are installed, then
 * saves an application server with HttpPort 8443 and an audio-visual server with country code
 * "DE". Finally it prints each listed server and the country code.
 */
using System;
using PELDEBEX.ServerCluster.Server;
using PELDEBEX.ServerCluster.Server.Config;
using Stubs;

ConfigurationManager manager = new ConfigurationManager(new InMemoryServerConfigDao(), new InMemorySMSSettingService());
Console.WriteLine("Installed servers: " + manager.GetAllServers().Length);

ApplicationServerConfiguration applicationServer = new ApplicationServerConfiguration();
applicationServer.HttpPort = 8443;
manager.ApplicationServerDB.SaveConfig(applicationServer);
AudioVisualServerConfiguration audioVisualServer = new AudioVisualServerConfiguration();
audioVisualServer.CurrentCountryCode = "DE";
manager.AudioVisualServerDB.SaveConfig(audioVisualServer);

// Drops the cached objects, so what follows is read back from the store.
manager.Clean();
foreach (IServerShort server in manager.GetAllServers())
  Console.WriteLine(server.ServerTypeFriendlyName + ": TCP " + server.TcpPort + ", HTTP " + server.HttpPort + ", id " + server.ServerId);
// CurrentCountryCode is marked XmlIgnore, so it is not part of the saved configuration XML.
Console.WriteLine("Country code: " + manager.AudioVisualServerDB.Config.CurrentCountryCode);
