using System.Xml.Serialization;

namespace GameLibrary.ChangeIntVariableInternal
{
    /// <summary>
    /// The XML type name is set so that it does not clash with the other OperationType enums.
    /// </summary>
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

namespace GameLibrary.ChangeSubscribersInternal
{
    /// <summary>
    /// Adds or removes ids in a trigger's Subscribers list.
    /// </summary>
    public enum OperationType
    {
        Add,
        Remove
    }
}

namespace GameLibrary.CreateButtonInternal
{
    public enum ButtonTypeType
    {
        Button,
        LaserCollector
    }
}

namespace GameLibrary.CreateParticleEffectInternal
{
    public enum EffectType
    {
        NewZombieFriend
    }
}
