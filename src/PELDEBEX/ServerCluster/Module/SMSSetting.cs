/*
 * Messaging settings record, read and saved whole through ISMSSettingService; holds a country
 * code.
 */
namespace PELDEBEX.ServerCluster.Module
{
  public class SMSSetting
  {
    public string CurrentCountryCode { get; set; }
  }
}
