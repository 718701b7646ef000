/*
 * Turns polygons, given as lists of vertices, into one flat triangle list. Each list with at least
 * three points is fanned from its first point into triangles, and each triangle is stored with a
 * uniform winding. Every vertex is then shifted by minus half the given width and height. The
 * result is kept in Vertexes, together with Width and Height.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameLibrary
{
    public class PolyShape
    {
        public VertexPositionColor[] Vertexes;
        public int Width;
        public int Height;

        public void Get(IEnumerable<List<ITrinagleVertex>> points, int width, int height)
        {
            // A fan of n points gives n - 2 triangles of 3 vertices each, so a 5-point list needs
            // 9 slots. Null or shorter lists count 0, matching the skip below, so the array is
            // filled exactly.
            var triangleCount = points.Sum(x => x == null || x.Count < 3 ? 0 : (x.Count - 2) * 3);
            var vertexes = new VertexPositionColor[triangleCount];
            var index = 0;
            foreach (var pointList in points)
            {
                if (pointList == null ||
                    pointList.Count < 3)
                {
                    continue;
                }
                // Every triangle shares pointList[0] and takes the next two consecutive points.
                for (var i = 0; i < pointList.Count - 2; i++)
                {
                    var p1 = pointList[0].Get();
                    var p2 = pointList[i + 1].Get();
                    var p3 = pointList[i + 2].Get();
                    var added = AddTriangle(vertexes, index, ref p1, ref p2, ref p3);
                    index += added;
                }
            }
            var minPos = VectorHelper.GetMin(vertexes.Select(x => x.Position));
            var maxPos = VectorHelper.GetMax(vertexes.Select(x => x.Position));
            var size = maxPos - minPos;
            // For width 100 and height 60, every vertex moves by (-50, -30).
            var translate = Matrix.CreateTranslation(-width / 2f, -height / 2f, 0);
            for (var i = 0; i < vertexes.Length; i++)
            {
                VectorHelper.Transform(ref vertexes[i], ref translate, ref vertexes[i]);
            }
            Vertexes = vertexes;
            Width = width;
            Height = height;
        }
        int AddTriangle(VertexPositionColor[] result, int index, ref VertexPositionColor p1, ref VertexPositionColor p2, ref VertexPositionColor p3)
        {
            // When IsCounterClockWise reports true, p2 and p3 are swapped. All stored triangles
            // therefore end up in the order for which it reports false.
            if (!VectorHelper.IsCounterClockWise(ref p1.Position, ref p2.Position, ref p3.Position))
            {
                result[index] = p1;
                result[index + 1] = p2;
                result[index + 2] = p3;
            }
            else
            {
                result[index] = p1;
                result[index + 1] = p3;
                result[index + 2] = p2;
            }
            return 3;
        }

    }
}
