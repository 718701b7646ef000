/*
 * Shares small pieces used across the library: a three-state bool setter, starting ids for editor
 * records spaced 1000 apart, color and path contracts, and a triangle-vertex contract that yields
 * a VertexPositionColor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Xml.Serialization;

namespace GameLibrary
{
    public enum BoolSetterType
    {
        DoNotChange,
        Yes,
        No
    }
    internal static class EntitiesIdConst
    {
        public const int EntityDataInitial = 1000;
        public const int HintDataInitial = 2000;
        public const int SimpleCarDataInitial = 3000;
        public const int PlayerDataInitial = 4000;
        public const int ActionDataInitial = 5000;
        public const int TmpCloneDataInitial = 6000;
    }
    public interface IColorRead
    {
        Color Color { get; }
    }
    public interface IColor : IColorRead
    {
        /// <summary>
        /// Hides the read-only Color with a settable one, so a single auto-property satisfies both
        /// interfaces.
        /// </summary>
        new Color Color { get; set; }
    }
    public interface IPath
    {
        Vector2[] Path { get; set; }
    }
    public enum PathType
    {
        Path,
        Patrol
    }

    public interface ITrinagleVertex : IPosition, IColor, IColorRead, IGroups
    {
        VertexPositionColor Get();
    }
}
