/*
 * Data for showing one splash chosen by name from the splash list file, with an action name to run
 * when it hides. The base pass runs first, then that action name is resolved from templates and
 * shifted on merge.
 */
using Microsoft.Xna.Framework;

namespace GameLibrary {
  /// <summary>
  /// Shows a named splash from Splashes.xml, hiding after AutoHideTimeSec unless clicked.
  /// </summary>
  public class ShowSplash : ActionData {
    public ShowSplash() {
      Name = "ShowSplash";
    }

    [FieldReference(File="Splashes/Splashes.xml", Path="/XnaContent/Asset/Splashes/Item/Name")]
    public string SplashName;

    public bool Clickable;

    [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
    public string ActionOnHide;

    /// <summary>
    /// Hide delay in seconds; a new instance starts at 2.
    /// </summary>
    public float AutoHideTimeSec = 2f;

    /// <summary>
    /// Shows the splash name, so an unset name gives null.
    /// </summary>
    public override string ToString() {
      return SplashName;
    }

    public override void ExpandTemplates(System.Func<string, string> removeTemplateFunc) {
      base.ExpandTemplates(removeTemplateFunc);

      // Resolved after the base expansion, like the other action references.
      ActionOnHide = removeTemplateFunc(ActionOnHide);
    }

    public override void ApplySpecificMergeOffset(MergeInfo merge) {
      base.ApplySpecificMergeOffset(merge);

      ActionOnHide = merge.Apply(ActionOnHide);
    }
  }
}
