/*
 * Data for a save action tied to one player through ItemId, holding an optional name of an action
 * to run on respawn. That name goes through template expansion and merge offsetting after the base
 * class's own pass, so it stays in step with the map's actions.
 */
using GameLibrary.MapDataInternal;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary {
  /// <summary>
  /// Saves the game for a player, with an optional action to run on respawn.
  /// </summary>
  public class SaveAction : ActionData, IItemId {
    public SaveAction() {
      Name = "Save";
    }

    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    public int ItemId { get; set; }

    /// <summary>
    /// Optional in content, so ActionOnRespawn can stay null and is then passed as null to
    /// removeTemplateFunc and merge.Apply.
    /// </summary>
    [ContentSerializer(Optional = true)]
    [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
    public string ActionOnRespawn;

    public override void ExpandTemplates(System.Func<string, string> removeTemplateFunc) {
      base.ExpandTemplates(removeTemplateFunc);

      ActionOnRespawn = removeTemplateFunc(ActionOnRespawn);
    }

    public override void ApplySpecificMergeOffset(MergeInfo merge) {
      base.ApplySpecificMergeOffset(merge);

      // Shifted so the name still points at the merged action.
      ActionOnRespawn = merge.Apply(ActionOnRespawn);
    }
  }
}
