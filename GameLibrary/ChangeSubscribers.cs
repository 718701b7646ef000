/*
 * Data for adding a player, car or entity to the subscribers of a trigger, or removing it from
 * them. TriggerId is a byte reference to trigger data and goes through merge.Apply. ToString
 * writes the item, the operation and the trigger in that order.
 */
using GameLibrary.MapDataInternal;
using GameLibrary.ChangeSubscribersInternal;

namespace GameLibrary {
  public class ChangeSubscribers : ActionData, IItemId {
    public ChangeSubscribers() {
      Name = "ChangeSubscribers";
    }

    public override string ToString() {
      // An unlisted operation leaves op empty. For ItemId 7, Add and TriggerId 2, the text is "7
      // Add To 2".
      string op;
      switch(Operation) {
        case OperationType.Add:
          op = "Add To";
          break;
        case OperationType.Remove:
          op = "Reomve From";
          break;
        default:
          op = "";
          break;
      }

      return string.Format("{0} {1} {2}", ItemId, op, TriggerId);
    }

    /// <summary>
    /// In this override, only TriggerId is passed through merge.Apply, after the base fields.
    /// </summary>
    public override void ApplySpecificMergeOffset(MergeInfo merge) {
      base.ApplySpecificMergeOffset(merge);

      TriggerId = merge.Apply(TriggerId);
    }

    [ReferenceTo(ReferenceKeyType = typeof(TriggerData))]
    public byte TriggerId { get; set; }

    [ReferenceTo(ReferenceKeyType = typeof(EntityData))]
    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    public int ItemId { get; set; }
    public OperationType Operation;
  }
}
