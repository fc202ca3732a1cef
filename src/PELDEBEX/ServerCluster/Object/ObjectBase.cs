/*
 * Base for stored records, supplying an Id whose type TId picks.
 */
namespace PELDEBEX.ServerCluster.Object
{
  public abstract class ObjectBase<TId>
  {
    public TId Id { get; set; }
  }
}
