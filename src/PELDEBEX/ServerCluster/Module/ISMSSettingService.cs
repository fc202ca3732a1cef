using System.Threading.Tasks;

namespace PELDEBEX.ServerCluster.Module
{
  /// <summary>
  /// The messaging settings service, handed in by the library's caller.
  /// </summary>
  public interface ISMSSettingService
  {
    Task<SMSSetting> Get();

    Task SaveOrUpdate(SMSSetting setting);
  }
}
