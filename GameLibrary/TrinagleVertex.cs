/*
 * Defines a vertex action with a position and a color that always reports the sprite "WhitePixel"
 * at scale 48. Get turns it into a VertexPositionColor at z 0, the form PolyShape reads from
 * ITrinagleVertex lists.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameLibrary
{
    public class TrinagleVertex : ActionData, ITrinagleVertex
    {
        public Vector2 Position { get; set; }
        public Color Color { get; set; }
        public string Sprite
        {
            get { return "WhitePixel"; }
        }
        public float Scale
        {
            get { return 48f; }
        }

        public TrinagleVertex()
        {
            Name = "Vertex";
            Groups = new[] { "Triangle" };
            Color = Color.White;
        }
        public VertexPositionColor Get()
        {
            return new VertexPositionColor(new Vector3(Position, 0), Color);
        }
    }
}
