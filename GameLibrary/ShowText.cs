/*
 * Data for text lines to show on screen for ShowTimeSec, optionally pausing the game.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary {
  public class ShowText : ActionData {
    public string[] Text;
    public bool     PauseGame;

    [Description(Text = "Default 8 sec")]
    public float ShowTimeSec = -1;

    public ShowText() {
      Name = "ShowText";
    }

    /// <summary>
    /// Joins the lines with commas and returns an empty string when Text is null. For lines "Hi"
    /// and "Go", it returns "Hi,Go".
    /// </summary>
    public override string ToString() {
      string res = "";
      if(Text != null) {
        res = string.Join(",", Text);
      }
      return res;
    }
  }
}
