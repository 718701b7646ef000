/*
 * Provides vector math helpers: component-wise bounds of point sequences, a position-only vertex
 * transform, and the signed area of a triangle used to test winding. The Vector3 overloads of the
 * area and winding tests read only X and Y.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using System.Linq;

namespace GameLibrary
{
    public static class VectorHelper
    {
        /// <summary>
        /// Takes the minimum per component, so the result need not be one of the inputs: (1,5) and
        /// (3,2) give (1,2). First throws InvalidOperationException on an empty sequence, and the
        /// sequence is enumerated twice.
        /// </summary>
        public static Vector2 GetMin(IEnumerable<Vector2> list)
        {
            Vector2 min = list.First();
            foreach (var item in list)
            {
                min = Vector2.Min(min, item);
            }
            return min;
        }

        public static Vector2 GetMax(IEnumerable<Vector2> list)
        {
            Vector2 max = list.First();
            foreach (var item in list)
            {
                max = Vector2.Max(max, item);
            }
            return max;
        }

        public static Vector3 GetMin(IEnumerable<Vector3> list)
        {
            Vector3 min = list.First();
            foreach (var item in list)
            {
                min = Vector3.Min(min, item);
            }
            return min;
        }

        public static Vector3 GetMax(IEnumerable<Vector3> list)
        {
            Vector3 max = list.First();
            foreach (var item in list)
            {
                max = Vector3.Max(max, item);
            }
            return max;
        }

        /// <summary>
        /// Only Position is run through the matrix. result.Color is not written and keeps its prior
        /// value.
        /// </summary>
        public static void Transform(ref VertexPositionColor vertex, ref Matrix matrix, ref VertexPositionColor result)
        {
            Vector3.Transform(ref vertex.Position, ref matrix, out result.Position);
        }

        /// <summary>
        /// GetSignedArea
        /// </summary>
        public static float GetSignedArea(ref Vector2 p1, ref Vector2 p2, ref Vector2 p3)
        {
            // Shoelace formula over the three edges, halved. For (0,0), (1,0) and (0,1) the terms
            // sum to 1, giving 0.5.
            return (0 + p1.X * p2.Y - p1.Y * p2.X + p2.X * p3.Y - p2.Y * p3.X + p3.X * p1.Y - p3.Y * p1.X) / 2.0f;
        }

        /// <summary>
        /// Тру если лучи идут против часовой
        /// </summary>
        public static bool IsCounterClockWise(ref Vector2 p1, ref Vector2 p2, ref Vector2 p3)
        {
            // Only a strictly positive area counts, so collinear or repeated points give 0 and
            // return false. A positive area means counter-clockwise when Y points up.
            return GetSignedArea(ref p1, ref p2, ref p3) > 0;
        }

        /// <summary>
        /// GetSignedArea
        /// </summary>
        public static float GetSignedArea(ref Vector3 p1, ref Vector3 p2, ref Vector3 p3)
        {
            // Z is ignored, so this is the area of the triangle projected onto the XY plane.
            return (0 + p1.X * p2.Y - p1.Y * p2.X + p2.X * p3.Y - p2.Y * p3.X + p3.X * p1.Y - p3.Y * p1.X) / 2.0f;
        }

        /// <summary>
        /// Тру если лучи идут против часовой
        /// </summary>
        public static bool IsCounterClockWise(ref Vector3 p1, ref Vector3 p2, ref Vector3 p3)
        {
            return GetSignedArea(ref p1, ref p2, ref p3) > 0;
        }
    }
}
