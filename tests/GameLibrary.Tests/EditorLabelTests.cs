using GameLibrary;
using GameLibrary.ChangeIntVariableInternal;
using GameLibrary.MapDataInternal;
using Microsoft.Xna.Framework;
using Xunit;

namespace GameLibrary.Tests
{
    /// <summary>
    /// Checks the labels and colours that map objects and actions show in the editor.
    /// </summary>
    public class EditorLabelTests
    {
        [Fact]
        public void ObjectToNameLabelsActionsByNameAndOthersByText()
        {
            var change = new ChangeIntVariable { Name = "Hit", VariableName = "hp", Operation = OperationType.Mul, Value = 2 };
            // An action shows its Name followed by its change in brackets, with Mul shown as "*".
            Assert.Equal("Hit (hp * 2)", NameHelper.ObjectToName(change));
            // With two actions, a trigger label gives its id and the first action followed by
            // ",..."; ToString gives only the id.
            Assert.Equal("3; Open,...", NameHelper.ObjectToName(new TriggerData { Id = 3, Actions = new[] { "Open", "Close" } }));
            Assert.Equal("4", new TriggerData { Id = 4 }.ToString());
        }

        [Fact]
        public void CheckIntVariableListsOnlyItsSetBranches()
        {
            var check = new CheckIntVariable { VariableName = "hp", Value = "5", ActionOnLess = "Die", ActionOnGreater = "Win" };

            // The unset ActionOnEqual branch is left out, and each set branch ends with ";".
            Assert.Equal("hp <5: Die; >5: Win;", check.ToString());
        }

        [Fact]
        public void AreaWeightColourGoesFromGreenToRed()
        {
            Assert.Equal(Color.Green, new ChangeAreaWeight { Weight = 1 }.Color);
            // Weight 1 gives green and 9 gives red, with 3 lying between them.
            Assert.Equal(new Color(127, 64, 0), new ChangeAreaWeight { Weight = 3 }.Color);
            Assert.Equal(Color.Red, new ChangeAreaWeight { Weight = 9 }.Color);
        }

        [Fact]
        public void WallGroupFillsReplacesAndClearsGroups()
        {
            var wall = new WallWithProbability { WallGroup = "north" };
            Assert.Equal(new[] { "north" }, wall.Groups);

            wall.Groups = new[] { "old", "keep" };
            // Setting WallGroup replaces only the first group and keeps the rest; whitespace
            // clears Groups to null.
            wall.WallGroup = "south";
            Assert.Equal(new[] { "south", "keep" }, wall.Groups);

            wall.WallGroup = " ";
            Assert.Null(wall.Groups);
        }
    }
}
