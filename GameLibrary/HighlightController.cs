/*
 * Data holding three flags for the gadget, weapon and movement controls. ToString prints them as,
 * for example, "G: True; W: False; M: False".
 */
namespace GameLibrary {
  public class HighlightController : ActionData {
    public HighlightController() {
      Name = "HighlightController";
    }

    public bool GadgetControl;
    public bool WeaponControl;
    public bool MovementControl;

    public override string ToString() {
      return string.Format("G: {0}; W: {1}; M: {2}", GadgetControl, WeaponControl, MovementControl);
    }
  }
}
