/*
 * Runs the per-frame update for away-side footballers steered by gamepads, and turns a held ball
 * into a kick. updateEnemyPlayer hands control to updateEnemyPlayerAI when no playing pad is on
 * the away side. Otherwise it passes a series of early-exit gates, then for each qualifying pad
 * restores the stored stick input, moves that pad's player, resolves fouls, tackles and pick-ups
 * against the ball, and places and animates the ball and sprite. kickBall is called from those
 * tackles once a kick code is in ballKickPower; it maps that code to a speed and lift, picks a
 * direction, detaches the ball and re-picks the current players. Both methods share all their
 * state through MatchGlobals, so the order of writes to its fields matters.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;


namespace Goals
{
    public static partial class ballStuff
    {
        /// <summary>
        /// Called once per frame. It does nothing further when there is no current home player,
        /// during a cup shoot-out, in free-kick modes, while waiting or frozen, after a goal,
        /// during a reset or with no current away player. Several exits inside the pad loop return
        /// from the whole method, so pads with a higher index are skipped for that frame.
        /// </summary>
        public static void updateEnemyPlayer()
        {
            int i;

            // Every branch below compares against currentPlayer, so nothing runs until a home
            // player is current.
            if (MatchGlobals.currentPlayer == null)
            {
                return;
            }
            // AI player update
            MatchGlobals.found = false;

            // found becomes true when any pad, connected or not, is playing for the away side; the
            // first match ends the search.
            for (i = 0; i < 4; i++)
            {
                if (MatchGlobals.pads[i].isPlaying && MatchGlobals.pads[i].isHomeTeam == false)
                {
                    MatchGlobals.found = true;
                    break;
                }
            }

            // With no human on the away side, the AI moves the away team and none of the pad code
            // below runs. recentlyPicked is set to 30 on whichever away player is current after
            // the AI has run, if there is one.
            if (MatchGlobals.found == false)
            {
                updateEnemyPlayerAI();

                if (MatchGlobals.currentEnemyPlayer != null)
                {
                    MatchGlobals.currentEnemyPlayer.recentlyPicked = 30;
                }
                return;
            }

            // During a cup shoot-out the pad loop never runs. The mode switches to
            // MODE_PENALTY_SHOOT_OUT_PLAY once the ball has no kick power left or once
            // delayAfterPenalty passes 240, whichever comes first.
            if (MatchGlobals.cupModeOn == true && MatchGlobals.penaltyShootOut)
            {
                MatchGlobals.delayAfterPenalty++;
                if (MatchGlobals.ballKickPower == 0 || MatchGlobals.delayAfterPenalty > 240)
                {
                    MatchGlobals.gameMode = MatchGlobals.MODE_PENALTY_SHOOT_OUT_PLAY;
                }
                return;
            }

            // enemyGotBallFirst counts down by one per frame in Bluetooth games, and the foul test
            // below is skipped while it is above zero; a sliding tackle in this method sets it to
            // 120.
            if (MatchGlobals.blueToothGameOn == true && MatchGlobals.enemyGotBallFirst > 0)
            {
                MatchGlobals.enemyGotBallFirst--;
            }

            // some fixes
            if (MatchGlobals.ballAttachedTo == MatchGlobals.currentPlayer)
            {
                // A held ball carries no kick power, so the pick-up test below, which needs power
                // under minBallPowerToPickUp, can pass while the home player has the ball.
                MatchGlobals.ballKickPower = 0;
            }

            // are goalies allowed to leave the area
            if (MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK_POSITION || MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK_WAIT || MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK)
            {
                // Free-kick setup and wait modes leave away pads still; the foul branch below is
                // what switches into MODE_FREEKICK_WAIT.
                return;
            }

            if (MatchGlobals.waitForPlayer || MatchGlobals.enemyFrozen)
            {
                return;
            }

            // goal scored so dont run the game
            if (MatchGlobals.goalScoredCountDown > 0)
            {
                return;
            }

            if (MatchGlobals.currentEnemyPlayer == null)
            {
                return;
            }

            if (MatchGlobals.resetAllPlayersCount > 0)
            {
                return;
            }

            // checkBallCollision runs only when one of the two current players holds the ball.
            if (MatchGlobals.ballAttachedTo == MatchGlobals.currentPlayer || MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer)
            {
                checkBallCollision();
            }

            // watch for the same sprite been hit twice
            if (MatchGlobals.tacklingImmune > 0)
            {
                // While tacklingImmune is non-zero, oldCurrentEnemyCount counts frames on which
                // the current away player has not moved at all, and past 10 such frames the
                // immunity is dropped early. The last position is stored only while immunity
                // lasts.
                if (MatchGlobals.oldCurrentEnemyX == MatchGlobals.currentEnemyPlayer.x && MatchGlobals.oldCurrentEnemyY == MatchGlobals.currentEnemyPlayer.y)
                {
                    MatchGlobals.oldCurrentEnemyCount++;

                    if (MatchGlobals.oldCurrentEnemyCount > 10)
                    {
                        MatchGlobals.tacklingImmune = 0;
                    }
                }

                MatchGlobals.oldCurrentEnemyX = MatchGlobals.currentEnemyPlayer.x;
                MatchGlobals.oldCurrentEnemyY = MatchGlobals.currentEnemyPlayer.y;
            }

            //== move player pad(s) players ==================================================
            for (i = 0; i < 4; i++)
            {
                // A pad qualifies only when it is connected, playing for the away side, has a
                // current player, and that player is not lying prone; prone players are neither
                // moved nor able to tackle.
                if (MatchGlobals.pads[i].isConnected && MatchGlobals.pads[i].isPlaying && MatchGlobals.pads[i].isHomeTeam == false && MatchGlobals.pads[i].currentPlayer != null && MatchGlobals.pads[i].currentPlayer.proneCount <= 0)
                {
                    // The pad's player stays marked as recently picked, using the same value of 30
                    // as the AI path, for as long as the pad controls it.
                    MatchGlobals.pads[i].currentPlayer.recentlyPicked = 30;

                        // player sliding in for a tackle or pass
                        if (MatchGlobals.pads[i].currentPlayer.slidingOn == true)
                        {
                            // Any away slide cancels the home player's automatic run towards the
                            // ball.
                            MatchGlobals.playerAutoRunToBall = 0;

                            if (MatchGlobals.ballAttachedTo == MatchGlobals.currentPlayer && MatchGlobals.currentPlayer != null && MatchGlobals.enemyGotBallFirst <= 0)
                            {
                                // The foul point is 9 pixels ahead of the slider's (x + 10, y + 9)
                                // along playerDir, where 0 degrees points up the screen (negative
                                // y) and 90 points right; 0.0174532937 converts degrees to
                                // radians. Facing 90 from (100, 200) gives (119, 209); a home
                                // player at (105, 199) has its centre at (115, 209), 4 pixels away
                                // and inside the radius of 9.
                                float tackleX = MatchGlobals.pads[i].currentPlayer.x + 10;
                                float tackleY = MatchGlobals.pads[i].currentPlayer.y + 9;
                                tackleX += (float)Math.Sin(MatchGlobals.pads[i].playerDir * 0.0174532937f) * 9;
                                tackleY -= (float)Math.Cos(MatchGlobals.pads[i].playerDir * 0.0174532937f) * 9;

                                if (MatchGlobals.getDistance2(tackleX, tackleY, MatchGlobals.currentPlayer.x + 10, MatchGlobals.currentPlayer.y + 10) < 9)
                                {
                                    // A foul is given only when RND(1, 100) returns more than 70;
                                    // otherwise the slide carries on into the normal tackle code
                                    // below.
                                    if (MatchGlobals.RND(1, 100) > 70)
                                    {
                                        // The foul is whistled.
                                        MatchGlobals.sfx[MatchGlobals.SFX_WHISTLE].Play();
                                        MatchGlobals.currentPlayer.proneCount = 120;
                                        MatchGlobals.playerIsAttacking = true;
                                        MatchGlobals.playerTakesFreeKick = true;
                                        MatchGlobals.modeDelay = 0;
                                        // The foul spot is the home player's centre shifted back
                                        // by 5, the same offset this file uses to move between the
                                        // ball's top-left and its centre.
                                        MatchGlobals.hackedX = MatchGlobals.currentPlayer.x + 10 - 5;
                                        MatchGlobals.hackedY = MatchGlobals.currentPlayer.y + 10 - 5;
                                        // checkForPenalty runs after both the mode and the foul
                                        // spot are set, so it sees both.
                                        MatchGlobals.gameMode = MatchGlobals.MODE_FREEKICK_WAIT;
                                        checkForPenalty();

                                        // Bluetooth games also set flags that mark the foul and
                                        // force the home side to take the free kick.
                                        if (MatchGlobals.blueToothGameOn == true)
                                        {
                                            MatchGlobals.blueToothServerHasHacked = true;
                                            MatchGlobals.blueToothForcePlayerToTakeFreeKick = true;
                                        }

                                        // Returning here ends the frame for every pad, so later
                                        // pads are not moved.
                                        return;
                                    }
                                }
                            }
                        }

                    // Each frame starts again from the stored stick values, so the wrapping and
                    // clamping applied below to playerDir and playerForce never carry over to the
                    // next frame.
                    MatchGlobals.pads[i].playerForce = MatchGlobals.pads[i].oldForce;
                    MatchGlobals.pads[i].playerDir = MatchGlobals.pads[i].oldDir;

                    // During the kick-off delay the pad's force is zeroed and the whole method
                    // returns, before any movement, tackle or animation.
                    if (MatchGlobals.kickOffDelayMoving > 0)
                    {
                        MatchGlobals.pads[i].playerForce = 0;
                        return;
                    }

                    // The direction is wrapped into 0 to 360, so 370 becomes 10 and -30 becomes
                    // 330; exactly 360 is left as it is.
                    while (MatchGlobals.pads[i].playerDir > 360)
                    {
                        MatchGlobals.pads[i].playerDir -= 360;
                    }
                    while (MatchGlobals.pads[i].playerDir < 0)
                    {
                        MatchGlobals.pads[i].playerDir += 360;
                    }

                    // A sliding player gets no stick movement in this method.
                    if (MatchGlobals.pads[i].currentPlayer.slidingOn == false)
                    {
                        if (MatchGlobals.ballAttachedTo == MatchGlobals.pads[i].currentPlayer)
                        {
                            // Dribbling speed is force/39, times 1.25 while stamina remains,
                            // against force/32 without the ball. At force 64 that is about 2.05
                            // with stamina, 1.64 without, and 2.0 off the ball, per frame, before
                            // gamePlayeSpeedMulti.
                            float dribbleForce = MatchGlobals.pads[i].playerForce;

                            if (MatchGlobals.pads[i].currentPlayer.stamina > 0)
                            {
                                dribbleForce *= 1.25f;
                            }

                            MatchGlobals.pads[i].currentPlayer.x += (float)Math.Sin(MatchGlobals.pads[i].playerDir * 0.0174532937f) * (dribbleForce / 39) * MatchGlobals.gamePlayeSpeedMulti;
                            MatchGlobals.pads[i].currentPlayer.y -= (float)Math.Cos(MatchGlobals.pads[i].playerDir * 0.0174532937f) * (dribbleForce / 39) * MatchGlobals.gamePlayeSpeedMulti;
                        }
                        else
                        {
                            // Off the ball, the speed per frame is playerForce / 32 times
                            // gamePlayeSpeedMulti, split between x and y using the same sin / -cos
                            // direction convention.
                            MatchGlobals.pads[i].currentPlayer.x += (float)Math.Sin(MatchGlobals.pads[i].playerDir * 0.0174532937f) * (MatchGlobals.pads[i].playerForce / 32) * MatchGlobals.gamePlayeSpeedMulti;
                            MatchGlobals.pads[i].currentPlayer.y -= (float)Math.Cos(MatchGlobals.pads[i].playerDir * 0.0174532937f) * (MatchGlobals.pads[i].playerForce / 32) * MatchGlobals.gamePlayeSpeedMulti;
                        }
                    }

                    // check for sliding tackle
                    if (MatchGlobals.blueToothGameOn && MatchGlobals.blueToothEnemySendsBallData)
                    {
                        // In a Bluetooth game where the away side sends ball data, the threshold
                        // is lowered to 2, so the ball must be moving more slowly before it can be
                        // collected.
                        MatchGlobals.minBallPowerToPickUp = 2;
                    }
                    else
                    {
                        MatchGlobals.minBallPowerToPickUp = 4;
                    }

                    // Possession can change only while the ball is moving below that threshold and
                    // neither goalkeeper is holding it.
                    if (MatchGlobals.ballKickPower < MatchGlobals.minBallPowerToPickUp && MatchGlobals.enemyKeeperGotCount == 0 && MatchGlobals.playerKeeperGotCount == 0)
                    {
                        // While tacklingImmune is non-zero, tacklingBarredPlayer is the one away
                        // player who may not take the ball.
                        if (MatchGlobals.tacklingImmune == 0 || MatchGlobals.pads[i].currentPlayer != MatchGlobals.tacklingBarredPlayer)
                        {
                            // The distance is measured from the ball's centre (top-left plus 5) to
                            // the centre of the player's scaled sprite. Inside tackleDistance a
                            // pick-up or tackle happens; outside it, a pending tackle request
                            // turns into a slide instead.
                            if (MatchGlobals.getDistance2(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, MatchGlobals.pads[i].currentPlayer.x + (MatchGlobals.pads[i].currentPlayer.scaleX * MatchGlobals.pads[i].currentPlayer.w / 2.0f), MatchGlobals.pads[i].currentPlayer.y + (MatchGlobals.pads[i].currentPlayer.scaleY * MatchGlobals.pads[i].currentPlayer.h / 2.0f)) < MatchGlobals.tackleDistance)
                            {
                                if (MatchGlobals.ballAttachedTo != MatchGlobals.pads[i].currentPlayer)
                                {
                                    // Taking the ball from the home current player needs a tackle
                                    // request or a slide; running into the holder alone does
                                    // nothing.
                                    if (MatchGlobals.ballAttachedTo == MatchGlobals.currentPlayer)
                                    {
                                        if (MatchGlobals.pads[i].playerGoingForTackle || MatchGlobals.pads[i].currentPlayer.slidingOn == true)
                                        {
                                            MatchGlobals.hitOtherTeam = false;
                                            MatchGlobals.enemyKickedItLast = true;
                                            MatchGlobals.playerKickedItLast = false;
                                            // prevPlayerWithBall is stored as tacklingBarredEnemy
                                            // before possession moves to the tackler.
                                            MatchGlobals.tacklingBarredEnemy = MatchGlobals.prevPlayerWithBall; // don't allow enemy team to tackle who last kicked it 
                                            MatchGlobals.currentEnemyPlayer = MatchGlobals.pads[i].currentPlayer;
                                            MatchGlobals.ballAttachedTo = MatchGlobals.pads[i].currentPlayer;
                                            MatchGlobals.hitPlayerTeamForThrowOrCorner = false;
                                            MatchGlobals.hitEnemyTeamForThrowOrCorner = true;
                                            MatchGlobals.playerIsAttacking = false;
                                            MatchGlobals.tacklingImmune = 120;  // this is the amount of delay the player has to do the tackle
                                            MatchGlobals.oldCurrentX = 0;
                                            MatchGlobals.oldCurrentY = 0;
                                            MatchGlobals.oldCurrentCount = 0;
                                            MatchGlobals.playerBendCount = 0;
                                            MatchGlobals.ballGridX = 100; // reset

                                            // A sliding tackle does not keep the ball. The home
                                            // holder is knocked down for 60 frames and the ball is
                                            // poked away with code 1, which kickBall turns into
                                            // speed 3.5 with no lift.
                                            if (MatchGlobals.pads[i].currentPlayer.slidingOn == true)
                                            {
                                                MatchGlobals.currentPlayer.proneCount = 60;
                                                MatchGlobals.ballKickPower = 1;

                                                // angle was last set to playerDir - 180 by the
                                                // sprite code below, so angle + 180 is the slider's
                                                // facing. Unless forceBallKickDirection is set,
                                                // kickBall replaces this with the pad's playerDir
                                                // anyway, because the tackler is that pad's current
                                                // player.
                                                MatchGlobals.ballKickDirection = MatchGlobals.pads[i].currentPlayer.angle + 180;

                                                if (MatchGlobals.blueToothGameOn)
                                                {
                                                    MatchGlobals.enemyGotBallFirst = 120;
                                                }

                                                // kickBall runs with ballAttachedTo already set to
                                                // the slider, so it records the away side as the
                                                // kicker and then clears ballAttachedTo again.
                                                kickBall();

                                                MatchGlobals.playedTackleSound = 60;
                                            }

                                            findCurrentPlayerInfrontALL();
                                        }
                                    }
                                    else
                                    {
                                        // The ball is loose or held by someone other than the home
                                        // current player. A slide pokes it on with the same code-1
                                        // kick, but knocks nobody down and does not set
                                        // enemyGotBallFirst.
                                        if (MatchGlobals.pads[i].currentPlayer.slidingOn == true)
                                        {
                                            MatchGlobals.hitOtherTeam = false;
                                            MatchGlobals.enemyKickedItLast = true;
                                            MatchGlobals.playerKickedItLast = false;
                                            MatchGlobals.currentEnemyPlayer = MatchGlobals.pads[i].currentPlayer;
                                            MatchGlobals.ballAttachedTo = MatchGlobals.pads[i].currentPlayer;
                                            MatchGlobals.hitPlayerTeamForThrowOrCorner = false;
                                            MatchGlobals.hitEnemyTeamForThrowOrCorner = true;
                                            MatchGlobals.playerIsAttacking = false;
                                            MatchGlobals.tacklingImmune = 120;  // this is the amount of delay the player has to do the tackle
                                            MatchGlobals.oldCurrentX = 0;
                                            MatchGlobals.oldCurrentY = 0;
                                            MatchGlobals.oldCurrentCount = 0;
                                            MatchGlobals.playerBendCount = 0;
                                            MatchGlobals.ballGridX = 100; // reset
                                            MatchGlobals.ballKickPower = 1;

                                            MatchGlobals.ballKickDirection = MatchGlobals.pads[i].currentPlayer.angle + 180;
                                            kickBall();

                                            MatchGlobals.playedTackleSound = 60;

                                            findCurrentPlayerInfrontALL();
                                        }
                                        else
                                        {
                                            // Running onto the ball without a slide collects it
                                            // and keeps it, with no kick.
                                            MatchGlobals.pads[i].currentPlayer.slidingOn = false;

                                            MatchGlobals.hitOtherTeam = false;
                                            MatchGlobals.tacklingBarredEnemy = MatchGlobals.prevPlayerWithBall; // don't allow enemy team to tackle who last kicked it 
                                            MatchGlobals.enemyKickedItLast = true;
                                            MatchGlobals.playerKickedItLast = false;
                                            MatchGlobals.currentEnemyPlayer = MatchGlobals.pads[i].currentPlayer;
                                            MatchGlobals.ballAttachedTo = MatchGlobals.currentEnemyPlayer;
                                            MatchGlobals.hitPlayerTeamForThrowOrCorner = false;
                                            MatchGlobals.hitEnemyTeamForThrowOrCorner = true;
                                            MatchGlobals.playerIsAttacking = false;
                                            MatchGlobals.tacklingImmune = 120;  // this is the amount of delay the player has to do the tackle
                                            findCurrentPlayerInfrontALL(); // reset to in-front player
                                            MatchGlobals.playerBendCount = 0;
                                            MatchGlobals.ballGridX = 100; // reset
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // When the ball is out of reach, a tackle request starts a slide
                                // with slidingAmount 4 instead.
                                if (MatchGlobals.pads[i].playerGoingForTackle && MatchGlobals.pads[i].currentPlayer.slidingOn == false)
                                {
                                    MatchGlobals.pads[i].currentPlayer.slidingOn = true;
                                    MatchGlobals.pads[i].currentPlayer.slidingAmount = 4;
                                }
                            }
                        }
                    }

                    // playerGoingForTackle is a one-frame request and is cleared whether or not it
                    // was used.
                    MatchGlobals.pads[i].playerGoingForTackle = false;
                    if (MatchGlobals.pads[i].currentPlayer.slidingOn == false)
                    {
                        // bob the ball
                        if (MatchGlobals.ballHeight == 0 && MatchGlobals.ballAttachedTo == MatchGlobals.pads[i].currentPlayer && MatchGlobals.pads[i].playerForce > 0)
                        {
                            MatchGlobals.ballHeightPower = 1;
                        }

                        // The table is refilled on every frame; its entries index enemyFrames,
                        // whose entry 0 is used only when the player stands still.
                        MatchGlobals.enemyAnimFrame[0] = 1;
                        MatchGlobals.enemyAnimFrame[1] = 2;
                        MatchGlobals.enemyAnimFrame[2] = 3;
                        MatchGlobals.enemyAnimFrame[3] = 4;
                        MatchGlobals.enemyAnimFrame[4] = 5;
                        MatchGlobals.enemyAnimFrame[5] = 6;
                        MatchGlobals.enemyAnimFrame[6] = 5;
                        MatchGlobals.enemyAnimFrame[7] = 4;
                        MatchGlobals.enemyAnimFrame[8] = 3;
                        MatchGlobals.enemyAnimFrame[9] = 2;

                        //sprites update here 
                        MatchGlobals.pads[i].currentPlayer.angle = MatchGlobals.pads[i].playerDir - 180;

                        // The sprite angle set just above is half a turn from playerDir. The held
                        // ball is placed from the player's top-left at (x + 4, y + 6), then moved
                        // 4 pixels to the player's right (playerDir + 90) and 14 pixels ahead.
                        // Facing 0, that puts it at (x + 8, y - 8); facing 90, at (x + 18, y +
                        // 10).
                        if (MatchGlobals.ballAttachedTo == MatchGlobals.pads[i].currentPlayer)
                        {
                            MatchGlobals.ball.x = MatchGlobals.pads[i].currentPlayer.x + 9 - 5;
                            MatchGlobals.ball.y = MatchGlobals.pads[i].currentPlayer.y + 11 - 5;

                            {
                                MatchGlobals.ball.x += (float)Math.Sin((MatchGlobals.pads[i].playerDir + 90) * 0.0174532937f) * 4;
                                MatchGlobals.ball.y -= (float)Math.Cos((MatchGlobals.pads[i].playerDir + 90) * 0.0174532937f) * 4;
                            }

                            MatchGlobals.ball.x += (float)Math.Sin(MatchGlobals.pads[i].playerDir * 0.0174532937f) * 14;
                            MatchGlobals.ball.y -= (float)Math.Cos(MatchGlobals.pads[i].playerDir * 0.0174532937f) * 14;
                        }

                        // While the holder moves, the ball sways up to 2 pixels forward and back
                        // along playerDir, following the sine of dribbleWobble. dribbleWobble
                        // grows by playerForce / 5 degrees a frame, so at force 64 it advances
                        // 12.8 degrees and one full sway takes about 28 frames.
                        if (MatchGlobals.ballAttachedTo == MatchGlobals.pads[i].currentPlayer && MatchGlobals.pads[i].playerForce > 0)
                        {
                            MatchGlobals.ball.x += (float)Math.Sin(MatchGlobals.pads[i].playerDir * 0.0174532937f) * ((float)Math.Sin(MatchGlobals.dribbleWobble * 0.0174532937f) * 2);
                            MatchGlobals.ball.y -= (float)Math.Cos(MatchGlobals.pads[i].playerDir * 0.0174532937f) * ((float)Math.Sin(MatchGlobals.dribbleWobble * 0.0174532937f) * 2);
                            MatchGlobals.dribbleWobble += MatchGlobals.pads[i].playerForce / 5;
                        }

                        
                        

                        // Standing still shows enemyFrames[0]; otherwise the frame comes from the
                        // ping-pong table at position playerCurrentFrame.
                        if (MatchGlobals.pads[i].playerForce == 0)
                        {
                            MatchGlobals.pads[i].currentPlayer.m_pTexture = MatchGlobals.enemyFrames[0].m_pTexture;
                        }
                        else
                        {
                            MatchGlobals.pads[i].currentPlayer.m_pTexture = MatchGlobals.enemyFrames[MatchGlobals.enemyAnimFrame[MatchGlobals.pads[i].playerCurrentFrame]].m_pTexture;

                            // The clamp to 0..64 comes after this frame's movement and wobble have
                            // used playerForce, so it bounds only the frame-delay test below; the
                            // value is replaced from oldForce on the next frame.
                            if (MatchGlobals.pads[i].playerForce > 64)
                            {
                                MatchGlobals.pads[i].playerForce = 64;
                            }
                            if (MatchGlobals.pads[i].playerForce < 0)
                            {
                                MatchGlobals.pads[i].playerForce = 0;
                            }
                            MatchGlobals.pads[i].animDelay++;

                            // The frame delay shrinks with force, from (18 - 0) / 2 = 9 at force
                            // 0 to (18 - 12.8) / 2 = 2.6 at force 64. The ten-entry animation
                            // table plays 1-6-2, ping-pong, and then wraps.
                            if (MatchGlobals.pads[i].animDelay > (18 - (MatchGlobals.pads[i].playerForce / 40 * 8)) / 2)
                            {
                                MatchGlobals.pads[i].animDelay = 0;
                                MatchGlobals.pads[i].playerCurrentFrame++;

                                {
                                    // playerCurrentFrame cycles from 0 to 9, matching the ten
                                    // table entries.
                                    if (MatchGlobals.pads[i].playerCurrentFrame > 9)
                                    {
                                        MatchGlobals.pads[i].playerCurrentFrame = 0;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Turns the kick code in ballKickPower into a real kick from the player in ballAttachedTo.
        /// A code above 60 is a big kick (250 gives speed 10, others 9), exactly 60 is a shot (8,
        /// or 10 near the goal being attacked), 1 is a tackle poke (3.5), and anything else is a
        /// pass (5.5); game modes and modifiers then override speed, lift and direction. Callers
        /// must set ballAttachedTo, and if wanted ballKickDirection and forceBallKickDirection,
        /// before calling.
        /// </summary>
        public static void kickBall()
        {
            // These waits and the kick-off delay are cleared even on a Bluetooth client that
            // returns early below.
            MatchGlobals.waitForPlayer = false;
            MatchGlobals.waitForEnemy = false;
            MatchGlobals.kickOffDelayMoving = 0;
            MatchGlobals.PC_LockOutEnemyAfterCornerCount = 0;

            MatchGlobals.threePadRepickTurn++;
            if (MatchGlobals.threePadRepickTurn > 2)
            {
                MatchGlobals.threePadRepickTurn = 0;
            }
            MatchGlobals.fourPadRepickTurn++;
            if (MatchGlobals.fourPadRepickTurn > 3)
            {
                // fourPadRepickTurn cycles 0..3 and threePadRepickTurn cycles 0..2, each advancing once per kick, so
                // successive kicks step through every value before either counter repeats.
                MatchGlobals.fourPadRepickTurn = 0;
            }

            MatchGlobals.findPlayersCountDown = 0;
            MatchGlobals.findEnemysCountDown = 0;

            MatchGlobals.justTakenPenalty = false;

            MatchGlobals.afterKickCoolDown = 0; // test to see game internal lag

            // ballWasAttachedTo keeps the kicker after ballAttachedTo is cleared further down; the
            // direction loop uses it to find the kicking pad.
            MatchGlobals.ballWasAttachedTo = MatchGlobals.ballAttachedTo;
            if (MatchGlobals.ballAttachedTo != null)
            {
                // The kicker's recentlyPicked drops to 0, removing the 30 set while a pad or the
                // AI controlled it.
                MatchGlobals.ballAttachedTo.recentlyPicked = 0;
            }

            // A Bluetooth client that is not the server and does not send ball data stops here,
            // after the shared resets, so on that side this call changes no power, lift, direction
            // or possession.
            if (MatchGlobals.blueToothGameOn && MatchGlobals.isServer == false && MatchGlobals.blueToothEnemySendsBallData == false)
            {
                return;
            }

            //== find pad/player controlling this a client ==============================================================
            MatchGlobals.padWhoAddsSwerve = -1;
            // padWhoAddsSwerve ends as the highest-numbered connected, playing pad whose current
            // player holds the ball, or -1 when there is none.
            for (int i = 0; i < 4; i++)
            {
                if (MatchGlobals.pads[i].isPlaying && MatchGlobals.pads[i].isConnected && MatchGlobals.pads[i].currentPlayer != null && MatchGlobals.pads[i].currentPlayer == MatchGlobals.ballAttachedTo)
                {
                    MatchGlobals.padWhoAddsSwerve = i;
                }
            }

            MatchGlobals.playerPickedLastCount = 0;
            MatchGlobals.enemyPickedLastCount = 0;

            // The current players at the moment of the kick are kept before they are re-picked at
            // the end.
            MatchGlobals.prevPlayer = MatchGlobals.currentPlayer;
            MatchGlobals.prevEnemyPlayer = MatchGlobals.currentEnemyPlayer;

            MatchGlobals.dontDrawBall = false;
            MatchGlobals.hitOtherTeam = false;
            MatchGlobals.hitOtherTeamImmune = false;
            MatchGlobals.waitForKick = false;
            MatchGlobals.waitForPlayer = false;
            MatchGlobals.waitForEnemy = false;
            MatchGlobals.playerFrozen = false;
            MatchGlobals.bigKick = false;

            MatchGlobals.prevEnemyWithBall = null;
            // playerThatKicked records the holder, which is null when nothing held the ball.
            MatchGlobals.playerThatKicked = MatchGlobals.ballAttachedTo;
            MatchGlobals.hitThisPlayerLast = null;
            MatchGlobals.playerKickedItLast = false;
            MatchGlobals.enemyKickedItLast = false;

            // In open play the scorer label is cleared and then rebuilt below from the kicker; in
            // other modes an earlier label stays unless a team member is found.
            if (MatchGlobals.gameMode == MatchGlobals.MODE_GAMEPLAY)
            {
                MatchGlobals.lastPersonToKick = "";
            }

            if (MatchGlobals.ballAttachedTo != null)
            {
                // A home kick is matched against the ten playerTeam entries, and the label is
                // built from playerNames[playerTeamNumber, index]; the search stops at the first
                // sprite that matches.
                if (MatchGlobals.currentPlayer == MatchGlobals.ballAttachedTo)
                {
                    MatchGlobals.hitPlayerTeamForThrowOrCorner = true;
                    MatchGlobals.hitEnemyTeamForThrowOrCorner = false;
                    MatchGlobals.playerKickedItLast = true;
                    for (int i = 0; i < 10; i++)
                    {
                        if (MatchGlobals.playerTeam[i].sprite == MatchGlobals.ballAttachedTo)
                        {
                            MatchGlobals.lastPersonToKick = "scorer: " + MatchGlobals.playerNames[MatchGlobals.playerTeamNumber,i];
                            break;
                        }
                    }
                   
                }

                // An away kick is matched the same way, using enemyTeam and enemyTeamNumber.
                if (MatchGlobals.currentEnemyPlayer == MatchGlobals.ballAttachedTo)
                {
                    MatchGlobals.hitPlayerTeamForThrowOrCorner = false;
                    MatchGlobals.hitEnemyTeamForThrowOrCorner = true;
                    MatchGlobals.enemyKickedItLast = true;
                    for (int i = 0; i < 10; i++)
                    {
                        if (MatchGlobals.enemyTeam[i].sprite == MatchGlobals.ballAttachedTo)
                        {
                            MatchGlobals.lastPersonToKick = "scorer: " + MatchGlobals.playerNames[MatchGlobals.enemyTeamNumber, i];
                            break;
                        }
                    }
                }
            }

            MatchGlobals.pickedDelay = 0;

            // For example, code 250 becomes speed 10 and code 100 becomes 9; both count as big
            // kicks.
            if (MatchGlobals.ballKickPower > 60)
            {
                if (MatchGlobals.ballKickPower == 250)
                {
                    MatchGlobals.ballKickPower = 10;
                }
                else
                {
                    MatchGlobals.ballKickPower = 9;
                }
                MatchGlobals.bigKick = true;
            }
            else if (MatchGlobals.ballKickPower == 60)
            {
                // A shot code of 60 gets speed 8, raised to 10 when the ball's centre is inside
                // the attacking end. For a home player shooting north, that means y + 5 under 259
                // with x + 4 between 235 and 714, both exclusive. A ball at (470, 200) gives 205
                // and 474, so speed 10; at (470, 300) the speed stays 8.
                MatchGlobals.ballKickPower = 8;

                if (MatchGlobals.currentPlayer == MatchGlobals.ballAttachedTo)
                {
                    if (MatchGlobals.playingShootingNorth)
                    {
                        if (MatchGlobals.ball.y + 5 < 259 && MatchGlobals.ball.x + 4 > 235 && MatchGlobals.ball.x + 4 < 714)
                        {
                            MatchGlobals.ballKickPower = 10;
                        }
                    }
                    if (MatchGlobals.playingShootingNorth == false)
                    {
                        if (MatchGlobals.ball.y + 5 > 937 && MatchGlobals.ball.x + 4 > 235 && MatchGlobals.ball.x + 4 < 714)
                        {
                            MatchGlobals.ballKickPower = 10;
                        }
                    }
                }
                else if (MatchGlobals.currentEnemyPlayer == MatchGlobals.ballAttachedTo)
                {
                    // An away shot keeps speed 8 unless two people share the device or Bluetooth
                    // is on. In that case the same zones are checked with the ends swapped.
                    if (MatchGlobals.twoPlayersSamePhone == false && MatchGlobals.blueToothOn == false)
                    {
                        MatchGlobals.ballKickPower = 8;
                    }
                    else
                    {
                        if (MatchGlobals.playingShootingNorth == false)
                        {
                            if (MatchGlobals.ball.y + 5 < 259 && MatchGlobals.ball.x + 4 > 235 && MatchGlobals.ball.x + 4 < 714)
                            {
                                MatchGlobals.ballKickPower = 10;
                            }
                        }
                        if (MatchGlobals.playingShootingNorth)
                        {
                            if (MatchGlobals.ball.y + 5 > 937 && MatchGlobals.ball.x + 4 > 235 && MatchGlobals.ball.x + 4 < 714)
                            {
                                MatchGlobals.ballKickPower = 10;
                            }
                        }

                        
                    }
                }

                // A shot code of 60 during a throw-in is capped at 7 but still counts as a big
                // kick.
                if (MatchGlobals.gameMode == MatchGlobals.MODE_THROW_IN)
                {
                    MatchGlobals.ballKickPower = 7;
                }
                MatchGlobals.bigKick = true;
            }
            else if (MatchGlobals.ballKickPower == 1)
            {
                // Code 1 comes from the tackles in updateEnemyPlayer. Its speed of 3.5 stays below
                // the 3.8 auto-run threshold and gets no lift further down.
                MatchGlobals.ballKickPower = 3.5f;
                MatchGlobals.bigKick = false;
            }
            else
            {
                //pass
                MatchGlobals.ballKickPower = 5.5f;
                // Every remaining code, such as 0 or 30, lands here, and throw-in passes drop to
                // 5.
                MatchGlobals.bigKick = false;
                if (MatchGlobals.gameMode == MatchGlobals.MODE_THROW_IN)
                {
                    MatchGlobals.ballKickPower = 5;
                }
            }

            // player dir
            for (int i = 0; i < 4; i++)
            {
                // Unless forceBallKickDirection is set, the kick goes where the kicking pad's
                // stick points. If several connected, playing pads share the kicker, the last one
                // wins; an AI kicker keeps the ballKickDirection set by the caller.
                if (MatchGlobals.pads[i].currentPlayer == MatchGlobals.ballWasAttachedTo && MatchGlobals.forceBallKickDirection == false)
                {
                    if (MatchGlobals.pads[i].isConnected && MatchGlobals.pads[i].isPlaying)
                    {
                        MatchGlobals.ballKickDirection = MatchGlobals.pads[i].playerDir;
                    }
                }
            }
            // forceBallKickDirection applies to one kick only.
            MatchGlobals.forceBallKickDirection = false;

            MatchGlobals.kickBuildUp = false;

            // The ball is detached only after ballWasAttachedTo was saved, and before the re-pick
            // of current players at the end.
            MatchGlobals.ballAttachedTo = null;

            //3d power
            if (MatchGlobals.ballKickPower == 9)
            {
                MatchGlobals.ballHeightPower = 12;
            }
            else if ((MatchGlobals.ballKickPower < 9 && MatchGlobals.ballKickPower >= 7) && MatchGlobals.bigKick)
            {
                MatchGlobals.ballHeightPower = 10;
            }
            else if (MatchGlobals.ballKickPower == 10)
            {
                MatchGlobals.ballHeightPower = 8;
            }
            else if (MatchGlobals.ballKickPower == 3.5)
            {
                MatchGlobals.ballHeightPower = 0;
            }
            else
            {
                MatchGlobals.ballHeightPower = 3;
            }

            // Corners, including one flagged by blueToothClientDoCorner, override speed and lift
            // to 10; the flag is cleared so that it affects only this kick.
            if (MatchGlobals.gameMode == MatchGlobals.MODE_CORNER || MatchGlobals.blueToothClientDoCorner == true)
            {
                MatchGlobals.blueToothClientDoCorner = false;

                MatchGlobals.ballKickPower = 10;
                MatchGlobals.ballHeightPower = 10;
                MatchGlobals.bigKick = true;
            }
            // Free kicks override speed and lift to 9.
            if (MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK)
            {
                MatchGlobals.ballKickPower = 9;
                MatchGlobals.ballHeightPower = 9;
                MatchGlobals.bigKick = true;
            }

            // Each kick starts the ball rising, requests the kick sound, and clears force and
            // swerve state.
            MatchGlobals.ballBounceMode = MatchGlobals.RISING;
            MatchGlobals.playKickSound = true;
            MatchGlobals.forceAngle = 0;

            MatchGlobals.force = 0;
            MatchGlobals.playerSwerveAmount = 0;
            MatchGlobals.playerSwerveDir = 0;

            // A tiny pass or kick-off tap goes at 90 degrees, rightwards in this file's sin / -cos
            // convention, with speed 2.2. It sets kickOffDelayMoving to 20 after that field was
            // zeroed at the top; while it stays above zero, updateEnemyPlayer zeroes pad force and
            // returns.
            if (MatchGlobals.tinyPass || MatchGlobals.gameMode == MatchGlobals.MODE_KICK_OFF_POSITION)
            {
                MatchGlobals.ballKickDirection = 90;
                MatchGlobals.kickOffDelayMoving = 20;
                MatchGlobals.ballKickPower = 2.2f;
                MatchGlobals.bigKick = false;
                MatchGlobals.tinyPass = false;
            }

            // Goal kicks keep their speed but lift 12.
            if (MatchGlobals.gameMode == MatchGlobals.MODE_GOALKICK_SOUTH || MatchGlobals.gameMode == MatchGlobals.MODE_GOALKICK_NORTH)
            {
                MatchGlobals.ballHeightPower = 12;
            }
            // Penalties use speed 15 and lift 6, whatever the code was.
            if (MatchGlobals.gameMode == MatchGlobals.MODE_PENALTY)
            {
                MatchGlobals.ballHeightPower = 6;
                MatchGlobals.ballKickPower = 15;
            }

            // playerKickedItLast is true only for a home kick. A home kick faster than 3.8 sets
            // playerAutoRunToBall to 30; a 3.5 poke or a 2.2 tap sets it to 0, as does any away
            // kick.
            if (MatchGlobals.playerKickedItLast)
            {
                if (MatchGlobals.ballKickPower > 3.8)
                {
                    MatchGlobals.playerAutoRunToBall = 30;
                }
                else
                {
                    MatchGlobals.playerAutoRunToBall = 0;
                }
            }
            else
            {
                MatchGlobals.playerAutoRunToBall = 0;
            }

            // In mode 22 the ball is moved to a fixed spot at the north or south end, then aimed
            // at the penalty target, but only when the side taking the kick is human-controlled.
            // hitOtherTeamImmune is set so the kick is not stopped by an opposing player.
            if (MatchGlobals.gameMode == MatchGlobals.MODE_PENALTY && MatchGlobals.playerTakesFreeKick == true && MatchGlobals.isPlayerAI == false)
            {
                if (MatchGlobals.penaltyNorth == true)
                {
                    MatchGlobals.ball.x = 469;
                    MatchGlobals.ball.y = 148;
                }
                else
                {
                    MatchGlobals.ball.x = 469;
                    MatchGlobals.ball.y = 1016;
                }

                MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, MatchGlobals.penaltyBallX + 5, MatchGlobals.penaltyBallY + 5);
                MatchGlobals.hitOtherTeamImmune = true;
            }

            // The same placement and aim apply when the away side takes the penalty and is not
            // AI-controlled.
            if (MatchGlobals.gameMode == MatchGlobals.MODE_PENALTY && MatchGlobals.playerTakesFreeKick == false && MatchGlobals.isEnemyAI == false)
            {
                if (MatchGlobals.penaltyNorth == true)
                {
                    MatchGlobals.ball.x = 469;
                    MatchGlobals.ball.y = 148;
                }
                else
                {
                    MatchGlobals.ball.x = 469;
                    MatchGlobals.ball.y = 1016;
                }

                MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, MatchGlobals.penaltyBallX + 5, MatchGlobals.penaltyBallY + 5);
                MatchGlobals.hitOtherTeamImmune = true;
            }

            // handle the modifiers here 
            if (MatchGlobals.backPassOn && MatchGlobals.gameMode == MatchGlobals.MODE_GAMEPLAY)
            {
                // The back-pass turns the direction round by 180 without wrapping, so 270 becomes
                // 450. The back-pass and the lob apply only in open play.
                MatchGlobals.ballKickDirection += 180;
            }
            if (MatchGlobals.lobOn && MatchGlobals.gameMode == MatchGlobals.MODE_GAMEPLAY)
            {
                // A lob lifts 15 and is 20 percent faster, so a 5.5 pass becomes 6.6.
                MatchGlobals.ballHeightPower = 15;
                MatchGlobals.ballKickPower *= 1.2f;
            }

            // Both modifiers are cleared after every kick, including set pieces where they had no
            // effect.
            MatchGlobals.backPassOn = false;
            MatchGlobals.lobOn = false;

            // The countdowns are zeroed again just before the new current players are chosen.
            MatchGlobals.afterKickCoolDown = 0;
            MatchGlobals.findPlayersCountDown = 0;
            MatchGlobals.findEnemysCountDown = 0;

            // These run last, once ballAttachedTo is null and every kick value is final.
            findCurrentPlayerAfterKick();
            findCurrentEnemyPlayerAfterKick();
        }
    }
}
