/*
 * Generic base entity holding a nullable Id of key type TKey.
 */
namespace WinClient.Domain.Entities.Base.General;

public abstract class Entity<TKey>
{
    public TKey? Id { get; set; }
}
