/*
 * Checks the first seconds with two pads: the splash screen (mode 600) fades in from black, the
 * title screen (mode 601) shows its prompt, and Start on pad index 1 makes that pad the menu pad.
 */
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

        static IEnumerable<object> Script(Play p)
        {
            Assert.Equal(600, MatchGlobals.menuMode);
            // The splash fades in from black: the black drawn after it covers it, whatever the
            // textures.
            yield return p.Grab();
            Assert.InRange(MatchGlobals.black.alpha, 200, 255);
            // Screen is indexed as row times 1280 plus column, so this is the pixel at the centre,
            // and its green stays dark under the black.
            Assert.InRange(p.Screen[360 * 1280 + 640].G, 0, 30);
            yield return p.Until(() => MatchGlobals.menuMode == 601);
            Assert.Equal(0, MatchGlobals.mainLoopMode);
            yield return p.Frames(10);
            Assert.Contains("PRESS THE START BUTTON", Play.Lines());
            yield return p.Tap(1, Play.Button.Start);
            Assert.NotEqual(601, MatchGlobals.menuMode);
            Assert.Equal(1, MatchGlobals.controlPad);
            Assert.Equal(Microsoft.Xna.Framework.PlayerIndex.Two, MatchGlobals.controlPadPlayerIndex);
        }
    }
}
