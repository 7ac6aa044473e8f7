/*
 * Sets up set pieces in a running friendly by writing ball and match globals directly. It then
 * follows gameMode through each restart until play resumes in mode 5 with a kicked ball. Play5
 * starts a friendly through MatchTests, kicks off and gives play twenty frames to get going.
 * RollOut fakes a ball crossing a line, and ballStuff.cheatPenalty, with its flags, fakes a foul.
 * The sequences traced are 6, 7, 5 for a throw-in; 10, 11, 5 for a corner; 18, 5 for a goal kick;
 * 16, 17, 5 for a free kick; and 20, 21, 5 for a penalty.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace Goals.Tests
{
    public class SetPieceTests
    {
        /// <summary>A loose ball rolling out from (x, y), last touched by one side.</summary>
        static void RollOut(float x, float y, float direction, bool homeTouchedLast)
        {
            // The ball is detached so that it moves on its own, along the ground at zero height.
            MatchGlobals.ballAttachedTo = null;
            MatchGlobals.ball.x = x;
            MatchGlobals.ball.y = y;
            MatchGlobals.ballHeight = 0;
            MatchGlobals.ballHeightPower = 0;
            MatchGlobals.ballKickDirection = direction;
            // A kick power of 3 carries the ball along direction, from (x, y) over the nearby
            // line.
            MatchGlobals.ballKickPower = 3;
            // The two flags are set opposite, so exactly one side counts as the last to touch the
            // ball.
            MatchGlobals.hitPlayerTeamForThrowOrCorner = homeTouchedLast;
            MatchGlobals.hitEnemyTeamForThrowOrCorner = !homeTouchedLast;
        }

        /// <summary>
        /// With padPlays false, the friendly starts without the pad taking part, which lets the
        /// computer take set pieces.
        /// </summary>
        static IEnumerable<object> Play5(Play p, bool padPlays = true)
        {
            Guide.IsTrialMode = false;
            yield return MatchTests.StartFriendly(p, padPlays: padPlays);
            yield return MatchTests.KickOff(p);
            yield return p.Frames(20);
        }

        [Fact]
        public void TouchlineGivesTheOtherSideAThrowInThatIsTaken()
        {
            Play.Run(1, p => ThrowIns(p));
        }

        static IEnumerable<object> ThrowIns(Play p)
        {
            yield return Play5(p);
            // Off the home side over the left touchline: the computer throws.
            RollOut(60, 500, 270, homeTouchedLast: true);
            yield return p.Until(() => MatchGlobals.gameMode == 6);
            Assert.False(MatchGlobals.playerIsAttacking);
            Assert.True(MatchGlobals.ballOutOfPlay);
            yield return p.Until(() => MatchGlobals.gameMode == 7);
            yield return p.Frames(2);
            // The throw is taken at x = 33, and the thrower wears the enemy throw-in texture.
            Assert.Equal(33, MatchGlobals.ball.x);
            Assert.Same(MatchGlobals.enemyThrowIn.m_pTexture, MatchGlobals.currentEnemyPlayer.m_pTexture);
            yield return p.Until(() => MatchGlobals.gameMode == 5);
            Assert.False(MatchGlobals.ballOutOfPlay);
            Assert.True(MatchGlobals.ballKickPower > 0);
            yield return p.Frames(20);
            // Off the computer over the right touchline: the pad throws with A.
            RollOut(880, 500, 90, homeTouchedLast: false);
            yield return p.Until(() => MatchGlobals.gameMode == 7);
            yield return p.Frames(2);
            Assert.True(MatchGlobals.playerIsAttacking);
            Assert.Same(MatchGlobals.pads[0].currentPlayer, MatchGlobals.ballAttachedTo);
            // Five more frames pass and the mode stays at 7: the throw waits for the pad's A.
            yield return p.Frames(5);
            Assert.Equal(7, MatchGlobals.gameMode);
            yield return p.Tap(0, Play.Button.A);
            Assert.Equal(5, MatchGlobals.gameMode);
            Assert.Null(MatchGlobals.ballAttachedTo);
        }

        [Fact]
        public void GoalLineGivesACornerOffTheDefendersAndAGoalKickOffTheAttackers()
        {
            Play.Run(1, p => GoalLine(p));
        }

        static IEnumerable<object> GoalLine(Play p)
        {
            yield return Play5(p);
            // The home side attacks north: off the computer's defender, a corner for the pad.
            RollOut(200, 80, 0, homeTouchedLast: false);
            yield return p.Until(() => MatchGlobals.gameMode == 10);
            Assert.True(MatchGlobals.playerIsAttacking);
            yield return p.Until(() => MatchGlobals.gameMode == 11);
            // The corner is placed at y = 56.
            Assert.Equal(56, MatchGlobals.ball.y);
            // Aimed into the box.
            p.Stick(0, 1, -1);
            yield return p.Frames(3);
            yield return p.Tap(0, Play.Button.A);
            p.Stick(0, 0, 0);
            Assert.Equal(5, MatchGlobals.gameMode);
            Assert.True(MatchGlobals.ballKickPower > 0);
            yield return p.Frames(20);
            // Off the pad's side, a goal kick that the north keeper throws out.
            RollOut(700, 80, 0, homeTouchedLast: true);
            // Mode 18 is the north keeper holding the ball. enemyKeeperGotCount counts up while
            // the keeper holds it and is back at 0 once the ball is thrown out.
            yield return p.Until(() => MatchGlobals.gameMode == 18);
            yield return p.Frames(2);
            Assert.True(MatchGlobals.enemyKeeperGotCount > 0);
            yield return p.Until(() => MatchGlobals.gameMode == 5);
            Assert.Equal(0, MatchGlobals.enemyKeeperGotCount);
            Assert.True(MatchGlobals.ballKickPower > 0);
        }

        [Fact]
        public void FoulGivesAFreeKickWithAWall()
        {
            Play.Run(1, p => FreeKick(p));
        }

        static IEnumerable<object> FreeKick(Play p)
        {
            yield return Play5(p);
            // The code's own free kick switch: a foul on the pad's player, short of the north goal.
            MatchGlobals.currentPlayer.x = 400;
            MatchGlobals.currentPlayer.y = 300;
            // The flag is on only for this one call, so no later foul is turned into a free kick.
            MatchGlobals.CHEATMODE_ALWAYS_FREEKICK = true;
            ballStuff.cheatPenalty();
            MatchGlobals.CHEATMODE_ALWAYS_FREEKICK = false;
            yield return p.Until(() => MatchGlobals.gameMode == 16);
            yield return p.Frames(2);
            // The free kick is placed 5 units right of and below the fouled player, at (405, 305).
            Assert.Equal(405, MatchGlobals.ball.x);
            Assert.Equal(305, MatchGlobals.ball.y);
            yield return p.Until(() => MatchGlobals.gameMode == 17);
            yield return p.Frames(2);
            // The computer lines up a wall between the ball and the goal.
            Assert.InRange(MatchGlobals.enemyTeam[9].targetY, 40, MatchGlobals.ball.y);
            Assert.Same(MatchGlobals.pads[0].currentPlayer, MatchGlobals.ballAttachedTo);
            // The pad takes this free kick with B.
            yield return p.Tap(0, Play.Button.B);
            Assert.Equal(5, MatchGlobals.gameMode);
            Assert.True(MatchGlobals.ballKickPower > 0);
        }

        [Fact]
        public void FoulInTheBoxGivesAPenaltyTakenByThePad()
        {
            Play.Run(1, p => Penalty(p, padPlays: true));
        }

        [Fact]
        public void TheComputerTakesItsPenalty()
        {
            Play.Run(1, p => Penalty(p, padPlays: false));
        }

        static IEnumerable<object> Penalty(Play p, bool padPlays)
        {
            yield return Play5(p, padPlays);
            // The code's own penalty switch: a foul on the home side, which attacks north.
            MatchGlobals.playerTakesFreeKick = true;
            ballStuff.cheatPenalty();
            yield return p.Until(() => MatchGlobals.gameMode == 20);
            yield return p.Frames(2);
            // The penalty spot is (469, 148).
            Assert.Equal(469, MatchGlobals.ball.x);
            Assert.Equal(148, MatchGlobals.ball.y);
            yield return p.Until(() => MatchGlobals.gameMode == 21);
            if (padPlays)
            {
                // The pad's player takes it, when the pad presses A and not before.
                Assert.Same(MatchGlobals.currentPlayer, MatchGlobals.pads[0].currentPlayer);
                // After 120 frames the mode is still 21, which shows the kick waits for A.
                yield return p.Frames(120);
                Assert.Equal(21, MatchGlobals.gameMode);
                yield return p.Tap(0, Play.Button.A);
                Assert.Equal(5, MatchGlobals.gameMode);
            }
            // When the pad does not play, this wait covers the computer's own kick.
            yield return p.Until(() => MatchGlobals.gameMode == 5);
            Assert.True(MatchGlobals.justTakenPenalty);
            Assert.True(MatchGlobals.ballKickPower > 0);
        }
    }
}
