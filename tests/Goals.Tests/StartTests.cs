using System;
using System.Collections.Generic;
using Xunit;

namespace Goals.Tests
{
    public class StartTests
    {
        [Fact]
        public void SplashFadesToTitleAndStartPicksTheMenuPad()
        {
            Play.Run(2, Script);
        }

        static IEnumerable<Func<bool>> Script(Play p)
        {
            Assert.Equal(600, MatchGlobals.menuMode);
            yield return p.Until(() => MatchGlobals.menuMode == 601);
            Assert.Equal(0, MatchGlobals.mainLoopMode);
            yield return p.Frames(10);
            Assert.Contains("PRESS THE START BUTTON", Lines());
            foreach (var step in p.Tap(1, Play.Button.Start)) yield return step;
            Assert.NotEqual(601, MatchGlobals.menuMode);
            Assert.Equal(1, MatchGlobals.controlPad);
            Assert.Equal(Microsoft.Xna.Framework.PlayerIndex.Two, MatchGlobals.controlPadPlayerIndex);
        }

        internal static List<string> Lines()
        {
            var lines = new List<string>();
            for (int c = 0; c < MatchGlobals.textCount; c++)
                lines.Add(MatchGlobals.textLines[c].text);
            return lines;
        }
    }
}
