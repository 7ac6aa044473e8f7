/*
 * Drives the menus with scripted pad input and checks the MatchGlobals fields and the on-screen
 * text lines after each step. Each fact first sets Guide.IsTrialMode, because that flag and
 * MatchGlobals are static and shared by every fact. It then passes Play.Run a number and an
 * iterator script; facts whose script uses pad index 1 pass 2. Each object the script yields is a
 * step that Play carries out, such as frames, a wait on a condition or an input. Assertions after
 * a yield therefore see the state after that step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace Goals.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// Flick takes the pad, then x, then y: x of 1 pushes right. In the other scripts, Flick(0,
        /// 0, 1) moves the cursor up, for example from entry 4 to entry 3.
        /// </summary>
        static IEnumerable<object> Right(Play p) => p.Flick(0, 1, 0);

        [Fact]
        public void TitleLeadsToTheFullMainMenu()
        {
            // Set on every fact, because the static flag would otherwise carry over from whichever
            // fact ran last.
            Guide.IsTrialMode = false;
            Play.Run(1, p => MainMenu(p));
        }

        static IEnumerable<object> MainMenu(Play p)
        {
            yield return p.ToMainMenu();
            yield return p.Frames(2);
            // With the trial off, all six entries are listed; the trial script instead expects
            // seven text items.
            Assert.Equal(new[] { "FRIENDLY", "CUP", "EDIT TEAMS", "SETTINGS", "HELP", "EXIT" }, Play.Lines());
            Assert.Equal(0, MatchGlobals.selectedMenu);
            Assert.True(MatchGlobals.musicPlaying);
        }

        [Fact]
        public void SettingsAreSavedAndLoadedAtTheNextStart()
        {
            Guide.IsTrialMode = false;
            string saves = Play.NewSaves();
            // keepSaves keeps the folder that NewSaves made, so the second run starts from what
            // the first run wrote.
            Play.Run(1, p => ChangeSettings(p), keepSaves: true);
            // Checked between the two runs, so the file must already be written when the first
            // script ends.
            Assert.True(File.Exists(Path.Combine(saves, "Goals", "goalsData1.sav")));
            Play.Run(1, p => Loaded(p), keepSaves: true);
        }

        static IEnumerable<object> ChangeSettings(Play p)
        {
            yield return p.ToMainMenu();
            // Choosing waits until storage exists, because the settings are saved through it once
            // the screen is left.
            yield return p.Until(() => MatchGlobals.storage != null);
            // Entry 3 of the main menu is SETTINGS; menu mode 53 is the settings screen that opens
            // from it.
            yield return p.Choose(3);
            yield return p.Until(() => MatchGlobals.menuMode == 53);
            yield return p.Frames(2);
            Assert.Equal(2, MatchGlobals.selectedMenu);
            Assert.Equal("LEVEL 2", Play.Lines()[2]);
            // The values sit on the even entries 2, 4, 6 and 8. A flick right raises each value by
            // one step, and Down moves to the next entry, so the cursor goes 2, 4, 6, 8 and then
            // 9.
            for (int entry = 2; entry <= 8; entry += 2)
            {
                Assert.Equal(entry, MatchGlobals.selectedMenu);
                yield return Right(p);
                yield return p.Down();
            }
            Assert.Equal(new[] { "LEVEL 3", "5 MINUTES PER HALF", "6 ROUNDS", "FAST" }, new[] { Play.Lines()[2], Play.Lines()[4], Play.Lines()[6], Play.Lines()[8] });
            Assert.Equal(9, MatchGlobals.selectedMenu);
            // Pressing A on entry 9 returns to the main menu, mode 51. The script also waits for
            // isSavingCount to reach 0, so the run does not end while the save is still being
            // written.
            yield return p.Tap(0, Play.Button.A);
            yield return p.Until(() => MatchGlobals.menuMode == 51 && MatchGlobals.isSavingCount == 0);
        }

        static IEnumerable<object> Loaded(Play p)
        {
            // On the second start, before storage is ready, difficulty still holds its starting
            // value 2. The saved values appear only once storage exists.
            Assert.Equal(2, MatchGlobals.difficultyStored);
            yield return p.ToMainMenu();
            yield return p.Until(() => MatchGlobals.storage != null);
            Assert.Equal(3, MatchGlobals.difficultyStored);
            Assert.Equal(5f, MatchGlobals.gameLength);
            Assert.Equal(6, MatchGlobals.cupRounds);
            Assert.Equal(MatchGlobals.SPEED_FAST, MatchGlobals.gamePlayeSpeedMultiStored);
        }

        [Fact]
        public void TeamsAndPlayersAreRenamedThroughTheKeyboard()
        {
            Guide.IsTrialMode = false;
            Play.Run(1, p => Rename(p));
        }

        static IEnumerable<object> Rename(Play p)
        {
            yield return p.ToMainMenu();
            // Entry 2 of the main menu is EDIT TEAMS, which opens mode 57.
            yield return p.Choose(2);
            yield return p.Until(() => MatchGlobals.menuMode == 57);
            yield return Right(p);
            int team = MatchGlobals.currentEditTeam;
            Assert.Equal(1, team);
            string old = MatchGlobals.teamName[team];
            Assert.Equal(old.ToUpper(), Play.Lines()[2]);
            // A opens the on-screen keyboard, so Guide.IsVisible turns true.
            yield return p.Tap(0, Play.Button.A);
            Assert.True(Guide.IsVisible);
            // "\b" deletes the last character and "\r" confirms, so "Reds", then a backspace, then
            // "s" still gives "Reds".
            p.Type("Reds\bs\r");
            yield return p.Until(() => !Guide.IsVisible);
            Assert.Equal("Reds", MatchGlobals.teamName[team]);

            // An empty entry and a cancelled one keep the name.
            yield return p.Tap(0, Play.Button.A);
            p.Type("\r");
            yield return p.Until(() => !Guide.IsVisible);
            Assert.Equal("Reds", MatchGlobals.teamName[team]);

            // The entry below the team name opens the player names screen, mode 500, with the
            // cursor on entry 2.
            yield return p.Down();
            yield return p.Tap(0, Play.Button.A);
            yield return p.Until(() => MatchGlobals.menuMode == 500);
            yield return p.Frames(2);
            Assert.Equal(2, MatchGlobals.selectedMenu);
            yield return Right(p);
            // One flick right moves the player being edited to index 1.
            Assert.Equal(1, MatchGlobals.currentEditPlayerName);
            string player = MatchGlobals.playerNames[team, 1];
            yield return p.Tap(0, Play.Button.A);
            p.Type("Smith\u001b");
            yield return p.Until(() => !Guide.IsVisible);
            Assert.Equal(player, MatchGlobals.playerNames[team, 1]);
            yield return p.Tap(0, Play.Button.A);
            p.Type("Smith\r");
            yield return p.Until(() => !Guide.IsVisible);
            Assert.Equal("Smith", MatchGlobals.playerNames[team, 1]);
        }

        [Fact]
        public void KitsChangeAndTheAwayKitNeverClashes()
        {
            Guide.IsTrialMode = false;
            Play.Run(1, p => Kits(p));
        }

        static IEnumerable<object> Kits(Play p)
        {
            yield return p.ToMainMenu();
            yield return p.Choose(2);
            yield return p.Until(() => MatchGlobals.menuMode == 57);
            // Two steps down from the team name reaches the kits entry, which opens mode 501.
            yield return p.Down(2);
            yield return p.Tap(0, Play.Button.A);
            yield return p.Until(() => MatchGlobals.menuMode == 501);
            // The cursor is held where the edit teams menu left it for ten frames.
            yield return p.Frames(12);
            Assert.Equal(3, MatchGlobals.selectedMenu);
            int home = MatchGlobals.homeKit[0];
            yield return Right(p);
            // The home kit index cycles through nine values, so 8 wraps to 0.
            Assert.Equal((home + 1) % 9, MatchGlobals.homeKit[0]);
            yield return p.Down();
            // Down goes from the home kit entry 3 to the away kit entry 5.
            Assert.Equal(5, MatchGlobals.selectedMenu);
            // Nine flicks cover every away kit, and at none of them does the away kit equal the
            // home kit.
            for (int c = 0; c < 9; c++)
            {
                yield return Right(p);
                Assert.NotEqual(MatchGlobals.homeKit[0], MatchGlobals.awayKit[0]);
            }
            // Home red pushes an orange away kit to black.
            MatchGlobals.homeKit[0] = 1;
            MatchGlobals.awayKit[0] = 4;
            yield return Right(p);
            // With home at 1, one flick right takes the away kit from 4 to 8, not to 5.
            Assert.Equal(8, MatchGlobals.awayKit[0]);
            yield return p.Frames(2);
            Assert.Contains("BLACK", Play.Lines());
        }

        [Fact]
        public void FriendlyIsSetUpThroughSideSelectToKickOff()
        {
            Guide.IsTrialMode = false;
            Play.Run(2, p => Friendly(p));
        }

        static IEnumerable<object> Friendly(Play p)
        {
            yield return p.ToMainMenu();
            // Entry 0 is FRIENDLY, whose setup screen, mode 63, opens with the cursor on entry 4.
            yield return p.Choose(0);
            yield return p.Until(() => MatchGlobals.menuMode == 63);
            yield return p.Frames(2);
            Assert.Equal(4, MatchGlobals.selectedMenu);
            yield return p.Flick(0, 0, 1);
            Assert.Equal(3, MatchGlobals.selectedMenu);
            yield return Right(p);
            yield return Right(p);
            Assert.Equal(3, MatchGlobals.currentEditTeam2);
            Assert.Equal(MatchGlobals.teamName[3].ToUpper(), Play.Lines()[3]);
            yield return p.Down();
            // Down and then A lead to side select, mode 502, with team 0 at home and team 3 away.
            yield return p.Tap(0, Play.Button.A);
            yield return p.Until(() => MatchGlobals.menuMode == 502);
            Assert.Equal(0, MatchGlobals.playerTeamNumber);
            Assert.Equal(3, MatchGlobals.enemyTeamNumber);
            // The second pad joins the away side.
            yield return p.Flick(1, 1, 0);
            Assert.True(MatchGlobals.pads[1].isPlaying);
            Assert.False(MatchGlobals.pads[1].isHomeTeam);
            // A on pad 0 starts the match: mainLoopMode turns to 1 and the menu music stops. The
            // second pad is the one counted on the away side.
            yield return p.Tap(0, Play.Button.A);
            Assert.Equal(1, MatchGlobals.mainLoopMode);
            Assert.Equal(0, MatchGlobals.playerTeamNumber);
            Assert.Equal(3, MatchGlobals.enemyTeamNumber);
            Assert.Equal(1, MatchGlobals.enemyTeamPadListCount);
            Assert.False(MatchGlobals.musicPlaying);
        }

        [Fact]
        public void TrialMenuSkipsLockedEntriesAndBuyKeepsTheTrial()
        {
            Guide.IsTrialMode = true;
            Play.Run(1, p => Trial(p));
        }

        static IEnumerable<object> Trial(Play p)
        {
            yield return p.ToMainMenu();
            yield return p.Frames(2);
            // In trial mode the main menu draws seven text items.
            Assert.Equal(7, MatchGlobals.textCount);
            // Down from entry 0 goes straight to entry 4, past the locked entries 1 to 3. Up from
            // 4 returns to 0.
            yield return p.Down();
            Assert.Equal(4, MatchGlobals.selectedMenu);
            yield return p.Flick(0, 0, 1);
            Assert.Equal(0, MatchGlobals.selectedMenu);
            // Two steps down, 0 to 4 and then 4 to 5, reach the entry that A presses here. Five
            // frames later the menu is still mode 51 and the trial is still on.
            yield return p.Down(2);
            Assert.Equal(5, MatchGlobals.selectedMenu);
            yield return p.Tap(0, Play.Button.A);
            yield return p.Frames(5);
            Assert.Equal(51, MatchGlobals.menuMode);
            Assert.True(Guide.IsTrialMode);
        }

        [Fact]
        public void HelpPagesAndBReturnToTheMainMenu()
        {
            Guide.IsTrialMode = false;
            Play.Run(1, p => Help(p));
        }

        static IEnumerable<object> Help(Play p)
        {
            yield return p.ToMainMenu();
            // Entry 4 is HELP, whose first page is mode 550. A turns to page 551, and a second A
            // goes back to the main menu.
            yield return p.Choose(4);
            yield return p.Until(() => MatchGlobals.menuMode == 550);
            yield return p.Tap(0, Play.Button.A);
            Assert.Equal(551, MatchGlobals.menuMode);
            yield return p.Tap(0, Play.Button.A);
            yield return p.Until(() => MatchGlobals.menuMode == 51);
            // The cursor is held on Help for ten frames.
            yield return p.Frames(12);
            Assert.Equal(4, MatchGlobals.selectedMenu);
            // Up from Help reaches Settings, mode 53, and B there goes back to mode 51.
            yield return p.Flick(0, 0, 1);
            yield return p.Tap(0, Play.Button.A);
            yield return p.Until(() => MatchGlobals.menuMode == 53);
            yield return p.Tap(0, Play.Button.B);
            yield return p.Until(() => MatchGlobals.menuMode == 51);
        }
    }
}
