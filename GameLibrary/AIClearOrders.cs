/*
 * Data for an action that clears the orders of one player or car, named by ItemId; it holds no
 * other settings.
 */
using GameLibrary.MapDataInternal;

namespace GameLibrary {
  public class AIClearOrders : ActionData, IItemId {
    public AIClearOrders() {
      Name = "AIClearOrders";
    }

    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    public int ItemId { get; set; }
  }
}
