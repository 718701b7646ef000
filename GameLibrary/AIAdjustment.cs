/*
 * Data for an action that tunes the AI of one car or player: auto-aim visibility, team, scan
 * distance, weapon angle, fire accuracy, and an action to run from ActionOnBTTrigger.
 * ActionOnBTTrigger is the only action-name reference here, so it is the one field this class
 * sends through template expansion and through the merge step, each time after the base class has
 * handled its own fields.
 */
using System;
using GameLibrary.MapDataInternal;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary {
  public class AIAdjustment : ActionData, IItemId {
    [ContentSerializer(Optional = true)]
    [Description(Text = "Switch on or switch off visibility for auto aim helper. No = no autoaim")]
    public BoolSetterType IsVisibleForAutoAim;

    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    public int ItemId { get; set; }

    /// <summary>
    /// A byte, so team values run from 0 to 255, and the default is the top of that range.
    /// </summary>
    public byte Team = 255;

    public float ScanDistance = -1;
    public float WeaponMaxAngleDeg = -1;

    [Description(Text = "1-precise (Default), >1 - less")]
    [ContentSerializer(Optional = true)]
    public float FireAccuracy = 1;

    [ReferenceTo(ReferenceKeyType = typeof(ActionData))]
    [ContentSerializer(Optional = true)]
    public string ActionOnBTTrigger;

    public AIAdjustment() {
      Name = "AIAdjustment";
    }

    /// <summary>
    /// Expands the base fields first, then passes ActionOnBTTrigger through removeTemplateFunc. A
    /// new action-name field added to this class needs its own line here, or this override leaves
    /// it as written.
    /// </summary>
    public override void ExpandTemplates(Func<string, string> removeTemplateFunc) {
      base.ExpandTemplates(removeTemplateFunc);

      ActionOnBTTrigger = removeTemplateFunc(ActionOnBTTrigger);
    }

    /// <summary>
    /// Merging follows the same order as expansion: base fields first, then the action name through
    /// merge.Apply.
    /// </summary>
    public override void ApplySpecificMergeOffset(MergeInfo merge) {
      base.ApplySpecificMergeOffset(merge);

      ActionOnBTTrigger = merge.Apply(ActionOnBTTrigger);
    }
  }
}
