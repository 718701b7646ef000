using System;
using System.IO;
using System.Linq;
using GameLibrary;
using WeaponType = GameLibrary.CarsDataInternal.WeaponType;
using GameLibrary.ChangeIntVariableInternal;
using GameLibrary.MapDataInternal;
using Microsoft.Xna.Framework;
using Xunit;

namespace GameLibrary.Tests
{
    /// <summary>
    /// Checks that MapCustomSerializer writes a MapData and reads it back unchanged, either through
    /// a file path or a stream. One test fills every kind of map content and compares the result
    /// field by field. Another builds a map holding one instance of every public concrete
    /// ActionData class and checks that each loads back as its own class. A third writes a shorter
    /// level over a longer file in the working folder and checks that only the shorter level loads.
    /// </summary>
    public class MapCustomSerializerTests
    {
        [Fact]
        public void LevelSavedToAFileLoadsBackFieldForField()
        {
            var map = new MapData
            {
                Name = "Level1",
                Width = 40,
                Height = 30,
                GameMode = GameModeType.SinglePlayerRace,
                AmbientLight = new Color(10, 20, 30, 40),
                Lights = new[] { new LightData { Position = new Vector2(1, 2), Color = Color.Red, R = 6 } },
                Players = new[] { new PlayerData { Position = new Vector2(3, 4), DirectionDeg = 90, Control = ControlType.Local, ActionOnCreate = "Door" } },
                SimpleCars = new[] { new SimpleCarData { Id = 3001, CarName = "Tank", Weapon = WeaponType.Laser } },
                Entities = new[] { new EntityData { Id = 1001, Type = EntityType.HeavyBox, RestrictX = true, Scale = 2 } },
                Triggers = new[] { new TriggerData { Id = 7, Area = new Rectangle(1, 2, 3, 4), Subscribers = new[] { 4000, 1001 }, Actions = new[] { "Door" } } },
                Hints = new[] { new HintData { Id = 2001, Text = "Be_careful", AnimationSequence = new byte[] { 1, 2 } } },
                Actions = new ActionData[]
                {
                    new OpenCloseDoor { Name = "Door", ItemId = 1001, Open = false, NextAction = "Count", Groups = new[] { "Doors" } },
                    new ChangeIntVariable { Name = "Count", VariableName = "hits", Operation = OperationType.Mod, Value = 3 },
                },
            };
            // The GUID folder does not exist yet, so the test also needs Serialize to create
            // missing folders.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "level.xml");

            MapCustomSerializer.Instance.Serialize(path, map);
            var loaded = MapCustomSerializer.Instance.Deserialize<MapData>(path);

            Assert.Equal(("Level1", 40, 30, GameModeType.SinglePlayerRace, new Color(10, 20, 30, 40)),
                (loaded.Name, loaded.Width, loaded.Height, loaded.GameMode, loaded.AmbientLight));
            Assert.Equal((new Vector2(1, 2), Color.Red, 6f), (loaded.Lights[0].Position, loaded.Lights[0].Color, loaded.Lights[0].R));
            var player = loaded.Players.Single();
            Assert.Equal((new Vector2(3, 4), 90f, ControlType.Local, "Door"), (player.Position, player.DirectionDeg, player.Control, player.ActionOnCreate));
            // Weapon here is the car table's WeaponType, aliased at the top of the file.
            Assert.Equal((3001, "Tank", WeaponType.Laser), (loaded.SimpleCars[0].Id, loaded.SimpleCars[0].CarName, loaded.SimpleCars[0].Weapon));
            Assert.Equal((1001, EntityType.HeavyBox, true, 2f), (loaded.Entities[0].Id, loaded.Entities[0].Type, loaded.Entities[0].RestrictX, loaded.Entities[0].Scale));
            var trigger = loaded.Triggers.Single();
            Assert.Equal((7, new Rectangle(1, 2, 3, 4)), (trigger.Id, trigger.Area));
            // The order of subscribers and of actions must survive the round trip.
            Assert.Equal(new[] { 4000, 1001 }, trigger.Subscribers);
            Assert.Equal(new[] { "Door" }, trigger.Actions);
            Assert.Equal("Be_careful", loaded.Hints[0].Text);
            // Byte arrays such as the animation sequence must also load back intact.
            Assert.Equal(new byte[] { 1, 2 }, loaded.Hints[0].AnimationSequence);
            // Actions keep both their order and their concrete class, so the first one loads as
            // OpenCloseDoor.
            var door = Assert.IsType<OpenCloseDoor>(loaded.Actions[0]);
            Assert.Equal(("Door", 1001, false, "Count"), (door.Name, door.ItemId, door.Open, door.NextAction));
            Assert.Equal(new[] { "Doors" }, door.Groups);
            var count = Assert.IsType<ChangeIntVariable>(loaded.Actions[1]);
            Assert.Equal(("hits", OperationType.Mod, 3), (count.VariableName, count.Operation, count.Value));
        }

        [Fact]
        public void EveryActionClassOfTheLibraryLoadsBackAsItsOwnClass()
        {
            // Takes every public non-abstract ActionData in the library, sorted by name so the
            // expected order is fixed.
            var actionTypes = typeof(ActionData).Assembly.GetTypes()
                .Where(t => t.IsPublic && !t.IsAbstract && typeof(ActionData).IsAssignableFrom(t))
                .OrderBy(t => t.Name)
                .ToArray();
            // Each action is made with its parameterless constructor, so all of its fields keep
            // their defaults.
            var map = new MapData { Actions = actionTypes.Select(t => (ActionData)Activator.CreateInstance(t)).ToArray() };
            // Its enum starts at First = 1, so the unset 0 can't be written.
            map.Actions.OfType<SplashSetBindVariable>().Single().BindVariableNumber = SplashSetBindVariableInternal.BindVariableNum.First;

            // The stream is rewound to 0 before reading; otherwise Deserialize would start reading
            // at the end of what was written.
            var stream = new MemoryStream();
            MapCustomSerializer.Instance.Serialize(stream, map);
            stream.Position = 0;
            var loaded = MapCustomSerializer.Instance.Deserialize<MapData>(stream);

            // The class of each loaded action is compared position by position with the expected
            // list.
            Assert.Equal(actionTypes, loaded.Actions.Select(a => a.GetType()));
        }

        [Fact]
        public void ShorterLevelSavedOverALongerOneInTheWorkingFolderLoadsBack()
        {
            // A bare file name, so the file is written in the working folder.
            var fileName = Guid.NewGuid().ToString("N") + ".xml";
            try
            {
                var longer = new MapData { Entities = Enumerable.Range(1001, 20).Select(id => new EntityData { Id = id }).ToArray() };
                MapCustomSerializer.Instance.Serialize(fileName, longer);
                // The first save writes twenty entities and the second writes one, so the test
                // checks that no part of the longer file is left after the shorter one.
                MapCustomSerializer.Instance.Serialize(fileName, new MapData { Entities = new[] { new EntityData { Id = 1005 } } });

                var loaded = MapCustomSerializer.Instance.Deserialize<MapData>(fileName);

                Assert.Equal(1005, loaded.Entities.Single().Id);
            }
            finally
            {
                // Runs in finally so the file is removed even when an assertion fails.
                File.Delete(fileName);
            }
        }
    }
}
