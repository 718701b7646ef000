/*
 * Declares action records that target one entity by ItemId: moving it, resetting its position,
 * capturing the screen around it, and changing its weapon or gadget. Each constructor only sets
 * Name. The ToString overrides give short labels built from the id and the main value. The
 * ReferenceTo attributes list which entity kinds the id may name.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary
{
    //Move entity. Not apply actions position
    public class MoveEntity : ActionData, IPosition, IDirection, IItemId
    {
        public Vector2 Position { get; set; }
        public float DirectionDeg { get; set; }

        [ReferenceTo(ReferenceKeyType = typeof(MapDataInternal.PlayerData))]
        [ReferenceTo(ReferenceKeyType = typeof(MapDataInternal.EntityData))]
        [ReferenceTo(ReferenceKeyType = typeof (MapDataInternal.SimpleCarData))]
        public int ItemId { get; set; }

        public MoveEntity ()
        {
            Name = "MoveEntity";
        }

        /// <summary>
        /// Produces a label such as "Move 3 To {X:10 Y:20}", built from the id and the Vector2's
        /// own ToString.
        /// </summary>
        public override string ToString ()
        {
            return string.Format("Move {0} To {1}", ItemId, Position);
        }
    }

    public class ResetEntityPosition : ActionData, IItemId
    {
        [ReferenceTo (ReferenceKeyType = typeof(MapDataInternal.SimpleCarData))]
        [ReferenceTo(ReferenceKeyType = typeof(MapDataInternal.EntityData))]
        [ReferenceTo(ReferenceKeyType = typeof (MapDataInternal.PlayerData))]
        public int ItemId { get; set; }

        public ResetEntityPosition ()
        {
            Name = "ResetEntityPosition";
        }

        public override string ToString ()
        {
            return string.Format ("ResetPos {0}", ItemId);
        }
    }

    /// <summary>
    /// Camera smoothly move to the point and stay some time to make screenshot
    /// Effective only for player car
    /// </summary>
    public class CaptureScreen : ActionData, IItemId
    {
        [ReferenceTo (ReferenceKeyType = typeof(MapDataInternal.PlayerData))]
        [ReferenceTo (ReferenceKeyType = typeof (MapDataInternal.SimpleCarData))]
        [ReferenceTo (ReferenceKeyType = typeof (MapDataInternal.EntityData))]
        [Description (Text = "Desire Target Entity Id")]
        public int ItemId
        {
            get;
            set;
        }

        /// <summary>
        /// This is the length of the capture in seconds, and the only value ToString reports.
        /// </summary>
        public float TimerSec;

        [ContentSerializer(Optional = true)]
        public bool Forced;

        public CaptureScreen()
        {
            Name = "CaptureScreen";
        }

        public override string ToString()
        {
            return string.Format("CaptureScreen, Timer:{0}", TimerSec);
        }

    }

    public class SetWeapon: ActionData, IItemId
    {
        [ReferenceTo (ReferenceKeyType = typeof(MapDataInternal.PlayerData))]
        [ReferenceTo(ReferenceKeyType = typeof(MapDataInternal.SimpleCarData))]
        public int ItemId {  get; set; }

        /// <summary>
        /// NewWeapon starts at WeaponType.Default, which the description marks as no change.
        /// NewGadget likewise starts at GadgetType.Default when it is left out of the data.
        /// </summary>
        [Description(Text = "Default = do not change weapon")]
        public CarsDataInternal.WeaponType NewWeapon = CarsDataInternal.WeaponType.Default;

        [ContentSerializer(Optional = true)]
        public CarsDataInternal.GadgetType NewGadget = CarsDataInternal.GadgetType.Default;

        [ContentSerializer(Optional = true)]
        [Description (Text = "Show&play effect")]
        public bool ChangeSilently;

        public SetWeapon()
        {
            Name = "SetWepon";
        }

        /// <summary>
        /// Only the id and the weapon appear in the label, for example "SetWeapon 4 Default". The
        /// gadget and the silent flag are left out.
        /// </summary>
        public override string ToString ()
        {
            return string.Format ("SetWeapon {0} {1}", ItemId, NewWeapon);
        }
    }
}
