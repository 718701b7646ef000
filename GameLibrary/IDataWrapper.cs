/*
 * Declares one-member contracts that map data classes implement. Shared code can then read or set
 * position, sprite, scale, ids, areas, text and reference lists without knowing the concrete type.
 * Several come in pairs: the writable interface extends a read-only one and redeclares the member
 * with a setter through new. This lets one class expose a computed read-only value while another
 * stores a writable one.
 */
using System;
using Microsoft.Xna.Framework;
using System.Xml.Serialization;
namespace GameLibrary
{
    public interface ISprite : ISpriteRead
    {
        new string Sprite {get;set;}
    }
    public interface ISpriteRead
    {
        string Sprite { get; }
    }
    public interface IPosition
    {
        Vector2 Position { get; set; }
    }
    public interface IId
    {
        int Id { get; set; }
    }
    public interface ISmallId
    {
        /// <summary>
        /// Byte-sized counterpart of IId, holding 0 through 255.
        /// </summary>
        byte Id { get; set; }
    }
    public interface IName
    {
        string Name { get; set; }
    }
    public interface IAnimated
    {
        bool Animated { get; set; }
    }
    public interface IScale : IScaleRead
    {
        new float Scale { get; set; }
    }
    public interface IScaleRead
    {
        float Scale { get; }
    }
    public interface IDirection
    {
        float DirectionDeg { get; set; }
    }
    public interface ISizeInCells
    {
        int SizeInCells { get; set; }
    }
    public interface IArea
    {
        Rectangle Area { get; set; }
    }
    public interface IText
    {
        string Text { get; }
    }
    public interface IRadius
    {
        float R { get; set; }
    }
    public interface IHaveSubscribers
    {
        int[] Subscribers { get; set; }
    }
    public interface IItemId
    {
        int ItemId { get; set; }
    }
    public interface IItemIdArray
    {
        int[] ItemIds { get; set; }
    }
    public interface IItemIdOrVariable
    {
        string ItemId { get; set; }
    }
    public interface IItemIdOrVariableArray
    {
        string[] ItemIds { get; set; }
    }
    public interface IGroups
    {
        string[] Groups { get; set; }
    }
    public interface IAppliableSpecificMergeOffset
    {
        void ApplySpecificMergeOffset(MergeInfo merge);
    }
    /// <summary>
    /// Inherits the merge contract, so a type that expands templates must also handle merge
    /// offsets. The implementations pass each reference to the given function and store what it
    /// returns.
    /// </summary>
    public interface IActionTemplateExpand : IAppliableSpecificMergeOffset
    {
        void ExpandTemplates(Func<string, string> removeTemplateFunc);
    }
}
