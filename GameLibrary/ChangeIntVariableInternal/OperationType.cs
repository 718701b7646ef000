/*
 * Lists the operations a ChangeIntVariable action can apply, stored in XML as ChangeIntVarOp.
 */
using System.Xml.Serialization;

namespace GameLibrary.ChangeIntVariableInternal
{
    [XmlType(TypeName = "ChangeIntVarOp")]
    public enum OperationType
    {
        Set,
        Increase,
        Mul,
        Div,
        Mod
    }
}
