/*
 * Data for an order telling a player or car to move to Position. It carries OrderAction's removal
 * condition and adds no merge or template handling.
 */
using GameLibrary.MapDataInternal;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary {
  public class MoveOrder : OrderAction, IPosition, IItemId {
    public Vector2 Position { get; set; }

    public MoveOrder() {
      Name = "MoveOrder";
    }

    #region IItemId
    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    public int ItemId { get; set; }
    #endregion
  }
}
