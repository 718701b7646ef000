/*
 * Abstract base for actions that work on a named integer variable, shared by ChangeIntVariable and
 * CheckIntVariable. A new instance names its variable "Var", marks it global and leaves ItemId
 * optional. Merging passes VariableName through merge.Apply after the base fields, and those
 * subclasses call this before their own steps.
 */
using GameLibrary.MapDataInternal;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary {
  public abstract class Variable : ActionData, IItemId {
    public Variable() {
      VariableName = "Var";
      Global = true;
    }

    [FieldReference(Path="/XnaContent/Asset/Actions/Item/" + nameof(VariableName))]
    public string VariableName { get; set; }

    public bool Global { get; set; }

    [ContentSerializer(Optional = true)]
    [ReferenceTo(ReferenceKeyType = typeof(EntityData))]
    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    public int ItemId { get; set; }

    public override void ApplySpecificMergeOffset(MergeInfo merge) {
      base.ApplySpecificMergeOffset(merge);

      VariableName = merge.Apply(VariableName);
    }
  }
}
