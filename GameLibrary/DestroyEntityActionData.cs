/*
 * Data for destroying one entity, player or car, named by ItemId; it holds no other setting.
 */
using GameLibrary.MapDataInternal;

namespace GameLibrary {
  public class DestroyEntityActionData : ActionData, IItemId {
    public DestroyEntityActionData() {
      Name = "DestroyEntity";
    }

    [ReferenceTo(ReferenceKeyType = typeof(EntityData))]
    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    public int ItemId { get; set; }
  }
}
