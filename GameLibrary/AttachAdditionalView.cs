/*
 * Data for an extra sprite attached to a player, car or entity. It carries its own position,
 * scale, direction, animation flag, colour and depth, and each value is exposed through the
 * matching interface. ToString gives a short label with the sprite and the target id.
 */
using GameLibrary.MapDataInternal;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary {
  public class AttachAdditionalView : ActionData, IPosition, ISprite, ISpriteRead, IScale, IScaleRead, IDirection, IAnimated, IColor, IColorRead, IItemId {
    public AttachAdditionalView() {
      Name = "AttachAdditionalView";
      // White and a scale of 1 are the starting values, and every new instance is placed in the
      // AttachAdditionalView group.
      Color = Color.White;
      Scale = 1;
      Groups = new string[] { "AttachAdditionalView" };
    }

    #region IPosition

    public Vector2 Position { get; set; }

    #endregion

    #region ISprite

    public string Sprite { get; set; }
    #endregion

    #region IScale
    public float Scale { get; set; }

    #endregion

    #region IDirection
    public float DirectionDeg { get; set; }
    #endregion

    #region IAnimated
    public bool Animated { get; set; }
    #endregion

    #region IColor

    public Color Color { get; set; }
    #endregion

    [ReferenceTo(ReferenceKeyType = typeof(PlayerData))]
    [ReferenceTo(ReferenceKeyType = typeof(SimpleCarData))]
    [ReferenceTo(ReferenceKeyType = typeof(EntityData))]
    public int ItemId { get; set; }
    
    /// <summary>
    /// Example: a Depth of 0.5 with RelativeDepth false puts the view half a metre above the floor;
    /// with RelativeDepth true, it sits half a metre above the entity's own depth.
    /// </summary>
    [Description(Text = "In Meters. 0 - floor (or entity depth for relative), <0 - down, >0 - up")]
    public float Depth;

    [ContentSerializer(Optional = true)]
    [Description(Text = "If depth is relative to entity depth")]
    public bool RelativeDepth;

    /// <summary>
    /// For Sprite "Arrow" and ItemId 5, this prints "AttachView: Arrow, To:5".
    /// </summary>
    public override string ToString() {
      return string.Format("AttachView: {0}, To:{1}", Sprite, ItemId);
    }
  }
}
