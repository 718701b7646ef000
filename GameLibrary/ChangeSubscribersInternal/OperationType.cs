/*
 * Two operations, Add and Remove, for changing a list of subscribers.
 */
namespace GameLibrary.ChangeSubscribersInternal
{
    public enum OperationType
    {
        Add,
        Remove
    }
}
