/*
 * Data for an integer operation on a named variable: set it to Value, or add, multiply, divide or
 * take the modulus by Value. ToString renders the operation as a symbol. The merge step rejects a
 * Set whose value is high enough to risk being an entity id.
 */
using System;
using GameLibrary.ChangeIntVariableInternal;

namespace GameLibrary {
  public class ChangeIntVariable : Variable {
    public ChangeIntVariable() {
      Name = "ChangeIntVariable";
    }

    public int Value;

    public OperationType Operation;

    public override string ToString() {
      // Maps the operation to its symbol, and any unlisted value gives an empty symbol. For
      // VariableName "Var", Increase and Value 3, the text is "Var + 3".
      string op;
      switch(Operation) {
        case OperationType.Set:
          op = "=";
          break;
        case OperationType.Increase:
          op = "+";
          break;
        case OperationType.Mul:
          op = "*";
          break;
        case OperationType.Div:
          op = "/";
          break;
        case OperationType.Mod:
          op = "%";
          break;
        default:
          op = "";
          break;
      }

      return string.Format("{0} {1} {2}", VariableName, op, Value);
    }

    public override void ApplySpecificMergeOffset(MergeInfo merge) {
      base.ApplySpecificMergeOffset(merge);

      // A Set value at or above EntitiesIdConst.EntityDataInitial might be an entity id, and Value
      // is never passed to merge.Apply, so this throws instead of copying it through. Other
      // operations with the same value pass.
      if(Operation == OperationType.Set && Value >= EntitiesIdConst.EntityDataInitial) {
        throw new InvalidOperationException("Merge does not support ChangeIntVariable for Values > 1000 (Risk to be EntityId");
      }
    }
  }
}
