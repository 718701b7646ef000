/*
 * Data for a path of points to assign to a car, entity or player, either open or closed, with a
 * PathType. Closed and Type are both optional in content.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using GameLibrary.MapDataInternal;

namespace GameLibrary {
  public class SetPath : ActionData, IPath, IItemId {
    public SetPath() {
      Name = "SetPath";
      // Type starts as PathType.Path, and the content serializer leaves a missing optional field
      // at that constructor value.
      Type = PathType.Path;
    }

    [ContentSerializer(Optional = true)]
    public bool Closed;

    [ContentSerializer(Optional = true)]
    public PathType Type;

    public Vector2[] Path { get; set; }

    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    [ReferenceTo(ReferenceKeyType = typeof(EntityData))]
    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    public int ItemId { get; set; }
  }
}
