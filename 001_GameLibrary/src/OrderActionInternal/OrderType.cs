using GameLibrary.Dependencies;
using GameLibrary.OrderActionInternal;
using GameLibrary.ActionExecuteServiceInternal;
using System.Xml.Serialization;
using GameLibrary.Variables;

namespace GameLibrary.OrderActionInternal
{
    /// <summary>
    /// RemoveOnSuccess is 0, so it is the default order handling.
    /// </summary>
    public enum OrderType
    {
        RemoveOnSuccess,
        RemoveOnTry,
        Infinite
    }
}
