/*
 * Declares serializable map action records for area and map-part setup. Each class sets its Name
 * in its constructor, and some also set RunOnMapStart. The rest is plain data exposed through
 * shared interfaces such as IArea, IPosition or ISpriteRead. A few classes derive read-only
 * display values, such as a colour from a weight or a fixed sprite and scale. CreateTeleport
 * overrides the base template and merge hooks so its action reference and target position are
 * rewritten along with the inherited data. MapPartPortal alone carries logic, mapping a portal
 * rectangle to one of four map sides.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using GameLibrary.CreateParticleEffectInternal;

namespace GameLibrary
{
    public class ChangeAreaWeight : ActionData, IArea, IColorRead
    {
        [Description(Text = "Weight of navigation node in this area. Default is 1.0. Used as multiplayer for distance")]
        public float Weight = 1f;

        public ChangeAreaWeight ()
        {
            Name = "ChangeAreaWeight";
            RunOnMapStart = true;
        }

        public Rectangle Area {
            get;
            set;
        }

        /// <summary>
        /// The colour ramps from green to red as Weight goes from 1 to 5, using t = (Weight - 1) /
        /// 4 clamped to [0, 1]. Weight 1 gives pure green, 3 gives the midpoint (t = 0.5), and
        /// anything at or above 5 stays red. Weights below 1 clamp to green.
        /// </summary>
        public Color Color {
            get {
                return Color.Lerp (Color.Green, Color.Red, MathHelper.Clamp ((Weight - 1)/4,0,1));
            }
        }
    }

    public class CreateTeleport : ActionData, IId, IPosition, IScale, ISpriteRead, IScaleRead, IHaveSubscribers//two teleport at once
    {
        public int Id {
            get;
            set;
        }

        public Vector2 Position {
            get;
            set;
        }

        /// <summary>
        /// This is the destination of the teleport. Unlike Position, it is not exposed through an
        /// interface, so ApplySpecificMergeOffset below passes it through merge.Apply explicitly.
        /// </summary>
        public Vector2 TargetPosition { get; set; }

        [ContentSerializer(Optional = true)]
        public bool GenerateBackTeleport;

        /// <summary>
        /// The sprite is fixed whatever the instance data, so every teleport draws the same
        /// particle texture and only Scale varies between them.
        /// </summary>
        public string Sprite {
            get { return "Particles\\Explosion"; }
        }

        public float Scale {
            get;
            set;
        }

        [ReferenceTo (ReferenceKeyType = typeof(ActionData))]
        public string Action { get; set; }

        /// <summary>
        /// Who can use this teleport
        /// </summary>
        /// <value>The subscribers.</value>
        [ReferenceTo(ReferenceKeyType = typeof(MapDataInternal.EntityData))]
        [ReferenceTo(ReferenceKeyType = typeof(MapDataInternal.SimpleCarData))]
        [ReferenceTo(ReferenceKeyType = typeof(MapDataInternal.PlayerData))]
        public int[] Subscribers { get; set; }

        /// <summary>
        /// These defaults are in place before any loaded values are assigned, so data that omits Id
        /// or Scale keeps these values.
        /// </summary>
        public CreateTeleport ()
        {
            //For backward compatible
            Id = EntitiesIdConst.ActionDataInitial;
            Scale = 1f;
            RunOnMapStart = true;
            Name = "CreateTeleport";
        }

        public override string ToString ()
        {
            return base.ToString ();
        }

        /// <summary>
        /// The base expansion runs first, then the single Action reference is passed through the
        /// same function so the referenced name is rewritten like the inherited fields.
        /// </summary>
        public override void ExpandTemplates (System.Func<string, string> removeTemplateFunc)
        {
            base.ExpandTemplates (removeTemplateFunc);
            Action = removeTemplateFunc(Action);
        }

        /// <summary>
        /// After the base offset, the merge rewrites both the referenced action name and the
        /// destination point, so a merged teleport points at the merged action and location.
        /// </summary>
        public override void ApplySpecificMergeOffset (MergeInfo merge)
        {
            base.ApplySpecificMergeOffset (merge);
            Action = merge.Apply (Action);
            TargetPosition = merge.Apply (TargetPosition);
        }
    }

    public class AttachDestroyOnContact : ActionData, IItemId, IHaveSubscribers
    {
        [ReferenceTo(ReferenceKeyType = typeof(MapDataInternal.SimpleCarData))]
        [ReferenceTo(ReferenceKeyType = typeof(MapDataInternal.PlayerData))]
        [ReferenceTo(ReferenceKeyType = typeof(MapDataInternal.EntityData))]
        public int ItemId { get; set; }

        /// <summary>
        /// Not destroy on contact with this items. All contacts destroys the object
        /// </summary>
        [ReferenceTo(ReferenceKeyType = typeof(MapDataInternal.EntityData))]
        [ReferenceTo(ReferenceKeyType = typeof(MapDataInternal.SimpleCarData))]
        [ReferenceTo(ReferenceKeyType = typeof(MapDataInternal.PlayerData))]
        public int[] Subscribers { get; set; }

        public AttachDestroyOnContact()
        {
            Name = "AttachDestroyOnContact";
            Groups = new string[]{"Attach"};
        }
    }

    public class InstantCameraMove: ActionData, IPosition
    {
        public Vector2 Position { get; set; }

        public InstantCameraMove()
        {
            Name = "InstantCameraMove";
        }
    }

    public class MapPart : ActionData, IPosition, ISpriteRead, IScaleRead, IDirection
    {
        [FieldReference (File = "Maps\\MapList.xml", Path = "/XnaContent/Asset/Parts/Item")]
        public string PartName{ get; set; }

        public Vector2 Position { get; set; }

        [ContentSerializer (Optional = true)]
        public float DirectionDeg { get; set; }

        /// <summary>
        /// The sprite path is built from PartName, so PartName "Hall" gives "Maps/Parts/Hall".
        /// Scale is fixed at 48 for every part.
        /// </summary>
        public string Sprite {
            get { return string.Format ("Maps/Parts/{0}", PartName); }
        }

        public float Scale {
            get { return 48f; }
        }
    }

    public class MapPartPortal : ActionData, IArea
    {
        public Rectangle Area { get; set; }

        public bool AllowIn = true;
        public bool AllowOut = true;

        public MapPartPortal ()
        {
            Name = "Portal";
        }

        public override string ToString ()
        {
            return string.Format("Portal: In:{0}, Out: {1}", AllowIn, AllowOut);
        }

        /// <summary>
        /// Get rotation of the portal between map borders 0,0 - (mapSizeX, mapSizeY)
        /// </summary>
        /// <returns>The rotation.</returns>
        /// <param name="mapW">Map width.</param>
        /// <param name="mapH">Map height.</param>
        public int GetRotation(int mapW, int mapH)
        {
            // The side is chosen from the rectangle's shape and its top-left corner. A tall portal
            // lies on a left or right border, a wide one on a top or bottom border. For example,
            // with mapW 100, Area (95, 10, 5, 30) is taller than wide and X 95 > 50, so the result
            // is 0, while Area (0, 10, 5, 30) gives 2.
            int result;
            if (Area.Height > Area.Width)
            {
                if (Area.X > mapW/2)
                {
                    result = 0;
                }
                else
                {
                    result = 2;
                }
            } else if (Area.Height < Area.Width)
            {
                if (Area.Y < mapH/2)
                {
                    result = 1;
                }
                else
                {
                    result = 3;
                }
            }
            else
            {
                // Equal width and height leave the side ambiguous, so any square area, including
                // an empty 0x0 one, throws instead of returning.
                throw new InvalidOperationException("Portal can not be square");
            }
            return result;
        }
    }
   

    public class MapPartSettings : ActionData
    {
        public MapPartSettingsInternal.PartTypeEnum PartType;
        [Description(Text = "Estimate length for gameplay in cells. 0-default value(computes as (Width+Height)/2)")]
        public float EstimatedGameplayLength;

        [ContentSerializer (Optional = true)]
        public float DifficultyLevel;

        [ContentSerializer(Optional = true)]
        [Description(Text = "if not empty: this part can be used only once per game.\n Else it should replaced by FallbackPart\n Fallback part should be with exact size and portals")]
        [FieldReference(File = "Maps\\MapList.xml", Path = "/XnaContent/Asset/Parts/Item")]
        public string FallbackpartNameForCompleted;

        /// <summary>
        /// Because the field is optional, data that leaves it out keeps the initializer of 1, which
        /// leaves the part's final probability unchanged.
        /// </summary>
        [ContentSerializer (Optional = true)]
        [Description(Text = "Final porbability for part will be * on this rate")]
        public float ProbabilityRank = 1f;

        [ContentSerializer(Optional = true)]
        public Vector2 FreePoint = Vector2.Zero;

        public MapPartSettings ()
        {
            Name = "MapPartSettings";
        }
    }
}
