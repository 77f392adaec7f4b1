/*
 * Drives TextFinder directly against temporary files by setting FindWhat, its option flags and
 * Filename, then calling Find, Replace or ReplaceAll. Filename is set again before each new walk
 * or replace, even to its own value, and every walk's results begin at the file's first match.
 * Positions are zero-based rows, and each Column is the index just past the match. Replace changes
 * one match in the file, and ReplaceAll changes every remaining one, returning false when none are
 * left.
 */
using System.Collections.Generic;
using System.IO;
using ImEditor.FindReplace;
using Xunit;

namespace ImEditor.Tests.FindReplace
{
    public class TextFinderTests
    {
        private static List<string> Walk(TextFinder Finder)
        {
            List<string> Found = new List<string>();
            // Bounded, so a search that stands still fails instead of running on.
            while (Finder.Find() && Found.Count < 10)
            {
                // Records the position as "row:column".
                Found.Add(Finder.Row + ":" + Finder.Column);
            }
            return Found;
        }

        [Fact]
        public void FindWalksThroughTheMatchesOfEachMode()
        {
            string Filename = TestHelper.NewFile(TestHelper.NewFolder(), "a.txt", "int Count = count;", "counter(Count)");
            TextFinder Finder = new TextFinder();
            Finder.FindWhat = "count";
            Finder.Filename = Filename;
            // "Count" spans 4..8 and gives 9, and "count" spans 12..16 and gives 17; on row 1,
            // "count" at the start of "counter" gives 5, and "Count" spans 8..12 and gives 13.
            Assert.Equal(new[] { "0:9", "0:17", "1:5", "1:13" }, Walk(Finder));

            Finder.MatchCase = true;
            Finder.Filename = Filename;
            Assert.Equal(new[] { "0:17", "1:5" }, Walk(Finder));

            Finder.MatchCase = false;
            Finder.MatchWholeWord = true;
            Finder.Filename = Filename;
            // "counter" drops out because letters follow "count".
            Assert.Equal(new[] { "0:9", "0:17", "1:13" }, Walk(Finder));

            Finder.MatchWholeWord = false;
            Finder.RegularExpressions = true;
            Finder.FindWhat = "^count";
            Finder.Filename = Filename;
            // Still case-insensitive, so only row 1, which starts with "counter", matches.
            Assert.Equal(new[] { "1:5" }, Walk(Finder));

            // An empty match at the line's end is found once, in its own line.
            Finder.FindWhat = "$";
            Finder.Filename = TestHelper.NewFile(TestHelper.NewFolder(), "b.txt", "a a", "b");
            // Each empty match sits at its line's length: 3 for "a a" and 1 for "b".
            Assert.Equal(new[] { "0:3", "1:1" }, Walk(Finder));

            // Two whole words apart by one space are both found.
            Finder.RegularExpressions = false;
            Finder.MatchWholeWord = true;
            Finder.FindWhat = "a";
            Finder.Filename = Finder.Filename;
            // The matches end at 1 and 3 in "a a".
            Assert.Equal(new[] { "0:1", "0:3" }, Walk(Finder));
        }

        [Fact]
        public void ReplaceRewritesOneMatchAndReplaceAllEvery()
        {
            string Filename = TestHelper.NewFile(TestHelper.NewFolder(), "a.txt", "a old b old", "old");
            TextFinder Finder = new TextFinder();
            Finder.FindWhat = "old";
            Finder.ReplaceText = "new";
            Finder.Filename = Filename;

            // Only the first "old" changes, and the file on disk is rewritten at once.
            Assert.True(Finder.Replace());
            Assert.Equal(new[] { "a new b old", "old" }, File.ReadAllLines(Filename));

            Assert.True(Finder.ReplaceAll());
            Assert.Equal(new[] { "a new b new", "new" }, File.ReadAllLines(Filename));
            // With no "old" left, ReplaceAll reports false.
            Assert.False(Finder.ReplaceAll());

            // A replacement that holds the key is not searched again.
            Finder.FindWhat = "new";
            Finder.ReplaceText = "renew";
            Finder.Filename = Filename;
            Assert.True(Finder.ReplaceAll());
            Assert.Equal(new[] { "a renew b renew", "renew" }, File.ReadAllLines(Filename));

            // A pattern replaces the text it matched, whatever the pattern's own length.
            Finder.RegularExpressions = true;
            Finder.FindWhat = "r\\w+";
            Finder.ReplaceText = "old";
            Finder.Filename = Filename;
            // Replace turns the first "renew" into "old", and ReplaceAll then turns the other two.
            Assert.True(Finder.Replace());
            Assert.True(Finder.ReplaceAll());
            Assert.Equal(new[] { "a old b old", "old" }, File.ReadAllLines(Filename));
        }
    }
}
