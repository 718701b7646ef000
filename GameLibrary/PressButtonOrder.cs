/*
 * Data for an order telling a player or car to press a button made by a CreateButton action, named
 * by ButtonId.
 */
using GameLibrary.MapDataInternal;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary {
  public class PressButtonOrder : OrderAction, IItemId {
    public PressButtonOrder() {
      Name = "PressButtonOrder";
    }

    [ReferenceTo(ReferenceKeyType = typeof(CreateButton))]
    public int ButtonId { get; set; }

    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    public int ItemId { get; set; }

    /// <summary>
    /// ButtonId refers to a CreateButton key and goes through merge.Apply after the base fields.
    /// </summary>
    public override void ApplySpecificMergeOffset(MergeInfo merge) {
      base.ApplySpecificMergeOffset(merge);

      ButtonId = merge.Apply(ButtonId);
    }
  }
}
