/*
 * Data for a moving-platform behaviour added at map start to an entity, player, car or hint. The
 * motion is set either by a target Position or by an offset scaled by the item's radius, with
 * PeriodSec setting its timing. None of its fields need template or merge handling in this class.
 */
using GameLibrary.MapDataInternal;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary {
  public class AddMovingPlatformComponent : ActionData, IPosition, IItemId {
    public AddMovingPlatformComponent() {
      Name = "MovingPlatformComponent";
      RunOnMapStart = true;
      Position = Vector2.Zero;
    }

    [ContentSerializer(Optional = true)]
    [Description(Text = "If specified then OpenDistanceScale is ignored")]
    public Vector2 Position { get; set; }

    [Description(Text = "Max offset distance = TargetEntity.Raidus * value")]
    public float OpenDistanceScale = 1;

    [Description(Text = "Target Entity Id")]
    [ReferenceTo(ReferenceKeyType = typeof(EntityData))]
    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    [ReferenceTo(ReferenceKeyType = typeof(HintData))]
    public int ItemId { get; set; }

    /// <summary>
    /// Example: with the default of 7, the platform reverses twice every 7 seconds, so each leg
    /// lasts about 3.5 seconds.
    /// </summary>
    [Description(Text = "Time needed for 2 changes of direction")]
    public float PeriodSec = 7;
  }
}
