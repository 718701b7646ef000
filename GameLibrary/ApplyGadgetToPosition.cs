/*
 * Data for using a player's gadget at a point given by RelativePosition from a target entity,
 * player or car.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using GameLibrary.MapDataInternal;

namespace GameLibrary {
  public class ApplyGadgetToPosition : ActionData {
    public ApplyGadgetToPosition() {
      Name = "ApplyGadgetToPosition";
    }

    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    public int GadgetOwnerId;

    [ReferenceTo(ReferenceKeyType = typeof(EntityData))]
    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    public int TargetItemId;

    public Vector2 RelativePosition;

    /// <summary>
    /// Both item ids go through merge.Apply after the base fields. RelativePosition is not passed
    /// to merge.Apply here.
    /// </summary>
    public override void ApplySpecificMergeOffset(MergeInfo merge) {
      base.ApplySpecificMergeOffset(merge);

      GadgetOwnerId = merge.Apply(GadgetOwnerId);
      TargetItemId  = merge.Apply(TargetItemId);
    }
  }
}
