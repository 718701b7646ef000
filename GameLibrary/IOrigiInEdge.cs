namespace GameLibrary
{
    /// <summary>
    /// An object placed by its position and direction, such as a splash layer.
    /// </summary>
    public interface IOrigiInEdge : IPosition, IDirection
    {
    }
}
