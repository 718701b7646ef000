using System.Globalization;
using System.Linq;
using MibeTix;
using Xunit;

namespace GameLibrary.Tests
{
    /// <summary>
    /// Checks that localized texts are found by their keys for the default culture and for cultures
    /// given explicitly.
    /// </summary>
    public class StringsTests
    {
        [Fact]
        public void KeysGiveTheirTexts()
        {
            Assert.Equal("Accept", StringsExt.StringByStringKey("Accept"));
            // Underscores in a key become spaces in the text; a key that has no underscore can be
            // its own text, as with Accept.
            Assert.Equal("You have 15 seconds", StringsExt.StringByStringKey("You_have_15_seconds"));
            Assert.Equal(new[] { "Be careful", "Time is up", "YouWin" },
                StringsExt.StringsByStringKeys(new[] { "Be_careful", "Time_is_up", "YouWin" }));
        }

        [Fact]
        public void CultureWithoutTextsFallsBackAndMissingKeyIsMarked()
        {
            // German has no text for this key, so the default text is returned.
            Assert.Equal("Tap to continue", StringsExt.StringByStringKey("Tap_to_continue", new CultureInfo("de")));
            // A missing key comes back with a "!NL:" prefix instead of throwing, in any culture.
            Assert.Equal("!NL:No_such_key", StringsExt.StringByStringKey("No_such_key"));
            Assert.Equal("!NL:No_such_key", StringsExt.StringByStringKey("No_such_key", new CultureInfo("ru")));
        }

        [Fact]
        public void ExportGivesWhatStringsExtGives()
        {
            Assert.Equal(StringsExt.StringByStringKey("Follow_me"), ExportStringExt.StringByStringKey("Follow_me"));
            // Italian also falls back to the default text.
            Assert.Equal("Follow me", ExportStringExt.StringByStringKey("Follow_me", new CultureInfo("it")));
            // The supported cultures are listed in a fixed order, with en first.
            Assert.Equal(new[] { "en", "de", "ru", "be", "es", "it" }, ExportStringExt.GetCultures().Select(c => c.Name));
        }
    }
}
