/*
 * Data for locking an item's body along X, along Y or in rotation. For merging, the X and Y flags
 * are passed by reference to merge.ApplyRestrict, so that call can rewrite both together.
 * RestrictRotation is not passed.
 */
using GameLibrary.MapDataInternal;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary {

  public class SetBodyRestrictions : ActionData, IItemId {
    public SetBodyRestrictions() {
      Name = "SetBodyRestrictions";
    }

    [ReferenceTo(ReferenceKeyType = typeof(EntityData))]
    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    public int ItemId { get; set; }

    public bool RestrictX;
    public bool RestrictY;
    public bool RestrictRotation;

    public override void ApplySpecificMergeOffset(MergeInfo merge) {
      base.ApplySpecificMergeOffset(merge);

      merge.ApplyRestrict(ref RestrictX, ref RestrictY);
    }
  }
}
