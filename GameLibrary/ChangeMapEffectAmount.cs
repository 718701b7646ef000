/*
 * Data for setting the strength of a map effect, from 0 (off) to 1 (full).
 */
using GameLibrary.MapDataInternal;

namespace GameLibrary {
  public class ChangeMapEffectAmount : ActionData {
    [Description(Text = "0 - disable, 1- full")]
    public float Amount;

    public ChangeMapEffectAmount() {
      Name = "ChangeMapEffectAmount";
    }
  }
}
