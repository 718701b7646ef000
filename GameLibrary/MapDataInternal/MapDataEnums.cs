/*
 * Declares five enums for map data: control types, entity types, game modes, level effects and
 * level music. Each numbers its members implicitly from zero in declaration order.
 */
using System.Xml.Serialization;
using GameLibrary.MapPartSettingsInternal;
using Microsoft.Xna.Framework;

namespace GameLibrary.MapDataInternal
{
    /// <summary>
    /// The 37 members take the values 0 through 36, so NoneLocal is the default value. Inserting a
    /// member anywhere but the end shifts every later value; for example, LocalHotSeat1 is
    /// currently 34.
    /// </summary>
    public enum ControlType
    {
        NoneLocal,
        NoneEnemy,
        NoneFriend,
        Local,
        Ai,
        AiFriend,
        AiSimpleTurret,
        AiSimpleTurretFriend,
        AiSimpleTurretFriendFireAvailableTarget,
        AiChaser,
        MoveByPath,
        MoveByPathFriend,
        MoveByPathSafelyFriend,
        SimpleFlocking,
        ZombieFlocking,
        ZombieFlockingFriend,
        SimpleAttackNearestEnemy,
        SimpleFollowByEnemyAi,
        MoveAndFireInInitDirection,
        AlwaysShoot,
        GuardAi,
        SupportAi,
        SupportAiFriend,
        OrderExecutorFriend,
        CaptureTheBox,
        CaptureTheBoxFriend,
        AttackAi,
        AttackAiVer2,
        AttackAiFriend,
        HammerAi,
        HammerAiFriend,
        ChickenAi,
        GoToEnemySimplePredictionPosition,
        ChaserTargetFromLocalVariable,
        LocalHotSeat1,
        LocalHotSeat2,
        ShootPattern
    }

    /// <summary>
    /// Box is 0 and therefore the default for an unset field of this type.
    /// </summary>
    public enum EntityType
    {
        Box,
        NonLinkableBox,
        HeavyBox,
        Bomb,
        Tile,
        Coin,
        DamagableBox,
        IgnoreWeaponBox,
        Accelerator,
        CoinDynamic
    }

    public enum GameModeType
    {
        TouchAndRun,
        SinglePlayer,
        SinglePlayerRace,
        SinglePlayerRespawnAll
    }

    /// <summary>
    /// The trailing comma after SnowWind is allowed and adds no member.
    /// </summary>
    public enum LevelEffectType
    {
        None,
        Snow,
        SnowWind,
    }

    /// <summary>
    /// None is 0, so an unset value means no music.
    /// </summary>
    public enum LevelMusicType
    {
        None,
        Ambient,
        Dynamic1,
        Dynamic2
    }
}
