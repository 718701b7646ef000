using System;
using GameLibrary;
using GameLibrary.SplashesDataInternal;
using Microsoft.Xna.Framework;
using Xunit;

namespace GameLibrary.Tests
{
    /// <summary>
    /// Checks that LayerFakeMapData and SplashFakeData read and write straight through to the
    /// LayerData or SplashData they wrap, in both directions.
    /// </summary>
    public class SplashesDataTests
    {
        [Fact]
        public void FakeDataWritesThroughToTheWrappedSplashAndLayer()
        {
            var layer = new LayerData();
            var fakeLayer = new LayerFakeMapData(layer) { Position = new Vector2(2, 1), DirectionDeg = 90, LayerName = "Sky", Text = "Go" };
            // Position (2, 1) is stored as Offset (64, 32), 32 per unit, and 90 degrees is stored
            // as π/2 radians.
            Assert.Equal((new Vector2(64, 32), "Sky", "Go"), (layer.Offset, layer.Name, layer.Text));
            Assert.Equal(Math.PI / 2, layer.DirectionRad, 5);
            layer.DirectionRad = (float)Math.PI;
            // Radians set on the layer itself read back through the wrapper as 180 degrees.
            Assert.Equal(180f, fakeLayer.DirectionDeg, 3);

            var splash = new SplashData();
            // The wrapper is not kept; only its writes into splash are checked.
            new SplashFakeData(splash) { AutoHide = true, TranslationTime = 4f };
            Assert.Equal((true, 4f), (splash.AutoHide, splash.TranslationTime));
        }

        [Fact]
        public void NewLayerGetsDefaultsAndAWrappedOneKeepsItsValues()
        {
            var created = new LayerFakeMapData();
            // A wrapper made without a layer starts with BindTextId -1, Height -1 and white.
            Assert.Equal((-1, -1f, Color.White), (created.BindTextId, created.Height, created.Color));

            var wrapped = new LayerFakeMapData(new LayerData { Height = 5, BindTextId = 2, Color = Color.Red });
            // Wrapping an existing layer keeps its values instead of applying those defaults.
            Assert.Equal((2, 5f, Color.Red), (wrapped.BindTextId, wrapped.Height, wrapped.Color));

            var splash = new SplashFakeData(new SplashData { DrawBackground = false, ParallaxAmount = 0.5f });
            Assert.Equal((false, 0.5f), (splash.DrawBackground, splash.ParallaxAmount));
        }
    }
}
