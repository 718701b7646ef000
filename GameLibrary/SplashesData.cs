/*
 * Wraps splash settings and splash layers in ActionData subclasses, so they can be edited and
 * serialized as actions. SplashFakeData and LayerFakeMapData each hold a wrapped object and
 * forward every property to it, so an edit changes that same instance. The parameterless
 * constructors create new data and set defaults; the other constructors wrap the given data
 * without changing its values. LayerFakeMapData also converts units: Position is Offset divided by
 * 32, and DirectionDeg is DirectionRad expressed in degrees.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary
{
    public class SplashesData
    {
        public SplashesDataInternal.SplashData[] Splashes;
    }

    public class SplashFakeData : ActionData
    {
        /// <summary>
        /// The wrapped object itself is kept out of content serialization; its values are written
        /// through the Optional properties below.
        /// </summary>
        [ContentSerializerIgnore]
        readonly SplashesDataInternal.SplashData _data;

        [ContentSerializer(Optional = true)]
        public bool DrawBackground
        {
            get { return _data.DrawBackground; }
            set { _data.DrawBackground = value; }
        }

        [ContentSerializer(Optional = true)]
        public bool AppearFadeToBlack
        {
            get { return _data.AppearFadeToBlack; }
            set { _data.AppearFadeToBlack = value; }
        }
        [ContentSerializer(Optional = true)]
        public float TranslationTime
        {
            get { return _data.TranslationTime; }
            set { _data.TranslationTime = value; }
        }

        [ContentSerializer(Optional = true)]
        public bool AutoHide
        {
            get { return _data.AutoHide; }
            set { _data.AutoHide = value; }
        }
        [ContentSerializer(Optional = true)]
        public bool IgnorePause
        {
            get { return _data.IgnorePause; }
            set { _data.IgnorePause = value; }
        }
        [ContentSerializer(Optional = true)]
        public float ParallaxAmount
        {
            get { return _data.ParallaxAmount; }
            set { _data.ParallaxAmount = value; }
        }
        [ContentSerializer(Optional = true)]
        public float ShowClickableIndicatorAfterSec
        {
            get { return _data.ShowClickableIndicatorAfterSec; }
            set { _data.ShowClickableIndicatorAfterSec = value; }
        }
        [ContentSerializer(Optional = true)]
        public bool ScaleUpWhenNeeded
        {
            get { return _data.ScaleUpWhenNeeded; }
            set { _data.ScaleUpWhenNeeded = value; }
        }
        [ContentSerializer(Optional = true)]
        public bool ScaleUpOnlyOffsetWhenNeeded
        {
            get { return _data.ScaleUpOnlyOffsetWhenNeeded; }
            set { _data.ScaleUpOnlyOffsetWhenNeeded = value; }
        }

        [ContentSerializerIgnore]
        public SplashesDataInternal.SplashData Data { get { return _data; } }

        /// <summary>
        /// Sets defaults through the properties. ScaleUpWhenNeeded and ScaleUpOnlyOffsetWhenNeeded
        /// keep whatever SplashData starts with.
        /// </summary>
        public SplashFakeData()
        {
            Name = "SplashMainInfo";
            _data = new SplashesDataInternal.SplashData();
            DrawBackground = true;
            AppearFadeToBlack = true;
            TranslationTime = 2.5f;
            AutoHide = false;
            IgnorePause = true;
            ParallaxAmount = 1f;
            ShowClickableIndicatorAfterSec = 3f;
        }
        /// <summary>
        /// Keeps every value of the given data; only the action Name is set.
        /// </summary>
        public SplashFakeData(SplashesDataInternal.SplashData data)
        {
            Name = "SplashMainInfo";
            _data = data;
        }
    }

    /// <summary>
    /// Exposes a splash layer through the sprite, scale, origin, color and text interfaces,
    /// converting Position and DirectionDeg to and from the layer's own units.
    /// </summary>
    public class LayerFakeMapData : ActionData, ISprite, IScale, IOrigiInEdge, IColor, IText
    {
        [ContentSerializerIgnore]
        readonly SplashesDataInternal.LayerData _layer;

        [ContentSerializer(Optional = true)]
        public string LayerName
        {
            get { return _layer.Name; }
            set { _layer.Name = value; }
        }

        [ContentSerializer(Optional = true)]
        [FieldReference(File = MapData.TextFile, Path = MapData.TextPath)]
        public string Text
        {
            get { return _layer.Text; }
            set { _layer.Text = value; }
        }

        [ContentSerializer(Optional = true)]
        public int BindTextId
        {
            get { return _layer.BindTextId; }
            set { _layer.BindTextId = value; }
        }

        [ContentSerializer(Optional = true)]
        public bool StretchToScreen
        {
            get { return _layer.StretchToScreen; }
            set { _layer.StretchToScreen = value; }
        }

        [ContentSerializer(Optional = true)]
        public Color Color
        {
            get { return _layer.Color; }
            set { _layer.Color = value; }
        }

        [ContentSerializer(Optional = true)]
        public bool Static
        {
            get { return _layer.Static; }
            set { _layer.Static = value; }
        }

        [ContentSerializer(Optional = true)]
        public bool OnForeground
        {
            get { return _layer.OnForeground; }
            set { _layer.OnForeground = value; }
        }

        [ContentSerializer(Optional = true)]
        public float DelaySec
        {
            get { return _layer.DelaySec; }
            set { _layer.DelaySec = value; }
        }

        [ContentSerializer(Optional = true)]
        public string Sound
        {
            get { return _layer.Sound; }
            set { _layer.Sound = value; }
        }

        [ContentSerializer(Optional = true)]
        public float Height
        {
            get { return _layer.Height; }
            set { _layer.Height = value; }
        }

        #region ISprite

        public string Sprite
        {
            get { return _layer.Sprite; }
            set { _layer.Sprite = value; }
        }

        public float Scale
        {
            get { return _layer.Scale; }
            set { _layer.Scale = value; }
        }

        #endregion

        #region IOrigiInEdge

        public Vector2 Position
        {
            // Offset is stored 32 times larger, e.g. an Offset of (64, 96) reads as (2, 3), and
            // setting (1, 0.5) stores (32, 16).
            get { return _layer.Offset/32f; }
            set { _layer.Offset = value*32f; }
        }

        public float DirectionDeg
        {
            // Converts between degrees and radians, e.g. setting 90 stores π/2.
            get { return _layer.DirectionRad*180/(float) Math.PI; }
            set { _layer.DirectionRad = (value/180)*(float) Math.PI; }
        }

        #endregion

        [ContentSerializerIgnore]
        public SplashesDataInternal.LayerData Layer { get { return _layer; } }

        /// <summary>
        /// A new layer starts white, with BindTextId and Height both set to -1.
        /// </summary>
        public LayerFakeMapData()
        {
            _layer = new SplashesDataInternal.LayerData();
            Name = "Layer";
            BindTextId = -1;
            Color = Color.White;
            Height = -1f;
        }
        /// <summary>
        /// Keeps the given layer's values; only the action Name is set.
        /// </summary>
        public LayerFakeMapData(SplashesDataInternal.LayerData layer)
        {
            _layer = layer;
            Name = "Layer";
        }
    }
}
