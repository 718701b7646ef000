using GameLibrary;
using MibeTix.Map.Generator;
using System;

/// <summary>
/// Central list of the types the level editor works with. A type missing from this array is not
/// offered by the editor, so every new action or map data class has to be added here by hand.
/// </summary>
class AllTypes
{
    /// <summary>
    /// A new array is built on each call, so callers may change the result without affecting later
    /// calls.
    /// </summary>
    public static Type[] GetAllTypes()
    {
        var types = new Type[] {
			typeof ( ActionSequence ),
			typeof ( ActionTemplates ),
			typeof ( ActivateEntityActionData ),
			typeof ( ActivateTriggerActionData ),
			typeof ( AddConserveMaxReachedSpeedComponent ),
			typeof ( AddDoorComponent ),
			typeof ( AddEntitiesToFocus ),
			typeof ( AddMarkerActionData ),
			typeof ( AddMovingPlatformComponent ),
			typeof ( AddPathComponent ),
			typeof ( AdjustWepaonMaxAngle ),
			typeof ( AIAdjustment ),
			typeof ( AIClearOrders ),
			typeof ( ApplyGadgetToPosition ),
			typeof ( ApplyImpulseActionData ),
			typeof ( AttachAdditionalView ),
			typeof ( AttachDestroyOnContact ),
			typeof ( AttachTags ),
			typeof ( CameraShowPath ),
			typeof ( CaptureScreen ),
			typeof ( CarsData ),
			typeof ( ChangeAreaWeight ),
			typeof ( ChangeIntVariable ),
			typeof ( ChangeMapEffectAmount ),
			typeof ( ChangeSubscribers ),
			typeof ( CheckEntityAlive ),
			typeof ( CheckIntVariable ),
			typeof ( CloneObject ),
			typeof ( CloneObjectByPath ),
			typeof ( CreateButton ),
			typeof ( CreateEnemyGenerator ),
			typeof ( CreateParticleEffect ),
			typeof ( CreateTeleport ),
			typeof ( DamageEntity ),
			typeof ( DescriptionAttribute ),
			typeof ( DestroyEntityActionData ),
			typeof ( EnemySpawnArea ),
			typeof ( FieldReferenceAttribute ),
			typeof ( FieldReferenceToFieldAttribute ),
			typeof ( GenerateCorridorByPath ),
			typeof ( GrabCargoOrder ),
			typeof ( HighlightController ),
			typeof ( IgnoreInEditorAttribute ),
			typeof ( InstantCameraMove ),
			typeof ( KeyAttribute ),
			typeof ( LayerFakeMapData ),
			typeof ( MapData ),
			typeof ( MapListData ),
			typeof ( MapPart ),
			typeof ( MapPartPortal ),
			typeof ( MapPartSettings ),
			typeof ( MarkPartAsCompleted ),
			typeof ( MergeInfo ),
			typeof ( MoveCargoOrder ),
			typeof ( MoveEntity ),
			typeof ( MoveOrder ),
			typeof ( MoveToNextMap ),
			typeof ( NameHelper ),
			typeof ( OpenCloseDoor ),
			typeof ( PlayLevelMusic ),
			typeof ( PlaySound ),
			typeof ( PolyShape ),
			typeof ( PressButtonOrder ),
			typeof ( ReferenceToAttribute ),
			typeof ( RemoveEntitiesFromFocus ),
			typeof ( RemoveMarkerActionData ),
			typeof ( ResetEntityPosition ),
			typeof ( RestartMap ),
			typeof ( SaveAction ),
			typeof ( SetAchievementStat ),
			typeof ( SetBodyRestrictions ),
			typeof ( SetControl ),
			typeof ( SetImmortal ),
			typeof ( SetPath ),
			typeof ( SetRespawnPoint ),
			typeof ( SetWeapon ),
			typeof ( ShowSplash ),
			typeof ( ShowSuccess ),
			typeof ( ShowText ),
			typeof ( SplashesData ),
			typeof ( SplashFakeData ),
			typeof ( SplashSetBindVariable ),
			typeof ( SuccessSequence ),
			typeof ( TriggerActionBy ),
			typeof ( TriggerActionByEntitiesInArea ),
			typeof ( TriggerActionByFirstSuccess ),
			typeof ( TriggerWithPeriodicCheck ),
			typeof ( TrinagleVertex ),
			typeof ( UnlockAchievement ),
			typeof ( WallWithProbability ),

			typeof ( MapDataMerger ),
			typeof ( MapInfoMergeData ),
		};

        return types;
    }
}
