/*
 * Display information for a server: a readable name for its type.
 */
namespace PELDEBEX.ServerCluster.Server.Config
{
  public interface IConfigurationItem
  {
    string ServerTypeFriendlyName { get; }
  }
}
