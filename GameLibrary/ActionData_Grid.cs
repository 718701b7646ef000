/*
 * Declares grid and area actions: a trigger that fires again on re-entry, enemy spawn areas, walls
 * with a probability, enemy generators and a marker for completed parts. WallWithProbability keeps
 * its WallGroup in step with the inherited Groups array through its setter. Its merge override
 * routes the rewritten group back through that setter. The trigger and the completion marker
 * extend the base template and merge hooks for their own references.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary
{
    public class TriggerWithPeriodicCheck : ActionData, IArea //player in area -> triggered. Played is left, then trigered again
    {
        public Rectangle Area { get; set; }

        [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
        public string[] Actions { get; set; }

        public TriggerWithPeriodicCheck ()
        {
            Name = "TriggerWithPeriodicCheck";
            RunOnMapStart = true;
        }

        public override void ExpandTemplates (System.Func<string, string> removeTemplateFunc)
        {
            base.ExpandTemplates (removeTemplateFunc);
            // The Actions list is handed to the base-class helper, so template names in it are
            // rewritten with the same function as the inherited fields.
            ExpandActionTemplates (Actions, removeTemplateFunc);
        }

        public override void ApplySpecificMergeOffset (MergeInfo merge)
        {
            base.ApplySpecificMergeOffset (merge);
            merge.Apply (Actions);
        }
    }

    public class EnemySpawnArea : ActionData, IArea, IColorRead
    {
        public Rectangle Area { get; set; }

        [ContentSerializerIgnore]
        public Color Color {
            // The colour is a fixed half-transparent blue. ContentSerializerIgnore keeps this
            // computed value out of saved data.
            get{ return Color.Blue * 0.5f;}
        }

        public EnemySpawnArea ()
        {
            Name = "EnemySpawnArea";
        }
    }

    public class WallWithProbability : ActionData, IArea, IColor, IColorRead
    {
        /// <summary>
        /// This backing field is ignored by the serializer, so the group is saved only through the
        /// public WallGroup property.
        /// </summary>
        [ContentSerializerIgnore]
        string _wallGroup;

        public Rectangle Area { get; set; }

        public Color Color { get; set; }

        /// <summary>
        /// (0,1]
        /// </summary>
        /// <value>The probability.</value>
        [Description(Text = "(0,1]")]
        public float Probability { get; set; }

        [Description(Text = "Walls with same non empty WallGroup place together and use shared probability")]
        public string WallGroup
        {
            get
            {
                return _wallGroup;
            }
            set
            {
                // Keeps Groups[0] equal to the wall group. A null or blank value clears Groups
                // entirely, and a null or empty array becomes a new one-element array. An existing
                // array has only its first slot overwritten, so any other groups stay.
                _wallGroup = value;
                if (string.IsNullOrWhiteSpace(_wallGroup ))
                {
                    Groups = null;
                    return;
                }
                if (Groups == null || Groups.Length==0)
                {
                    Groups= new []{_wallGroup};
                    return;
                }
                Groups [0] = _wallGroup;
            }
        }

        public WallWithProbability ()
        {
            Name = "WallWithProbability";
            Probability = 0.5f;
            Color = new Color (255, 255, 255, 128);
        }

        public override void ApplySpecificMergeOffset (MergeInfo merge)
        {
            base.ApplySpecificMergeOffset (merge);

            // Assigning through the property rather than the field makes the merged name also land
            // in Groups[0].
            WallGroup = merge.Apply (WallGroup);
        }
    }

    public class CreateEnemyGenerator : ActionData, IPosition, ISpriteRead, IDirection, IScaleRead
    {
        public Vector2 Position { get; set; }

        [ContentSerializerIgnore]
        public string Sprite {
            get{ return "Cars/EnemyGenerator/Base";}
        }

        public float Scale {
            get{ return 1f;}
        }

        public float DirectionDeg { get; set; }

        public CreateEnemyGenerator ()
        {
            Name = "CreateEnemyGenerator";
        }
    }

    public class MarkPartAsCompleted : ActionData
    {
        [FieldReference(File = "Maps\\MapList.xml", Path = "/XnaContent/Asset/Parts/Item")]
        public string PartName;

        public MarkPartAsCompleted ()
        {
            Name = "MarkAsCompleted";
        }

        public override void ApplySpecificMergeOffset (MergeInfo merge)
        {
            base.ApplySpecificMergeOffset (merge);
            // An explicitly named part is kept. Only a blank PartName is filled with the name of
            // the part being merged, so a marker left empty inside a part marks that same part.
            if (string.IsNullOrWhiteSpace (PartName))
            {
                PartName = merge.PartName;
            }
        }
    }
}
