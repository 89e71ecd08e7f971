/*
 * Switches the shared LocalizeDictionary culture through four languages and checks that
 * Extensions.LocalizeName turns the same key into each language's own text.
 */
using System.Globalization;
using MediaBase.Data.Structure;
using WPFLocalizeExtension.Engine;
using Xunit;

namespace MediaBase.Tests
{
    public class LanguageTests
    {
        /// <summary>The cultures MainView.ChangeCulture switches to, each resolving its own text.</summary>
        [Fact]
        public void EachLanguageResolvesItsOwnText()
        {
            try
            {
                LocalizeDictionary.Instance.Culture = CultureInfo.GetCultureInfo("de-DE");
                // The key never changes; only the culture set just before decides the text.
                Assert.Equal("Bücher", Extensions.LocalizeName("Books"));
                LocalizeDictionary.Instance.Culture = CultureInfo.GetCultureInfo("en-US");
                Assert.Equal("Books", Extensions.LocalizeName("Books"));
                LocalizeDictionary.Instance.Culture = CultureInfo.GetCultureInfo("ru-RU");
                Assert.Equal("Книги", Extensions.LocalizeName("Books"));
                LocalizeDictionary.Instance.Culture = CultureInfo.GetCultureInfo("nl-NL");
                Assert.Equal("Boeken", Extensions.LocalizeName("Books"));
            }
            finally
            {
                // The dictionary instance is process-wide, so the culture returns to invariant
                // even when an assertion fails, because other tests compare against
                // invariant-culture text.
                LocalizeDictionary.Instance.Culture = CultureInfo.InvariantCulture;
            }
        }
    }
}
