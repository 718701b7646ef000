/*
 * Data for a button created at map start. It carries a key Id, position, optional path, scale and
 * direction, actions for press and release, subscriber ids and a button type. Its Sprite is worked
 * out from the type and from whether a release action exists, not stored. Both action names go
 * through template expansion and merge after the base fields.
 */
using System;
using GameLibrary.MapDataInternal;
using GameLibrary.CreateButtonInternal;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary {
  public class CreateButton : ActionData, IId, IPosition, IPath, ISpriteRead, IScale, IScaleRead, IDirection, IHaveSubscribers {
    public CreateButton() {
      // Starts at EntitiesIdConst.ActionDataInitial. This Id is the [Key] that
      // PressButtonOrder.ButtonId refers to.
      Id = EntitiesIdConst.ActionDataInitial;
      Scale = 1;
      RunOnMapStart = true;
      Name = "CreateButton";
    }

    #region IId
    [Key]
    public int Id { get; set; }
    #endregion

    #region IPosition

    public Vector2 Position { get; set; }

    #endregion

    #region IPath

    public Vector2[] Path { get; set; }
    #endregion

    #region ISprite

    /// <summary>
    /// LaserCollector is checked first and wins whatever ActionRelease holds. For any other type, a
    /// null or empty ActionRelease picks the no-release sprite, and anything else keeps
    /// "Entities\\Button". For example, a non-collector button with ActionRelease "Close" gets
    /// "Entities\\Button".
    /// </summary>
    public string Sprite {
      get {
        string res = "Entities\\Button";

        if(ButtonType == ButtonTypeType.LaserCollector) {
          res = "Entities\\LaserCollectorInactive";
        } else if(string.IsNullOrEmpty(ActionRelease)) {
          res = "Entities\\ButtonWithoutRelease";
        }

        return res;
      }
    }
    #endregion

    #region IScale
    public float Scale { get; set; }

    #endregion

    #region IDirection
    public float DirectionDeg { get; set; }
    #endregion

    [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
    public string ActionPress { get; set; }

    [ContentSerializer(Optional = true)]
    [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
    public string ActionRelease { get; set; }

    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    [ReferenceTo(ReferenceKeyType = typeof(EntityData))]
    [Description(Text = "Only for ButtonType.Button")]
    public int[] Subscribers { get; set; }

    [ContentSerializer(Optional = true)]
    public ButtonTypeType ButtonType { get; set; }

    /// <summary>
    /// Returns the base class text unchanged.
    /// </summary>
    public override string ToString() {
      return base.ToString();
    }

    public override void ExpandTemplates(Func<string, string> removeTemplateFunc) {
      base.ExpandTemplates(removeTemplateFunc);

      ActionPress = removeTemplateFunc(ActionPress);
      ActionRelease = removeTemplateFunc(ActionRelease);
    }

    /// <summary>
    /// Press and release action names go through merge.Apply after the base fields, in the same
    /// order as the expansion above.
    /// </summary>
    public override void ApplySpecificMergeOffset(MergeInfo merge) {
      base.ApplySpecificMergeOffset(merge);

      ActionPress = merge.Apply(ActionPress);
      ActionRelease = merge.Apply(ActionRelease);
    }
  }
}
