/*
 * Declares actions built around action lists, paths and per-entity components: an area trigger, a
 * path attached to an entity, a max-speed component, a splash-text variable setter, a particle
 * effect and a camera tour along a path. Classes that hold names of other actions or variables
 * override ExpandTemplates or ApplySpecificMergeOffset. They call the base version first and then
 * rewrite their own names, so references inside a templated or merged copy follow the same
 * renaming as the rest of the data.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary
{
    public class TriggerActionByEntitiesInArea : ActionData, IArea
    {
        [ReferenceTo (ReferenceKeyType = typeof(ActionData))]
        public string[] Actions;

        public Rectangle Area { get; set; }

        public TriggerActionByEntitiesInArea ()
        {
            Name = "TriggerActionByEntitiesInArea";
        }

        public override void ExpandTemplates (System.Func<string, string> removeTemplateFunc)
        {
            base.ExpandTemplates (removeTemplateFunc);
            // The Actions list goes through the base-class helper after the inherited fields, so
            // listed action names are rewritten consistently with them.
            ExpandActionTemplates (Actions, removeTemplateFunc);
        }

        public override void ApplySpecificMergeOffset (MergeInfo merge)
        {
            base.ApplySpecificMergeOffset (merge);
            // On merge, the Actions array is handed to merge.Apply after the base offset so the
            // listed names follow the merge's renaming.
            merge.Apply (Actions);
        }
    }

    /// <summary>
    /// Attach path to car
    /// </summary>
    public class AddPathComponent : ActionData, IPath, IItemId//path in local coordinate of attach item
    {
        [ReferenceTo (ReferenceKeyType = typeof(MapDataInternal.PlayerData))]
        [ReferenceTo (ReferenceKeyType = typeof (MapDataInternal.SimpleCarData))]
        [Description (Text = "Target Entity Id")]
        [ReferenceTo (ReferenceKeyType = typeof(MapDataInternal.EntityData))]
        public int ItemId{ get; set; }

        public Vector2[] Path {
            get;
            set;
        }

        /// <summary>
        /// Color has no initializer and is set to white in the constructor, while Width defaults to
        /// 5 pixels.
        /// </summary>
        public Color Color;
        [Description (Text = "Width in pixels")]
        public float Width = 5;

        [Description (Text = "In Meters. 0 - floor, <0 - down, >0 - up")]
        public float Depth;

        public AddPathComponent()
        {
            Name = "PathComponent";
            RunOnMapStart = true;
            Color = Color.White;
        }
    }

    public class AddConserveMaxReachedSpeedComponent : ActionData, IItemId
    {
        //Attach item id
        [ReferenceTo (ReferenceKeyType = typeof(MapDataInternal.PlayerData))]
        [ReferenceTo (ReferenceKeyType = typeof (MapDataInternal.SimpleCarData))]
        [ReferenceTo (ReferenceKeyType = typeof (MapDataInternal.EntityData))]
        [Description (Text = "Target Entity Id")]
        public int ItemId { get; set; }

        public AddConserveMaxReachedSpeedComponent ()
        {
            Name = "ConserveMaxReachedSpeedComponent";
            RunOnMapStart = true;
        }
    }

    public class SplashSetBindVariable: ActionData
    {
        //List (BindVariableSplashText.Numbers dictionary) in Map
        public SplashSetBindVariableInternal.BindVariableNum BindVariableNumber;

        /// <summary>
        /// Name from nlist VariableName 
        /// </summary>
        [FieldReference(Path = "/XnaContent/Asset/Actions/Item/VariableName")]
        public string Value;

        public SplashSetBindVariable ()
        {
            Name = "SplashSetBindVariable";
        }

        public override void ApplySpecificMergeOffset (MergeInfo merge)
        {
            base.ApplySpecificMergeOffset (merge);
            // Value names a VariableName entry among the map's actions, as its FieldReference
            // shows, so the merge rewrites it the same way action names are rewritten.
            Value = merge.Apply(Value);
        }
    }

    public class CreateParticleEffect: ActionData, IItemId
    {
        [ReferenceTo(ReferenceKeyType = typeof(MapDataInternal.EntityData))]
        [ReferenceTo(ReferenceKeyType = typeof(MapDataInternal.SimpleCarData))]
        [ReferenceTo(ReferenceKeyType = typeof(MapDataInternal.PlayerData))]
        [Description(Text = "Target Entity Id")]
        public int ItemId { get; set; }

        public CreateParticleEffectInternal.EffectType Effect;

        public CreateParticleEffect()
        {
            Name = "CreateParticleEffect";
            // RunOnMapStart is set false explicitly, unlike the path and max-speed components in
            // this file, which set it true.
            RunOnMapStart = false;
        }

        public override string ToString()
        {
            // The label is only the enum member name; the target id is not included.
            return Effect.ToString();
        }
    }

    public class CameraShowPath : ActionData, IPath
    {
        /// <summary>
        /// Camera will show path. Move it's focus position along predefined path to show player important objects
        /// </summary>
        public Vector2[] Path { get; set; }

        [Description(Text = "m/s")]
        public float Speed;

        [Description (Text = "0-1; 0 - close to object, 1 - further")]
        [ContentSerializer (Optional = true)]
        public float ScaleAmount;

        [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
        public string ActionOnEnd;

        [ReferenceTo (ReferenceKeyType = typeof (ActionData))]
        [ContentSerializer (Optional = true)]
        public string ActionOnReverseEnd;

        /// <summary>
        /// Because these fields are optional, data that leaves them out keeps their initializers: a
        /// 3-second wait, no reverse move, and PauseWhileMove on.
        /// </summary>
        [Description (Text = "Wait sec in the end, until start reverse move")]
        [ContentSerializer (Optional = true)]
        public float WaitInSec = 3f;

        [ContentSerializer (Optional = true)]
        public bool IsReverseAtTheEnd;

        [ContentSerializer (Optional = true)]
        public bool PauseWhileMove = true;

        public CameraShowPath()
        {
            Name = "CameraShowPath";
        }

        public override void ExpandTemplates (System.Func<string, string> removeTemplateFunc)
        {
            base.ExpandTemplates (removeTemplateFunc);
            // Both end-action references are passed through the function. ActionOnReverseEnd is
            // optional and may be left unset in data, but it is passed through unchanged in form
            // like the other.
            ActionOnEnd = removeTemplateFunc(ActionOnEnd);
            ActionOnReverseEnd = removeTemplateFunc (ActionOnReverseEnd);
        }

        public override void ApplySpecificMergeOffset (MergeInfo merge)
        {
            base.ApplySpecificMergeOffset (merge);

            // The merge rewrites both end-action names after the base offset, so a merged tour
            // triggers the merged copies of those actions.
            ActionOnEnd = merge.Apply(ActionOnEnd);
            ActionOnReverseEnd = merge.Apply(ActionOnReverseEnd);
        }
    }
}
