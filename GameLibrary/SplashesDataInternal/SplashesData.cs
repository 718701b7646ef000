/*
 * Describes splash screens as content data. A SplashData holds timing, fade, pause and scaling
 * options plus an array of LayerData. Each layer is a sprite or text with offset, color, delay and
 * sound. LayerData splits into fields the content serializer reads and runtime fields marked
 * ContentSerializerIgnore, which are never read from content.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary.SplashesDataInternal
{
    public class SplashData
    {
        public string Name;
        [ContentSerializer(Optional = true)]
        public bool AutoHide;
        [ContentSerializer(Optional = true)]
        public bool DrawBackground = true;
        [ContentSerializer(Optional = true)]
        public bool AppearFadeToBlack = true;
        /// <summary>
        /// When omitted, TranslationTime is 2.5 and ShowClickableIndicatorAfterSec is 3.
        /// </summary>
        [ContentSerializer(Optional = true)]
        public float TranslationTime = 2.5f;
        [ContentSerializer(Optional = true)]
        public bool IgnorePause = true;
        [ContentSerializer(Optional = true)]
        public float ParallaxAmount = 1;
        [ContentSerializer(Optional = true)]
        public bool ScaleUpWhenNeeded;
        [ContentSerializer(Optional = true)]
        public bool ScaleUpOnlyOffsetWhenNeeded;
        [ContentSerializer(Optional = true)]
        public float ShowClickableIndicatorAfterSec = 3f;
        /// <summary>
        /// Layers has no Optional marker, so each splash entry has to list its layers.
        /// </summary>
        public LayerData[] Layers;
    }

    public class LayerData
    {
        #region Сериализуемые
        [ContentSerializer(Optional = true)]
        public string Name;
        [ContentSerializer(Optional = true)]
        public string Sprite;
        [ContentSerializer(Optional = true)]
        public string Text; //можно задать текст прямо отсюда. Однако, есть способ более динамического текста - привязать к текстовой переменной. 
        [ContentSerializer(Optional = true)]
        public bool StretchToScreen;
        [ContentSerializer(Optional = true)]
        public Vector2 Offset = Vector2.Zero;
        [ContentSerializer(Optional = true)]
        public Color Color = Color.White;
        [ContentSerializer(Optional = true)]
        public bool Static;
        [ContentSerializer(Optional = true)]
        public bool OnForeground;
        [ContentSerializer(Optional = true)]
        public float DelaySec;
        [ContentSerializer(Optional = true)]
        public float Height = -1;
        [ContentSerializer(Optional = true)]
        public string Sound;
        [ContentSerializer(Optional = true)]
        public float Scale = 1;
        [ContentSerializer(Optional = true)]
        public float DirectionRad;
        [ContentSerializer(Optional = true)]
        public int BindTextId = -1;
        #endregion

        #region Не сериализуемые
        [ContentSerializerIgnore]
        public float MainTextWidth;

        [ContentSerializerIgnore]
        public string LocalizedText;

        [ContentSerializerIgnore]
        public bool Activated = true;

        [ContentSerializerIgnore]
        public bool ShouldBeShown = true;
        #endregion
    }

}
