/*
 * Chooses which footballer each human gamepad controls for the home and away sides, and clears pad
 * input flags. The two ALL pickers share one shape: a countdown throttles them, and some match
 * phases park the selection on an off-pitch dummy sprite. Otherwise each pad in the side's pad
 * list may repick, depending on how many pads play and who last held the ball. With no connected,
 * playing pad on that side, they hand over to the AI picker. All state lives in MatchGlobals,
 * including the found flag and the repick turn counters that both sides use, while the Infront
 * variants skip the throttle and call the per-pad picker for each playing pad of their side.
 */
namespace Goals
{
    public static partial class ballStuff
    {
        public static void findCurrentPlayerALL()
        {
            // A null current player forces the throttle open, so a selection is made on this call
            // rather than after the pause.
            if (MatchGlobals.currentPlayer == null)
            {
                MatchGlobals.findPlayersCountDown = 0;
            }

            // Once a pick has run, later calls return early until findPlayersCountDown is back at
            // zero or below, unless forcePickAll asks for an immediate full repick.
            if (MatchGlobals.findPlayersCountDown > 0 && MatchGlobals.forcePickAll == false)
            {
                return;
            }

            // During the end of either half, while running out, and in kick-off positioning before
            // everyone has stopped, the home selection is parked on a dummy sprite; the countdown
            // and forcePickAll are left untouched by this early return.
            if (MatchGlobals.gameMode == MatchGlobals.MODE_END_OF_FIRST_HALF || MatchGlobals.gameMode == MatchGlobals.MODE_END_OF_SECOND_HALF || MatchGlobals.gameMode == MatchGlobals.MODE_RUNNING_OUT_START || MatchGlobals.gameMode == MatchGlobals.MODE_RUNNING_OUT_POSITION || (MatchGlobals.gameMode == MatchGlobals.MODE_KICK_OFF_POSITION && !MatchGlobals.everyOneIsStill))
            {
                MatchGlobals.currentPlayer = MatchGlobals.farAwayDummySprite;
                return;
            }

            MatchGlobals.found = false;

            // Only the first four pads are checked; found records whether any human home pad is
            // active and later decides between human picking and the AI fallback.
            for (int i = 0; i < 4; i++)
            {
                if (MatchGlobals.pads[i].isConnected && MatchGlobals.pads[i].isPlaying && MatchGlobals.pads[i].isHomeTeam == true)
                {
                    MatchGlobals.found = true;
                    break;
                }
            }

            if (MatchGlobals.found == true)
            {
                // The loop index i is a position in playerTeamPadList, not a pad number, and the
                // turn counters below are compared against this position.
                for (int i = 0; i < MatchGlobals.playerTeamPadListCount; i++)
                {
                    // A forced pick repicks for every listed pad and skips all the turn rules.
                    if (MatchGlobals.forcePickAll == true)
                    {
                        findCurrentPlayer((MatchGlobals.playerTeamPadList[i]));
                        continue;
                    }

                    if (MatchGlobals.playerTeamPadListCount == 1)
                    {
                        findCurrentPlayer((MatchGlobals.playerTeamPadList[i]));
                    }
                    // With two pads, the pad whose player last had the ball keeps him and only the
                    // other pad repicks.
                    if (MatchGlobals.playerTeamPadListCount == 2)
                    {
                        if (MatchGlobals.ballWasAttachedTo == MatchGlobals.pads[MatchGlobals.playerTeamPadList[i]].currentPlayer && MatchGlobals.ballWasAttachedTo != null) continue;
                        findCurrentPlayer((MatchGlobals.playerTeamPadList[i]));
                    }
                    if (MatchGlobals.playerTeamPadListCount == 3)
                    {
                        if (MatchGlobals.ballWasAttachedTo == MatchGlobals.pads[MatchGlobals.playerTeamPadList[i]].currentPlayer && MatchGlobals.ballWasAttachedTo != null)
                        {
                            // threePadRepickTurn marks whose turn it is to repick. If the turn falls on the
                            // pad that had the ball, it passes to the next pad, and only after it
                            // passes index 2 does it wrap to 0 and let this pad through without a
                            // pick.
                            if (i == MatchGlobals.threePadRepickTurn) MatchGlobals.threePadRepickTurn++;
                            if (MatchGlobals.threePadRepickTurn <= 2)
                            continue;
                            MatchGlobals.threePadRepickTurn = 0;
                        }
                        else if (MatchGlobals.threePadRepickTurn == i || MatchGlobals.ballWasAttachedTo == null || MatchGlobals.enemyKickedItLast)
                        {
                            // Any other pad repicks only when it holds the turn, when no player
                            // had the ball, or when the enemy kicked last. Example: the holder at
                            // position 1 with turn 1 moves the turn to 2, so at position 2 that
                            // pad repicks, while position 0, already passed, did not.
                            findCurrentPlayer(MatchGlobals.playerTeamPadList[i]);
                        }
                    }
                    if (MatchGlobals.playerTeamPadListCount == 4)
                    {
                        if (MatchGlobals.ballWasAttachedTo == MatchGlobals.pads[MatchGlobals.playerTeamPadList[i]].currentPlayer && MatchGlobals.ballWasAttachedTo != null)
                        {
                            // Same turn passing as the three-pad case, but fourPadRepickTurn wraps after 3
                            // and the pad that had the ball never repicks on this update.
                            if (i == MatchGlobals.fourPadRepickTurn) MatchGlobals.fourPadRepickTurn++;
                            // After the increment the turn can reach 4, and it wraps to 0 at once,
                            // so position 0 holds the turn on a later update.
                            if (MatchGlobals.fourPadRepickTurn > 3) MatchGlobals.fourPadRepickTurn = 0;
                        }
                        else if (MatchGlobals.fourPadRepickTurn == i || MatchGlobals.ballWasAttachedTo == null || MatchGlobals.enemyKickedItLast)
                        {
                            findCurrentPlayer((MatchGlobals.playerTeamPadList[i]));
                        }
                    }
                }
            }
            // The pause restarts and the forced flag clears on every path past the phase check,
            // including when no human home pad plays.
            MatchGlobals.findPlayersCountDown = MatchGlobals.PAUSE_BETWEEN_FINDING;
            MatchGlobals.forcePickAll = false;

            // No active home pad was found, so the AI chooses the home player instead.
            if (MatchGlobals.found == false)
            {
                findCurrentPlayerAI();
            }
        }

        /// <summary>
        /// Mirror of findCurrentPlayerALL for the away side. It shares threePadRepickTurn and fourPadRepickTurn with
        /// the home side, so one side's turn passing moves the other's turn too.
        /// </summary>
        public static void findCurrentEnemyPlayerALL()
        {
            // A null away player likewise opens the away throttle, which uses its own countdown
            // and forced flag.
            if (MatchGlobals.currentEnemyPlayer == null)
            {
                MatchGlobals.findEnemysCountDown = 0;
            }

            if (MatchGlobals.findEnemysCountDown > 0 && MatchGlobals.forcePickEnemyAll == false)
            {
                return;
            }

            // The same phases park the away selection, but on a second dummy sprite, so the two
            // sides never share one.
            if (MatchGlobals.gameMode == MatchGlobals.MODE_END_OF_FIRST_HALF || MatchGlobals.gameMode == MatchGlobals.MODE_END_OF_SECOND_HALF || MatchGlobals.gameMode == MatchGlobals.MODE_RUNNING_OUT_START || MatchGlobals.gameMode == MatchGlobals.MODE_RUNNING_OUT_POSITION || (MatchGlobals.gameMode == MatchGlobals.MODE_KICK_OFF_POSITION && MatchGlobals.everyOneIsStill == false))
            {
                MatchGlobals.currentEnemyPlayer = MatchGlobals.farAwayDummySprite2;
                return;
            }

            MatchGlobals.found = false;

            for (int i = 0; i < 4; i++)
            {
                // found is the same global flag the home picker sets, so its earlier value is
                // overwritten here.
                if (MatchGlobals.pads[i].isConnected && MatchGlobals.pads[i].isPlaying && MatchGlobals.pads[i].isHomeTeam == false)
                {
                    MatchGlobals.found = true;
                    break;
                }
            }

            if (MatchGlobals.found == true)
            {
                for (int i = 0; i < MatchGlobals.enemyTeamPadListCount; i++)
                {
                    if (MatchGlobals.forcePickEnemyAll == true)
                    {
                        findCurrentEnemyPlayer((MatchGlobals.enemyTeamPadList[i]));
                        continue;
                    }

                    if (MatchGlobals.enemyTeamPadListCount == 1)
                    {
                        findCurrentEnemyPlayer(MatchGlobals.enemyTeamPadList[i]);
                    }
                    if (MatchGlobals.enemyTeamPadListCount == 2)
                    {
                        // With two away pads, the pad whose player last had the ball is skipped
                        // and only the other pad repicks.
                        if (MatchGlobals.ballWasAttachedTo == MatchGlobals.pads[MatchGlobals.enemyTeamPadList[i]].currentPlayer && MatchGlobals.ballWasAttachedTo != null) continue;
                        findCurrentEnemyPlayer(MatchGlobals.enemyTeamPadList[i]);
                    }
                    if (MatchGlobals.enemyTeamPadListCount == 3)
                    {
                        if (MatchGlobals.ballWasAttachedTo == MatchGlobals.pads[MatchGlobals.enemyTeamPadList[i]].currentPlayer && MatchGlobals.ballWasAttachedTo != null)
                        {
                            if (i == MatchGlobals.threePadRepickTurn) MatchGlobals.threePadRepickTurn++;
                            if (MatchGlobals.threePadRepickTurn <= 2) continue;
                            MatchGlobals.threePadRepickTurn = 0;
                        }
                        else if (MatchGlobals.threePadRepickTurn == i || MatchGlobals.ballWasAttachedTo == null || MatchGlobals.playerKickedItLast)
                        {
                            // The away side tests playerKickedItLast where the home side tests
                            // enemyKickedItLast, so a kick by the other side lets each away pad
                            // repick.
                            findCurrentEnemyPlayer((MatchGlobals.enemyTeamPadList[i]));
                        }
                    }

                    if (MatchGlobals.enemyTeamPadListCount == 4)
                    {
                        if (MatchGlobals.ballWasAttachedTo == MatchGlobals.pads[MatchGlobals.enemyTeamPadList[i]].currentPlayer && MatchGlobals.ballWasAttachedTo != null)
                        {
                            if (i == MatchGlobals.fourPadRepickTurn) MatchGlobals.fourPadRepickTurn++;
                            // As on the home side, a turn that reaches 4 wraps to 0 immediately.
                            if (MatchGlobals.fourPadRepickTurn > 3) MatchGlobals.fourPadRepickTurn = 0;
                        }
                        else if (MatchGlobals.fourPadRepickTurn == i || MatchGlobals.ballWasAttachedTo == null || MatchGlobals.playerKickedItLast)
                        {
                            findCurrentEnemyPlayer((MatchGlobals.enemyTeamPadList[i]));
                        }
                    }
                }
            }
            // Throttle and forced flag reset exactly as for the home side, before the AI fallback
            // check.
            MatchGlobals.findEnemysCountDown = MatchGlobals.PAUSE_BETWEEN_FINDING;
            MatchGlobals.forcePickEnemyAll = false;

            if (MatchGlobals.found == false)
            {
                findCurrentEnemyPlayerAI();
            }
        }

        /// <summary>
        /// Calls the per-pad in-front picker with the actual pad number, 0 to 3, for each
        /// connected, playing away pad, with no throttle or turn rules; the AI version runs only
        /// when none is found.
        /// </summary>
        public static void findCurrentEnemyPlayerInfrontALL()
        {
            MatchGlobals.found = false;
            for (int i = 0; i < 4; i++)
            {
                if (MatchGlobals.pads[i].isConnected && MatchGlobals.pads[i].isPlaying && MatchGlobals.pads[i].isHomeTeam == false)
                {

                    findCurrentEnemyPlayerInfront(i);
                    MatchGlobals.found = true;
                }

            }
            if (MatchGlobals.found == false)
            {
                findCurrentEnemyPlayerInfrontAI();
            }
        }

        /// <summary>
        /// Home counterpart of the away in-front picker: each active home pad picks by pad number,
        /// with the AI as fallback.
        /// </summary>
        public static void findCurrentPlayerInfrontALL()
        {

            MatchGlobals.found = false;
            for (int i = 0; i < 4; i++)
            {
                if (MatchGlobals.pads[i].isConnected && MatchGlobals.pads[i].isPlaying && MatchGlobals.pads[i].isHomeTeam == true)
                {
                    findCurrentPlayerInfront(i);
                    MatchGlobals.found = true;
                }

            }
            if (MatchGlobals.found == false)
            {
                findCurrentPlayerInfrontAI();
            }
        }

        public static void resetPads()
        {
            // The per-pad button and tackle flags, plus the global tackle, penalty and kick-off
            // requests, are cleared only when sinceLastPadReset is at zero or below.
            if (MatchGlobals.sinceLastPadReset <= 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    MatchGlobals.pads[i].A_New = false;
                    MatchGlobals.pads[i].B_New = false;
                    MatchGlobals.pads[i].playerGoingForTackle = false;
                    MatchGlobals.pads[i].X_New = false;
                    MatchGlobals.pads[i].Y_New = false;
                    MatchGlobals.playerGoingForTackle = false;
                    MatchGlobals.playerGoingForTacklePressed = false;
                    MatchGlobals.takePenalty = false;
                    MatchGlobals.takeKickOff = false;
                    MatchGlobals.takeKickOffEnemy = false;
                    MatchGlobals.enemyGoingForTackle = false;
                    MatchGlobals.enemyGoingForTacklePressed = false;

                }
            }
            // The lob and back-pass flags clear on every call; the counter is then set to 10, so
            // the full clear runs again only once it has come back down to zero or below.
            MatchGlobals.lobOn = false;
            MatchGlobals.backPassOn = false;
            MatchGlobals.sinceLastPadReset = 10;
        }
    }
}
