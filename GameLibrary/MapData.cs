/*
 * Defines the serialized description of a map: its image and scale, outland colors, friction,
 * music, lighting, the arrays of lights, players, cars, entities, triggers, actions and hints, and
 * the camera switches. It also defines MapListData, which lists map names. A field marked
 * ContentSerializer Optional may be missing from the content XML, and then it keeps its
 * initializer value. FieldReference attributes pair a field with a file and one of the XPath
 * constants declared here.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary
{
    public class MapData
    {
        #region constants

        /// <summary>
        /// Selects the Id of each Item under a Players or SimpleCars asset element. local-name()
        /// matches these elements whatever namespace prefix they carry.
        /// </summary>
        public const string EntityPath = "/XnaContent/Asset/*[local-name()='Players' or local-name()='SimpleCars']/Item/Id";
        /// <summary>
        /// Matches Item children of Groups under the items of any asset element, using the
        /// wildcard.
        /// </summary>
        public const string GroupPath = "/XnaContent/Asset/*/Item/Groups/Item";

        public const string ContentProjectFile = "EvvinexXnaGame.Content.contentproj";

        public const string CarPath = "/XnaContent/Asset/Player/Item/Id";
        public const string VariablePath = "/XnaContent/Asset/Actions/Item/VariableName";
        public const string SplashPath = "/XnaContent/Asset/Splashes/Item/Name";
        /// <summary>
        /// {0} is the asset element name. Start and End split the same path so it can be joined by
        /// concatenation, e.g. "Triggers" gives "/XnaContent/Asset/Triggers/Item/Id".
        /// </summary>
        public const string ItemPathFormat = "/XnaContent/Asset/{0}/Item/Id";
        public const string ItemPathFormatStart = "/XnaContent/Asset/";
        public const string ItemPathFormatEnd = "/Item/Id";

        /// <summary>
        /// Selects the Include attribute of any content project element that has a child whose text
        /// is SongProcessor. SoundPath does the same for WavImporter.
        /// </summary>
        public const string MusicPath = "//*[text()='SongProcessor']/../@Include";
        public const string SoundPath = "//*[text()='WavImporter']/../@Include";

        /// <summary>
        /// Relative path written with backslashes. TextPath selects the name attribute of every
        /// data element in that resx file.
        /// </summary>
        public const string TextFile = "..\\MibeTix\\Globalization\\Strings.resx";
        public const string TextPath = "/root/data/@name";

        public const string MapPartsPath = "/XnaContent/Asset/Parts/Item";
        public const string MapPartsFile = "Maps\\MapList.xml";

        #endregion
        public string Name = "NewMap";
        public string Image;
        [ContentSerializer(Optional = true)]
        [IgnoreInEditor]
        public string ImageData;
        [ContentSerializer(Optional = true)]
        public string PreviewImage;
        [ContentSerializer(Optional = true)]
        public MapDataInternal.GameModeType GameMode = MapDataInternal.GameModeType.SinglePlayer;
        public int Scale = 48;
        /// <summary>
        /// A byte, so the threshold lies in 0 to 255; it defaults to 96.
        /// </summary>
        public byte ImageWallTreshold = 96;
        [ContentSerializer(Optional = true)]
        public bool HaveOutlandVizualization = false;
        [ContentSerializer(Optional = true)]
        public Color OutlandColorLT = Color.Black;
        [ContentSerializer(Optional = true)]
        public Color OutlandColorRT = Color.DeepSkyBlue;
        [ContentSerializer(Optional = true)]
        public Color OutlandColorRB = Color.Orange;
        [ContentSerializer(Optional = true)]
        public Color OutlandColorLB = Color.Yellow;
        [ContentSerializer(Optional = true)]
        public float Friction = 1f;
        [ContentSerializer(Optional = true)]
        public float TargetTimeSec;
        [ContentSerializer(Optional = true)]
        [FieldReference(File = ContentProjectFile, Path = MusicPath)]
        [Description(Text = "Only file name without extension")]
        public string MusicAmbient;
        [ContentSerializer(Optional = true)]
        [FieldReference(File = ContentProjectFile, Path = MusicPath)]
        [Description(Text = "Only file name without extension")]
        public string MusicDynamic1;
        [ContentSerializer(Optional = true)]
        [FieldReference(File = ContentProjectFile, Path = MusicPath)]
        [Description(Text = "Only file name without extension")]
        public string MusicDynamic2;
        [ContentSerializer(Optional = true)]
        public MapDataInternal.LevelEffectType LevelEffect;
        /// <summary>
        /// Multiplying Color.White by 0.05 scales all four channels, alpha included, so every
        /// channel comes to roughly 13 of 255.
        /// </summary>
        [ContentSerializer(Optional = true)]
        public Color AmbientLight = Color.White*0.05f;
        /// <summary>
        /// Width and Height are kept out of the editor but are still serialized when present.
        /// </summary>
        [IgnoreInEditor]
        [ContentSerializer(Optional = true)]
        public int Width;
        [ContentSerializer(Optional = true)]
        [IgnoreInEditor]
        public int Height;
        [ContentSerializer(Optional = true)]
        public MapDataInternal.LightData[] Lights;
        /// <summary>
        /// Unlike the other arrays, Players has no Optional flag, so content deserialization
        /// expects it to be present.
        /// </summary>
        public MapDataInternal.PlayerData[] Players;
        [ContentSerializer(Optional = true)]
        public MapDataInternal.SimpleCarData[] SimpleCars;
        [ContentSerializer(Optional = true)]
        public MapDataInternal.EntityData[] Entities;
        [ContentSerializer(Optional = true)]
        public MapDataInternal.TriggerData[] Triggers;
        /// <summary>
        /// Defaults to "MapDefault". The referenced names come from the Name of each item in
        /// Splashes/Splashes.xml.
        /// </summary>
        [ContentSerializer(Optional = true)]
        [FieldReference(File = "Splashes/Splashes.xml", Path = SplashPath)]
        public string Splash = "MapDefault";
        [ContentSerializer(Optional = true)]
        public ActionData[] Actions;
        [ContentSerializer(Optional = true)]
        public MapDataInternal.HintData[] Hints;
        [ContentSerializer(Optional = true)]
        public bool CameraReadAccelerometer = true;
        [ContentSerializer(Optional = true)]
        public bool CameraAttachToEnemyEnable = false;
    }

    /// <summary>
    /// Holds map name lists for single player and multiplayer, which are required, and Parts, which
    /// may be omitted.
    /// </summary>
    public class MapListData
    {
        public string[] Singleplayer;
        public string[] Multiplayer;
        [ContentSerializer(Optional = true)]
        public string[] Parts;
    }
}
