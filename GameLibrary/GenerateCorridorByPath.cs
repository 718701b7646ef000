/*
 * Describes a corridor to be generated along a polyline, with a width, a random rate and inner and
 * outer colours. It also computes the rectangle that bounds the corridor.
 */
using System.Linq;
using Microsoft.Xna.Framework;

namespace GameLibrary
{
    public class GenerateCorridorByPath : ActionData, IPath
    {
        public Vector2[] Path{ get; set; }

        public int Width{ get; set; }

        public float RandomRate{ get; set; }

        public Color InnerColor { get; set; }
        public Color OuterColor { get; set; }

        [Description (Text="Split path part on smaller parts if it is longer than define. if <=0 - do not split")]
        public float SplitIfLongerThan { get; set; }

        public GenerateCorridorByPath ()
        {
            Name = "GenerateCorridorByPath";
            InnerColor = new Color (0, 0, 255, 64);
            OuterColor = new Color (255, 128, 128, 128);
        }

        public Rectangle GetAABB ()
        {
            // Needs at least one point, because Path[0] is read before the loop. Min and max are
            // widened by Width on each side, then truncated to int. For example, points (10,20)
            // and (50,5) with Width 3 give min (7,2), max (53,23) and Rectangle(7,2,46,21).
            Vector2 min = Path[0], max = Path [0];
            for(int i=1;i<Path.Length;i++)
            {
                min = Vector2.Min (min, Path [i]);
                max = Vector2.Max (max, Path [i]);
            }

            min -= Vector2.One* Width;
            max += Vector2.One* Width;
            return new Rectangle ((int)min.X, (int)min.Y, (int)(max.X - min.X), (int)(max.Y - min.Y));
        }
    }
}
