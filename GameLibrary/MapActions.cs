/*
 * Defines the map action records that the XNA content pipeline loads. Each subclass holds the
 * fields for one kind of action, and the abstract base holds the key name, groups, a
 * run-on-map-start flag and a chained next action. Before use, action references go through two
 * rewriting passes. ExpandTemplates maps each action name through a function the caller supplies,
 * and ApplySpecificMergeOffset rewrites names and ids through a MergeInfo. Subclasses with extra
 * action names or trigger ids override both passes, call the base first so NextAction is always
 * handled, and then rewrite their own fields.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;
using Microsoft.Xna.Framework.Content;
using GameLibrary.MapDataInternal;

namespace GameLibrary
{
    /// <summary>
    /// Base of every action. Name is the key that other actions put in NextAction, Actions, Action
    /// and ElseAction, and ToString does not report it.
    /// </summary>
    [FieldReferenceToField(TypeName = "GameLibrary.ActionTemplates", FieldName = "Templates")]
    public abstract class ActionData : IName, IGroups, IActionTemplateExpand, IAppliableSpecificMergeOffset
    {
        [Description(Text = "Action Name")]
        [KeyAttribute()]
        public string Name { get; set; }

        [ContentSerializer(Optional = true)]
        [Description(Text = "Group by")]
        [FieldReference(Path = "/XnaContent/Asset/*/Item/Groups/Item")]
        public string[] Groups { get; set; }

        [ContentSerializer(Optional = true)]
        [Description(Text = "Exectute this action immediately after map is loaded")]
        public bool RunOnMapStart { get; set; }

        /// <summary>
        /// Optional, so it can stay null. Both rewriting passes still hand it on, so the template
        /// function and merge.Apply receive null for actions with no successor.
        /// </summary>
        [ContentSerializer(Optional = true)]
        [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
        public string NextAction { get; set; }


        /// <summary>
        /// Returns the runtime type name, such as "PlaySound", not Name, so two actions of one kind
        /// print the same.
        /// </summary>
        public override string ToString()
        {
            return GetType().Name;
        }

        /// <summary>
        /// Rewrites only NextAction. Overrides that hold more action names must call this and then
        /// rewrite their own fields, or the chained action keeps its template name.
        /// </summary>
        public virtual void ExpandTemplates(Func<string, string> removeTemplateFunc)
        {
            NextAction = removeTemplateFunc(NextAction);
        }

        /// <summary>
        /// Handles only NextAction. Each override calls this first, so the chain link is offset
        /// whatever the subclass does.
        /// </summary>
        public virtual void ApplySpecificMergeOffset(MergeInfo merge)
        {
            NextAction = merge.Apply(NextAction);
        }

        /// <summary>
        /// Rewrites the array in place, so the field that holds it sees the new names without
        /// reassignment. A null array is skipped, an empty one does nothing, and null elements are
        /// still passed to the function.
        /// </summary>
        protected void ExpandActionTemplates(string[] actions, Func<string, string> removeTemplateFunc)
        {
            if (actions == null) return;

            for (var index = 0; index < actions.Length; index++)
            {
                actions[index] = removeTemplateFunc(actions[index]);
            }

        }
    }


    /// <summary>
    /// Points to triggers by numeric id, not by name. Deactivate is optional and stays false when
    /// the content leaves it out.
    /// </summary>
    public class ActivateTriggerActionData : ActionData
    {
        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.TriggerData))]
        public int[] TriggerIds;
        [ContentSerializer(Optional = true)]
        public bool Deactivate = false;


        /// <summary>
        /// TriggerData.Id is a byte, so each trigger id is offset as a small id, the same way as the
        /// trigger it names, and keeps pointing to the renumbered trigger of this map.
        /// </summary>
        public override void ApplySpecificMergeOffset(MergeInfo merge)
        {
            // Base first, so NextAction is offset the same way as in every other action.
            base.ApplySpecificMergeOffset(merge);
            if (TriggerIds != null)
            {
                for (int i = 0; i < TriggerIds.Length; i++)
                {
                    // The cast keeps only the low 8 bits, so ids are meant to be in the range
                    // 0-255; a stored 300 would be treated as 44 before the offset.
                    TriggerIds[i] = merge.Apply((byte)TriggerIds[i]);
                }
            }
        }

    }

    /// <summary>
    /// The constructor runs before the content values are read, so a Name stored in content
    /// replaces this default.
    /// </summary>
    public class RemoveMarkerActionData : ActionData
    {
        public RemoveMarkerActionData ()
        {
            Name = "RemoveMarker";
        }

        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.TriggerData))]
        public int MarkerId;

    }
    /// <summary>
    /// Inherits MarkerId from the remove action and adds the item the marker belongs to. Its
    /// constructor runs after the base one, so Name ends as "AddMarker".
    /// </summary>
    public class AddMarkerActionData : RemoveMarkerActionData, IItemId
	{
        public AddMarkerActionData()
        {
            Name = "AddMarker";
        }

		[ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.TriggerData))]
		[ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.PlayerData))]
		[ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.SimpleCarData))]
        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.EntityData))]
        public int ItemId { get; set; }


	}
    public class ApplyImpulseActionData : ActionData, IItemId
    {
        public Microsoft.Xna.Framework.Vector2 Impulse;
        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.PlayerData))]
        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.SimpleCarData))]
        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.EntityData))]
        public int ItemId { get; set; }


        /// <summary>
        /// When left out of content this stays Vector2.Zero, and by its description no random part
        /// is added then.
        /// </summary>
        [ContentSerializer(Optional = true)]
        [Description(Text = "If not Zero this vector will be multiplied on random float [0-1] and added to main impulse")]
        public Microsoft.Xna.Framework.Vector2 RandomImpulse = Microsoft.Xna.Framework.Vector2.Zero;
    }

    public class ActivateEntityActionData : ActionData, IItemId
    {
        [ContentSerializer(Optional = true)]
        public bool Deactivate = false;
       [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.HintData))]
        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.EntityData))]
        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.SimpleCarData))]
        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.PlayerData))]
        public int ItemId { get; set; }
    }

    /// <summary>
    /// Fields without Optional, such as ItemIds here, must be present in the content;
    /// RemoveAllOthers may be left out and then stays false.
    /// </summary>
    public class AddEntitiesToFocus : ActionData, IItemIdArray
    {
        [ContentSerializer(Optional = true)]
        public bool RemoveAllOthers = false;

        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.HintData))]
        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.PlayerData))]
        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.EntityData))]
        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.SimpleCarData))]
        public int[] ItemIds { get; set; }
    }
    public class RemoveEntitiesFromFocus : ActionData, IItemIdArray
    {
        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.HintData))]
        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.PlayerData))]
        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.SimpleCarData))]
        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.EntityData))]
        public int[] ItemIds { get; set; }
    }

    /// <summary>
    /// Carries a position and a facing angle in degrees. DirectionDeg is optional and stays 0 when
    /// absent.
    /// </summary>
    public class SetRespawnPoint : ActionData, IPosition, ISpriteRead, IDirection
    {
        public Microsoft.Xna.Framework.Vector2 Position
        {
            get;
            set;
        }

        [ContentSerializer(Optional = true)]
        public float DirectionDeg
        {
            get;
            set;
        }

        /// <summary>
        /// Fixed value that the serializer ignores, so it is never stored and is the same for every
        /// respawn point.
        /// </summary>
        [ContentSerializerIgnore]
        public string Sprite
        {
            get { return "LevelEditor/RespawnActionData"; }
        }
    }

    public class MoveToNextMap : ActionData
    {
        public MoveToNextMap()
        {
            Name = "NextMap";
        }
        
        /// <summary>
        /// Kept as a string, and its field reference points at action variable names. It stays null
        /// when left out.
        /// </summary>
        [FieldReference (Path = "/XnaContent/Asset/Actions/Item/VariableName")]
        [ContentSerializer(Optional = true)]
        [Description(Text = "Explicit stars (0-3). If is not specified stars will be calculated based on collected coins")]
        public string Stars = null;
    }

    public class SetControl : ActionData, IItemId
    {
        public SetControl()
        {
            Name = "SetControl";
        }

        public GameLibrary.MapDataInternal.ControlType Control;

        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.PlayerData))]
        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.SimpleCarData))]
        public int ItemId { get; set; }
	}

    /// <summary>
    /// Names its steps by action key. TimeBetweenInSec is optional and stays 0 when absent.
    /// </summary>
    public class ActionSequence : ActionData
    {
        [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
        public string[] Actions;

        [ContentSerializer(Optional = true)]
        public float TimeBetweenInSec;

        public ActionSequence()
        {
            Name = "seqActionSequence";
        }

        public override void ExpandTemplates(Func<string, string> removeTemplateFunc)
        {
            base.ExpandTemplates(removeTemplateFunc);
            // Rewrites the step names in place after NextAction.
            ExpandActionTemplates(Actions, removeTemplateFunc);
        }


        public override void ApplySpecificMergeOffset(MergeInfo merge)
        {
            base.ApplySpecificMergeOffset(merge);
            // Goes to an Apply overload that takes the array, and its result is not assigned back.
            merge.Apply(Actions);
        }
    }
    /// <summary>
    /// Same shape and passes as ActionSequence, without a delay field.
    /// </summary>
    public class SuccessSequence : ActionData {

        [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
        public string[] Actions;

        public SuccessSequence()
        {
            Name = "seqSuccessSequence";
        }

        public override void ExpandTemplates(Func<string, string> removeTemplateFunc)
        {
            base.ExpandTemplates(removeTemplateFunc);
            ExpandActionTemplates(Actions, removeTemplateFunc);
        }

        public override void ApplySpecificMergeOffset(MergeInfo merge)
        {
            base.ApplySpecificMergeOffset(merge);
            merge.Apply(Actions);
        }
    }


    /// <summary>
    /// ItemIds are strings because an entry can be an item id or, by its field reference, an action
    /// variable name. The listed actions are rewritten by both passes.
    /// </summary>
    public class TriggerActionBy : ActionData, IItemIdOrVariableArray {

        [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
        public string[] Actions;

        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.PlayerData))]
        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.SimpleCarData))]
        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.EntityData))]
        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.HintData))]
        [FieldReference(Path = "/XnaContent/Asset/Actions/Item/VariableName")]
        public string[] ItemIds { get; set; }

        public override void ExpandTemplates(Func<string, string> removeTemplateFunc)
        {
            base.ExpandTemplates(removeTemplateFunc);
            ExpandActionTemplates(Actions, removeTemplateFunc);
        }

        public override void ApplySpecificMergeOffset(MergeInfo merge)
        {
            base.ApplySpecificMergeOffset(merge);
            merge.Apply(Actions);
        }

	}
	/// <summary>
	/// Holds one action and an optional fallback instead of an array, so each is rewritten and
	/// reassigned on its own.
	/// </summary>
	public class TriggerActionByFirstSuccess : ActionData, IItemIdOrVariableArray {

        [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
		public string Action;
        [ContentSerializer(Optional = true)]
        [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
		public string ElseAction;

		[ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.SimpleCarData))]
		[ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.EntityData))]
		[ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.PlayerData))]
        [ReferenceTo(ReferenceKeyType = typeof(GameLibrary.MapDataInternal.HintData))]
		[FieldReference(Path = "/XnaContent/Asset/Actions/Item/VariableName")]
		public string[] ItemIds { get; set; }

		public override void ExpandTemplates(Func<string, string> removeTemplateFunc)
		{
			base.ExpandTemplates(removeTemplateFunc);
			Action = removeTemplateFunc(Action);
			// ElseAction is optional, so this call can get null, like NextAction.
			ElseAction = removeTemplateFunc(ElseAction);
		}


		public override void ApplySpecificMergeOffset(MergeInfo merge)
		{
			base.ApplySpecificMergeOffset(merge);
			Action = merge.Apply(Action);
			ElseAction = merge.Apply(ElseAction);
		}
	}
    /// <summary>
    /// Without Optional, Sound, EmmiterEntityId, UseListenerPosition, Volume and Pitch must be
    /// present in content. Their initial values only apply to objects built in code.
    /// </summary>
    public class PlaySound : ActionData
    {
        /// <summary>
        /// Filled from the content project entries that use the WAV importer.
        /// </summary>
        [FieldReference(File = "EvvinexXnaGame.Content.contentproj", Path = "//*[text()='WavImporter']/../@Include")]
        [Description(Text = "Only file name without extension")]
        public string Sound;
        public int EmmiterEntityId = 0;
        public bool UseListenerPosition = false;

        public PlaySound()
        {
            Name = "PlaySound";
        }

        public float Volume = 1.0f;
        public float Pitch;
        
        [ContentSerializer(Optional = true)]
        [Description(Text = "Rotated list of pitches will be used")]
        public bool PlayWithNextPitch = false;
    }

    /// <summary>
    /// SuccessType is optional and keeps the enum's default value when left out.
    /// </summary>
    public class ShowSuccess : ActionData 
    {
        public ShowSuccess()
        {
            Name = "ShowSuccess";
        }

        [ContentSerializer(Optional = true)]
        public ShowSuccessInternal.SuccessIndicator SuccessType;
    }
}
