/*
 * Describes how one map part is placed when it is merged into a larger map. The part is rotated by
 * whole quarter turns about its own centre and then moved by Offset. Int ids are shifted by
 * IdOffset, byte ids by SmallIdOffset, and names get the NameOffset prefix. UpdateTransform must
 * run after MapWidth and MapHeight are set, since it builds the cached matrix and the
 * LeftTop/RightBottom bounds that the position Apply methods use. ApplyForObject checks an object
 * against each supported interface and rewrites the matching members in place, while MaxId and
 * MaxSmallId record the highest remapped ids.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace GameLibrary
{
    public class MergeInfo
    {
        /// <summary>
        /// Apply(int) passes this id through unchanged, as it does any id of zero or less.
        /// </summary>
        public const int ReservedForPlayer = 4001;
        public int Id;
        public byte SmallIdOffset;
        public int IdOffset;
        public byte MaxSmallId;
        public int MaxId;
        public string PartName;
        /// <summary>
        /// Empty by default, so Apply(string) leaves names as they are until a prefix is set.
        /// </summary>
        public string NameOffset = string.Empty;
        float _rotationInDeg;
        public int MapWidth;
        public int MapHeight;
        public Rectangle? RectangleCut;
        public List<Rectangle> PortalBlocks;
        public Vector2 PortalToPortalCorridorOffset;
        public int PortalToPortalCorridorStart;
        public int PortalToPortalCorridorEnd;
        public int PortalToPortalRotation;

        /// <summary>
        /// Bounds of the whole transformed part, recomputed by every UpdateTransform call.
        /// </summary>
        public Vector2 LeftTop;
        public Vector2 RightBottom;

        /// <summary>
        /// Assigning Offset or Rotation directly does not rebuild _transform or the bounds; only
        /// UpdateTransform does.
        /// </summary>
        public Vector2 Offset { get; set; }
        public int Rotation { get; set; }
        Matrix _transform;

        public MergeInfo()
        {
            // With the parameterless constructor MapWidth and MapHeight are 0, so the pivot is the
            // origin. After setting the size, call UpdateTransform again to rotate about the
            // part's centre.
            UpdateTransform(Vector2.Zero, 0);
        }
        public MergeInfo(Vector2 offset, int rotation, int mapWidth, int mapHeight)
        {
            MapWidth = mapWidth;
            MapHeight = mapHeight;
            UpdateTransform(offset, rotation);
        }

        public void UpdateTransform(Vector2 offset, int rotation)
        {
            Offset = offset;
            Rotation = rotation;
            // XNA multiplies row vectors, so in A * B the matrix A acts first: the part is rotated
            // about its centre, then translated.
            _transform = GetRotationMartix(rotation, MapWidth, MapHeight) * 
                Matrix.CreateTranslation(Offset.X, Offset.Y, 0f);
            var rec = new Rectangle(0,0, MapWidth, MapHeight);
            rec = Apply(rec);

            LeftTop = new Vector2(rec.Left, rec.Top);
            RightBottom = new Vector2(rec.Right, rec.Bottom);

            // Rotation counts quarter turns, e.g. 3 gives 270 degrees, which ApplyDir adds to
            // directions.
            _rotationInDeg = 90 * Rotation; 
        }
        /// <summary>
        /// Moves the centre to the origin, rotates, then moves it back. The halves use integer
        /// division, so a width of 5 pivots at 2. Example: rotation 1 on a 10x6 part maps (0,0) to
        /// (2,8) and (10,6) to (8,-2), so the rectangle becomes 6x10 at (2,-2), with the same
        /// centre (5,3).
        /// </summary>
        public static Matrix GetRotationMartix(int rotation, int mapW, int mapH)
        {
            return Matrix.CreateTranslation(-mapW / 2, -mapH / 2, 0) * GetRotationMatrix(rotation) 
                * Matrix.CreateTranslation(mapW / 2, mapH / 2, 0);
        }
        /// <summary>
        /// Case 1 maps (x,y) to (y,-x), case 2 to (-x,-y) and case 3 to (-y,x). Any other value, 0
        /// included, leaves the identity.
        /// </summary>
        public static Matrix GetRotationMatrix(int rotation)
        {
            var result = Matrix.Identity;
            switch (rotation)
            {
                case 1:
                    result.M11 = 0;
                    result.M12 = -1;
                    result.M21 = 1;
                    result.M22 = 0;
                    break;
                case 2:
                    result.M11 = -1;
                    result.M12 = 0;
                    result.M21 = 0;
                    result.M22 = -1;
                    break;
                case 3:
                    result.M11 = 0;
                    result.M12 = 1;
                    result.M21 = -1;
                    result.M22 = 0;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Each `as` yields null for an interface the object lacks, and every overload ignores
        /// null, so an object gets every remap that fits it. The IAppliableSpecificMergeOffset hook
        /// runs last and sees the values already remapped.
        /// </summary>
        public void ApplyForObject(object item)
        {
            Apply(item as IName);
            Apply(item as IPosition);
            Apply(item as IDirection);
            Apply(item as IArea);
            Apply(item as IPath);
            Apply(item as ISmallId);
            Apply(item as IId);
            Apply(item as IItemId);
            Apply(item as IItemIdArray);
            Apply(item as IItemIdOrVariable);
            Apply(item as IItemIdOrVariableArray);
            Apply(item as IHaveSubscribers);
            Apply(item as IAppliableSpecificMergeOffset);
        }
        void Apply(IAppliableSpecificMergeOffset item)
        {
            if (item != null)
            {
                item.ApplySpecificMergeOffset(this);
            }
        }
        public void Apply(string[] actionsName)
        {
            if (actionsName != null)
                for (var i = 0; i < actionsName.Length; i++)
                    actionsName[i] = Apply(actionsName[i]);
        }
        public void Apply(ref string actionName)
        {
            actionName = Apply(actionName);
        }
        /// <summary>
        /// Adds the prefix unless the name is null, whitespace or "NA" in any letter case. For
        /// example, the prefix "P2_" turns "Door" into "P2_Door" and leaves "na" unchanged.
        /// </summary>
        public string Apply(string actionName)
        {
            return !string.IsNullOrWhiteSpace(actionName) && 
                !actionName.Equals("NA", StringComparison.OrdinalIgnoreCase) ? 
                NameOffset + actionName : actionName;
        }
        /// <summary>
        /// A numeric string goes through Apply(int), so "12" with IdOffset 100 becomes "112" and
        /// updates MaxId. Any other non-blank text is treated as a name and prefixed, and this path
        /// has no "NA" exception.
        /// </summary>
        public string ApplyOnIntOrVariable(string variableName)
        {
            if (!string.IsNullOrWhiteSpace(variableName))
            {
                int val;
                if (int.TryParse(variableName, out val))
                {
                    val = Apply(val);
                    return val.ToString();
                }
                else
                    return NameOffset + variableName;
            }
            return variableName;
        }
        public void Apply(byte[] smallIds)
        {
            if (smallIds != null)
                for (var i = 0; i < smallIds.Length; i++)
                    smallIds[i] = Apply(smallIds[i]);
        }
        /// <summary>
        /// The sum is checked in int before the cast. For example, 200 + 60 = 260 throws instead of
        /// wrapping to 4.
        /// </summary>
        public byte Apply(byte smallId)
        {
            if (smallId + SmallIdOffset > byte.MaxValue)
            {
                throw new IndexOutOfRangeException("Too many small id");
            }
            var result = (byte)(smallId + SmallIdOffset);
            MaxSmallId = Math.Max(MaxSmallId, result);
            return result;
        }
        /// <summary>
        /// Example: with IdOffset 1000, id 7 becomes 1007 and MaxId is raised to at least 1007. Ids
        /// that pass through unchanged do not affect MaxId.
        /// </summary>
        public int Apply(int id)
        {
            if (id <= 0 || id == ReservedForPlayer)
            {
                return id;
            }
            var result = id + IdOffset;
            MaxId = Math.Max(MaxId, result);
            return result;
        }
        public Vector2 Apply(Vector2 pos)
        {
            Vector2 result;
            Vector2.Transform(ref pos, ref _transform, out result);
            return result;
        }
        public void Apply(ref Vector2 pos)
        {
            Vector2.Transform(ref pos, ref _transform, out pos);
        }
        /// <summary>
        /// After rotation the transformed corners may no longer be top-left and bottom-right, so
        /// the component-wise Min and Max rebuild a proper rectangle. The casts truncate the float
        /// coordinates.
        /// </summary>
        public Rectangle Apply(Rectangle rect)
        {
            var leftTop = new Vector2(rect.Left, rect.Top);
            var rightBottom = new Vector2(rect.Right, rect.Bottom);
            Vector2.Transform(ref leftTop, ref _transform, out leftTop);
            Vector2.Transform(ref rightBottom, ref _transform, out rightBottom);
            var tL = Vector2.Min(leftTop, rightBottom);
            var bR = Vector2.Max(leftTop, rightBottom);
            return new Rectangle((int)tL.X, (int)tL.Y, (int)(bR.X - tL.X), (int)(bR.Y - tL.Y));
        }
        
        /// <summary>
        /// For example, 300 degrees with Rotation 1 gives (300 + 90) % 360 = 30. C# % keeps the
        /// sign of a negative input.
        /// </summary>
        public float ApplyDir(float direction)
        {
            return (direction + _rotationInDeg) % 360;
        }
        /// <summary>
        /// Quarter turns 1 and 3 exchange the axes, so the X and Y restrictions trade places. Turns
        /// 0 and 2 keep them.
        /// </summary>
        public void ApplyRestrict(ref bool restrictX, ref bool restrictY)
        {
            if (Rotation % 2 == 1)
            {
                var oldRestrictY = restrictY;
                restrictY = restrictX;
                restrictX = oldRestrictY;
            }
        }
        void Apply(IPosition item)
        {
            if (item != null)
            {
                item.Position = Apply(item.Position);
            }
        }
        void Apply(IArea item)
        {
            if (item != null)
            {
                item.Area = Apply(item.Area);
            }
        }
        void Apply(IDirection item)
        {
            if (item != null)
            {
                item.DirectionDeg = ApplyDir(item.DirectionDeg);
            }
        }
        /// <summary>
        /// Each point of the path is transformed in place; a null Path is skipped.
        /// </summary>
        void Apply(IPath item)
        {
            if (item != null && 
                item.Path != null)
            {
                for (var i = 0; i < item.Path.Length; i++)
                {
                    item.Path[i] = Apply(item.Path[i]);
                }
            }
        }
        void Apply(ISmallId item)
        {
            if (item != null)
            {
                item.Id = Apply(item.Id);
            }
        }
        void Apply(IId item)
        {
            if (item != null)
            {
                item.Id = Apply(item.Id);
            }
        }
        void Apply(IName item)
        {
            if (item != null)
            {
                item.Name = Apply(item.Name);
            }
        }
        void Apply(IItemId item)
        {
            if (item != null)
            {
                item.ItemId = Apply(item.ItemId);
            }
        }
        void Apply(IItemIdOrVariable itemId)
        {
            if (itemId != null)
            {
                itemId.ItemId = ApplyOnIntOrVariable(itemId.ItemId);
            }
        }
        void Apply(IItemIdArray item)
        {
            if (item != null &&
                item.ItemIds != null)
            {
                for (var i = 0; i < item.ItemIds.Length; i++)
                {
                    item.ItemIds[i] = Apply(item.ItemIds[i]);
                }
            }
        }
        void Apply(IItemIdOrVariableArray item)
        {
            if (item != null &&
                item.ItemIds != null)
            {
                for (var i = 0; i < item.ItemIds.Length; i++)
                {
                    item.ItemIds[i] = ApplyOnIntOrVariable(item.ItemIds[i]);
                }
            }
        }
        void Apply(IHaveSubscribers item)
        {
            if (item != null && item.Subscribers != null)
            {
                for (var i = 0; i < item.Subscribers.Length; i++)
                {
                    item.Subscribers[i] = Apply(item.Subscribers[i]);
                }
            }
        }
        public override string ToString()
        {
            return string.Format("{0} R:{1}", Offset, Rotation);
        }
        /// <summary>
        /// Moves the portal blocks, the cut rectangle and the corridor offset by -leftTop, so they
        /// are measured from that corner. Rectangle is a struct, so each copy is offset and then
        /// stored back; the casts truncate.
        /// </summary>
        public void UpdateBlockRectangles(ref Vector2 leftTop)
        {
            if (PortalBlocks != null)
            {
                
                for (var i = 0; i < PortalBlocks.Count; i++)
                {
                    var block = PortalBlocks[i];
                    block.Offset((int)-leftTop.X, (int)-leftTop.Y);
                    PortalBlocks[i] = block;
                }
            }

            if (RectangleCut != null)
            {
                var blockCut = RectangleCut.Value;
                blockCut.Offset((int)-leftTop.X, (int)-leftTop.Y);
                RectangleCut = blockCut;
            }

            PortalToPortalCorridorOffset -= leftTop;
        }
    }
}
