using System;
using GameLibrary;
using GameLibrary.CarsDataInternal;
using Xunit;

namespace GameLibrary.Tests
{
    /// <summary>
    /// Checks CarsData lookups, and how placed cars read their sprite and scale from the shared
    /// CarsData.Instance. The class keeps the Instance it found and puts it back in Dispose,
    /// because one test replaces the table and then sets it to null. xUnit creates a new class
    /// instance for each test and disposes it afterwards, so every test restores the table it
    /// started with.
    /// </summary>
    public class CarsDataTests : IDisposable
    {
        readonly CarsData _saved = CarsData.Instance;

        public void Dispose()
        {
            CarsData.Instance = _saved;
        }

        /// <summary>
        /// Two cars and two simple cars; in each list the second names the first as BaseCar, so
        /// values can be inherited.
        /// </summary>
        static CarsData Table()
        {
            return new CarsData
            {
                Cars = new[]
                {
                    new CarData { Name = "Buggy", SpritesPath = "Cars\\Buggy", Speed = 5, Scale = 2, Weapon = WeaponType.Minigun, Gadget = GadgetType.Bomb },
                    new CarData { Name = "LaserBuggy", BaseCar = "Buggy", Speed = 1, Weapon = WeaponType.Laser, Gadget = GadgetType.Link },
                },
                SimpleCars = new[]
                {
                    new SimpleCarData { Name = "Turret", BaseSpritePath = "Cars\\Turret\\Top", Scale = 3, MaxHealth = 9, Weapon = WeaponType.Railgun },
                    new SimpleCarData { Name = "TeslaTurret", BaseCar = "Turret", MaxHealth = 1, Weapon = WeaponType.Tesla },
                },
            };
        }

        [Fact]
        public void CarWithABaseTakesWeaponAndGadgetFromItselfAndTheRestFromTheBase()
        {
            var cars = Table();

            // LaserBuggy sets Speed 1 but gets 5 from Buggy: only Weapon and Gadget come from the
            // car itself, while speed, scale and sprite path come from the base.
            var car = cars.GetCarInfo("LaserBuggy");
            Assert.Equal((WeaponType.Laser, GadgetType.Link, 5f, 2f, "Cars\\Buggy"), (car.Weapon, car.Gadget, car.Speed, car.Scale, car.SpritesPath));
            var simple = cars.GetSimpleCarInfo("TeslaTurret");
            // MaxHealth 9 comes from Turret even though TeslaTurret sets 1.
            Assert.Equal((WeaponType.Tesla, 9), (simple.Weapon, simple.MaxHealth));

            // A null name still yields a car, while an unknown name yields null.
            Assert.Equal("Buggy", cars.GetCarInfo(null).Name);
            Assert.Equal("Turret", cars.GetSimpleCarInfo(null).Name);
            Assert.Null(cars.GetCarInfo("Tank"));
            Assert.Null(cars.GetSimpleCarInfo("Tank"));
        }

        [Fact]
        public void PlacedCarsTakeSpriteAndScaleFromTheTable()
        {
            CarsData.Instance = Table();

            var player = new GameLibrary.MapDataInternal.PlayerData { CarName = "LaserBuggy" };
            // The player sprite is the base car's SpritesPath with "\Base" appended, and scale 2
            // is inherited from Buggy.
            Assert.Equal(("Cars\\Buggy\\Base", 2f), (player.Sprite, player.Scale));
            var computer = new GameLibrary.MapDataInternal.SimpleCarData { CarName = "TeslaTurret" };
            // A simple car uses BaseSpritePath as it is, here inherited from Turret together with
            // scale 3.
            Assert.Equal(("Cars\\Turret\\Top", 3f), (computer.Sprite, computer.Scale));

            var unknown = new GameLibrary.MapDataInternal.PlayerData { CarName = "Tank" };
            // An unknown car name, and below a null table, both fall back to the editor sprite at
            // scale 1.
            Assert.Equal(("LevelEditor/RespawnActionData", 1f), (unknown.Sprite, unknown.Scale));
            CarsData.Instance = null;
            Assert.Equal(("LevelEditor/RespawnActionData", 1f), (computer.Sprite, computer.Scale));
        }
    }
}
