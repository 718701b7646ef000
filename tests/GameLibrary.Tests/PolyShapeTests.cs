using System.Collections.Generic;
using GameLibrary;
using Microsoft.Xna.Framework;
using Xunit;

namespace GameLibrary.Tests
{
    /// <summary>
    /// Checks that PolyShape.Get turns outlines into triangles of one winding, with coordinates
    /// centred on the given size.
    /// </summary>
    public class PolyShapeTests
    {
        /// <summary>
        /// Wraps the points as TrinagleVertex outlines, in the order given.
        /// </summary>
        static List<ITrinagleVertex> Outline(params Vector2[] points)
        {
            return new List<ITrinagleVertex>(System.Array.ConvertAll(points, p => (ITrinagleVertex)new TrinagleVertex { Position = p }));
        }

        [Fact]
        public void OutlinesBecomeTrianglesOfOneWindingCentredOnTheSize()
        {
            var shape = new PolyShape();
            // A square, a triangle and a two-point outline, inside a 30 by 10 size.
            shape.Get(new[]
            {
                Outline(new Vector2(0, 0), new Vector2(10, 0), new Vector2(10, 10), new Vector2(0, 10)),
                Outline(new Vector2(20, 0), new Vector2(20, 10), new Vector2(30, 0)),
                Outline(new Vector2(0, 0), new Vector2(5, 5)),
            }, 30, 10);

            // Nine vertices make three triangles: two from the square, one from the triangle and
            // none from the two-point outline.
            Assert.Equal(9, shape.Vertexes.Length);
            for (var i = 0; i < shape.Vertexes.Length; i += 3)
            {
                // Every triangle must have a negative signed area, whichever way its outline ran.
                Assert.True(VectorHelper.GetSignedArea(ref shape.Vertexes[i].Position, ref shape.Vertexes[i + 1].Position, ref shape.Vertexes[i + 2].Position) < 0);
            }
            // Positions are shifted by half the size, so (0, 0) becomes (-15, -5).
            Assert.Equal(new Vector3(-15, -5, 0), shape.Vertexes[0].Position);
            Assert.Equal(new Vector2(-15, -5), VectorHelper.GetMin(System.Array.ConvertAll(shape.Vertexes, v => new Vector2(v.Position.X, v.Position.Y))));
            Assert.Equal(new Vector3(15, 5, 0), VectorHelper.GetMax(System.Array.ConvertAll(shape.Vertexes, v => v.Position)));
            Assert.Equal((30, 10), (shape.Width, shape.Height));
        }
    }
}
