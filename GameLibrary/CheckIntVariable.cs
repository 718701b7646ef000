/*
 * Data for a three-way comparison of a named variable against Value, which is either an integer
 * literal or the name of another variable. It names actions to run when the variable is less than,
 * equal to or greater than that value. The action names go through template expansion. In merging,
 * Value goes through ApplyOnIntOrVariable because it can take either form.
 */
using System;
using System.Text;

namespace GameLibrary {
  public class CheckIntVariable : Variable {
    public CheckIntVariable() {
      Name = "CheckIntVariable";
    }

    [FieldReference(Path="/XnaContent/Asset/Actions/Item/" + nameof(VariableName))]
    [Description(Text = "Can be int value or name of variable to compare")]
    public string Value;

    [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
    public string ActionOnLess;

    [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
    public string ActionOnEqual;

    [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
    public string ActionOnGreater;

    public override string ToString() {
      // Adds a clause only for a branch whose action is not blank. For VariableName "Lives", Value
      // "0" and only ActionOnEqual "Lose" set, the text is "Lives ==0: Lose;".
      StringBuilder res = new StringBuilder();
      res.Append(VariableName);
      if(!string.IsNullOrWhiteSpace(ActionOnLess)) {
        res.AppendFormat(" <{0}: {1};", Value, ActionOnLess);
      }
      if(!string.IsNullOrWhiteSpace(ActionOnEqual)) {
        res.AppendFormat(" =={0}: {1};", Value, ActionOnEqual);
      }
      if(!string.IsNullOrWhiteSpace(ActionOnGreater)) {
        res.AppendFormat(" >{0}: {1};", Value, ActionOnGreater);
      }
      return res.ToString();
    }

    public override void ExpandTemplates(Func<string, string> removeTemplateFunc) {
      base.ExpandTemplates(removeTemplateFunc);

      ActionOnLess    = removeTemplateFunc(ActionOnLess);
      ActionOnEqual   = removeTemplateFunc(ActionOnEqual);
      ActionOnGreater = removeTemplateFunc(ActionOnGreater);
    }

    /// <summary>
    /// Value uses ApplyOnIntOrVariable instead of Apply because it may hold a number or a variable
    /// name, while the three action names use Apply.
    /// </summary>
    public override void ApplySpecificMergeOffset(MergeInfo merge) {
      base.ApplySpecificMergeOffset(merge);

      Value           = merge.ApplyOnIntOrVariable(Value);
      ActionOnLess    = merge.Apply(ActionOnLess);
      ActionOnEqual   = merge.Apply(ActionOnEqual);
      ActionOnGreater = merge.Apply(ActionOnGreater);
    }
  }
}
