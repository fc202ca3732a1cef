// Stand-in for the messaging settings service that the library's caller hands to
// ConfigurationManager: holds the one SMSSetting in memory.
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;

namespace Stubs
{
  public class InMemorySMSSettingService : ISMSSettingService
  {
    private SMSSetting _setting;

    public Task<SMSSetting> Get()
    {
      return Task.FromResult(this._setting);
    }

    public Task SaveOrUpdate(SMSSetting setting)
    {
      this._setting = setting;
      return Task.CompletedTask;
    }
  }
}
