/*
 * Holds the per-map records: lights, player and simple-car spawns, triggers, entities and hints.
 * Each record sets its defaults in its constructor or field initializers, and Optional fields keep
 * those defaults when the XML omits them. The car spawns work out their sprite and scale at read
 * time through the CarsData singleton, falling back to a fixed icon and scale 1. Records that hold
 * action references offer two passes over them. ExpandTemplates rewrites each reference through a
 * supplied function, and ApplySpecificMergeOffset hands each reference to a MergeInfo.
 */
using System;
using System.Linq;
using System.Text;
using Microsoft.Xna.Framework;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Content;
using GameLibrary.CarsDataInternal;
using System.ComponentModel;

namespace GameLibrary.MapDataInternal
{
    /// <summary>
    /// Point light record. Its sprite is a fixed path and is not serialized.
    /// </summary>
    public class LightData : IPosition, IColor, IColorRead, IRadius, ISpriteRead
    {
        public Vector2 Position { get; set; }
        public Color Color { get; set; }
        public float R { get; set; }
        [ContentSerializer(Optional = true)]
        public bool UseForDynamicShadow;
        [ContentSerializer(Optional = true)]
        public float AdditiveRate;

        /// <summary>
        /// A light created with no data is white, has radius 4 and is used for dynamic shadows.
        /// AdditiveRate stays 0.
        /// </summary>
        public LightData()
        {
            Color = Color.White;
            R = 4;
            UseForDynamicShadow = true;
        }

        [ContentSerializerIgnore]
        public string Sprite { get { return "LevelEditor/LightData"; } }

        /// <summary>
        /// Prints Light: followed by the Color's own text, so lights of the same color print alike.
        /// </summary>
        public override string ToString()
        {
            return String.Format("Light:{0}", Color);
        }
    }

    public class PlayerData : IName, IPosition, ISpriteRead, IId, IDirection, IScaleRead, IActionTemplateExpand, IAppliableSpecificMergeOffset
    {
        [Key]
        public int Id { get; set; }
        public string Name { get; set; }
        public Vector2 Position { get; set; }
        [ContentSerializer(Optional = true)]
        public float DirectionDeg { get; set; }
        public ControlType Control;
        [ContentSerializer(Optional = true)]
        public bool IsPrototype;

        /// <summary>
        /// FieldReference ties CarName to the Name values under the Cars section of Cars/Cars.xml.
        /// It is also the key that Sprite and Scale look up.
        /// </summary>
        [FieldReference(File = "Cars/Cars.xml", Path = "/XnaContent/Asset/Cars/Item/Name")]
        public string CarName = "SandBuggyNoGadget";

        /// <summary>
        /// Holds an action name that ReferenceTo points at ActionData. Both action references are
        /// rewritten by ExpandTemplates and ApplySpecificMergeOffset.
        /// </summary>
        [ContentSerializer(Optional = true)]
        [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
        public string ActionOnCreate;

        [ContentSerializer(Optional = true)]
        [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
        public string ActionOnDestroy;

        public PlayerData()
        {
            Id = EntitiesIdConst.PlayerDataInitial;
            Name = "Player1";
        }

        /// <summary>
        /// Computed on each read and not serialized. With no CarsData instance, or no car of this
        /// name, it returns the respawn icon. Otherwise it prefers the car's BaseSpritePath and
        /// falls back to SpritesPath with \Base appended, so Cars\Buggy becomes Cars\Buggy\Base. A
        /// null SpritesPath yields just \Base, because C# treats a null string operand of + as
        /// empty.
        /// </summary>
        [ContentSerializerIgnore]
        public string Sprite
        {
            get
            {
                string sprite = "LevelEditor/RespawnActionData";
                if (CarsData.Instance != null)
                {
                    CarData car = CarsData.Instance.GetCarInfo(CarName);
                    if (car != null)
                    {
                        if (car.BaseSpritePath != null)
                        {
                            sprite = car.BaseSpritePath;
                        }
                        else
                        {
                            sprite = car.SpritesPath + "\\Base";
                        }
                    }
                }
                return sprite;
            }
        }

        /// <summary>
        /// Uses the same lookup as Sprite. It returns the car's Scale, or 1 when the car or
        /// CarsData is missing.
        /// </summary>
        [ContentSerializerIgnore]
        public float Scale
        {
            get
            {
                float scale = 1;
                if (CarsData.Instance != null)
                {
                    CarData car = CarsData.Instance.GetCarInfo(CarName);
                    if (car != null)
                    {
                        scale = car.Scale;
                    }
                }
                return scale;
            }
        }

        public override string ToString()
        {
            return String.Format("Id:{0} Type:{1}", Id, CarName);
        }

        /// <summary>
        /// Each reference, null included, is passed to the function and replaced by its result.
        /// </summary>
        public void ExpandTemplates(Func<string,string> removeTemplateFunc)
        {
            ActionOnCreate = removeTemplateFunc(ActionOnCreate);
            ActionOnDestroy = removeTemplateFunc(ActionOnDestroy);
        }
        /// <summary>
        /// Both fields are passed by ref so Apply can replace them in place.
        /// </summary>
        public void ApplySpecificMergeOffset(MergeInfo merge)
        {
            merge.Apply(ref ActionOnCreate);
            merge.Apply(ref ActionOnDestroy);
        }
    }

    /// <summary>
    /// Spawn record for a simpler car. Its name matches CarsDataInternal.SimpleCarData, so the
    /// car-definition type is written fully qualified inside this class.
    /// </summary>
    public class SimpleCarData : IPosition, IDirection, ISpriteRead, IId, IScaleRead, IActionTemplateExpand, IAppliableSpecificMergeOffset
    {
        [Key]
        public int Id { get; set; }
        public Vector2 Position { get; set; }
        public float DirectionDeg { get; set; }

        public ControlType Control;

        /// <summary>
        /// Looked up among the SimpleCars entries of Cars/Cars.xml, not the Cars entries that
        /// PlayerData uses.
        /// </summary>
        [FieldReference(File = "Cars/Cars.xml", Path = "/XnaContent/Asset/SimpleCars/Item/Name")]
        public string CarName = "SimpleBuggy";

        [ContentSerializer(Optional = true)]
        [Description(Text = "If not default - overrides car's weapon")]
        public CarsDataInternal.WeaponType Weapon = CarsDataInternal.WeaponType.Default;

        [ContentSerializer(Optional = true)]
        [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
        public string ActionOnCreate;

        [ContentSerializer(Optional = true)]
        [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
        public string ActionOnDestroy;

        [ContentSerializer(Optional = true)]
        public bool IsPrototype;

        /// <summary>
        /// Only the id gets a default here, 3000. CarName and Weapon come from their initializers.
        /// </summary>
        public SimpleCarData()
        {
            Id = EntitiesIdConst.SimpleCarDataInitial;
        }

        /// <summary>
        /// Prints id, car name and control separated by spaces, for example 3000 SimpleBuggy
        /// followed by the Control value.
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0} {1} {2}", Id, CarName, Control);
        }

        /// <summary>
        /// Same fallback chain as PlayerData.Sprite, but resolved through GetSimpleCarInfo.
        /// </summary>
        [ContentSerializerIgnore]
        public string Sprite
        {
            get
            {
                string sprite = "LevelEditor/RespawnActionData";
                if (CarsData.Instance != null)
                {
                    CarsDataInternal.SimpleCarData car = CarsData.Instance.GetSimpleCarInfo(CarName);
                    if (car != null)
                    {
                        if (car.BaseSpritePath != null)
                        {
                            sprite = car.BaseSpritePath;
                        }
                        else
                        {
                            sprite = car.SpritesPath + "\\Base";
                        }
                    }
                }
                return sprite;
            }
        }

        /// <summary>
        /// Same as PlayerData.Scale but resolved through GetSimpleCarInfo, giving 1 when nothing is
        /// found.
        /// </summary>
        [ContentSerializerIgnore]
        public float Scale
        {
            get
            {
                float scale = 1;
                if (CarsData.Instance != null)
                {
                    CarsDataInternal.SimpleCarData car = CarsData.Instance.GetSimpleCarInfo(CarName);
                    if (car != null)
                    {
                        scale = car.Scale;
                    }
                }
                return scale;
            }
        }
        public void ExpandTemplates(Func<string, string> removeTemplateFunc)
        {
            ActionOnCreate = removeTemplateFunc(ActionOnCreate);
            ActionOnDestroy = removeTemplateFunc(ActionOnDestroy);
        }
        public void ApplySpecificMergeOffset(MergeInfo merge)
        {
            merge.Apply(ref ActionOnCreate);
            merge.Apply(ref ActionOnDestroy);
        }
    }

    /// <summary>
    /// Rectangular trigger holding actions, leave actions and subscriber ids. Id is a byte, so
    /// trigger ids range from 0 to 255.
    /// </summary>
    public class TriggerData : ISmallId, IArea, IHaveSubscribers, IActionTemplateExpand, IAppliableSpecificMergeOffset
    {
        [Key]
        public byte Id { get; set; }
        public Rectangle Area { get; set; }
        public int Amount { get; set; }
        [ContentSerializer(Optional = true)]
        public bool Active { get; set; }

        [ContentSerializer(Optional = true)]
        [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
        public string[] Actions { get; set; }

        [ContentSerializer(Optional = true)]
        [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
        public string[] LeaveActions { get; set; }

        /// <summary>
        /// A subscriber id may refer to a PlayerData, SimpleCarData or EntityData, whose
        /// constructor defaults start at 4000, 3000 and 1000.
        /// </summary>
        [ContentSerializer(Optional = true)]
        [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
        [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
        [ReferenceTo(ReferenceKeyType = typeof(EntityData))]
        public int[] Subscribers { get; set; }

        /// <summary>
        /// A new trigger is active and has Amount 999.
        /// </summary>
        public TriggerData()
        {
            Amount = 999;
            Active = true;
        }

        /// <summary>
        /// Shows the id and only the first action, adding ,... when more follow. Id 5 with Open and
        /// Close gives 5; Open,... while an empty or null list gives just 5.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(32);
            sb.AppendFormat("{0}", Id);
            if (Actions != null && Actions.Length > 0)
            {
                sb.AppendFormat("; {0}", Actions[0]);
                if (Actions.Length > 1)
                {
                    sb.Append(",...");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Null arrays are skipped, but null elements inside an array still reach the function.
        /// Each result is written back into the same array slot.
        /// </summary>
        public void ExpandTemplates(Func<string, string> removeTemplateFunc)
        {
            if (Actions != null)
            {
                for (int i = 0; i < Actions.Length; i++)
                {
                    Actions[i] = removeTemplateFunc(Actions[i]);
                }
            }
            if (LeaveActions != null)
            {
                for (int i = 0; i < LeaveActions.Length; i++)
                {
                    LeaveActions[i] = removeTemplateFunc(LeaveActions[i]);
                }
            }
        }

        /// <summary>
        /// Uses the returning form of Apply for array elements and stores each result back in
        /// place.
        /// </summary>
        public void ApplySpecificMergeOffset(MergeInfo merge)
        {
            if (Actions != null)
            {
                for (int i = 0; i < Actions.Length; i++)
                {
                    Actions[i] = merge.Apply(Actions[i]);
                }
            }
            if (LeaveActions != null)
            {
                for (int i = 0; i < LeaveActions.Length; i++)
                {
                    LeaveActions[i] = merge.Apply(LeaveActions[i]);
                }
            }
        }
    }

    /// <summary>
    /// Object placed on the map. Its Sprite depends on Type for four built-in kinds.
    /// </summary>
    public class EntityData : IId, IPosition, ISprite, ISpriteRead, IScale, IScaleRead, IDirection, IAnimated, IActionTemplateExpand, IAppliableSpecificMergeOffset
    {
        [Key]
        public int Id { get; set; }
        public Vector2 Position { get; set; }

        [ContentSerializerIgnore]
        string _sprite;
        public string Sprite
        {
            // Bomb, DamagableBox, Coin and Accelerator return a fixed path whatever was stored,
            // and any other Type returns _sprite. The setter still stores the value, so switching
            // Type to another kind brings the stored sprite back.
            get
            {
                if (Type == EntityType.Bomb)
                    return "Gadget\\Bomb";
                if (Type == EntityType.DamagableBox)
                    return "Entities\\DamagableBox";
                if (Type == EntityType.Coin)
                    return "Entities\\GearStar";
                if (Type == EntityType.Accelerator)
                    return "Entities\\Accelerator";
                return _sprite;
            }
            set { _sprite = value; }
        }

        [ContentSerializer(Optional = true)]
        public EntityType Type;

        [ContentSerializer(Optional = true)]
        public bool RestrictX;
        [ContentSerializer(Optional = true)]
        public bool RestrictY;
        [ContentSerializer(Optional = true)]
        public bool RestrictRotation;

        [ContentSerializer(Optional = true)]
        [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
        public string ActionOnCreate;

        [ContentSerializer(Optional = true)]
        [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
        public string ActionOnDestroy;

        [ContentSerializer(Optional = true)]
        [Description(Text = "Generate static shadow for this entity if this entity is static on start")]
        public bool TryCastStaticShadow;

        [ContentSerializer(Optional = true)]
        public bool Animated { get; set; }
        /// <summary>
        /// Scale lacks the Optional marker that most of its neighbours have, so the content
        /// serializer expects it in the XML. The constructor sets it to 1.
        /// </summary>
        public float Scale { get; set; }

        [ContentSerializer(Optional = true)]
        public float DirectionDeg { get; set; }

        [ContentSerializer(Optional = true)]
        [Description(Text = "Chance to be created")]
        public float Probability = 1;

        /// <summary>
        /// Defaults are id 1000, scale 1 and the CargoQuest sprite. That sprite is what Sprite
        /// returns unless Type selects one of the fixed kinds.
        /// </summary>
        public EntityData()
        {
            Id = EntitiesIdConst.EntityDataInitial;
            Scale = 1;
            Sprite = "Entities\\CargoQuest";
        }

        public override string ToString()
        {
            return string.Format("{0} {1}", Id, Type);
        }

        public void ExpandTemplates(Func<string, string> removeTemplateFunc)
        {
            ActionOnCreate = removeTemplateFunc(ActionOnCreate);
            ActionOnDestroy = removeTemplateFunc(ActionOnDestroy);
        }

        /// <summary>
        /// Besides both action references, the RestrictX and RestrictY flags are handed to
        /// ApplyRestrict together by ref, so MergeInfo may change either one.
        /// </summary>
        public void ApplySpecificMergeOffset(MergeInfo merge)
        {
            merge.Apply(ref ActionOnCreate);
            merge.Apply(ref ActionOnDestroy);
            merge.ApplyRestrict(ref RestrictX, ref RestrictY);
        }
    }

    /// <summary>
    /// Hint marker with sprite, animation, timing and optional text. It holds no action references
    /// and does not implement the template or merge contracts.
    /// </summary>
    public class HintData : IId, IPosition, ISprite, ISpriteRead, IDirection, IAnimated, IScale, IScaleRead, IArea, IText
    {
        [Key]
        public int Id { get; set; }
        public Vector2 Position { get; set; }
        public string Sprite { get; set; }
        [ContentSerializer(Optional = true)]
        public float DirectionDeg { get; set; }
        [ContentSerializer(Optional = true)]
        public bool Animated { get; set; }
        [ContentSerializer(Optional = true)]
        public bool DrawOnUI;

        [ContentSerializer(Optional = true)]
        public byte[] AnimationSequence { get; set; }
        [ContentSerializer(Optional = true)]
        public float Timer { get; set; }
        [ContentSerializer(Optional = true)]
        public float Scale { get; set; }
        [ContentSerializer(Optional = true)]
        public Rectangle Area { get; set; }

        /// <summary>
        /// Through FieldReference, Text must match a name attribute of a data entry in
        /// Strings.resx.
        /// </summary>
        [FieldReference(File = @"..\MibeTix\Globalization\Strings.resx", Path = "/root/data/@name")]
        [ContentSerializer(Optional = true)]
        public string Text { get; set; }

        [Description(Text = "Hints size has a little pulsation. 1 - standard")]
        [ContentSerializer(Optional = true)]
        public float PulseAmount = 1;

        /// <summary>
        /// Defaults are id 2000, scale 1, the ArrowAnimation sprite, a Rectangle.Empty area and
        /// DrawOnUI false.
        /// </summary>
        public HintData()
        {
            DrawOnUI = false;
            Id = EntitiesIdConst.HintDataInitial;
            Scale = 1f;
            Sprite = "Hints\\ArrowAnimation";
            Area = Rectangle.Empty;
        }

        public override string ToString()
        {
            return String.Format("{0} {1}", Id, Sprite);
        }
    }
}
