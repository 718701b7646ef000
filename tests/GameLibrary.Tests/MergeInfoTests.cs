using System;
using System.Collections.Generic;
using GameLibrary;
using Microsoft.Xna.Framework;
using Xunit;

namespace GameLibrary.Tests
{
    /// <summary>
    /// Checks the MergeInfo geometry used to place turned map parts, the rotation a portal gets
    /// from the part edge it sits on, and corridor bounds.
    /// </summary>
    public class MergeInfoTests
    {
        [Fact]
        public void TurnedPartGivesItsBoundsAndWrapsDirections()
        {
            var quarter = new MergeInfo(new Vector2(100, 0), 1, 20, 10);
            // A 20 by 10 part at (100, 0) turned once becomes 10 wide and 20 high around the same
            // centre (110, 5), which gives corners (105, -5) and (115, 15).
            Assert.Equal((new Vector2(105, -5), new Vector2(115, 15)), (quarter.LeftTop, quarter.RightBottom));

            var threeQuarters = new MergeInfo(Vector2.Zero, 3, 20, 10);
            // 180 degrees plus three quarter turns is 450, which wraps to 90.
            Assert.Equal(90f, threeQuarters.ApplyDir(180));
        }

        [Fact]
        public void UpdateBlockRectanglesMovesBlocksBackByLeftTop()
        {
            var merge = new MergeInfo
            {
                PortalBlocks = new List<Rectangle> { new Rectangle(10, 10, 2, 2) },
                RectangleCut = new Rectangle(5, 5, 1, 1),
                PortalToPortalCorridorOffset = new Vector2(3, 3),
            };
            var leftTop = new Vector2(2, 4);

            merge.UpdateBlockRectangles(ref leftTop);

            // The blocks, the cut and the corridor offset all move back by leftTop (2, 4), so (10,
            // 10) becomes (8, 6).
            Assert.Equal(new Rectangle(8, 6, 2, 2), merge.PortalBlocks[0]);
            Assert.Equal(new Rectangle(3, 1, 1, 1), merge.RectangleCut);
            Assert.Equal(new Vector2(1, -1), merge.PortalToPortalCorridorOffset);
        }

        [Fact]
        public void PortalRotationFollowsItsEdgeAndASquareIsRefused()
        {
            // In a 20 by 10 part, a thin area on the right edge gives 0, the left edge 2, the top
            // 1 and the bottom 3.
            Assert.Equal(0, new MapPartPortal { Area = new Rectangle(18, 2, 1, 4) }.GetRotation(20, 10));
            Assert.Equal(2, new MapPartPortal { Area = new Rectangle(0, 2, 1, 4) }.GetRotation(20, 10));
            Assert.Equal(1, new MapPartPortal { Area = new Rectangle(5, 0, 4, 1) }.GetRotation(20, 10));
            Assert.Equal(3, new MapPartPortal { Area = new Rectangle(5, 9, 4, 1) }.GetRotation(20, 10));
            // A square area is neither thin across nor thin along an edge, so it is refused.
            Assert.Throws<InvalidOperationException>(() => new MapPartPortal { Area = new Rectangle(5, 5, 2, 2) }.GetRotation(20, 10));
        }

        [Fact]
        public void CorridorBoundsWidenThePathByItsWidth()
        {
            var corridor = new GenerateCorridorByPath { Width = 2, Path = new[] { new Vector2(0, 0), new Vector2(10, 4), new Vector2(3, -1) } };

            // The path spans x 0..10 and y -1..4; widening it by 2 on every side gives x -2..12
            // and y -3..6, which is 14 wide and 9 high.
            Assert.Equal(new Rectangle(-2, -3, 14, 9), corridor.GetAABB());
        }
    }
}
