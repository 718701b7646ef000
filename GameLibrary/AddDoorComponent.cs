/*
 * Data for a door behaviour attached to one entity at map start. It sets how far the door may open
 * relative to the entity's radius, which hints to draw, and whether the door becomes static. It
 * also names actions to run on open and on close. Both action names go through template expansion
 * and merge after the base class fields.
 */
using System;
using GameLibrary.MapDataInternal;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary {
  public class AddDoorComponent : ActionData, IItemId {
    public AddDoorComponent() {
      Name = "DoorComponent";
      RunOnMapStart = true;
    }

    /// <summary>
    /// Example: for an entity of radius 2 and a value of 1.5, the maximum offset is 3.
    /// </summary>
    [Description(Text = "Max offset distance = TargetEntity.Raidus * value")]
    public float OpenDistanceScale = 1;

    [Description(Text = "Target Entity Id")]
    [ReferenceTo(ReferenceKeyType = typeof(EntityData))]
    public int ItemId { get; set; }

    [Description(Text = "Draw door placeholder")]
    public bool IsDrawHint = true;

    [ContentSerializer(Optional = true)]
    [Description(Text = "Draw animated arrow hint")]
    public bool IsDrawArrowHint;

    [Description(Text = "Make door static after open. Used when we want to be able to open door physically (drag or push etc). Not only with action. This attribute is not needed if IsStatic = true")]
    public bool IsFixOnOpen = true;

    [Description(Text = "Execute Action when door opens")]
    [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
    public string ActionOnOpen;

    [ContentSerializer(Optional = true)]
    [Description(Text = "Execute Action when door closes")]
    [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
    public string ActionOnClose;

    [ContentSerializer(Optional = true)]
    [Description(Text = "Make door static in opened and closed states")]
    public bool IsStatic;

    /// <summary>
    /// ActionOnClose is optional, so it is null when the content omits it, and it is passed to
    /// removeTemplateFunc either way.
    /// </summary>
    public override void ExpandTemplates(Func<string, string> removeTemplateFunc) {
      base.ExpandTemplates(removeTemplateFunc);

      ActionOnOpen    = removeTemplateFunc(ActionOnOpen);
      ActionOnClose   = removeTemplateFunc(ActionOnClose);
    }

    /// <summary>
    /// Both action names go through merge.Apply in the same order as in the expansion above.
    /// </summary>
    public override void ApplySpecificMergeOffset(MergeInfo merge) {
      base.ApplySpecificMergeOffset(merge);

      ActionOnOpen    = merge.Apply(ActionOnOpen);
      ActionOnClose   = merge.Apply(ActionOnClose);
    }
  }
}
