/*
 * Data for opening or closing the door entity named by ItemId. Open defaults to true, so setting
 * it to false closes the door.
 */
using GameLibrary.MapDataInternal;

namespace GameLibrary {
  public class OpenCloseDoor : ActionData, IItemId {
    #region IItemId
    [ReferenceTo(ReferenceKeyType = typeof(EntityData))]
    public int ItemId { get; set; }
    #endregion

    public bool Open = true;
  }
}
