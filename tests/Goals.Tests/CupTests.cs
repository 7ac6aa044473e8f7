/*
 * Drives the game frame by frame through Play and checks MatchGlobals after each step. EnterCup
 * and PlayFixture are shared sequences, nested inside each scenario by yield return. EnterCup
 * picks the first club, sets a cup length and match length, and reaches the draw. PlayFixture
 * plays a fixture through side select, with goals placed by MatchTests.Shoot. The scenarios check
 * the draw, promotion through rounds to the cup, elimination, and that a shoot-out stops exactly
 * when ShootOutDecided says the result can no longer change.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace Goals.Tests
{
    public class CupTests
    {
        /// <summary>From the title into the cup with the first team, to the first fixture.</summary>
        static IEnumerable<object> EnterCup(Play p, int rounds)
        {
            Guide.IsTrialMode = false;
            yield return p.ToMainMenu();
            yield return p.Choose(1);
            yield return p.Until(() => MatchGlobals.menuMode == 72);
            // Both values are set after menu mode 72 is reached and before the draw is confirmed.
            // With rounds = 3, the draw screen reads ROUND 1 OF 3.
            MatchGlobals.cupRounds = rounds;
            MatchGlobals.gameLength = 0.02f;
            yield return p.Frames(2);
            yield return p.Down();
            // One Down must land on entry 2 before A is pressed. The assertion stops the run there
            // rather than entering some other menu.
            Assert.Equal(2, MatchGlobals.selectedMenu);
            yield return p.Tap(0, Play.Button.A);
            yield return p.Until(() => MatchGlobals.menuMode == 74);
        }

        /// <summary>
        /// Plays the fixture on screen (74) through side select; the home side scores
        /// homeGoals and the computer awayGoals, through the goal code.
        /// </summary>
        static IEnumerable<object> PlayFixture(Play p, int homeGoals, int awayGoals)
        {
            yield return p.Frames(2);
            // The fixture screen is expected to open on entry 4, the same entry WinCup taps to go
            // on to the next round.
            Assert.Equal(4, MatchGlobals.selectedMenu);
            yield return p.Tap(0, Play.Button.A);
            yield return p.Until(() => MatchGlobals.menuMode == 502);
            // The cursor is held where the last menu left it for ten frames.
            yield return p.Frames(12);
            yield return p.Tap(0, Play.Button.A);
            yield return p.Until(() => MatchGlobals.mainLoopMode == 1);
            Assert.True(MatchGlobals.cupModeOn);
            yield return MatchTests.KickOff(p);
            // Home goals are scored first, then the computer's. With homeGoals 1 and awayGoals 2,
            // pass 0 shoots for the home side and passes 1 and 2 for the computer.
            for (int g = 0; g < homeGoals + awayGoals; g++)
            {
                bool home = g < homeGoals;
                MatchTests.Shoot(home);
                yield return p.Until(() => MatchGlobals.gameMode == 12);
                yield return p.Until(() => MatchGlobals.replayOn);
                // A during the replay skips it, so the next kick-off follows at once.
                yield return p.Tap(0, Play.Button.A);
                yield return MatchTests.KickOff(p);
            }
            Assert.Equal(homeGoals, MatchGlobals.playerScore);
            Assert.Equal(awayGoals, MatchGlobals.enemyScore);
            // A finished match ends the loop (mode 0), but a level score starts a shoot-out
            // instead. PlayFixture stops at either and leaves the rest to the caller.
            yield return p.Until(() => MatchGlobals.mainLoopMode == 0 || MatchGlobals.penaltyShootOut);
        }

        [Fact]
        public void TheDrawGivesAnOpponentOtherThanTheChosenTeam()
        {
            Play.Run(1, p => Draw(p));
        }

        static IEnumerable<object> Draw(Play p)
        {
            yield return EnterCup(p, 3);
            yield return p.Frames(2);
            Assert.Equal(0, MatchGlobals.playerTeamNumber);
            // The drawn opponent is never the player's club 0, and the opponent index must match
            // currentEditTeam2.
            Assert.NotEqual(0, MatchGlobals.enemyTeamNumber);
            Assert.Equal(MatchGlobals.enemyTeamNumber, MatchGlobals.currentEditTeam2);
            Assert.Equal(new[] { "ROUND 1 OF 3", MatchGlobals.teamName[0].ToUpper(), "V", MatchGlobals.teamName[MatchGlobals.enemyTeamNumber].ToUpper(), "PLAY", "BACK" }, Play.Lines());
        }

        [Fact]
        public void WinsLeadToTheNextRoundAndTheLastToTheCup()
        {
            Play.Run(1, p => WinCup(p));
        }

        static IEnumerable<object> WinCup(Play p)
        {
            yield return EnterCup(p, 2);
            int first = MatchGlobals.enemyTeamNumber;
            yield return PlayFixture(p, 1, 0);
            Assert.Equal(80, MatchGlobals.menuMode);
            Assert.Equal(2, MatchGlobals.cupCurrentRound);
            // The beaten opponent is marked in playedInCup, and the next draw below must choose a
            // different club.
            Assert.True(MatchGlobals.playedInCup[first]);
            yield return p.Frames(2);
            Assert.Equal(4, MatchGlobals.selectedMenu);
            yield return p.Tap(0, Play.Button.A);
            yield return p.Until(() => MatchGlobals.menuMode == 74);
            Assert.NotEqual(first, MatchGlobals.enemyTeamNumber);
            Assert.NotEqual(0, MatchGlobals.enemyTeamNumber);
            Assert.Equal("Final", MatchGlobals.roundText);
            yield return PlayFixture(p, 1, 0);
            Assert.Equal(81, MatchGlobals.menuMode);
            // After the final, cupCurrentRound has passed cupRounds, which marks the cup as won.
            Assert.True(MatchGlobals.cupCurrentRound > MatchGlobals.cupRounds);
            yield return p.Frames(2);
            Assert.Equal("CUP WINNERS", Play.Lines()[0]);
        }

        [Fact]
        public void ADefeatEndsTheCup()
        {
            Play.Run(1, p => Defeat(p));
        }

        static IEnumerable<object> Defeat(Play p)
        {
            yield return EnterCup(p, 3);
            yield return PlayFixture(p, 0, 1);
            Assert.Equal(81, MatchGlobals.menuMode);
            // A defeat in round 1 leaves the round counter at 1.
            Assert.Equal(1, MatchGlobals.cupCurrentRound);
            yield return p.Frames(2);
            Assert.Equal("KNOCKED OUT", Play.Lines()[0]);
            yield return p.Tap(0, Play.Button.A);
            yield return p.Until(() => MatchGlobals.menuMode == 51);
        }

        [Fact]
        public void ADrawnMatchGoesToAShootOutWithAWinner()
        {
            Play.Run(1, p => ShootOut(p, suddenDeath: false));
        }

        [Fact]
        public void ASuddenDeathGoalIsAnsweredByTheOtherSidesKick()
        {
            Play.Run(1, p => ShootOut(p, suddenDeath: true));
        }

        /// <summary>
        /// The rule (0-0 before the kicks, the home side kicking first): within five kicks each,
        /// one side has scored more than the other can reach with its kicks left; from five each
        /// on, one side leads after an equal number of kicks.
        /// </summary>
        static bool ShootOutDecided()
        {
            int home = MatchGlobals.playerScore, away = MatchGlobals.enemyScore;
            int homeKicks = MatchGlobals.playerPenaltiesTaken, awayKicks = MatchGlobals.enemyPenaltiesTaken;
            if (awayKicks < 5)
            {
                // Each side's best possible total is its goals plus its kicks left out of five.
                // Example: home 3 from 3 kicks and away 0 from 3 kicks gives 3 > 0 + 5 − 3 = 2, so
                // it is decided. With away on 2 kicks instead, 3 > 3 fails, because away could
                // still reach 3.
                return home > away + 5 - awayKicks || away > home + 5 - homeKicks;
            }
            // From five kicks each on, a result stands only when both sides have kicked the same
            // number of times. At 6 kicks each, 5–4 is decided; at 6 against 5, 5–4 is not.
            return homeKicks == awayKicks && home != away;
        }

        static IEnumerable<object> ShootOut(Play p, bool suddenDeath)
        {
            yield return EnterCup(p, 3);
            yield return PlayFixture(p, 0, 0);
            Assert.True(MatchGlobals.penaltyShootOut);
            Assert.Equal(1, MatchGlobals.mainLoopMode);
            // Setting both counts to five makes ShootOutDecided use its second branch from the
            // very first kick.
            if (suddenDeath)
            {
                // Five kicks each taken and missed: from here on, one each in turn.
                MatchGlobals.playerPenaltiesTaken = 5;
                MatchGlobals.enemyPenaltiesTaken = 5;
            }
            while (MatchGlobals.mainLoopMode == 1)
            {
                // The pad takes the home side's kicks.
                yield return p.Until(() => MatchGlobals.mainLoopMode == 0 || (MatchGlobals.gameMode == 21 && MatchGlobals.modeDelay > 0));
                if (MatchGlobals.mainLoopMode == 1)
                {
                    Assert.False(ShootOutDecided(), "the shoot-out goes on after it is decided");
                    // The home side kicks first, so at every check it has taken as many kicks as
                    // the computer or one more.
                    Assert.InRange(MatchGlobals.playerPenaltiesTaken - MatchGlobals.enemyPenaltiesTaken, 0, 1);
                    if (MatchGlobals.playerTakesFreeKick)
                    {
                        // The pad's kicks are always taken at the north goal.
                        Assert.True(MatchGlobals.penaltyNorth);
                        if (suddenDeath)
                        {
                            // The keeper out of the way: the home side scores first.
                            MatchGlobals.enemyKeeper.x = 700;
                        }
                        yield return p.Tap(0, Play.Button.A);
                    }
                    // Waiting for gameMode to leave 21 keeps the loop from counting the same kick
                    // twice.
                    yield return p.Until(() => MatchGlobals.gameMode != 21);
                }
            }
            Assert.True(ShootOutDecided(), "the shoot-out ends before it is decided");
            // A win leads to menu mode 80 and a loss to 81, matching WinCup and Defeat.
            Assert.Equal(MatchGlobals.playerScore > MatchGlobals.enemyScore ? 80 : 81, MatchGlobals.menuMode);
            Assert.False(MatchGlobals.penaltyShootOut);
        }
    }
}
