/*
 * Data for a branch on whether an item is alive. ItemId either names an entity, player or car
 * directly or names a variable holding its id, and one of two actions runs depending on the
 * result. Both action names go through template expansion and merge after the base fields.
 */
using GameLibrary.MapDataInternal;

namespace GameLibrary {
  public class CheckEntityAlive : ActionData, IItemIdOrVariable {
    public CheckEntityAlive() {
      Name = "CheckEntityAlive";
    }

    /// <summary>
    /// A string rather than the int ItemId used by most actions, so it can hold either a number or
    /// a variable name. FieldReference points it at the VariableName fields of actions.
    /// </summary>
    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    [Description(Text = "Entity id or variable which contains entity id")]
    [FieldReference(Path = "/XnaContent/Asset/Actions/Item/" + nameof(Variable.VariableName))]
    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    [ReferenceTo(ReferenceKeyType = typeof(EntityData))]
    public string ItemId { get; set; }

    [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
    public string ActionOnAlive;

    [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
    public string ActionOnNotAlive;

    /// <summary>
    /// For ItemId "5", ActionOnAlive "Go" and ActionOnNotAlive "Stop", the text is "5 alive: Go;
    /// else: Stop".
    /// </summary>
    public override string ToString() {
      return string.Format("{0} alive: {1}; else: {2}", ItemId, ActionOnAlive, ActionOnNotAlive);
    }

    public override void ExpandTemplates(System.Func<string, string> removeTemplateFunc) {
      base.ExpandTemplates(removeTemplateFunc);

      ActionOnAlive = removeTemplateFunc(ActionOnAlive);
      ActionOnNotAlive = removeTemplateFunc(ActionOnNotAlive);
    }

    public override void ApplySpecificMergeOffset(MergeInfo merge) {
      base.ApplySpecificMergeOffset(merge);

      ActionOnAlive = merge.Apply(ActionOnAlive);
      ActionOnNotAlive = merge.Apply(ActionOnNotAlive);
    }
  }
}
