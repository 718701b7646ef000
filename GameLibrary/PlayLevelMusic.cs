/*
 * Data for starting the level music chosen by LevelMusicType. The track loops unless Looped is set
 * to false.
 */
using GameLibrary.MapDataInternal;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary {
  public class PlayLevelMusic : ActionData {
    public LevelMusicType LevelMusicType;

    [ContentSerializer(Optional = true)]
    public bool Looped = true;

    public PlayLevelMusic() {
      Name = "PlayLevelMusic";
    }
  }
}
