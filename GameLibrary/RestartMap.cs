/*
 * Data for restarting the map. It has no settings, and its Name comes from nameof, so it follows
 * the class name.
 */
namespace GameLibrary {
  public class RestartMap : ActionData {
    public RestartMap() {
      Name = nameof(RestartMap);
    }
  }
}
