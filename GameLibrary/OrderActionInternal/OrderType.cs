/*
 * Declares how an order is kept or removed, numbered from zero.
 */
using System.Xml.Serialization;

namespace GameLibrary.OrderActionInternal
{
    public enum OrderType
    {
        RemoveOnSuccess,
        RemoveOnTry,
        Infinite
    }
}
