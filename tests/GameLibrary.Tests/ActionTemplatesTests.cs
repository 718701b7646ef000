/*
 * Checks how ActionTemplates.TryToCreateActionData turns a template call written as text into an
 * action object. A call with arguments builds the action its name picks and fills it from those
 * arguments. A bare name gives null. An unknown name, a wrong number of arguments or an unknown
 * operator throws InvalidOperationException. Comparison templates fill only the branches their
 * operator names.
 */
using System;
using GameLibrary;
using GameLibrary.ChangeIntVariableInternal;
using Microsoft.Xna.Framework;
using Xunit;

namespace GameLibrary.Tests
{
    public class ActionTemplatesTests
    {
        [Fact]
        public void TemplateCallBuildsTheNamedActionFromItsArguments()
        {
            var change = Assert.IsType<ChangeIntVariable>(ActionTemplates.TryToCreateActionData("SetVarEx(5,hp,-,3)"));
            Assert.Equal("hp", change.VariableName);
            Assert.Equal(5, change.ItemId);
            Assert.False(change.Global);
            // A minus sign is stored as Increase with the value negated, so "-,3" gives Increase
            // by -3.
            Assert.Equal(OperationType.Increase, change.Operation);
            Assert.Equal(-3, change.Value);

            var impulse = Assert.IsType<ApplyImpulseActionData>(ActionTemplates.TryToCreateActionData("Impulse(1001,1.5,-2)"));
            Assert.Equal(1001, impulse.ItemId);
            Assert.Equal(new Vector2(1.5f, -2f), impulse.Impulse);

            // The template list shows OpenDoor takes one argument, which is why the two-argument
            // call below throws.
            Assert.Contains("OpenDoor(itemId)", ActionTemplates.Templates);
        }

        [Fact]
        public void PlainNameGivesNullAndBadCallsThrow()
        {
            Assert.Null(ActionTemplates.TryToCreateActionData("OpenGate"));
            Assert.Throws<InvalidOperationException>(() => ActionTemplates.TryToCreateActionData("NoSuchTemplate(1)"));
            Assert.Throws<InvalidOperationException>(() => ActionTemplates.TryToCreateActionData("OpenDoor(1,2)"));
            // "^" is not a known operator.
            Assert.Throws<InvalidOperationException>(() => ActionTemplates.TryToCreateActionData("SetVarEx(5,hp,^,3)"));
        }

        [Fact]
        public void ComparisonSetsTheBranchesItNames()
        {
            var greaterOrEqual = Assert.IsType<CheckIntVariable>(ActionTemplates.TryToCreateActionData("if(hp,>=,5)"));
            // With no action given, ">=" sets both the Greater and Equal branches to "NA" and
            // leaves Less null; the value stays text.
            Assert.Equal("NA", greaterOrEqual.ActionOnGreater);
            Assert.Equal("NA", greaterOrEqual.ActionOnEqual);
            Assert.Null(greaterOrEqual.ActionOnLess);
            Assert.Equal("5", greaterOrEqual.Value);

            var less = Assert.IsType<CheckIntVariable>(ActionTemplates.TryToCreateActionData("IfEx(-1,hp,<,3,Die)"));
            Assert.Equal("Die", less.ActionOnLess);
            Assert.Null(less.ActionOnEqual);
            Assert.Null(less.ActionOnGreater);
            // The item id -1 makes the variable global, while SetVarEx with id 5 above gave a
            // local one.
            Assert.True(less.Global);
        }
    }
}
