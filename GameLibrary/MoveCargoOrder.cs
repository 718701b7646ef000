/*
 * Data for two AI orders given to a player or car. MoveCargoOrder moves a cargo item to within R
 * of Position and can drop it at DropPosition. GrabCargoOrder grabs a cargo item and can run an
 * action on grab. Both derive from OrderAction, so both carry its removal condition. Cargo ids, a
 * non-zero drop position and the grab action go through merge.
 */
using GameLibrary.MapDataInternal;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary {
  public class MoveCargoOrder : OrderAction, IPosition, IRadius, IItemId {
    public MoveCargoOrder() {
      Name = "MoveCargoOrder";
      // R starts at 1 and is optional in content.
      R = 1;
    }

    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    public int   ItemId { get; set; }
    public Vector2 Position { get; set; }

    [ContentSerializer(Optional = true)]
    public float   R { get; set; }

    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    [ReferenceTo(ReferenceKeyType = typeof(EntityData))]
    public int CargoItemId { get; set; }

    [ContentSerializer(Optional = true)]
    [Description(Text = "Use 0 0 for auto finding drop position by Ai")]
    public Vector2 DropPosition = Vector2.Zero;

    public override void ApplySpecificMergeOffset(MergeInfo merge) {
      base.ApplySpecificMergeOffset(merge);

      CargoItemId = merge.Apply(CargoItemId);

      // A zero DropPosition means the AI picks the drop point, so it is skipped and reaches the
      // runtime unchanged. For example, (0,0) stays (0,0), while (10,4) is passed to merge.Apply.
      if(DropPosition != Vector2.Zero) {
        DropPosition = merge.Apply(DropPosition);
      }
    }
  }

  public class GrabCargoOrder : OrderAction, IItemId {
    public GrabCargoOrder() {
      Name = "GrabCargoOrder";
    }

    #region IItemId
    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    public int ItemId { get; set; }
    #endregion

    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    [ReferenceTo(ReferenceKeyType = typeof(EntityData))]
    public int CargoItemId;


    [Description(Text="ActionOnBTTrigger")]
    [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
    [ContentSerializer(Optional = true)]
    public string ActionOnGrab;

    /// <summary>
    /// ActionOnGrab is optional and may be null; it still goes through removeTemplateFunc after the
    /// base fields.
    /// </summary>
    public override void ExpandTemplates(System.Func<string, string> removeTemplateFunc) {
      base.ExpandTemplates(removeTemplateFunc);

      ActionOnGrab = removeTemplateFunc(ActionOnGrab);
    }

    /// <summary>
    /// The grab action and the cargo id are merged independently after the base fields.
    /// </summary>
    public override void ApplySpecificMergeOffset(MergeInfo merge) {
      base.ApplySpecificMergeOffset(merge);

      ActionOnGrab = merge.Apply(ActionOnGrab);
      CargoItemId  = merge.Apply(CargoItemId);
    }
  }
}
