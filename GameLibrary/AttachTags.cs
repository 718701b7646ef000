/*
 * Data for tags to attach to one car, entity or player.
 */
using GameLibrary.MapDataInternal;

namespace GameLibrary {
  public class AttachTags : ActionData, IItemId {
    public AttachTags() {
      // Tags starts as an empty array, so ToString has something to join when no tags are set. For
      // ItemId 3 and tags "a" and "b", it prints "Tags 3: a, b".
      Tags = new string[0];
      Name = "AttachTag";
    }

    public override string ToString() {
      return string.Format("Tags {0}: {1}", ItemId, string.Join(", ", Tags));
    }

    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    [ReferenceTo(ReferenceKeyType = typeof(EntityData))]
    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    public int ItemId { get; set; }
    public string[] Tags;
  }
}
