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
            while (Finder.Find())
            {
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
            Assert.Equal(new[] { "0:9", "0:17", "1:5", "1:13" }, Walk(Finder));

            Finder.MatchCase = true;
            Finder.Filename = Filename;
            Assert.Equal(new[] { "0:17", "1:5" }, Walk(Finder));

            Finder.MatchCase = false;
            Finder.MatchWholeWord = true;
            Finder.Filename = Filename;
            Assert.Equal(new[] { "0:9", "0:17", "1:13" }, Walk(Finder));

            Finder.MatchWholeWord = false;
            Finder.RegularExpressions = true;
            Finder.FindWhat = "^count";
            Finder.Filename = Filename;
            Assert.Equal(new[] { "1:0" }, Walk(Finder));
        }

        [Fact]
        public void ReplaceRewritesOneMatchAndReplaceAllEvery()
        {
            string Filename = TestHelper.NewFile(TestHelper.NewFolder(), "a.txt", "a old b old", "old");
            TextFinder Finder = new TextFinder();
            Finder.FindWhat = "old";
            Finder.ReplaceText = "new";
            Finder.Filename = Filename;

            Assert.True(Finder.Replace());
            Assert.Equal(new[] { "a new b old", "old" }, File.ReadAllLines(Filename));

            Assert.True(Finder.ReplaceAll());
            Assert.Equal(new[] { "a new b new", "new" }, File.ReadAllLines(Filename));
            Assert.False(Finder.ReplaceAll());
        }
    }
}
