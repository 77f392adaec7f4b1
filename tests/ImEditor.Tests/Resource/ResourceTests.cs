/*
 * Checks that the English and zh-Hans string tables hold the same keys with the same placeholders,
 * and that AppConfig gives defaults for unreadable or missing settings.
 */
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using ImEditor.Setting;
using Xunit;

namespace ImEditor.Tests.Resource
{
    public class ResourceTests
    {
        /// <summary>
        /// Maps each key of one culture's own resource set, without parent fallback, to its
        /// distinct placeholder openings, sorted and joined; \{\d takes only the brace and first
        /// digit, so "{1} of {0}, {1}" gives "{0,{1".
        /// </summary>
        private static ILookup<string, string> Placeholders(string Culture)
        {
            ResourceManager Strings = new ResourceManager("ImEditor.Resource.Strings", typeof(ResourceHelper).Assembly);
            return Strings.GetResourceSet(new CultureInfo(Culture), true, false).Cast<DictionaryEntry>()
                .ToLookup(Entry => (string)Entry.Key, Entry => string.Join(",", Regex.Matches((string)Entry.Value, @"\{\d").Cast<Match>().Select(Item => Item.Value).Distinct().OrderBy(Item => Item)));
        }

        [Fact]
        public void EveryTextHasAChineseTextWithTheSamePlaceholders()
        {
            ILookup<string, string> English = Placeholders("");
            ILookup<string, string> Chinese = Placeholders("zh-Hans");
            Assert.Equal(English.Select(Item => Item.Key).OrderBy(Key => Key), Chinese.Select(Item => Item.Key).OrderBy(Key => Key));
            // Single holds because resource keys are unique, so each side has one entry per key.
            Assert.All(English, Item => Assert.Equal(Item.Single(), Chinese[Item.Key].Single()));
            Assert.Equal("\r\n", ResourceHelper.GetString("SFileChanged").Substring(3, 2));
        }

        [Fact]
        public void AnUnreadableSettingGivesTheDefault()
        {
            AppConfig Config = new AppConfig();
            Config.SetValue("TestSetting", "not a number");
            Assert.Equal(5, Config.GetValue("TestSetting", 5));
            Assert.Equal(2.5F, Config.GetValue("TestSetting", 2.5F));
            Config.SetValue("TestSetting", "1.5");
            // A fresh instance still reads 1.5, so stored values outlive the instance that set
            // them.
            Assert.Equal(1.5F, new AppConfig().GetValue("TestSetting", 2.5F));
            Assert.Equal("none", Config.GetValue("MissingSetting", "none"));
        }
    }
}
