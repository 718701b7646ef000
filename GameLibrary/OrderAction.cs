/*
 * Abstract base for AI order actions; it adds an optional OrderRemoveCondition that every subclass
 * inherits.
 */
using GameLibrary.MapDataInternal;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary {
  public abstract class OrderAction : ActionData {
    [ContentSerializer(Optional = true)]
    public OrderActionInternal.OrderType OrderRemoveCondition;
  }
}
