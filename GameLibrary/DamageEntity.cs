/*
 * Data for damaging or healing an entity, player or car, with an optional source item Who and a
 * direction. Only Who goes through merge.Apply in this class.
 */
using GameLibrary.MapDataInternal;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary {
  public class DamageEntity : ActionData, IItemId {
    /// <summary>
    /// The sign picks the effect: 10 deals 10 damage, and -10 heals 10.
    /// </summary>
    [Description(Text = ">0 - damage, <0 - heal")]
    public int Damage;

    [ContentSerializer(Optional = true)]
    [ReferenceTo(ReferenceKeyType = typeof(EntityData))]
    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    public int Who;

    [ContentSerializer(Optional = true)]
    public float Direction;

    [ReferenceTo(ReferenceKeyType = typeof(EntityData))]
    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    public int ItemId { get; set; }

    /// <summary>
    /// For ItemId 4 and Damage 10, the text is "4: 10 Damage".
    /// </summary>
    public override string ToString() {
      return string.Format("{0}: {1} Damage", ItemId, Damage);
    }

    public DamageEntity() {
      Name = "DamageEntity";
    }

    public override void ApplySpecificMergeOffset(MergeInfo merge) {
      base.ApplySpecificMergeOffset(merge);

      Who = merge.Apply(Who);
    }
  }
}
