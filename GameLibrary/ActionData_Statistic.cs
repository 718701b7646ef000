/*
 * Defines map action records for achievements and player state: unlocking a named achievement,
 * adding a value to a named stat, switching immortality for one item, and a weapon setting with a
 * minimum distance. They hold data only, and three of them supply a ToString label for display.
 */
using Microsoft.Xna.Framework;

namespace GameLibrary
{
    public class UnlockAchievement : ActionData
    {
        public string AchievementName { get; set; }

        public override string ToString ()
        {
            // A null AchievementName is formatted as an empty slot, giving "Unlock: ".
            return string.Format ("Unlock: {0}", AchievementName);
        }
    }

    public class SetAchievementStat : ActionData
    {
        public string StatName { get; set; }

        public int Value { get; set; }

        public override string ToString ()
        {
            // The label shows Value as added to the stat.
            return string.Format ("Stat: {0} += {1}", StatName, Value);
        }
    }

    public class SetImmortal: ActionData, IItemId
    {
        /// <summary>
        /// ItemId may point only to a player or a simple car, not to a general entity.
        /// </summary>
        [ReferenceTo(ReferenceKeyType = typeof(MapDataInternal.PlayerData))]
        [ReferenceTo(ReferenceKeyType = typeof(MapDataInternal.SimpleCarData))]
        public int ItemId { get; set; }

        /// <summary>
        /// True turns immortality on and false turns it off for ItemId.
        /// </summary>
        public bool IsImmortal { get; set; }

        public SetImmortal()
        {
            Name = "SetImmortal";
        }

        public override string ToString()
        {
            // For ItemId 7 with IsImmortal true the label reads "SetImmortal(7,True)", because
            // bool formats as True or False.
            return string.Format("SetImmortal({0},{1})", ItemId, IsImmortal);
        }
    }

    public class AdjustWepaonMaxAngle : ActionData, IItemId
    {
        [ReferenceTo (ReferenceKeyType = typeof(MapDataInternal.PlayerData))]
        [ReferenceTo (ReferenceKeyType = typeof (MapDataInternal.SimpleCarData))]
        public int ItemId{ get; set; }

        public float MinDistance { get; set; }

        public AdjustWepaonMaxAngle()
        {
            // Default minimum distance is 2.
            MinDistance = 2f;
        }
    }
}
