/*
 * Runs the second side's controlled player and the shared ball flight in matches where both sides
 * are driven by people, and resets match state before play. All state lives in static MatchGlobals
 * fields, so every routine here reads and writes the same globals. bigReset clears them.
 * updateEnemyPlayerTWO_PLAYER runs once per frame: it takes direction and force (copied from the
 * blueTooth fields when blueToothGameOn), moves currentEnemyPlayer, settles tackles and sliding
 * fouls, and carries an attached ball. The three find routines choose currentEnemyPlayer, either
 * by distance to the ball or to a predicted resting point. updateBallEnemyblueTooth moves the
 * ball's height, travel and swerve each frame and holds the ball inside fixed bounds while
 * scoredDelay runs.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Goals
{
    public static partial class ballStuff
    {


        /// <summary>
        /// Clears match-wide state in MatchGlobals: button edges, kick and foul flags, selections,
        /// keeper animation and save data, and the timers. Some fields are assigned more than once,
        /// and only the last assignment counts. waitForKick is set false early and true near the
        /// end, so it ends true.
        /// </summary>
        public static void bigReset()
        {
            // Only pads 0 to 3 are cleared, so MatchGlobals.pads must hold at least four entries.
            for (int t = 0; t < 4; t++)
            {
                MatchGlobals.pads[t].A_New = false;
                MatchGlobals.pads[t].B_New = false;
                MatchGlobals.pads[t].A_Down = false;
                MatchGlobals.pads[t].B_Down = false;
            }
            MatchGlobals.lobOn = false;
            MatchGlobals.backPassOn = false;

            MatchGlobals.noTapping = false;
            MatchGlobals.dontDrawBall = false;
            MatchGlobals.normalGoalKick = false;
            resetSliding();

            // With kick power at zero and the ball out of play cleared, nothing moves the ball
            // until a new kick sets power again.
            MatchGlobals.ballKickPower = 0;
            MatchGlobals.ballOutOfPlay = false;
            MatchGlobals.ball.x = -48;
            MatchGlobals.ball.y = 576;
            // Both selections become null. updateEnemyPlayerTWO_PLAYER returns early while
            // currentEnemyPlayer is null, so a find routine must choose a sprite before the second
            // side can move.
            MatchGlobals.currentPlayer = null;
            MatchGlobals.currentEnemyPlayer = null;
            MatchGlobals.goalTextOn = false;
            MatchGlobals.goalScoredCountDown = 0;
            MatchGlobals.scoredDelay = 0;
            MatchGlobals.enemyGoalKickDelay = 0;
            MatchGlobals.penaltyShootOut = false;
            MatchGlobals.delayAfterPenalty = 0;
            MatchGlobals.enemyKickedItLast = false;
            MatchGlobals.normalGoalKick = false;
            MatchGlobals.waitForKick = false;
            MatchGlobals.playerThatKicked = null;
            MatchGlobals.hitThisPlayerLast = null;
            MatchGlobals.hitOtherTeamImmune = false;
            MatchGlobals.playerKickedItLast = false;
            MatchGlobals.kickOffDelayMoving = 0;
            MatchGlobals.prePickedEnemy = null;
            MatchGlobals.waitForEnemy = false;
            MatchGlobals.waitForPlayer = false;
            MatchGlobals.playerFrozen = false;
            MatchGlobals.instantEnemyPass = false;
            MatchGlobals.playedGoalSound = false;
            MatchGlobals.enemyPickedDribbleDir = false;
            MatchGlobals.prePickedEnemy = null;
            MatchGlobals.playerAutoRunToBall = 0;
            MatchGlobals.playerGoingForTackle = false;
            MatchGlobals.playerGoingForTacklePressed = false;
            MatchGlobals.prevEnemyWithBall = null;
            MatchGlobals.currentEnemyPlayer = null;
            MatchGlobals.tacklingImmune = 0;
            MatchGlobals.pickedDelay = 0;
            MatchGlobals.pickedEnemyDelay = 0;
            MatchGlobals.foundClosestTimer = 0;
            MatchGlobals.resetAllPlayersCount = 0;
            MatchGlobals.kickBuildUp = false;

            // No sprite owns the ball after this, so no routine carries it until a pickup or
            // tackle sets ballAttachedTo again.
            MatchGlobals.ballAttachedTo = null;
            MatchGlobals.tacklingBarredPlayer = null;
            MatchGlobals.tacklingBarredEnemy = null;
            MatchGlobals.goalTextOn = false;
            MatchGlobals.northGoalImmune = 0;
            MatchGlobals.southGoalImmune = 0;


            // Keeper animation, save targets, jump and hold counters are all zeroed for both
            // sides, so a save in progress does not carry into the restart.
            MatchGlobals.enemyKeeperFrame = 0;
            MatchGlobals.playerKeeperFrame = 0;
            MatchGlobals.enemyFrameDelay = 0;
            MatchGlobals.playerFrameDelay = 0;

            MatchGlobals.enemyTargetSaveX = 0;
            MatchGlobals.enemyTargetSaveY = 0;
            MatchGlobals.enemySaveSpeed = 0;

            MatchGlobals.enemySaveOn = false;
            MatchGlobals.playerSaveOn = false;

            MatchGlobals.enemyKeeperSaveAngle = 0;
            MatchGlobals.playerKeeperSaveAngle = 0;

            MatchGlobals.keeperPickedDirection = 0;

            MatchGlobals.enemyKeeperJump = 0;
            MatchGlobals.playerKeeperJump = 0;

            MatchGlobals.enemyKeeperGotCount = 0;
            MatchGlobals.playerKeeperGotCount = 0;

            MatchGlobals.enemyGoalKickDelay = 0;
            MatchGlobals.playerGoalKickDelay = 0;
            MatchGlobals.currentBallFrame = 0;

            MatchGlobals.tacklingBarredPlayer = null;
            MatchGlobals.replayOn = false;

            // This later assignment overrides the false value set above, so the reset always
            // leaves play waiting for a kick.
            MatchGlobals.waitForKick = true;

            MatchGlobals.pickedDelay = 0;
            MatchGlobals.pickedEnemyDelay = 0;

            // The counters timePassed and timeTick restart from zero here as well.
            MatchGlobals.timePassed = 0;
            MatchGlobals.timeTick = 0;

        }



        /// <summary>
        /// Per-frame update for the second side's selected sprite. Input comes from enemyDir and
        /// enemyForce. The method returns early in free-kick modes, while waiting or frozen, during
        /// a goal countdown, with no selection, during a reset count, or while the sprite is prone.
        /// Otherwise it moves any networked slide, checks for a foul or a tackle, runs toward the
        /// predicted ball spot, moves the sprite, tries to win the ball, places a carried ball, and
        /// steps the run animation.
        /// </summary>
        public static void updateEnemyPlayerTWO_PLAYER()
        {
            // This counter runs down every frame before any early return. While it is positive,
            // the sliding-foul check below is skipped. A slide that wins the ball sets it to 120.
            if (MatchGlobals.enemyGotBallFirst > 0)
            {
                MatchGlobals.enemyGotBallFirst--;
            }


            // In a networked game the remote input becomes the live direction and force. The old
            // copies are set too, because the branch that restores oldEnemyForce and oldEnemyDir
            // when no auto-run is active would otherwise bring back stale values. Zeroing
            // resetAllPlayersCount keeps the reset-wait early return below from firing in
            // networked play.
            if (MatchGlobals.blueToothGameOn)
            {
                MatchGlobals.enemyDir = MatchGlobals.enemyDirBlueTooth;
                MatchGlobals.enemyForce = MatchGlobals.enemyForceBlueTooth;
                MatchGlobals.oldEnemyForce = MatchGlobals.enemyForce;
                MatchGlobals.oldEnemyDir = MatchGlobals.enemyDir;
                MatchGlobals.resetAllPlayersCount = 0;

            }

            // During any of the three free-kick modes the second side's sprite is not moved by
            // this routine at all.
            if (MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK_POSITION || MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK_WAIT || MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK)
            {
                return;
            }

            if (MatchGlobals.waitForPlayer || MatchGlobals.enemyFrozen)
            {
                return;
            }
            if (MatchGlobals.goalScoredCountDown > 0)
            {
                return;
            }
            // No movement without a selected sprite, or while a reset count is pending.
            if (MatchGlobals.currentEnemyPlayer == null || MatchGlobals.resetAllPlayersCount > 0)
            {
                return;
            }
            // A knocked-down sprite (proneCount above zero) neither moves nor tackles.
            if (MatchGlobals.currentEnemyPlayer.proneCount > 0)
            {
                return;
            }
            // Networked slide motion. The stored angle is enemyDir minus 180, so angle plus 180
            // points back along enemyDir and the slide continues the way the sprite was running.
            // slidingAmount drops by 0.1 per frame, scaled by gamePlayeSpeedMulti. From the
            // starting value of 4 at a multiplier of 1, the slide lasts 40 frames.
            // enemyThatIsSliding is cleared only if it points at this sprite.
            if (MatchGlobals.blueToothGameOn)
            {
                if (MatchGlobals.currentEnemyPlayer.slidingOn)
                {
                    MatchGlobals.currentEnemyPlayer.x += (float)Math.Sin((MatchGlobals.currentEnemyPlayer.angle + 180) * MatchGlobals.DEG) * (MatchGlobals.currentEnemyPlayer.slidingAmount * MatchGlobals.gamePlayeSpeedMulti);
                    MatchGlobals.currentEnemyPlayer.y -= (float)Math.Cos((MatchGlobals.currentEnemyPlayer.angle + 180) * MatchGlobals.DEG) * (MatchGlobals.currentEnemyPlayer.slidingAmount * MatchGlobals.gamePlayeSpeedMulti);

                    MatchGlobals.currentEnemyPlayer.slidingAmount -= 0.1f * MatchGlobals.gamePlayeSpeedMulti;

                    if (MatchGlobals.currentEnemyPlayer.slidingAmount <= 0)
                    {
                        MatchGlobals.currentEnemyPlayer.slidingOn = false;
                        if (MatchGlobals.enemyThatIsSliding == MatchGlobals.currentEnemyPlayer)
                        {
                            MatchGlobals.enemyThatIsSliding = null;
                        }
                    }
                    MatchGlobals.currentEnemyPlayer.m_pTexture = MatchGlobals.enemyFrames[7].m_pTexture;
                }
            }


            // While tackling immunity is active, each frame the sprite sits at exactly the same
            // position as last frame is counted. The count is not reset when the sprite moves, so
            // stationary frames add up. After more than 10, immunity ends early. The stored
            // position is refreshed every frame either way.
            if (MatchGlobals.tacklingImmune > 0)
            {
                if (MatchGlobals.oldEnemyCurrentX == MatchGlobals.currentEnemyPlayer.x && MatchGlobals.oldEnemyCurrentY == MatchGlobals.currentEnemyPlayer.y)
                {
                    MatchGlobals.oldEnemyCurrentCount++;
                    if (MatchGlobals.oldEnemyCurrentCount > 10)
                    {

                        MatchGlobals.tacklingImmune = 0;
                    }
                }
                MatchGlobals.oldEnemyCurrentX = MatchGlobals.currentEnemyPlayer.x;
                MatchGlobals.oldEnemyCurrentY = MatchGlobals.currentEnemyPlayer.y;
            }

            // A slide into the player who holds the ball can be a foul. The check is skipped while
            // enemyGotBallFirst is positive, so a slide that has just won the ball is not also
            // called a foul.
            if (MatchGlobals.currentEnemyPlayer.slidingOn)
            {
                MatchGlobals.enemyAutoRunToBall = 0;

                if (MatchGlobals.ballAttachedTo == MatchGlobals.currentPlayer)
                {
                    if (MatchGlobals.currentPlayer != null)
                    {

                        if (MatchGlobals.enemyGotBallFirst <= 0)
                        {
                            // The foot point is the sprite origin plus (10, 9), pushed 9 units
                            // along enemyDir. Example: a sprite at (100, 200) facing 0 has its
                            // foot at (110, 200). The point is tested against the centre of
                            // currentPlayer at its origin plus (10, 10).
                            float footX, footY;
                            footX = MatchGlobals.currentEnemyPlayer.x + 10;
                            footY = MatchGlobals.currentEnemyPlayer.y + 9;
                            footX += (float)Math.Sin((MatchGlobals.enemyDir) * 0.01745329251994329572) * 9f;
                            footY -= (float)Math.Cos((MatchGlobals.enemyDir) * 0.01745329251994329572) * 9f;

                            // On a foul: whistle, the fouled player goes prone for 120 frames, the
                            // player side is given the free kick, and the kick spot becomes the
                            // fouled sprite's origin plus (5, 5). The mode is then set to
                            // MODE_FREEKICK_WAIT, which checkForPenalty may change to a penalty.
                            if (MatchGlobals.getDistance2(footX, footY, MatchGlobals.currentPlayer.x + 10, MatchGlobals.currentPlayer.y + 10) < 9f)
                            {




                                MatchGlobals.sfx[MatchGlobals.SFX_WHISTLE].Play();
                                MatchGlobals.currentPlayer.proneCount = 120;
                                MatchGlobals.playerIsAttacking = true;
                                MatchGlobals.playerTakesFreeKick = true;
                                MatchGlobals.modeDelay = 0;
                                MatchGlobals.hackedX = MatchGlobals.currentPlayer.x + 10 - 10 * 0.5f;
                                MatchGlobals.hackedY = MatchGlobals.currentPlayer.y + 10 - 10 * 0.5f;
                                MatchGlobals.gameMode = MatchGlobals.MODE_FREEKICK_WAIT;
                                checkForPenalty();


                                // The mode is read after checkForPenalty, so the fouled player's
                                // index goes to the penalty field or the ordinary foul field,
                                // never both.
                                if (MatchGlobals.gameMode == MatchGlobals.MODE_PENALTY_POSITION)
                                {
                                    // Finds the fouled sprite's index among the ten playerTeam
                                    // entries and stores it as a char. If no entry matches, the
                                    // index stays 0. If several match, the last one wins.
                                    int fouledIndex = 0;

                                    for (int i = 0; i < 10; i++)
                                    {
                                        if (MatchGlobals.currentPlayer == MatchGlobals.playerTeam[i].sprite)
                                        {
                                            fouledIndex = i;
                                        }
                                    }
                                    MatchGlobals.blueTooth_Enemy_Hacked_This_Player_Penalty = (char)fouledIndex;

                                }
                                else
                                {
                                    int fouledIndex = 0;

                                    for (int i = 0; i < 10; i++)
                                    {
                                        if (MatchGlobals.currentPlayer == MatchGlobals.playerTeam[i].sprite)
                                        {
                                            fouledIndex = i;
                                        }
                                    }
                                    MatchGlobals.blueTooth_Enemy_Hacked_This_Player = (char)fouledIndex;

                                }
                                // Returning here skips movement and animation on the frame the
                                // foul is called.
                                return;
                            }
                        }
                    }
                }
            }
            // Auto-run ignores the stored input. Each frame, the sprite centre (origin plus half
            // the scaled width and height) is steered toward the predicted ball spot ballDestX+5,
            // ballDestY+5 at force 64. This continues until the counter runs out, the sprite gets
            // within tackleDistance, or the sprite owns the ball. Each of those sets force to 0.
            if (MatchGlobals.enemyAutoRunToBall > 0)
            {
                MatchGlobals.enemyForce = 0;
                MatchGlobals.enemyAutoRunToBall--;

                if (MatchGlobals.getDistance2(MatchGlobals.ballDestX + 5, MatchGlobals.ballDestY + 5, MatchGlobals.currentEnemyPlayer.x + MatchGlobals.currentEnemyPlayer.scaleX * MatchGlobals.currentEnemyPlayer.w / 2, MatchGlobals.currentEnemyPlayer.y + MatchGlobals.currentEnemyPlayer.scaleY * MatchGlobals.currentEnemyPlayer.h / 2) > MatchGlobals.tackleDistance)
                {
                    MatchGlobals.enemyDir = MatchGlobals.faceAngle(MatchGlobals.currentEnemyPlayer.x + MatchGlobals.currentEnemyPlayer.scaleX * MatchGlobals.currentEnemyPlayer.w / 2, MatchGlobals.currentEnemyPlayer.y + MatchGlobals.currentEnemyPlayer.scaleY * MatchGlobals.currentEnemyPlayer.h / 2, MatchGlobals.ballDestX + 5, MatchGlobals.ballDestY + 5);
                    MatchGlobals.enemyForce = 64;
                }
                else
                {
                    MatchGlobals.enemyAutoRunToBall = 0;
                    MatchGlobals.enemyForce = 0;
                }
                if (MatchGlobals.enemyAutoRunToBall <= 0)
                {
                    MatchGlobals.enemyForce = 0;
                }


                if (MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer)
                {
                    MatchGlobals.enemyForce = 0;
                    MatchGlobals.enemyAutoRunToBall = 0;

                }


            }
            else
            {
                // Without auto-run, the saved input is used unchanged.
                MatchGlobals.enemyForce = MatchGlobals.oldEnemyForce;
                MatchGlobals.enemyDir = MatchGlobals.oldEnemyDir;
            }
            // During the kick-off delay the sprite cannot move, but enemyDir still updates, so it
            // can turn on the spot.
            if (MatchGlobals.kickOffDelayMoving > 0)
            {
                MatchGlobals.enemyForce = 0;
            }





            // Brings enemyDir into 0 to 360 (360 itself is kept). For example, 370 becomes 10 and
            // -30 becomes 330.
            while (MatchGlobals.enemyDir > 360)
            {
                MatchGlobals.enemyDir -= 360;
            }
            while (MatchGlobals.enemyDir < 0)
            {
                MatchGlobals.enemyDir += 360;
            }



            // Direction uses sin for x and minus cos for y, so 0 degrees moves up the screen
            // (toward smaller y) and 90 moves right. A carrier moves at force/39, raised by 1.25
            // while stamina is positive. Without the ball, speed is force/32. Example at force 64
            // and a multiplier of 1: 2 units per frame without the ball, about 2.05 with the ball
            // and stamina, about 1.64 with the ball and no stamina.
            if (MatchGlobals.currentEnemyPlayer.slidingOn == false)
            {
                if (MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer)
                {
                    float f = MatchGlobals.enemyForce;
                    if (MatchGlobals.currentEnemyPlayer.stamina > 0)
                    {
                        f *= 1.25f;
                    }
                    MatchGlobals.currentEnemyPlayer.x += (float)Math.Sin(MatchGlobals.enemyDir * 0.01745329251994329572) * (f / 39f * MatchGlobals.gamePlayeSpeedMulti);
                    MatchGlobals.currentEnemyPlayer.y -= (float)Math.Cos(MatchGlobals.enemyDir * 0.01745329251994329572) * (f / 39f * MatchGlobals.gamePlayeSpeedMulti);
                }
                else
                {
                    MatchGlobals.currentEnemyPlayer.x += (float)Math.Sin(MatchGlobals.enemyDir * 0.01745329251994329572) * (MatchGlobals.enemyForce / 32f * MatchGlobals.gamePlayeSpeedMulti);
                    MatchGlobals.currentEnemyPlayer.y -= (float)Math.Cos(MatchGlobals.enemyDir * 0.01745329251994329572) * (MatchGlobals.enemyForce / 32f * MatchGlobals.gamePlayeSpeedMulti);
                }
            }

            // A ball moving slower than minBallPowerToPickUp can be won. The value is 2 in
            // networked games where blueToothEnemySendsBallData is false, and 4 in every other
            // case.
            if (MatchGlobals.blueToothGameOn)
            {
                if (!MatchGlobals.blueToothEnemySendsBallData)
                {
                    MatchGlobals.minBallPowerToPickUp = 2;
                }
                else
                {
                    MatchGlobals.minBallPowerToPickUp = 4;
                }
            }
            else
            {

                MatchGlobals.minBallPowerToPickUp = 4;
            }

            // Ball contest. The ball must be slow, neither keeper may be holding it, and this
            // sprite must not be the one barred by tackling immunity. The sprite centre must lie
            // within tackleDistance of the ball centre (ball origin plus 5), and the sprite must
            // not already own the ball.
            if (MatchGlobals.ballKickPower < MatchGlobals.minBallPowerToPickUp)
            {
                if (MatchGlobals.enemyKeeperGotCount == 0 && MatchGlobals.playerKeeperGotCount == 0)
                {
                    if (MatchGlobals.tacklingImmune == 0 || MatchGlobals.currentEnemyPlayer != MatchGlobals.tacklingBarredEnemy)
                    {
                        if (MatchGlobals.getDistance2(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, MatchGlobals.currentEnemyPlayer.x + MatchGlobals.currentEnemyPlayer.scaleX * MatchGlobals.currentEnemyPlayer.w / 2, MatchGlobals.currentEnemyPlayer.y + MatchGlobals.currentEnemyPlayer.scaleY * MatchGlobals.currentEnemyPlayer.h / 2) < MatchGlobals.tackleDistance)
                        {
                            if (MatchGlobals.ballAttachedTo != MatchGlobals.currentEnemyPlayer)
                            {

                                {

                                    // Taking the ball from the controlled player requires an
                                    // active tackle request or a slide. Just standing next to the
                                    // carrier does nothing.
                                    if (MatchGlobals.ballAttachedTo == MatchGlobals.currentPlayer)
                                    {


                                        if (MatchGlobals.enemyGoingForTackle || MatchGlobals.currentEnemyPlayer.slidingOn == true)
                                        {
                                            // Takeover: ownership moves to this sprite, the last
                                            // touch is credited to this side for throws and
                                            // corners, and the previous carrier is barred from
                                            // tackling back for the 120-frame immunity. The
                                            // position-stall tracking is reset so the immunity
                                            // countdown starts fresh.
                                            MatchGlobals.hitOtherTeam = false;
                                            MatchGlobals.tacklingBarredPlayer = MatchGlobals.prevPlayerWithBall;
                                            MatchGlobals.ballAttachedTo = MatchGlobals.currentEnemyPlayer;
                                            MatchGlobals.hitPlayerTeamForThrowOrCorner = false;
                                            MatchGlobals.hitEnemyTeamForThrowOrCorner = true;
                                            MatchGlobals.enemyKickedItLast = true;
                                            MatchGlobals.playerKickedItLast = false;
                                            MatchGlobals.playerIsAttacking = false;
                                            MatchGlobals.tacklingImmune = 120;
                                            MatchGlobals.oldEnemyCurrentX = 0;
                                            MatchGlobals.oldEnemyCurrentY = 0;
                                            MatchGlobals.oldEnemyCurrentCount = 0;
                                            MatchGlobals.enemyBendCount = 0;
                                            MatchGlobals.ballGridX = 100;
                                            // A sliding takeover knocks the former carrier prone
                                            // for 60 frames and starts the 120-frame
                                            // enemyGotBallFirst guard. It also gives the ball
                                            // power 1 along angle+180, which equals enemyDir, and
                                            // raises the slide-kick flag for the networked game.
                                            if (MatchGlobals.currentEnemyPlayer.slidingOn)
                                            {
                                                MatchGlobals.currentPlayer.proneCount = 60;
                                                MatchGlobals.enemyGotBallFirst = 120;

                                                if (MatchGlobals.blueToothGameOn)
                                                {
                                                    int fouledIndex = 0;

                                                    for (int i = 0; i < 10; i++)
                                                    {
                                                        if (MatchGlobals.currentPlayer == MatchGlobals.playerTeam[i].sprite)
                                                        {
                                                            fouledIndex = i;
                                                        }
                                                    }
                                                    MatchGlobals.blueTooth_Enemy_Slid_This_Player = (char)fouledIndex;
                                                }
                                                MatchGlobals.ballKickPower = 1;
                                                MatchGlobals.ballKickDirection = MatchGlobals.currentEnemyPlayer.angle + 180;
                                                MatchGlobals.blueToothEnemyKick_ON_A_SLIDE = true;

                                            }
                                            findCurrentPlayerInfrontALL();

                                        }
                                    }
                                    else
                                    {

                                        if (MatchGlobals.currentEnemyPlayer.slidingOn)
                                        {
                                            MatchGlobals.hitOtherTeam = false;
                                            MatchGlobals.ballAttachedTo = MatchGlobals.currentEnemyPlayer;
                                            MatchGlobals.hitPlayerTeamForThrowOrCorner = false;
                                            MatchGlobals.hitEnemyTeamForThrowOrCorner = true;
                                            MatchGlobals.enemyKickedItLast = true;
                                            MatchGlobals.playerKickedItLast = false;
                                            MatchGlobals.playerIsAttacking = false;
                                            MatchGlobals.tacklingImmune = 120;
                                            MatchGlobals.oldEnemyCurrentX = 0;
                                            MatchGlobals.oldEnemyCurrentY = 0;
                                            MatchGlobals.oldEnemyCurrentCount = 0;
                                            MatchGlobals.enemyBendCount = 0;
                                            MatchGlobals.ballGridX = 100;
                                            MatchGlobals.ballKickPower = 1;
                                            MatchGlobals.ballKickDirection = MatchGlobals.currentEnemyPlayer.angle + 180;
                                            MatchGlobals.blueToothEnemyKick = true;
                                            MatchGlobals.blueToothBallKickPower = 1;
                                            MatchGlobals.blueToothEnemyKickPower = 1;
                                            kickBall();
                                            findCurrentPlayerInfrontALL();



                                        }
                                        else
                                        {
                                            MatchGlobals.currentEnemyPlayer.slidingOn = false;
                                            MatchGlobals.hitOtherTeam = false;
                                            MatchGlobals.tacklingBarredPlayer = MatchGlobals.prevPlayerWithBall;
                                            MatchGlobals.ballAttachedTo = MatchGlobals.currentEnemyPlayer;
                                            MatchGlobals.hitPlayerTeamForThrowOrCorner = false;
                                            MatchGlobals.hitEnemyTeamForThrowOrCorner = true;
                                            MatchGlobals.enemyKickedItLast = true;
                                            MatchGlobals.playerKickedItLast = false;
                                            MatchGlobals.playerIsAttacking = false;
                                            MatchGlobals.tacklingImmune = 120;
                                            findCurrentPlayerInfrontALL();
                                            MatchGlobals.enemyBendCount = 0;
                                            MatchGlobals.ballGridX = 100;
                                        }

                                    }
                                }
                            }
                        }
                        else
                        {

                            // The sprite is out of reach of the ball but asked to tackle, so a
                            // slide starts with slidingAmount 4. Starting it again is prevented
                            // while a slide is already on.
                            if (MatchGlobals.enemyGoingForTackle)
                            {
                                if (MatchGlobals.currentEnemyPlayer.slidingOn == false)
                                {
                                    MatchGlobals.currentEnemyPlayer.slidingOn = true;
                                    MatchGlobals.currentEnemyPlayer.slidingAmount = 4;
                                }
                            }
                        }
                    }
                }
            }
            // The tackle request is cleared on every frame that gets this far, so it works only on
            // the frame it is made.
            MatchGlobals.enemyGoingForTackle = false;

            // A sliding sprite gets no carried-ball placement or run animation this frame.
            if (MatchGlobals.currentEnemyPlayer.slidingOn)
            {

                return;
            }


            // When a grounded ball is dribbled at any speed, it gets a small ballHeightPower,
            // which the ball's bounce update turns into height.
            if (MatchGlobals.ballHeight == 0)
            {
                if (MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer)
                {
                    if (MatchGlobals.enemyForce > 0)
                    {
                        MatchGlobals.ballHeightPower = 1;
                    }
                }
            }

            // Shared 10-entry ping-pong table of texture indices 1 up to 6 and back to 2.
            // enemyCurrentFrame (0 to 9) indexes it.
            MatchGlobals.playerAnimFrame[0] = 1;
            MatchGlobals.playerAnimFrame[1] = 2;
            MatchGlobals.playerAnimFrame[2] = 3;
            MatchGlobals.playerAnimFrame[3] = 4;
            MatchGlobals.playerAnimFrame[4] = 5;
            MatchGlobals.playerAnimFrame[5] = 6;
            MatchGlobals.playerAnimFrame[6] = 5;
            MatchGlobals.playerAnimFrame[7] = 4;
            MatchGlobals.playerAnimFrame[8] = 3;
            MatchGlobals.playerAnimFrame[9] = 2;
            // Facing is stored 180 degrees from the movement direction. The slide code adds 180
            // back.
            MatchGlobals.currentEnemyPlayer.angle = MatchGlobals.enemyDir - 180;
            // The carried ball sits at the sprite origin plus (4, 6), then 4 units to the right of
            // travel (enemyDir+90), then 14 units ahead. Example: at enemyDir 0 the ball sits at
            // origin plus (8, -8).
            if (MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer)
            {
                MatchGlobals.ball.x = MatchGlobals.currentEnemyPlayer.x + 9 - 5;
                MatchGlobals.ball.y = MatchGlobals.currentEnemyPlayer.y + 11 - 5;
                MatchGlobals.ball.x += (float)Math.Sin((MatchGlobals.enemyDir + 90) * 0.01745329251994329572) * 4;
                MatchGlobals.ball.y -= (float)Math.Cos((MatchGlobals.enemyDir + 90) * 0.01745329251994329572) * 4;


                MatchGlobals.ball.x += (float)Math.Sin((MatchGlobals.enemyDir) * 0.01745329251994329572) * 14;
                MatchGlobals.ball.y -= (float)Math.Cos((MatchGlobals.enemyDir) * 0.01745329251994329572) * 14;


            }
            // While running, the ball swings forward and back along enemyDir by up to 2 units,
            // following the sine of dribbleWobble. The phase moves by enemyForce/5 each frame, so
            // a faster runner wobbles the ball more quickly.
            if (MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer)
            {
                if (MatchGlobals.enemyForce > 0)
                {

                    MatchGlobals.ball.x += (float)Math.Sin((MatchGlobals.enemyDir) * 0.01745329251994329572) * ((float)Math.Sin(MatchGlobals.dribbleWobble * 0.01745329251994329572) * 2);
                    MatchGlobals.ball.y -= (float)Math.Cos((MatchGlobals.enemyDir) * 0.01745329251994329572) * ((float)Math.Sin(MatchGlobals.dribbleWobble * 0.01745329251994329572) * 2);
                    MatchGlobals.dribbleWobble += MatchGlobals.enemyForce / 5;
                }
            }
            // A standing sprite shows frame 0 and skips the animation stepping.
            if (MatchGlobals.enemyForce == 0)
            {
                MatchGlobals.currentEnemyPlayer.m_pTexture = MatchGlobals.enemyFrames[0].m_pTexture;
                return;
            }

            MatchGlobals.currentEnemyPlayer.m_pTexture = MatchGlobals.enemyFrames[MatchGlobals.playerAnimFrame[MatchGlobals.enemyCurrentFrame]].m_pTexture;

            // Force is kept in 0 to 64 after this frame's movement, so the limit applies to the
            // values used from now on.
            if (MatchGlobals.enemyForce > 64)
            {
                MatchGlobals.enemyForce = 64;
            }
            if (MatchGlobals.enemyForce < 0)
            {
                MatchGlobals.enemyForce = 0;
            }



            // The frame advances on every third call and wraps after index 9, so one full cycle
            // takes 30 frames.
            MatchGlobals.animEnemyDelay++;
            if (MatchGlobals.animEnemyDelay > 2)
            {
                MatchGlobals.animEnemyDelay = 0;
                MatchGlobals.enemyCurrentFrame++;
                if (MatchGlobals.enemyCurrentFrame > 9)
                {
                    MatchGlobals.enemyCurrentFrame = 0;
                }
            }
        }


        /// <summary>
        /// Chooses currentEnemyPlayer by preferring a sprite ahead of the ball. The current choice
        /// is kept while dontPickAnotherEnemyCount is positive and a sprite is selected. The first
        /// pass looks only at sprites within a getDistance2 of 128 of the ball centre (origin plus
        /// 4) and takes the nearest that is ahead by the y tests below. If none qualifies, the
        /// nearest sprite other than the previous one is taken.
        /// </summary>
        public static void findCurrentEnemyPlayerInfrontTWO_PLAYER()
        {
            if (MatchGlobals.dontPickAnotherEnemyCount > 0 && MatchGlobals.currentEnemyPlayer != null)
            {
                return;
            }
            float dist = 20000;
            bool infront = false;
            float dist2;
            // The previous selection is remembered so it can be skipped. With
            // notSameEnemyPlayerFlag set it is excluded from the first pass, and the fallback
            // always excludes it.
            sprite.cSprite prevEnemy = MatchGlobals.currentEnemyPlayer;
            if (MatchGlobals.playingShootingNorth)
            {
                for (int t = 0; t < 10; t++)
                {
                    dist2 = MatchGlobals.getDistance2(MatchGlobals.enemyTeam[t].sprite.x + 9, MatchGlobals.enemyTeam[t].sprite.y + 10, MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4);

                    if (dist2 <= 128)
                    {
                        if (MatchGlobals.enemyTeam[t].sprite != prevEnemy || MatchGlobals.notSameEnemyPlayerFlag == false)
                        {
                            if (dist2 < dist)
                            {
                                // When shooting north, the sprite counts as ahead only if its y
                                // plus 37 is less than the ball centre y, so it must be well above
                                // the ball.
                                if (MatchGlobals.enemyTeam[t].sprite.y + 37 < MatchGlobals.ball.y + 4)
                                {


                                    MatchGlobals.currentEnemyPlayer = MatchGlobals.enemyTeam[t].sprite;
                                    dist = dist2;
                                    infront = true;

                                }
                            }
                        }
                    }
                }
            }
            else
            {
                for (int t = 0; t < 10; t++)
                {
                    dist2 = MatchGlobals.getDistance2(MatchGlobals.enemyTeam[t].sprite.x + 9, MatchGlobals.enemyTeam[t].sprite.y + 10, MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4);

                    if (dist2 <= 128)
                    {
                        if (MatchGlobals.enemyTeam[t].sprite != prevEnemy || MatchGlobals.notSameEnemyPlayerFlag == false)
                        {
                            if (dist2 < dist)
                            {
                                // Otherwise the sprite must be below the ball: its y minus 10 must
                                // exceed the ball centre y.
                                if (MatchGlobals.enemyTeam[t].sprite.y - 10 > MatchGlobals.ball.y + 4)
                                {

                                    MatchGlobals.currentEnemyPlayer = MatchGlobals.enemyTeam[t].sprite;
                                    dist = dist2;
                                    infront = true;

                                }
                            }
                        }
                    }
                }

            }

            // Fallback: the nearest of the ten sprites that is not the previous selection. If the
            // previous selection was null, all ten are considered.
            if (!infront)
            {
                dist = 20000;
                for (int t = 0; t < 10; t++)
                {
                    if (MatchGlobals.enemyTeam[t].sprite != prevEnemy)
                    {
                        dist2 = MatchGlobals.getDistance2(MatchGlobals.enemyTeam[t].sprite.x + 9, MatchGlobals.enemyTeam[t].sprite.y + 10, MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4);

                        if (dist2 < dist)
                        {
                            MatchGlobals.currentEnemyPlayer = MatchGlobals.enemyTeam[t].sprite;
                            dist = dist2;
                        }
                    }
                }
            }
            // The exclusion flag is cleared after use, so one request skips the previous sprite
            // only once.
            MatchGlobals.notSameEnemyPlayerFlag = false;
        }


        /// <summary>
        /// Chooses the enemy sprite nearest the ball centre. The same hold applies as above: the
        /// choice is kept while dontPickAnotherEnemyCount is positive and a sprite is selected. The
        /// selection starts as farAwayDummySprite2, so the dummy stays selected if no sprite is
        /// closer than 20000. When notSameEnemyPlayerFlag is set, the previous selection is
        /// skipped, and the flag is cleared afterwards.
        /// </summary>
        public static void findCurrentEnemyPlayerTWO_PLAYER()
        {
            if (MatchGlobals.dontPickAnotherEnemyCount > 0 && MatchGlobals.currentEnemyPlayer != null)
            {
                return;
            }
            sprite.cSprite prevEnemy = MatchGlobals.currentEnemyPlayer;

            MatchGlobals.currentEnemyPlayer = MatchGlobals.farAwayDummySprite2;

            float distance = 20000;
            float dist;


            for (int t = 0; t < 10; t++)
            {
                if (MatchGlobals.enemyTeam[t].sprite != MatchGlobals.currentEnemyPlayer)
                {
                    if (prevEnemy != MatchGlobals.enemyTeam[t].sprite || MatchGlobals.notSameEnemyPlayerFlag == false)
                    {
                        dist = MatchGlobals.getDistance2(MatchGlobals.enemyTeam[t].sprite.x + 9, MatchGlobals.enemyTeam[t].sprite.y + 10, MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4);

                        if (dist < distance)
                        {
                            MatchGlobals.currentEnemyPlayer = MatchGlobals.enemyTeam[t].sprite;
                            distance = dist;
                        }
                    }
                }
            }

            MatchGlobals.notSameEnemyPlayerFlag = false;
        }


        /// <summary>
        /// Predicts where the moving ball will come to rest by running a simplified flight on the
        /// live ball fields, then restores them. The enemy sprite nearest that spot is selected.
        /// The prediction is stored in ballDestX and ballDestY, which the auto-run in
        /// updateEnemyPlayerTWO_PLAYER steers toward. On the early return, the previous prediction
        /// stays in place.
        /// </summary>
        public static void findCurrentEnemyPlayerAfterKickTWO_PLAYER()
        {
            if (MatchGlobals.dontPickAnotherEnemyCount > 0 && MatchGlobals.currentEnemyPlayer != null)
            {
                return;
            }
            MatchGlobals.oldBallX = MatchGlobals.ball.x;
            MatchGlobals.oldBallY = MatchGlobals.ball.y;
            MatchGlobals.oldBallKickPower = MatchGlobals.ballKickPower;
            // The swerve state is saved because the simulation changes it. It is restored after
            // the loop so the real ball's swerve is not affected.
            int savedSwerveCount = MatchGlobals.playerSwerveCount;
            float savedSwerveDir = MatchGlobals.playerSwerveDir;
            float savedSwerveAmount = MatchGlobals.playerSwerveAmount;
            while (MatchGlobals.ballKickPower > 0)
            {

                // Each pass moves the ball one unit per whole step below ballKickPower. For
                // example, a power of 1.4 moves two units and 0.6 moves one.
                for (int t = 0; t < MatchGlobals.ballKickPower; t++)
                {


                    MatchGlobals.ball.x += (float)Math.Sin(MatchGlobals.ballKickDirection * 0.01745329251994329572);
                    MatchGlobals.ball.y -= (float)Math.Cos(MatchGlobals.ballKickDirection * 0.01745329251994329572);




                }
                if (MatchGlobals.ballAttachedTo == null)
                {
                    if (MatchGlobals.ballKickPower > 0)
                    {
                        if (MatchGlobals.playerSwerveCount > 0)
                        {
                            // Swerve in the prediction is applied only when the truncated kick
                            // direction is one of the eight 45-degree headings. Its side is chosen
                            // from the human input force and forceAngle: above 246 gives direction
                            // 270, below 226 gives 90. Values from 226 to 246 leave the direction
                            // at 0, and the amount does not grow.
                            if ((int)MatchGlobals.ballKickDirection == 0 || (int)MatchGlobals.ballKickDirection == 45 || (int)MatchGlobals.ballKickDirection == 90 || (int)MatchGlobals.ballKickDirection == 315)
                            {
                                if (MatchGlobals.playerSwerveAmount == 0)
                                {
                                    if (MatchGlobals.force > 5)
                                    {
                                        MatchGlobals.playerSwerveAmount = 0;
                                        MatchGlobals.playerSwerveDir = 0;
                                        if (MatchGlobals.forceAngle > 246)
                                        {
                                            MatchGlobals.playerSwerveAmount = 0;
                                            MatchGlobals.playerSwerveDir = 270;
                                        }
                                        else if (MatchGlobals.forceAngle < 226)
                                        {
                                            MatchGlobals.playerSwerveAmount = 0;
                                            MatchGlobals.playerSwerveDir = 90;
                                        }

                                    }
                                }
                                if (MatchGlobals.playerSwerveDir == 270)
                                {
                                    if (MatchGlobals.force > 5)
                                    {
                                        if (MatchGlobals.forceAngle > 246)
                                        {
                                            // Swerve grows by 0.003 per pass and is capped at 3.
                                            // It only grows while the input is still held past its
                                            // threshold.
                                            MatchGlobals.playerSwerveAmount += 0.003f;
                                        }
                                        if (MatchGlobals.playerSwerveAmount > 3)
                                        {
                                            MatchGlobals.playerSwerveAmount = 3;
                                        }
                                    }

                                }
                                if (MatchGlobals.playerSwerveDir == 90)
                                {
                                    if (MatchGlobals.forceAngle < 226)
                                    {
                                        if (MatchGlobals.force > 5)
                                        {
                                            MatchGlobals.playerSwerveAmount += 0.003f;
                                        }
                                    }
                                    if (MatchGlobals.playerSwerveAmount > 3)
                                    {
                                        MatchGlobals.playerSwerveAmount = 3;
                                    }
                                }


                            }
                            else if ((int)MatchGlobals.ballKickDirection == 135 || (int)MatchGlobals.ballKickDirection == 180 || (int)MatchGlobals.ballKickDirection == 225 || (int)MatchGlobals.ballKickDirection == 270)
                            {
                                if (MatchGlobals.playerSwerveAmount == 0)
                                {
                                    if (MatchGlobals.force > 5)
                                    {
                                        MatchGlobals.playerSwerveAmount = 0;
                                        MatchGlobals.playerSwerveDir = 0;
                                        if (MatchGlobals.forceAngle > 246)
                                        {
                                            MatchGlobals.playerSwerveAmount = 0;
                                            MatchGlobals.playerSwerveDir = 270;
                                        }
                                        else if (MatchGlobals.forceAngle < 226)
                                        {
                                            MatchGlobals.playerSwerveAmount = 0;
                                            MatchGlobals.playerSwerveDir = 90;
                                        }

                                    }
                                }
                                if (MatchGlobals.playerSwerveDir == 270)
                                {
                                    if (MatchGlobals.force > 5)
                                    {
                                        if (MatchGlobals.forceAngle > 246)
                                        {
                                            MatchGlobals.playerSwerveAmount += 0.003f;
                                        }
                                        if (MatchGlobals.playerSwerveAmount > 3)
                                        {
                                            MatchGlobals.playerSwerveAmount = 3;
                                        }
                                    }
                                }
                                if (MatchGlobals.playerSwerveDir == 90)
                                {
                                    if (MatchGlobals.forceAngle < 226)
                                    {
                                        if (MatchGlobals.force > 5)
                                        {
                                            MatchGlobals.playerSwerveAmount += 0.003f;
                                        }
                                    }
                                    if (MatchGlobals.playerSwerveAmount > 3)
                                    {
                                        MatchGlobals.playerSwerveAmount = 3;
                                    }
                                }

                            }




                            // The sideways push moves the ball by the current swerve amount along
                            // the absolute swerve direction: 270 pushes left on screen, 90 pushes
                            // right.
                            MatchGlobals.ball.x += (float)Math.Sin(MatchGlobals.playerSwerveDir * 0.01745329251994329572) * MatchGlobals.playerSwerveAmount;
                            MatchGlobals.ball.y -= (float)Math.Cos(MatchGlobals.playerSwerveDir * 0.01745329251994329572) * MatchGlobals.playerSwerveAmount;

                        }

                    }
                }
                // Power falls by 0.15 per pass for a big kick and 0.2 otherwise, so a big kick is
                // predicted to travel further.
                if (MatchGlobals.bigKick)
                {
                    MatchGlobals.ballKickPower -= 0.15f;
                }
                else
                {
                    MatchGlobals.ballKickPower -= 0.2f;


                }

            }
            // The end point is saved before position, power and swerve are restored, so the
            // prediction is the only lasting effect apart from the oldBall fields.
            MatchGlobals.ballDestX = MatchGlobals.ball.x;
            MatchGlobals.ballDestY = MatchGlobals.ball.y;

            MatchGlobals.ball.x = MatchGlobals.oldBallX;
            MatchGlobals.ball.y = MatchGlobals.oldBallY;
            MatchGlobals.ballKickPower = MatchGlobals.oldBallKickPower;
            MatchGlobals.playerSwerveCount = savedSwerveCount;
            MatchGlobals.playerSwerveDir = savedSwerveDir;
            MatchGlobals.playerSwerveAmount = savedSwerveAmount;
            float dist;
            // The dummy is preselected so that only a sprite closer than 20000 replaces it. No
            // sprite is excluded here, unlike the other find routines.
            MatchGlobals.currentEnemyPlayer = MatchGlobals.farAwayDummySprite2;
            float distance = 20000;
            for (int t = 0; t < 10; t++)
            {


                dist = MatchGlobals.getDistance2(MatchGlobals.enemyTeam[t].sprite.x + 9, MatchGlobals.enemyTeam[t].sprite.y + 10, MatchGlobals.ballDestX, MatchGlobals.ballDestY);
                if (dist < distance)
                {

                    {
                        MatchGlobals.currentEnemyPlayer = MatchGlobals.enemyTeam[t].sprite;
                        distance = dist;
                    }




                }


            }

        }
        /// <summary>
        /// Per-frame ball update. It advances the bounce height, moves an unattached ball by its
        /// kick power with swerve, checks collisions at every unit step, and refreshes both
        /// selections while the ball is still moving. While scoredDelay runs, it holds the ball
        /// within fixed bounds.
        /// </summary>
        public static void updateBallEnemyblueTooth()
        {
            // When falling, the height power grows by BALL_FALL_MULTI of itself and is held
            // between MIN_HEIGHT_POWER and MAX_HEIGHT_POWER. When the height would go below 0, it
            // is set to 0, the ball switches to rising, and the power is scaled by
            // POWER_LOSS_ON_HIT_MULTI.
            if (MatchGlobals.ballBounceMode == MatchGlobals.FALLING)
            {
                MatchGlobals.ballHeightPower += MatchGlobals.ballHeightPower * MatchGlobals.BALL_FALL_MULTI;
                if (MatchGlobals.ballHeightPower <= 0)
                {
                    MatchGlobals.ballHeightPower = MatchGlobals.MIN_HEIGHT_POWER;
                }
                if (MatchGlobals.ballHeightPower > MatchGlobals.MAX_HEIGHT_POWER)
                {
                    MatchGlobals.ballHeightPower = MatchGlobals.MAX_HEIGHT_POWER;
                }
                MatchGlobals.ballHeight -= MatchGlobals.ballHeightPower;
                if (MatchGlobals.ballHeight < 0)
                {
                    MatchGlobals.ballHeight = 0;
                    MatchGlobals.ballBounceMode = MatchGlobals.RISING;
                    MatchGlobals.ballHeightPower *= MatchGlobals.POWER_LOSS_ON_HIT_MULTI;
                }
            }
            else
            {
                // When rising, the power loses 20% each frame and is still added to the height on
                // the frame it drops to 0.3 or below. Example from a power of 2: 1.6, 1.28, 1.02
                // and so on down to about 0.27. That is nine frames and about 6.9 units of height
                // before the ball switches to falling with power 0, which the falling branch then
                // raises to MIN_HEIGHT_POWER.
                MatchGlobals.ballHeightPower -= MatchGlobals.ballHeightPower * 0.2f;
                MatchGlobals.ballHeight += MatchGlobals.ballHeightPower;
                if (MatchGlobals.ballHeightPower <= 0.3f)
                {
                    MatchGlobals.ballHeightPower = 0;
                    MatchGlobals.ballBounceMode = MatchGlobals.FALLING;
                }
            }
            // A stopped or held ball loses any swerve, so the next kick starts from no bend.
            if (MatchGlobals.ballKickPower == 0 || MatchGlobals.ballAttachedTo != null)
            {
                MatchGlobals.playerSwerveCount = 0;
                MatchGlobals.playerSwerveAmount = 0;
            }
            if (MatchGlobals.ballKickPower > 0)
            {
                if (MatchGlobals.ballAttachedTo == null)
                {
                    // The ball moves one unit per step, and a fractional power counts as one more
                    // step. Swerve and collision are handled per step, so contact is found along
                    // the whole path rather than only at the end of the frame.
                    for (int t = 0; t < MatchGlobals.ballKickPower; t++)
                    {


                        MatchGlobals.ball.x += (float)Math.Sin(MatchGlobals.ballKickDirection * 0.01745329251994329572);
                        MatchGlobals.ball.y -= (float)Math.Cos(MatchGlobals.ballKickDirection * 0.01745329251994329572);

                        // When the two sides are not on one phone, a pending enemy bend is fed in
                        // as swerve input: force 10 and forceAngle taken from enemyBendDir. One
                        // bend count is used up per step. These values replace the shared force
                        // and forceAngle fields.
                        if (MatchGlobals.twoPlayersSamePhone == false)
                        {
                            if (MatchGlobals.enemyBendCount > 0)
                            {

                                MatchGlobals.enemyBendCount--;
                                MatchGlobals.playerSwerveCount = 1;
                                MatchGlobals.force = 10;
                                MatchGlobals.forceAngle = MatchGlobals.enemyBendDir;
                            }
                        }

                        if (MatchGlobals.ballAttachedTo == null)
                        {
                            if (MatchGlobals.ballKickPower > 0)
                            {

                                if (MatchGlobals.playerSwerveCount > 0)
                                {

                                    // On the first swerving step, forceAngle -1 or 1 sets the
                                    // swerve perpendicular to the kick. For kicks in the upper
                                    // half (270 to 90 through 0), -1 subtracts 90 and 1 adds 90.
                                    // In the lower half the signs swap. Example: a kick at 0 with
                                    // -1 gives -90, which becomes 270, so the ball bends left. A
                                    // kick at 180 with -1 also gives 270.
                                    if (MatchGlobals.playerSwerveAmount == 0)
                                    {
                                        if (MatchGlobals.force > 5)
                                        {
                                            MatchGlobals.playerSwerveAmount = 0;

                                            if (MatchGlobals.forceAngle == -1)
                                            {
                                                MatchGlobals.playerSwerveAmount = 0;
                                                if (MatchGlobals.ballKickDirection >= 270 || MatchGlobals.ballKickDirection <= 90)
                                                {

                                                    MatchGlobals.playerSwerveDir = MatchGlobals.ballKickDirection - 90;
                                                }
                                                else
                                                {
                                                    MatchGlobals.playerSwerveDir = MatchGlobals.ballKickDirection + 90;
                                                }
                                            }
                                            else if (MatchGlobals.forceAngle == 1)
                                            {
                                                MatchGlobals.playerSwerveAmount = 0;
                                                if (MatchGlobals.ballKickDirection >= 270 || MatchGlobals.ballKickDirection <= 90)
                                                {

                                                    MatchGlobals.playerSwerveDir = MatchGlobals.ballKickDirection + 90;
                                                }
                                                else
                                                {
                                                    MatchGlobals.playerSwerveDir = MatchGlobals.ballKickDirection - 90;
                                                }
                                            }




                                        }
                                    }
                                    // Swerve grows by 0.003 per step up to 3 while force exceeds
                                    // 5. A forceAngle of 0 cancels it at once.
                                    if (MatchGlobals.force > 5)
                                    {
                                        MatchGlobals.playerSwerveAmount += 0.003f;
                                    }
                                    if (MatchGlobals.playerSwerveAmount > 3)
                                    {
                                        MatchGlobals.playerSwerveAmount = 3;
                                    }
                                    if (MatchGlobals.forceAngle == 0)
                                    {
                                        MatchGlobals.playerSwerveAmount = 0;
                                    }

                                    // The swerve direction is brought into 0 to 360 before it is
                                    // compared with the kick direction.
                                    while (MatchGlobals.playerSwerveDir > 360)
                                    {
                                        MatchGlobals.playerSwerveDir -= 360;
                                    }
                                    while (MatchGlobals.playerSwerveDir < 0)
                                    {
                                        MatchGlobals.playerSwerveDir += 360;
                                    }
                                    // The swerve's angle relative to the kick is wrapped into -180
                                    // to 180. The sideways push is applied unless that angle is
                                    // 160 or more.
                                    float rot = MatchGlobals.playerSwerveDir - MatchGlobals.ballKickDirection;

                                    while (rot < -180)
                                    {
                                        rot += 360;

                                    }
                                    while (rot > 180)
                                    {
                                        rot -= 360;

                                    }


                                    if (rot < 160)
                                    {
                                        MatchGlobals.ball.x += (float)Math.Sin(MatchGlobals.playerSwerveDir * 0.01745329251994329572) * MatchGlobals.playerSwerveAmount;
                                        MatchGlobals.ball.y -= (float)Math.Cos(MatchGlobals.playerSwerveDir * 0.01745329251994329572) * MatchGlobals.playerSwerveAmount;
                                    }

                                }

                            }
                        }

                        checkBallCollision();

                    }
                    // Power falls by 0.1 once per frame, after all of the frame's steps, and is
                    // floored at 0. Example: a power of 3 moves three units on each of the next
                    // several frames and fades out over about 30 frames.
                    MatchGlobals.ballKickPower -= 0.1f;
                    if (MatchGlobals.ballKickPower < 0)
                    {
                        MatchGlobals.ballKickPower = 0;

                    }
                    // While the ball is still moving, both sides re-run their after-kick selection
                    // every frame.
                    if (MatchGlobals.ballKickPower > 0)
                    {


                        findCurrentPlayerAfterKick();
                        findCurrentEnemyPlayerAfterKick();
                    }


                }
            }
            // While scoredDelay is positive, the ball is held between x 415 and 524. The right
            // test uses a width of 10, so the ball's right edge stays at or before 534. The y
            // limits differ for the two halves of the pitch, which are split at y 589.
            if (MatchGlobals.scoredDelay > 0)
            {
                if (MatchGlobals.ball.y > 589)
                {

                    if (MatchGlobals.ball.x < 415)
                    {
                        MatchGlobals.ball.x = 415;
                    }
                    if (MatchGlobals.ball.x + 10 > 534)
                    {
                        MatchGlobals.ball.x = 524;
                    }
                    // In the lower half the y limit is 1133, or 1158 when both players share one
                    // phone.
                    if (MatchGlobals.twoPlayersSamePhone == false)
                    {
                        if (MatchGlobals.ball.y + 10 > 1133)
                        {
                            MatchGlobals.ball.y = 1133;



                        }
                    }
                    else
                    {
                        if (MatchGlobals.ball.y + 10 > 1158)
                        {
                            MatchGlobals.ball.y = 1158;


                        }
                    }

                }
                else
                {
                    if (MatchGlobals.ball.x < 415)
                    {
                        MatchGlobals.ball.x = 415;
                    }
                    if (MatchGlobals.ball.x + 10 > 534)
                    {
                        MatchGlobals.ball.x = 524;
                    }
                    // In the upper half, the ball's drawn height (y minus ballHeight) may not go
                    // above 2. Reaching that limit also makes the ball fall. When both players
                    // share one phone, only y itself is held at 7 or more.
                    if (MatchGlobals.twoPlayersSamePhone == false)
                    {
                        if (MatchGlobals.ball.y - MatchGlobals.ballHeight < 2)
                        {
                            MatchGlobals.ball.y = 2 + MatchGlobals.ballHeight;
                            MatchGlobals.ballBounceMode = MatchGlobals.FALLING;

                        }
                    }
                    else
                    {
                        if (MatchGlobals.ball.y < 7)
                        {
                            MatchGlobals.ball.y = 7;
                        }
                    }
                }
            }
        }
    }
}
