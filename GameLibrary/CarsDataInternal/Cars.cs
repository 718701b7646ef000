/*
 * Describes car definitions loaded from content XML: a weapon and gadget choice per car, a base
 * record of movement, health, shield and sprite settings, and an extended record that adds wheel,
 * sound and gadget details. A field marked Optional may be missing from the XML, and then its
 * initializer value stays. So an omitted Mass reads -1, Scale and GeometryScale read 1, and
 * CanMove reads true.
 */
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary.CarsDataInternal
{
    public enum WeaponType
    {
        None,
        Default,
        RocketlauncherDirect,
        RocketlauncherChasing,
        RocketlauncherChasing360,
        Minigun,
        Minigun180,
        Minigun360,
        MinigunSlowInacurate,
        MinigunLowConsumption,
        Railgun,
        RailgunAngle5,
        Hammer,
        Tesla,
        ZombieWeapon,
        Shotgun,
        Laser,
        PlasmaGun,
        PlasmaGunSlow,
        RailgunNoReflection,
        LaserNoReflection,
        LaserWithDelay,
    }

    public enum GadgetType
    {
        None,
        Default,
        Link,
        Bomb,
        Accelerator
    }

    /// <summary>
    /// XmlRoot sets the root element name and namespace that XmlSerializer uses for this type. The
    /// ContentSerializer attributes govern the content pipeline instead.
    /// </summary>
    [XmlRoot(ElementName = "SimpleCarData", Namespace = "SimpleCarData")]
    public class SimpleCarData
    {
        /// <summary>
        /// Name is the only field here without an Optional marker, so each entry has to carry it.
        /// </summary>
        public string Name;
        [ContentSerializer(Optional = true)]
        public string BaseCar;
        [ContentSerializer(Optional = true)]
        public string SpritesPath;
        [ContentSerializer(Optional = true)]
        public string BaseSpritePath;
        [ContentSerializer(Optional = true)]
        public float Speed;
        [ContentSerializer(Optional = true)]
        public float Acceleration;
        [ContentSerializer(Optional = true)]
        public float Controllability;
        [ContentSerializer(Optional = true)]
        public int MaxHealth;
        [ContentSerializer(Optional = true)]
        public WeaponType Weapon;
        [ContentSerializer(Optional = true)]
        public Vector2 WeaponPositon;
        [ContentSerializer(Optional = true)]
        public float Mass = -1;
        [ContentSerializer(Optional = true)]
        public float Scale = 1;
        [ContentSerializer(Optional = true)]
        public bool CanMove = true;
        [ContentSerializer(Optional = true)]
        public bool Flying;
        [ContentSerializer(Optional = true)]
        public bool CanLink;
        [ContentSerializer(Optional = true)]
        public bool UseCircleForGeometry;
        [ContentSerializer(Optional = true)]
        public float GeometryScale = 1;
        /// <summary>
        /// The shield and the two easy-mode deltas are bytes, so each is limited to 0 through 255.
        /// </summary>
        [ContentSerializer(Optional = true)]
        public byte Shield;
        [ContentSerializer(Optional = true)]
        public byte EasyModeShieldDelta;
        [ContentSerializer(Optional = true)]
        public byte EasyModeMaxHealthDelta;
    }

    /// <summary>
    /// Inherits the base record, so a CarData carries all of its fields plus wheel, sound and
    /// gadget settings.
    /// </summary>
    public class CarData : SimpleCarData
    {
        [ContentSerializer(Optional = true)]
        public Vector2 LeftWheelPosition;
        [ContentSerializer(Optional = true)]
        public float WheelsSoundPitch;
        [ContentSerializer(Optional = true)]
        public GadgetType Gadget;
        [ContentSerializer(Optional = true)]
        public float BodyElastic = 1;
        /// <summary>
        /// When omitted, EngineSound is the literal Engine and LoadWheelBodyColorViews is true.
        /// </summary>
        [ContentSerializer(Optional = true)]
        public string EngineSound = "Engine";
        [ContentSerializer(Optional = true)]
        public Vector2 GadgetPosition = Vector2.Zero;
        [ContentSerializer(Optional = true)]
        public bool LoadWheelBodyColorViews = true;
    }

}
