/*
 * Runs friendly matches through Play and checks match state in MatchGlobals. StartFriendly and
 * KickOff are shared with the cup tests. StartFriendly walks the menus and side select until the
 * match loop starts. KickOff waits until the kick-off is ready and presses A only when the first
 * pad must take it. Shoot sets up a loose ball already moving into a goal with the keeper moved
 * aside, so a goal follows without real play. The facts cover a whole match, goals and replays,
 * shot and dive values, a slide onto a loose ball, pausing, and two pads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.GamerServices;
using sprite;
using Xunit;

namespace Goals.Tests
{
    public class MatchTests
    {
        /// <summary>From the title through friendly set-up and side select to the walk-on.</summary>
        internal static IEnumerable<object> StartFriendly(Play p, bool secondPadAway = false, bool padPlays = true)
        {
            yield return p.ToMainMenu();
            yield return p.Choose(0);
            yield return p.Until(() => MatchGlobals.menuMode == 63);
            yield return p.Tap(0, Play.Button.A);
            yield return p.Until(() => MatchGlobals.menuMode == 502);
            // The cursor is held where the last menu left it for ten frames.
            yield return p.Frames(12);
            if (secondPadAway)
            {
                // Flicking pad 1 right at side select moves it to the away side, so in TwoPads the
                // second pad controls the computer's team.
                yield return p.Flick(1, 1, 0);
            }
            if (!padPlays)
            {
                // The menu pad leaves the home side: the computer plays both.
                yield return p.Flick(0, 1, 0);
            }
            yield return p.Tap(0, Play.Button.A);
            yield return p.Until(() => MatchGlobals.mainLoopMode == 1);
        }

        /// <summary>Waits for the kick-off; the first pad takes it when its side kicks off.</summary>
        internal static IEnumerable<object> KickOff(Play p)
        {
            // Waits for the kick-off mode with its delay still running, every player still and the
            // reset finished. When the pad's side attacks, it also waits for the pad's player to
            // be the kicker, unless that side is run by the computer.
            yield return p.Until(() => MatchGlobals.gameMode == 3 && MatchGlobals.modeDelay > 0 && MatchGlobals.everyOneIsStill && MatchGlobals.resetAllPlayersCount == 0
                && (!MatchGlobals.playerIsAttacking || MatchGlobals.isPlayerAI || MatchGlobals.currentPlayer == MatchGlobals.pads[0].currentPlayer));
            // Only the pad's own kick-off needs a button. Otherwise the game kicks off by itself
            // and the wait below ends at mode 5.
            if (MatchGlobals.playerIsAttacking && !MatchGlobals.isPlayerAI)
            {
                yield return p.Tap(0, Play.Button.A);
            }
            yield return p.Until(() => MatchGlobals.gameMode == 5);
        }

        [Fact]
        public void FriendlyIsPlayedThroughHalfTimeToTheResult()
        {
            Guide.IsTrialMode = false;
            Play.Run(1, p => WholeMatch(p));
        }

        static IEnumerable<object> WholeMatch(Play p)
        {
            // Set before the menus, so the whole match runs at this length.
            MatchGlobals.gameLength = 0.05f;
            yield return StartFriendly(p);
            Assert.False(MatchGlobals.musicPlaying);
            Assert.True(MatchGlobals.playingShootingNorth);
            yield return KickOff(p);
            yield return p.Until(() => MatchGlobals.gameMode == 13);
            // At half time (mode 13) the clock stands at 45.
            Assert.Equal(45, MatchGlobals.timePassed);
            yield return p.Until(() => MatchGlobals.gameMode == 1);
            // Ends change, and the away side kicks off the second half.
            Assert.False(MatchGlobals.playingShootingNorth);
            Assert.False(MatchGlobals.isFirstHalf);
            yield return p.Until(() => MatchGlobals.gameMode == 4);
            // The first ball holder of the second half is a computer player, which shows that the
            // away side kicked off.
            Assert.Contains(MatchGlobals.ballWasAttachedTo, MatchGlobals.enemyTeam.Select(f => f.sprite));
            yield return p.Until(() => MatchGlobals.gameMode == 5);
            Assert.Equal("45 MIN", Play.Lines()[1]);
            yield return p.Until(() => MatchGlobals.gameMode == 14);
            yield return p.Until(() => MatchGlobals.mainLoopMode == 0);
            Assert.Equal(90, MatchGlobals.menuMode);
            yield return p.Frames(2);
            // The result screen lists each team's name with its score, home on the second line and
            // away on the third.
            Assert.Equal(MatchGlobals.teamName[0].ToUpper() + " " + MatchGlobals.playerScore, Play.Lines()[1]);
            Assert.Equal(MatchGlobals.teamName[1].ToUpper() + " " + MatchGlobals.enemyScore, Play.Lines()[2]);
            Assert.True(MatchGlobals.musicPlaying);
            Assert.Equal(4, MatchGlobals.selectedMenu);
            yield return p.Tap(0, Play.Button.A);
            yield return p.Until(() => MatchGlobals.menuMode == 51);
        }

        /// <summary>
        /// A shot into the goal that the home side (north) or the computer (south) attacks in
        /// the first half, the keeper out of its way.
        /// </summary>
        internal static void Shoot(bool home)
        {
            (home ? MatchGlobals.enemyKeeper : MatchGlobals.playerKeeper).x = 700;
            // With the defending keeper moved to x 700, the ball is freed from any player and laid
            // on the ground at x 450. It starts at y 100 for the north goal or 1070 for the south,
            // and is kicked at direction 0 or 180 with power 8.
            MatchGlobals.ballAttachedTo = null;
            MatchGlobals.ball.x = 450;
            MatchGlobals.ball.y = home ? 100 : 1070;
            MatchGlobals.ballHeight = 0;
            MatchGlobals.ballHeightPower = 0;
            MatchGlobals.ballKickDirection = home ? 0 : 180;
            MatchGlobals.ballKickPower = 8;
        }

        [Fact]
        public void GoalsCountWithAReplayAndAKickOffAfterEach()
        {
            Guide.IsTrialMode = false;
            Play.Run(1, p => Goals(p));
        }

        static IEnumerable<object> Goals(Play p)
        {
            yield return StartFriendly(p);
            yield return KickOff(p);
            yield return p.Frames(30);
            Shoot(home: true);
            yield return p.Until(() => MatchGlobals.gameMode == 12);
            Assert.Equal(1, MatchGlobals.playerScore);
            Assert.True(MatchGlobals.goalTextOn);
            yield return p.Until(() => MatchGlobals.replayOn);
            yield return p.Until(() => !MatchGlobals.replayOn);
            // When the replay ends, the game goes straight to mode 3 for the next kick-off.
            Assert.Equal(3, MatchGlobals.gameMode);
            // The side that conceded, the computer's, kicks off.
            Assert.False(MatchGlobals.playerIsAttacking);
            yield return KickOff(p);
            yield return p.Frames(30);
            Shoot(home: true);
            yield return p.Until(() => MatchGlobals.gameMode == 12);
            Assert.Equal(2, MatchGlobals.playerScore);
            // A or B skips the replay to the kick-off.
            yield return p.Until(() => MatchGlobals.replayOn);
            yield return p.Tap(0, Play.Button.B);
            // The tap ends the replay at once, so mode 3 is checked without another wait.
            Assert.Equal(3, MatchGlobals.gameMode);
            // Over the bar at the south goal is no goal: a goal kick off the computer's shot.
            yield return KickOff(p);
            yield return p.Frames(30);
            Shoot(home: false);
            // Height 100 puts the ball over the bar. With hitEnemyTeamForThrowOrCorner set and its
            // home counterpart cleared, the run must reach mode 19 rather than 12 and the
            // computer's score must stay 0.
            MatchGlobals.ballHeight = 100;
            MatchGlobals.hitPlayerTeamForThrowOrCorner = false;
            MatchGlobals.hitEnemyTeamForThrowOrCorner = true;
            yield return p.Until(() => MatchGlobals.gameMode == 19 || MatchGlobals.gameMode == 12);
            Assert.Equal(19, MatchGlobals.gameMode);
            Assert.Equal(0, MatchGlobals.enemyScore);
        }

        [Fact]
        public void ShotsRiseByTheirPowerAndTheKeeperDivesLeftAtTheRightDivesSpeed()
        {
            Guide.IsTrialMode = false;
            Play.Run(1, p => ShotsAndDives(p));
        }

        static IEnumerable<object> ShotsAndDives(Play p)
        {
            // The fast setting, at which the difficulty step of a dive is not 2.
            MatchGlobals.gamePlayeSpeedMultiStored = 1.2f;
            yield return StartFriendly(p);
            yield return KickOff(p);
            yield return p.Frames(20);
            // The pad's shot from the north shooting zone is the hardest and flies lower than
            // one from outside it.
            MatchGlobals.ball.x = 450;
            foreach (float y in new[] { 200f, 500f })
            {
                // Each shot starts with the pad's current player holding the ball. The power of 60
                // set next is replaced by kickBall.
                MatchGlobals.ballAttachedTo = MatchGlobals.currentPlayer;
                MatchGlobals.ball.y = y;
                MatchGlobals.ballKickPower = 60;
                ballStuff.kickBall();
                // y 259 splits the two cases. At y = 200 the kick gets power 10 and height power
                // 8; at y = 500 it gets power 8 and height power 10.
                Assert.Equal(y < 259 ? 10 : 8, MatchGlobals.ballKickPower);
                Assert.Equal(y < 259 ? 8 : 10, MatchGlobals.ballHeightPower);
            }
            // A shot wide of the keeper's left: he dives at the difficulty step, as to the right.
            Shoot(home: true);
            MatchGlobals.enemyKeeper.x = 500;
            MatchGlobals.ball.x = 390;
            MatchGlobals.ball.y = 170;
            // With the keeper at x 500 and the ball at 390, the shot passes to his left, and the
            // run waits for the dive to choose direction 1.
            yield return p.Until(() => MatchGlobals.keeperPickedDirection == 1);
            float x = MatchGlobals.enemyKeeper.x;
            yield return p.Frames(1);
            // One frame later the keeper has moved left by keeperDifficultyAmount times
            // gamePlayeSpeedMulti, compared to two decimal places.
            Assert.Equal(x - MatchGlobals.keeperDifficultyAmount * MatchGlobals.gamePlayeSpeedMulti, MatchGlobals.enemyKeeper.x, 2);
        }

        [Fact]
        public void ASlideOntoALooseBallKeepsItAndFellsNobody()
        {
            Guide.IsTrialMode = false;
            Play.Run(1, p => LooseBallSlide(p));
        }

        static IEnumerable<object> LooseBallSlide(Play p)
        {
            yield return StartFriendly(p);
            yield return KickOff(p);
            yield return p.Frames(20);
            // The computer's chaser slides onto a still ball that nobody holds.
            cSprite slider = MatchGlobals.currentEnemyPlayer, padPlayer = MatchGlobals.currentPlayer;
            MatchGlobals.ballAttachedTo = null;
            MatchGlobals.ballKickPower = 0;
            MatchGlobals.ballHeight = 0;
            MatchGlobals.tacklingImmune = 0;
            // The ball is put at the centre of the slider's scaled sprite, less 4 on each axis.
            MatchGlobals.ball.x = slider.x + slider.scaleX * slider.w / 2 - 4;
            MatchGlobals.ball.y = slider.y + slider.scaleY * slider.h / 2 - 4;
            slider.slidingOn = true;
            // Waiting for either outcome stops at whichever comes first: the slider taking the
            // ball, or the pad's player going down.
            yield return p.Until(() => MatchGlobals.ballAttachedTo != null || padPlayer.proneCount > 0);
            Assert.Same(slider, MatchGlobals.ballAttachedTo);
            Assert.Equal(0, padPlayer.proneCount);
        }

        [Fact]
        public void PauseFreezesTheMatchResumesAndQuits()
        {
            Guide.IsTrialMode = false;
            Play.Run(1, p => Pause(p));
        }

        static IEnumerable<object> Pause(Play p)
        {
            yield return StartFriendly(p);
            yield return KickOff(p);
            yield return p.Frames(20);
            // A held from play does not choose a pause entry.
            p.Press(0, Play.Button.A);
            // A is already held when Start opens the pause menu and is released only afterwards,
            // so the menu must ignore it.
            yield return p.Tap(0, Play.Button.Start);
            p.Release(0, Play.Button.A);
            Assert.True(MatchGlobals.gamePaused);
            // The ball position and timeTick are saved so the checks can prove that neither moves
            // while paused.
            float ballY = MatchGlobals.ball.y, clock = MatchGlobals.timeTick;
            yield return p.Frames(30);
            Assert.True(MatchGlobals.gamePaused);
            Assert.Equal(ballY, MatchGlobals.ball.y);
            Assert.Equal(clock, MatchGlobals.timeTick);
            Assert.Equal(new[] { "PAUSED", "RESUME", "HELP", "QUIT" }, Play.Lines().Take(4));
            // The pause menu opens on entry 1, RESUME, so a single A resumes play.
            Assert.Equal(1, MatchGlobals.selectedMenu);
            yield return p.Tap(0, Play.Button.A);
            Assert.False(MatchGlobals.gamePaused);
            yield return p.Frames(10);
            Assert.True(MatchGlobals.timeTick > clock);
            yield return p.Tap(0, Play.Button.Start);
            Assert.True(MatchGlobals.gamePaused);
            // Two Downs move from RESUME to QUIT, entry 3.
            yield return p.Down(2);
            Assert.Equal(3, MatchGlobals.selectedMenu);
            yield return p.Tap(0, Play.Button.A);
            yield return p.Until(() => MatchGlobals.menuMode == 51);
            Assert.Equal(0, MatchGlobals.mainLoopMode);
            Assert.False(MatchGlobals.gamePaused);
        }

        [Fact]
        public void EachPadMovesItsOwnSidesPlayer()
        {
            Guide.IsTrialMode = false;
            Play.Run(2, p => TwoPads(p));
        }

        static IEnumerable<object> TwoPads(Play p)
        {
            yield return StartFriendly(p, secondPadAway: true);
            yield return KickOff(p);
            // Both pads must have a player and the reset must be finished before the starting
            // positions are read.
            yield return p.Until(() => MatchGlobals.pads[1].currentPlayer != null && MatchGlobals.pads[0].currentPlayer != null
                && MatchGlobals.resetAllPlayersCount == 0);
            cSprite home = MatchGlobals.pads[0].currentPlayer, away = MatchGlobals.pads[1].currentPlayer;
            Assert.Contains(home, MatchGlobals.playerTeam.Select(f => f.sprite));
            Assert.Contains(away, MatchGlobals.enemyTeam.Select(f => f.sprite));
            float homeX = home.x, awayX = away.x;
            // The sticks point opposite ways, so each player's movement can be traced to its own
            // pad.
            p.Stick(0, -1, 0);
            p.Stick(1, 1, 0);
            yield return p.Frames(20);
            p.Stick(0, 0, 0);
            p.Stick(1, 0, 0);
            // Each player must have moved more than 10 units in the 20 frames.
            Assert.True(home.x < homeX - 10, "the home pad's player runs left");
            Assert.True(away.x > awayX + 10, "the away pad's player runs right");
        }
    }
}
