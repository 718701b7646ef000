/*
 * Data for cloning a player, entity or car Count times inside a rectangle, optionally placed
 * relative to another item. A subclass places the clones along a path instead. The merge step
 * rewrites RelativeByItem and each entry of TargetIds. Color is fixed and never read from content.
 */
using GameLibrary.MapDataInternal;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary {
  public class CloneObject : ActionData, IArea, IColorRead, IItemId {
    public CloneObject() {
      Name = "CloneObjByArea";
    }

    public override string ToString() {
      return string.Format("CloneInArea:{0}", ItemId);
    }

    #region IArea
    public Rectangle Area { get; set; }
    #endregion

    #region IColor

    /// <summary>
    /// Excluded from serialization and read-only, so every instance reports red through IColorRead.
    /// </summary>
    [ContentSerializerIgnore]
    public Color Color {
      get {
        return Color.Red;
      }
    }
    #endregion

    /// <summary>
    /// Optional, so one clone is made when the content leaves it out.
    /// </summary>
    [ContentSerializer(Optional = true)]
    public int Count = 1;

    [ContentSerializer(Optional = true)]
    [Description(Text = "if True, objects are created relative Item with Id==RelativeByItem")]
    public bool IsUseRelativePosition;

    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    [ContentSerializer(Optional = true)]
    [ReferenceTo(ReferenceKeyType = typeof(EntityData))]
    [Description(Text = "if IsUseRelativePosition is True, objects are created relative by this Item")]
    public int RelativeByItem;

    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    [ReferenceTo(ReferenceKeyType = typeof(EntityData))]
    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    public int ItemId { get; set; }

    public int[] TargetIds { get; set; }

    /// <summary>
    /// RelativeByItem goes through merge.Apply even when IsUseRelativePosition is false. TargetIds
    /// may be null, so it is checked first. Its elements are overwritten in place, so any other
    /// holder of the same array sees the merged ids.
    /// </summary>
    public override void ApplySpecificMergeOffset(MergeInfo merge) {
      base.ApplySpecificMergeOffset(merge);
      RelativeByItem = merge.Apply(RelativeByItem);

      if(TargetIds != null) {
        for(int i = 0; i < TargetIds.Length; i++) {
          TargetIds[i] = merge.Apply(TargetIds[i]);
        }
      }
    }
  }

  /// <summary>
  /// Inherits the area, the count, the relative-position settings and the merge handling, and adds
  /// Path and DeltaAngle. Beyond that, only the Name and the ToString label differ from the base.
  /// </summary>
  public class CloneObjectByPath : CloneObject, IPath {
    public CloneObjectByPath() {
      Name = "CloneObjByPath";
    }

    public override string ToString() {
      return string.Format("CloneInPath:{0}", ItemId);
    }

    #region IPath
    public Vector2[] Path { get; set; }
    #endregion

    public float DeltaAngle = 90;
  }
}
