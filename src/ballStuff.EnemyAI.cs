/*
 * Runs the computer-controlled side of a match one tick at a time. It moves a single active enemy
 * sprite, lets it win or pick up the ball, dribbles it, and then shoots or passes when a countdown
 * runs out. It also advances that sprite's running animation. Every piece of state lives in static
 * MatchGlobals fields, such as currentEnemyPlayer, ballAttachedTo, beforePass and tacklingImmune.
 * Those fields carry decisions from one tick to the next. updateEnemyPlayerAI is the per-tick
 * driver and calls the helpers below it. The "Infront" helpers reselect which sprite each side
 * controls: the plain versions do this per gamepad, the AI versions for computer control.
 * findEnemyToPassTo only sets ballKickDirection; kickBall, called right after it, sends the ball.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using Microsoft.Xna.Framework.Input;

namespace Goals {
    public static partial class ballStuff {



        /// <summary>
        /// Runs in a fixed order: early-exit guards, stuck detection, the sliding-foul check,
        /// handing control to a teammate ahead, choosing a heading and speed, moving, the tackle or
        /// pickup, the shoot-or-pass countdown, carrying the ball, and then animation. Any guard
        /// that returns also skips the animation, so the enemy sprite freezes in that pose.
        /// </summary>
        public static void updateEnemyPlayerAI() {


            // The post-corner lockout is counted down before any other check. It therefore runs
            // out even in modes where the rest of this method would return early anyway.
            if (MatchGlobals.PC_LockOutEnemyAfterCornerCount > 0) {
                --MatchGlobals.PC_LockOutEnemyAfterCornerCount;
                return;
            }

            // In a Bluetooth game the server side runs no enemy logic here at all. It does not
            // even take the two-player branch below.
            if (MatchGlobals.blueToothGameOn && MatchGlobals.isServer)
                return;


            // When both sides are human, on one phone or over Bluetooth, control goes to
            // updateEnemyPlayerTWO_PLAYER and none of the AI below runs.
            if (MatchGlobals.twoPlayersSamePhone || MatchGlobals.blueToothGameOn) {
                updateEnemyPlayerTWO_PLAYER();
                return;
            }

            if (MatchGlobals.cupModeOn && MatchGlobals.penaltyShootOut == true)
                return;



            // These guards stop the AI during set pieces, kick-off waits, goal celebrations and
            // resets, while no enemy is chosen, and while the active enemy is knocked down
            // (proneCount > 0). Each one returns before the position history below is updated.
            if (MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK_POSITION || MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK_WAIT || MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK)
                return;

            if (MatchGlobals.waitForPlayer || MatchGlobals.kickOffDelayMoving > 0)
                return;

            if (MatchGlobals.goalScoredCountDown > 0)
                return;
            if (MatchGlobals.currentEnemyPlayer == null)
                return;

            if (MatchGlobals.resetAllPlayersCount > 0)
                return;

            if (MatchGlobals.currentEnemyPlayer.proneCount > 0)
                return;

            // A current enemy sitting above x 2000 is dropped, and a new one is picked by
            // findCurrentEnemyPlayerALL before anything below reads currentEnemyPlayer.
            if (MatchGlobals.currentEnemyPlayer.x > 2000) {
                MatchGlobals.currentEnemyPlayer = null;
                findCurrentEnemyPlayerALL();
            }

            // Stuck detection compares the enemy's floored position with the one stored last tick.
            // A sprite that has not moved a whole pixel counts as standing still, even if it moved
            // by a fraction.
            if (MatchGlobals.gameMode == MatchGlobals.MODE_GAMEPLAY) {
                if ((int)Math.Floor(MatchGlobals.currentEnemyPlayer.x) == MatchGlobals.oldAIX && (int)Math.Floor(MatchGlobals.currentEnemyPlayer.y) == MatchGlobals.oldAIY) {
                    MatchGlobals.stoodStillCount++;

                    // The count starts at 0 and rises by one per unchanged tick, so the grab check
                    // first fires on the third still tick in a row. The count then resets, so the
                    // check can fire at most once every three ticks.
                    if (MatchGlobals.stoodStillCount > 2) {
                        MatchGlobals.stoodStillCount = 0;

                        if (MatchGlobals.ballAttachedTo != MatchGlobals.currentEnemyPlayer) {
                            // A stuck enemy whose centre is within 32 of the ball centre takes the
                            // ball outright. It needs neither the tackleDistance test nor the
                            // tacklingImmune test used by the normal tackle further down. The
                            // fields it sets are the same ones the normal tackle sets.
                            if (MatchGlobals.getDistance2(MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4, MatchGlobals.currentEnemyPlayer.x + (MatchGlobals.currentEnemyPlayer.scaleX * MatchGlobals.currentEnemyPlayer.w) / 2, MatchGlobals.currentEnemyPlayer.y + (MatchGlobals.currentEnemyPlayer.scaleY * MatchGlobals.currentEnemyPlayer.h) / 2) < 32) {
                                MatchGlobals.ballAttachedTo = MatchGlobals.currentEnemyPlayer;

                                // Barring the human's current player means
                                // findCurrentPlayerInfront and findCurrentPlayerInfrontAI skip
                                // that sprite while tacklingImmune is above 0.
                                MatchGlobals.tacklingBarredPlayer = MatchGlobals.currentPlayer;

                                MatchGlobals.hitPlayerTeamForThrowOrCorner = false;
                                MatchGlobals.hitEnemyTeamForThrowOrCorner = true;

                                MatchGlobals.enemyKickedItLast = true;
                                MatchGlobals.playerKickedItLast = false;
                                MatchGlobals.playerIsAttacking = false;

                                MatchGlobals.tacklingImmune = 30;

                                MatchGlobals.enemyBendCount = 0;
                                MatchGlobals.playerAutoRunToBall = 0;

                                MatchGlobals.goalScoredCountDown = 0;

                                MatchGlobals.enemyPickedDribbleDir = false;

                                MatchGlobals.hitOtherTeam = false;
                            }
                        }

                    }
                }
                else {
                    MatchGlobals.stoodStillCount = 0;
                }
            }
            else {
                MatchGlobals.oldAIX = -10;
                MatchGlobals.oldAIY = -10;
                MatchGlobals.stoodStillCount = 0;
            }
            // The floored position is stored on every tick that reaches this point, so next tick's
            // stuck test compares against this tick. In non-gameplay modes this overwrites the -10
            // values set just above.
            MatchGlobals.oldAIX = (int)Math.Floor(MatchGlobals.currentEnemyPlayer.x);
            MatchGlobals.oldAIY = (int)Math.Floor(MatchGlobals.currentEnemyPlayer.y);

            float tackleX, tackleY;
            // Checks for a foul by a sliding enemy against the human player who has the ball. The
            // test point starts near the enemy's centre and moves 9 units in the direction angle +
            // 180. Because angle is set to enemyPlayerDir - 180 at the end of each tick, that
            // direction is the way the enemy is moving. The point is therefore 9 units ahead of
            // the slide.
            if (MatchGlobals.currentEnemyPlayer.slidingOn == true && MatchGlobals.ballAttachedTo == MatchGlobals.currentPlayer && MatchGlobals.currentPlayer != null) {
                tackleX = MatchGlobals.currentEnemyPlayer.x + 10;
                tackleY = MatchGlobals.currentEnemyPlayer.y + 9;


                // DEG is π/180 and converts degrees to radians. Here x follows sin and y follows
                // minus cos, so 0° points up the screen, toward smaller y.
                tackleX += (float)Math.Sin((MatchGlobals.currentEnemyPlayer.angle + 180) * MatchGlobals.DEG) * 9;
                tackleY -= (float)Math.Cos((MatchGlobals.currentEnemyPlayer.angle + 180) * MatchGlobals.DEG) * 9;

                // A foul needs that point to be within 9 of the human player's point (x + 10, y +
                // 10); FORCE_PENALTY forces one regardless of distance. The foul knocks the human
                // player down for 120 ticks and gives them a free kick.
                if (MatchGlobals.getDistance2(tackleX, tackleY, MatchGlobals.currentPlayer.x + 10, MatchGlobals.currentPlayer.y + 10) < 9 || MatchGlobals.FORCE_PENALTY) {
                    MatchGlobals.sfx[MatchGlobals.SFX_WHISTLE].Play();
                    MatchGlobals.currentPlayer.proneCount = 120;
                    MatchGlobals.playerIsAttacking = true;
                    MatchGlobals.playerTakesFreeKick = true;
                    MatchGlobals.modeDelay = 0;
                    MatchGlobals.gameMode = MatchGlobals.MODE_FREEKICK_WAIT;


                    // checkForPenalty runs after the free-kick state is set. The return then skips
                    // movement, the tackle and animation for this tick.
                    checkForPenalty();
                    return;
                }
            }
            // While the human's player carries the ball and the active enemy is behind them,
            // checkEnemyHack runs and control switches to the nearest enemy ahead of the ball.
            // With playingShootingNorth true, behind means a larger y. Otherwise it means more
            // than 10 units smaller y.
            if (MatchGlobals.playerIsAttacking == true || MatchGlobals.currentPlayer != null) {
                if (MatchGlobals.playingShootingNorth == true && MatchGlobals.currentPlayer != null) {
                    if (MatchGlobals.currentEnemyPlayer.y > MatchGlobals.currentPlayer.y && MatchGlobals.ballAttachedTo == MatchGlobals.currentPlayer) {
                        checkEnemyHack();
                        findCurrentEnemyPlayerInfrontAI();
                    }
                }
                else if (MatchGlobals.currentPlayer != null) {
                    if (MatchGlobals.currentEnemyPlayer.y + 10 < MatchGlobals.currentPlayer.y && MatchGlobals.ballAttachedTo == MatchGlobals.currentPlayer) {

                        checkEnemyHack();
                        findCurrentEnemyPlayerInfrontAI();
                    }
                }
            }
            // Brings the heading into 0..360; 360 itself is kept. For example, 370 becomes 10 and
            // -20 becomes 340.
            while (MatchGlobals.enemyPlayerDir > 360)
                MatchGlobals.enemyPlayerDir = MatchGlobals.enemyPlayerDir - 360;

            while (MatchGlobals.enemyPlayerDir < 0)
                MatchGlobals.enemyPlayerDir = MatchGlobals.enemyPlayerDir + 360;


            // Chasing speed depends on difficulty. Any difficulty value not listed in the switch,
            // including 0, keeps 1.7.
            float speed = 1.7f;

            switch (MatchGlobals.difficulty) {
                case -1:
                    speed = 1.1f;
                    break;
                case 1:
                    speed = 1.1f;
                    break;
                case 2:
                    speed = 1.5f;
                    break;
                case 3:
                    speed = 1.7f;
                    break;
                case 4:
                    speed = 1.7f;
                    break;
                case 5:
                    speed = 1.7f;
                    break;
            }




            // Dribbling picks a heading only once per possession. Every place that gives the enemy
            // the ball clears enemyPickedDribbleDir, so a new random heading is drawn after each
            // change of possession.
            if (MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer) {

                if (MatchGlobals.playingShootingNorth == true) {
                    // With playingShootingNorth true the enemy dribbles toward larger y. A heading
                    // of 165..195 is within 15° either side of straight down the screen, 180.
                    if (MatchGlobals.enemyPickedDribbleDir == false) {
                        MatchGlobals.enemyPlayerDir = MatchGlobals.RND(165, 195);
                        MatchGlobals.enemyPickedDribbleDir = true;
                    }
                    // These checks overwrite the heading near the side lines, x < 260 or x > 687,
                    // once the enemy is below y 379. Above y 976 the enemy angles back inward: 145
                    // moves down and right, 215 moves down and left. Below y 976 it runs straight
                    // across toward the middle: 90 is +x and 270 is -x.
                    if (MatchGlobals.currentEnemyPlayer.x < 260 && MatchGlobals.currentEnemyPlayer.y > 379 && MatchGlobals.currentEnemyPlayer.y < 976)
                        MatchGlobals.enemyPlayerDir = 145;

                    if (MatchGlobals.currentEnemyPlayer.x < 260 && MatchGlobals.currentEnemyPlayer.y > 379 && MatchGlobals.currentEnemyPlayer.y > 976)
                        MatchGlobals.enemyPlayerDir = 90;
                    if (MatchGlobals.currentEnemyPlayer.x > 687 && MatchGlobals.currentEnemyPlayer.y > 379 && MatchGlobals.currentEnemyPlayer.y < 976)
                        MatchGlobals.enemyPlayerDir = 215;

                    if (MatchGlobals.currentEnemyPlayer.x > 687 && MatchGlobals.currentEnemyPlayer.y > 379 && MatchGlobals.currentEnemyPlayer.y > 976)
                        MatchGlobals.enemyPlayerDir = 270;


                }
                else {

                    // This is the mirror case, heading toward smaller y. The random pick is
                    // -15..15, which the normalising loops later bring into 0..360. The side-line
                    // overrides use y 806 and 209: 35 is up and right, 325 is up and left, and 90
                    // and 270 are used once the enemy is above y 209.
                    if (MatchGlobals.enemyPickedDribbleDir == false) {
                        MatchGlobals.enemyPlayerDir = MatchGlobals.RND(-15, 15);
                        MatchGlobals.enemyPickedDribbleDir = true;
                    }
                    if (MatchGlobals.currentEnemyPlayer.x < 260 && MatchGlobals.currentEnemyPlayer.y < 806 && MatchGlobals.currentEnemyPlayer.y > 209)
                        MatchGlobals.enemyPlayerDir = 35;

                    if (MatchGlobals.currentEnemyPlayer.x < 260 && MatchGlobals.currentEnemyPlayer.y < 806 && MatchGlobals.currentEnemyPlayer.y < 209)
                        MatchGlobals.enemyPlayerDir = 90;
                    if (MatchGlobals.currentEnemyPlayer.x > 687 && MatchGlobals.currentEnemyPlayer.y < 806 && MatchGlobals.currentEnemyPlayer.y > 209)
                        MatchGlobals.enemyPlayerDir = 325;

                    if (MatchGlobals.currentEnemyPlayer.x > 687 && MatchGlobals.currentEnemyPlayer.y < 806 && MatchGlobals.currentEnemyPlayer.y < 209)
                        MatchGlobals.enemyPlayerDir = 270;

                }

                // A dribbling enemy uses this slower table, although the 1.25 boost below raises
                // it again. Unlisted difficulty values keep the chasing speed chosen above.
                switch (MatchGlobals.difficulty) {
                    case -1:
                        speed = 0.9f;
                        break;
                    case 1:
                        speed = 0.9f;
                        break;
                    case 2:
                        speed = 1.1f;
                        break;
                    case 3:
                        speed = 1.3f;
                        break;
                    case 4:
                        speed = 1.3f;
                        break;
                    case 5:
                        speed = 1.3f;
                        break;
                }

            }
            else {
                // Without the ball the enemy heads straight for it. The heading runs from the
                // sprite's scaled centre to the ball point (x + 5, y + 5).
                MatchGlobals.enemyPlayerDir = MatchGlobals.faceAngle(MatchGlobals.currentEnemyPlayer.x + (MatchGlobals.currentEnemyPlayer.scaleX * MatchGlobals.currentEnemyPlayer.w) / 2, MatchGlobals.currentEnemyPlayer.y + (MatchGlobals.currentEnemyPlayer.scaleY * MatchGlobals.currentEnemyPlayer.h) / 2, MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5);
            }
            float speedTemp = speed;

            // At difficulty 3 a dribbler moves at 1.3 × 1.25 = 1.625 per unit of
            // gamePlayeSpeedMulti. A chaser moves at 1.7, so a chaser gains on a dribbler only
            // slowly.
            if (MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer)
                speedTemp *= 1.25f;

            // With CHEATMODE_NO_OPPOSITION the enemy does not move at all, although the tackle and
            // countdown below still run.
            if (MatchGlobals.CHEATMODE_NO_OPPOSITION == false) {
                // If the ball is no further than one step plus 1, the sprite is placed so its
                // centre sits on the ball. This stops it overshooting and jittering back and forth
                // around a ball it is chasing.
                if (MatchGlobals.getDistance2(MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4, MatchGlobals.currentEnemyPlayer.x + (MatchGlobals.currentEnemyPlayer.scaleX * MatchGlobals.currentEnemyPlayer.w) / 2, MatchGlobals.currentEnemyPlayer.y + (MatchGlobals.currentEnemyPlayer.scaleY * MatchGlobals.currentEnemyPlayer.h) / 2) <= 1 + speedTemp * MatchGlobals.gamePlayeSpeedMulti) {

                    MatchGlobals.currentEnemyPlayer.x = MatchGlobals.ball.x + 5 - (MatchGlobals.currentEnemyPlayer.scaleX * MatchGlobals.currentEnemyPlayer.w) / 2;
                    MatchGlobals.currentEnemyPlayer.y = MatchGlobals.ball.y + 5 - (MatchGlobals.currentEnemyPlayer.scaleY * MatchGlobals.currentEnemyPlayer.h) / 2;
                }
                else {
                    // Each step moves speedTemp × gamePlayeSpeedMulti along enemyPlayerDir. x
                    // follows sin and y follows minus cos, as in the tackle point above.
                    MatchGlobals.currentEnemyPlayer.x += (float)Math.Sin((MatchGlobals.enemyPlayerDir) * MatchGlobals.DEG) * (speedTemp * MatchGlobals.gamePlayeSpeedMulti);
                    MatchGlobals.currentEnemyPlayer.y -= (float)Math.Cos((MatchGlobals.enemyPlayerDir) * MatchGlobals.DEG) * (speedTemp * MatchGlobals.gamePlayeSpeedMulti);
                }
            }

            // The tackle or pickup happens only while the ball is moving slowly (kick power below
            // 4), while neither keeper holds it, and once tacklingImmune has reached 0. The
            // enemy's centre must also be within tackleDistance of the ball centre.
            if (MatchGlobals.ballKickPower < 4) {
                if (MatchGlobals.enemyKeeperGotCount == 0 && MatchGlobals.playerKeeperGotCount == 0) {
                    if (MatchGlobals.tacklingImmune == 0) {
                        if (MatchGlobals.getDistance2(MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4, MatchGlobals.currentEnemyPlayer.x + (MatchGlobals.currentEnemyPlayer.scaleX * MatchGlobals.currentEnemyPlayer.w) / 2, MatchGlobals.currentEnemyPlayer.y + (MatchGlobals.currentEnemyPlayer.scaleY * MatchGlobals.currentEnemyPlayer.h) / 2) < MatchGlobals.tackleDistance) {
                            if (MatchGlobals.ballAttachedTo != MatchGlobals.currentEnemyPlayer) {

                                if (MatchGlobals.CHEATMODE_ALWAYS_PENALTY) {
                                    MatchGlobals.playerTakesFreeKick = true;
                                    cheatPenalty();
                                }
                        
                        
                                // The previous holder is saved before ballAttachedTo is
                                // overwritten. The slide check below needs it to tell a tackle on
                                // the human's player apart from a pickup of a loose ball.
                                sprite.cSprite holder = MatchGlobals.ballAttachedTo;
                                MatchGlobals.tacklingBarredPlayer = MatchGlobals.currentPlayer;
                                MatchGlobals.ballAttachedTo = MatchGlobals.currentEnemyPlayer;

                                MatchGlobals.hitPlayerTeamForThrowOrCorner = false;
                                MatchGlobals.hitEnemyTeamForThrowOrCorner = true;

                                MatchGlobals.enemyKickedItLast = true;
                                MatchGlobals.playerKickedItLast = false;
                                MatchGlobals.playerIsAttacking = false;

                                // While tacklingImmune is above 0, this tackle block cannot fire
                                // again. The barred player is also skipped by the
                                // control-selection helpers.
                                MatchGlobals.tacklingImmune = 30;

                                MatchGlobals.enemyBendCount = 0;
                                MatchGlobals.playerAutoRunToBall = 0;

                                MatchGlobals.goalScoredCountDown = 0;

                                MatchGlobals.enemyPickedDribbleDir = false;

                                MatchGlobals.hitOtherTeam = false;

                                // A sliding tackle that takes the ball from the human's player
                                // knocks him down for 60 ticks and pokes the ball away weakly,
                                // opposite to the way that player faces. The return skips the pass
                                // timer setup; a slide onto a loose ball keeps it like a pickup.
                                if (MatchGlobals.currentEnemyPlayer.slidingOn && holder == MatchGlobals.currentPlayer && holder != null) {
                                    MatchGlobals.currentPlayer.proneCount = 60;
                                    MatchGlobals.ballKickPower = 1;
                                    MatchGlobals.ballKickDirection = MatchGlobals.currentPlayer.angle + 180;
                                    kickBall();
                                    MatchGlobals.playedTackleSound = 60;

                                    return;
                                }

                                MatchGlobals.ballGridX = 100;

                                // beforePass is the number of ticks the enemy dribbles before it
                                // shoots or passes. Higher difficulty draws shorter waits, and
                                // difficulty -1 uses the same 0..90 range as 5. Any other value
                                // leaves the previous countdown in place.
                                switch (MatchGlobals.difficulty) {
                                    case -1:
                                        MatchGlobals.beforePass = MatchGlobals.RND(0, 90);
                                        break;
                                    case 1:
                                        MatchGlobals.beforePass = MatchGlobals.RND(240, 480);
                                        break;
                                    case 2:
                                        MatchGlobals.beforePass = MatchGlobals.RND(120, 240);
                                        break;
                                    case 3:
                                        MatchGlobals.beforePass = MatchGlobals.RND(60, 160);
                                        break;
                                    case 4:
                                        MatchGlobals.beforePass = MatchGlobals.RND(30, 120);
                                        break;
                                    case 5:
                                        MatchGlobals.beforePass = MatchGlobals.RND(0, 90);
                                        break;
                                }
                                // These two overrides come after the difficulty table, so they
                                // win. instantEnemyPass is cleared here, so it applies to one
                                // possession only.
                                if (MatchGlobals.isPlayerAI)
                                    MatchGlobals.beforePass = MatchGlobals.RND(0, 90);
                                if (MatchGlobals.instantEnemyPass) {
                                    MatchGlobals.instantEnemyPass = false;
                                    MatchGlobals.beforePass = 0;
                                }
                            }
                        }
                    }
                }
            }


            // PASS_INTENSITY stays 0 here, so the shot targets below are exactly x 417 and x 532.
            float PASS_INTENSITY = 0;




            if (MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer) {
                // Once the carrier is deep enough, the countdown is cut to 0 so it acts at once.
                // That means y + 15 > 1027 when playingShootingNorth is true, or y + 15 < 158 when
                // it is false.
                if (MatchGlobals.playingShootingNorth == true && MatchGlobals.currentEnemyPlayer.y + 15 > 1027) {
                    MatchGlobals.beforePass = 0;
                }
                else if (MatchGlobals.playingShootingNorth == false && MatchGlobals.currentEnemyPlayer.y + 15 < 158) {
                    MatchGlobals.beforePass = 0;
                }

                MatchGlobals.prevEnemyWithBall = MatchGlobals.currentEnemyPlayer;
                if (!MatchGlobals.NO_ENEMY_PASSING) {
                    // The countdown falls by the speed multiplier rounded up, and it always falls
                    // by at least 1 while the multiplier is between 0 and 1. For example, a
                    // multiplier of 1.5 takes 2 off per tick. NO_ENEMY_PASSING stops the countdown
                    // entirely.
                    MatchGlobals.beforePass -= (int)Math.Ceiling((float)(1 * MatchGlobals.gamePlayeSpeedMulti));
                }


                // When the countdown ends, the enemy shoots from inside a shooting zone and passes
                // from anywhere else. With playingShootingNorth true, the zone is y + 10 > 917 and
                // the goal target is y 1126. When it is false, the zone is y + 10 < 259 and the
                // target is y 50. Each shot uses power 60 and 60 ticks of bend.
                if (MatchGlobals.beforePass <= 0) {
                    // shoot!!
                    if (MatchGlobals.currentEnemyPlayer.x + 9 > 202 && MatchGlobals.currentEnemyPlayer.x + 9 < 440 && MatchGlobals.currentEnemyPlayer.y + 10 > 917 && MatchGlobals.playingShootingNorth == true) {
                        MatchGlobals.ballKickPower = 60;

                        if (MatchGlobals.RND(1, 4) != 4) {
                            MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 + PASS_INTENSITY, 1126);
                            MatchGlobals.enemyBendCount = 60;
                            MatchGlobals.enemyBendDir = -1;
                        }
                        else {
                            MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 + PASS_INTENSITY, 1126);
                            MatchGlobals.enemyBendCount = 60;
                            MatchGlobals.enemyBendDir = -1;
                        }
                    }
                    else if (MatchGlobals.currentEnemyPlayer.x + 9 < 741 && MatchGlobals.currentEnemyPlayer.x + 9 > 510 && MatchGlobals.currentEnemyPlayer.y + 10 > 917 && MatchGlobals.playingShootingNorth == true) {
                        MatchGlobals.ballKickPower = 60;

                        if (MatchGlobals.RND(1, 4) != 4) {
                            MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 - PASS_INTENSITY, 1126);
                            MatchGlobals.enemyBendCount = 60;
                            MatchGlobals.enemyBendDir = 1;
                        }
                        else {
                            MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 - PASS_INTENSITY, 1126);
                            MatchGlobals.enemyBendCount = 60;
                            MatchGlobals.enemyBendDir = 1;
                        }
                    }
                    else if (MatchGlobals.currentEnemyPlayer.x + 9 > 202 && MatchGlobals.currentEnemyPlayer.x + 9 < 741 && MatchGlobals.currentEnemyPlayer.y + 10 > 917 && MatchGlobals.playingShootingNorth == true) {
                        MatchGlobals.ballKickPower = 60;

                        if (MatchGlobals.RND(1, 10) <= 5) {
                            MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 + PASS_INTENSITY, 1126);
                            MatchGlobals.enemyBendCount = 60;
                            MatchGlobals.enemyBendDir = -1;
                        }
                        else {
                            MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 - PASS_INTENSITY, 1126);
                            MatchGlobals.enemyBendCount = 60;
                            MatchGlobals.enemyBendDir = 1;
                        }
                    }
                    else if (MatchGlobals.currentEnemyPlayer.x + 9 > 202 && MatchGlobals.currentEnemyPlayer.x + 9 < 440 && MatchGlobals.currentEnemyPlayer.y + 10 < 259 && MatchGlobals.playingShootingNorth == false) {
                        MatchGlobals.ballKickPower = 60;

                        if (MatchGlobals.RND(1, 4) != 4) {
                            MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 + PASS_INTENSITY, 50);
                            MatchGlobals.enemyBendCount = 60;
                            MatchGlobals.enemyBendDir = -1;
                        }
                        else {
                            MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 + PASS_INTENSITY, 50);
                            MatchGlobals.enemyBendCount = 60;
                            MatchGlobals.enemyBendDir = -1;
                        }
                    }
                    else if (MatchGlobals.currentEnemyPlayer.x + 9 < 741 && MatchGlobals.currentEnemyPlayer.x + 9 > 510 && MatchGlobals.currentEnemyPlayer.y + 10 < 259 && MatchGlobals.playingShootingNorth == false) {
                        MatchGlobals.ballKickPower = 60;

                        if (MatchGlobals.RND(1, 4) != 4) {
                            MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 - PASS_INTENSITY, 50);
                            MatchGlobals.enemyBendCount = 60;
                            MatchGlobals.enemyBendDir = 1;
                        }
                        else {
                            MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 - PASS_INTENSITY, 50);
                            MatchGlobals.enemyBendCount = 60;
                            MatchGlobals.enemyBendDir = 1;
                        }
                    }
                    else if (MatchGlobals.currentEnemyPlayer.x + 9 > 202 && MatchGlobals.currentEnemyPlayer.x + 9 < 741 && MatchGlobals.currentEnemyPlayer.y + 10 < 259 && MatchGlobals.playingShootingNorth == false) {
                        MatchGlobals.ballKickPower = 60;

                        if (MatchGlobals.RND(1, 10) <= 5) {
                            MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 + PASS_INTENSITY, 50);
                            MatchGlobals.enemyBendCount = 60;
                            MatchGlobals.enemyBendDir = -1;
                        }
                        else {
                            MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 - PASS_INTENSITY, 50);
                            MatchGlobals.enemyBendCount = 60;
                            MatchGlobals.enemyBendDir = 1;
                        }
                    }
                    else {
                        // Outside every shooting zone the countdown ends in a pass. Here only the
                        // direction is chosen.
                        findEnemyToPassTo();
                    }

                    // The kick may become a lob: a 50% check in the y band far from the enemy's
                    // target goal, or a 20% check in the middle band, y + 15 from 348 to 826.
                    // Neither band overlaps a shooting zone. A carrier at y + 10 > 917 has y + 15
                    // > 922, for example, so shots are never turned into lobs.
                    if ((MatchGlobals.playingShootingNorth == true && MatchGlobals.currentEnemyPlayer.y + 15 < 286) || (MatchGlobals.playingShootingNorth == false && MatchGlobals.currentEnemyPlayer.y + 15 > 886)) {
                        if (MatchGlobals.RND(1, 100) < 50) {
                            MatchGlobals.ballKickPower = 10;
                            MatchGlobals.playerSwerveCount = 120;
                            MatchGlobals.playerSwerveAmount = 0;
                            MatchGlobals.force = 0;
                            MatchGlobals.forceAngle = 0;
                            MatchGlobals.lobOn = true;
                        }
                    }
                    else if (MatchGlobals.currentEnemyPlayer.y + 15 > 348 && MatchGlobals.currentEnemyPlayer.y + 15 < 826) {
                        if (MatchGlobals.RND(1, 100) < 20) {
                            MatchGlobals.ballKickPower = 10;
                            MatchGlobals.playerSwerveCount = 120;
                            MatchGlobals.playerSwerveAmount = 0;
                            MatchGlobals.force = 0;
                            MatchGlobals.forceAngle = 0;
                            MatchGlobals.lobOn = true;
                        }
                    }


                    // kickBall runs with whatever direction, power and lob settings the branches
                    // above left.
                    kickBall();

                }
            }

            // A carried ball is drawn relative to the enemy. It starts at (x + 4, y + 6), moves 4
            // units to the side (heading + 90) and 14 units ahead. At heading 180 this gives x - 4
            // then y + 14, so the ball ends up at (x, y + 20).
            if (MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer) {
                MatchGlobals.ball.x = MatchGlobals.currentEnemyPlayer.x + 9 - 5;
                MatchGlobals.ball.y = MatchGlobals.currentEnemyPlayer.y + 11 - 5;

                MatchGlobals.ball.x += (float)Math.Sin((MatchGlobals.enemyPlayerDir + 90) * MatchGlobals.DEG) * 4;
                MatchGlobals.ball.y -= (float)Math.Cos((MatchGlobals.enemyPlayerDir + 90) * MatchGlobals.DEG) * 4;

                MatchGlobals.ball.x += (float)Math.Sin((MatchGlobals.enemyPlayerDir) * MatchGlobals.DEG) * 14;
                MatchGlobals.ball.y -= (float)Math.Cos((MatchGlobals.enemyPlayerDir) * MatchGlobals.DEG) * 14;
            }
            // A carried ball on the ground gets height power 1 each tick.
            if (MatchGlobals.ballHeight == 0 && MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer) {
                MatchGlobals.ballHeightPower = 1;
            }

            // While playerForce is above 0, the carried ball is nudged up to 2 units forward or
            // back along the heading, following sin(dribbleWobble). dribbleWobble is in degrees
            // and grows by speed / 5 per tick. At speed 1.3 it grows by 0.26° per tick.
            if (MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer && MatchGlobals.playerForce > 0) {

                MatchGlobals.ball.x += (float)Math.Sin((MatchGlobals.enemyPlayerDir) * MatchGlobals.DEG) * ((float)Math.Sin((MatchGlobals.dribbleWobble) * MatchGlobals.DEG) * 2);
                MatchGlobals.ball.y -= (float)Math.Cos((MatchGlobals.enemyPlayerDir) * MatchGlobals.DEG) * ((float)Math.Sin((MatchGlobals.dribbleWobble) * MatchGlobals.DEG) * 2);

                MatchGlobals.dribbleWobble += (float)(speed / 5);
            }

            // The table is refilled every tick as a ping-pong sequence 1..6..2, so stepping
            // through indices 0..9 runs the stride forward and back.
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

            // The sprite angle is the heading minus 180, which the sliding-foul check at the start
            // of the method relies on.
            MatchGlobals.currentEnemyPlayer.angle = MatchGlobals.enemyPlayerDir - 180;
            MatchGlobals.currentEnemyPlayer.m_pTexture = MatchGlobals.enemyFrames[MatchGlobals.enemyAnimFrame[MatchGlobals.enemyCurrentFrame]].m_pTexture;

            // The animation frame advances once every three ticks and wraps after index 9, so a
            // full stride cycle takes 30 ticks.
            MatchGlobals.animEnemyDelay++;
            if (MatchGlobals.animEnemyDelay > 2) {
                MatchGlobals.animEnemyDelay = 0;

                MatchGlobals.enemyCurrentFrame++;

                if (MatchGlobals.enemyCurrentFrame > 9)
                    MatchGlobals.enemyCurrentFrame = 0;
            }

        }




        /// <summary>
        /// Picks which away-team sprite each gamepad controls and sets currentEnemyPlayer. When no
        /// playing pad is on the away team, it passes the work to the AI version. The pad's current
        /// player stays in control while it has the ball. Otherwise the pad gets the nearest sprite
        /// ahead of the ball that neither is barred nor belongs to another pad. currentEnemyPlayer
        /// then becomes whichever playing away pad's sprite is nearest the ball.
        /// </summary>
        public static void findCurrentEnemyPlayerInfront(int padNum) {
            // found is a shared MatchGlobals flag. Here it first records whether any away pad is
            // playing, and it is then reused in the loop as a per-candidate flag.
            MatchGlobals.found = false;
            for (int i = 0; i < 4; i++) {
                if (MatchGlobals.pads[i].isPlaying && !MatchGlobals.pads[i].isHomeTeam)
                    MatchGlobals.found = true;
            }

            if (MatchGlobals.found == false) {
                findCurrentEnemyPlayerInfrontAI();
                return;
            }


            if (MatchGlobals.ballAttachedTo == MatchGlobals.pads[padNum].currentPlayer && MatchGlobals.ballAttachedTo != null) {
                MatchGlobals.currentEnemyPlayer = MatchGlobals.pads[padNum].currentPlayer;
                return;
            }

            float bestDistance = 20000;
            MatchGlobals.foundOne = false;

            float d;

            if (MatchGlobals.playingShootingNorth == true) {
                for (int i = 0; i < 10; i++) {


                    d = MatchGlobals.getDistance2(MatchGlobals.enemyTeam[i].sprite.x + 9, MatchGlobals.enemyTeam[i].sprite.y + 10, MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4);
                    // With playingShootingNorth true a candidate must be more than 33 units above
                    // the ball (sprite.y + 37 < ball.y + 4). Candidates come only from enemyTeam
                    // indices 0 to 9, measured from (x + 9, y + 10) to the ball point (x + 4, y +
                    // 4).
                    if (d < bestDistance && MatchGlobals.enemyTeam[i].sprite.y + 37 < MatchGlobals.ball.y + 4) {
                        // A sprite barred after losing a tackle can still be chosen once
                        // tacklingImmune has run down to 0 or below.
                        if (MatchGlobals.tacklingBarredEnemy != MatchGlobals.enemyTeam[i].sprite || MatchGlobals.tacklingImmune <= 0) {

                            MatchGlobals.found = true;

                            // A sprite already held by another playing pad is rejected, so two
                            // pads cannot control the same sprite.
                            for (int z = 0; z < 4; z++) {
                                if (padNum != z && MatchGlobals.pads[z].isPlaying && MatchGlobals.pads[z].currentPlayer == MatchGlobals.enemyTeam[i].sprite)
                                    MatchGlobals.found = false;
                            }

                            if (MatchGlobals.found == true) {
                                // The pad is reassigned each time a nearer candidate passes, so
                                // after the loop it holds the nearest one.
                                MatchGlobals.pads[padNum].currentPlayer = MatchGlobals.enemyTeam[i].sprite;

                                bestDistance = d;

                                MatchGlobals.foundOne = true;
                            }
                        }
                    }
                }
            }
            else {
                for (int i = 0; i < 10; i++) {


                    d = MatchGlobals.getDistance2(MatchGlobals.enemyTeam[i].sprite.x + 9, MatchGlobals.enemyTeam[i].sprite.y + 10, MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4);
                    // The other direction needs the sprite more than 14 units below the ball
                    // (sprite.y - 10 > ball.y + 4).
                    if (d < bestDistance && MatchGlobals.enemyTeam[i].sprite.y - 10 > MatchGlobals.ball.y + 4) {
                        if (MatchGlobals.tacklingBarredEnemy != MatchGlobals.enemyTeam[i].sprite || MatchGlobals.tacklingImmune <= 0) {
                            MatchGlobals.found = true;

                            for (int z = 0; z < 4; z++) {
                                if (padNum != z && MatchGlobals.pads[z].isPlaying && MatchGlobals.pads[z].currentPlayer == MatchGlobals.enemyTeam[i].sprite)
                                    MatchGlobals.found = false;
                            }

                            if (MatchGlobals.found == true) {
                                MatchGlobals.pads[padNum].currentPlayer = MatchGlobals.enemyTeam[i].sprite;
                                bestDistance = d;
                                MatchGlobals.foundOne = true;
                            }
                        }
                    }
                }
            }

            // If no sprite ahead qualified, findCurrentEnemyPlayer chooses the pad's player
            // instead.
            if (MatchGlobals.foundOne == false)
                findCurrentEnemyPlayer(padNum);

            bestDistance = 20000;

            // This pass may set currentEnemyPlayer to another pad's sprite, not the one just
            // chosen. It records which pad that is in currentEnemyPlayerPadNumber.
            for (int i = 0; i < 4; i++) {
                if (MatchGlobals.pads[i].isPlaying && !MatchGlobals.pads[i].isHomeTeam && MatchGlobals.pads[i].currentPlayer != null) {
                    d = MatchGlobals.getDistance2(MatchGlobals.pads[i].currentPlayer.x + 9, MatchGlobals.pads[i].currentPlayer.y + 10, MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4);
                    if (d < bestDistance) {
                        bestDistance = d;
                        MatchGlobals.currentEnemyPlayer = MatchGlobals.pads[i].currentPlayer;
                        MatchGlobals.currentEnemyPlayerPadNumber = i;
                    }
                }
            }


            return;
        }

        /// <summary>
        /// Sets currentEnemyPlayer to the nearest enemy ahead of the ball, using the same ahead and
        /// barred rules as the gamepad version. If no sprite qualifies, currentEnemyPlayer is left
        /// unchanged.
        /// </summary>
        public static void findCurrentEnemyPlayerInfrontAI() {
            float bestDistance = 20000;

            float d;

            if (MatchGlobals.playingShootingNorth == true) {
                for (int i = 0; i < 10; i++) {
                    d = MatchGlobals.getDistance2(MatchGlobals.enemyTeam[i].sprite.x + 9, MatchGlobals.enemyTeam[i].sprite.y + 10, MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4);
                    if (d < bestDistance && MatchGlobals.enemyTeam[i].sprite.y + 37 < MatchGlobals.ball.y + 4) {
                        if (MatchGlobals.tacklingBarredEnemy != MatchGlobals.enemyTeam[i].sprite || MatchGlobals.tacklingImmune <= 0) {
                            MatchGlobals.currentEnemyPlayer = MatchGlobals.enemyTeam[i].sprite;
                            bestDistance = d;
                        }
                    }
                }
            }
            else {
                for (int i = 0; i < 10; i++) {
                    d = MatchGlobals.getDistance2(MatchGlobals.enemyTeam[i].sprite.x + 9, MatchGlobals.enemyTeam[i].sprite.y + 10, MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4);
                    if (d < bestDistance && MatchGlobals.enemyTeam[i].sprite.y - 10 > MatchGlobals.ball.y + 4) {
                        if (MatchGlobals.tacklingBarredEnemy != MatchGlobals.enemyTeam[i].sprite || MatchGlobals.tacklingImmune <= 0) {
                            MatchGlobals.currentEnemyPlayer = MatchGlobals.enemyTeam[i].sprite;
                            bestDistance = d;
                        }
                    }
                }
            }
        }



        /// <summary>
        /// This is the home-team mirror of findCurrentEnemyPlayerInfront. It sets currentPlayer and
        /// currentPlayerPadNumber from the home pads and falls back to findCurrentPlayer.
        /// </summary>
        public static void findCurrentPlayerInfront(int padNum) {
            MatchGlobals.found = false;
            for (int i = 0; i < 4; i++) {
                if (MatchGlobals.pads[i].isPlaying && MatchGlobals.pads[i].isHomeTeam)
                    MatchGlobals.found = true;
            }

            if (MatchGlobals.found == false) {
                findCurrentPlayerInfrontAI();
                return;
            }


            if (MatchGlobals.ballAttachedTo == MatchGlobals.pads[padNum].currentPlayer && MatchGlobals.ballAttachedTo != null) {
                MatchGlobals.currentPlayer = MatchGlobals.pads[padNum].currentPlayer;
                return;
            }

            float bestDistance = 20000;
            MatchGlobals.foundOne = false;

            float d;

            // The meaning of ahead is swapped for the home side. Here playingShootingNorth false
            // uses the "more than 33 units above the ball" test.
            if (MatchGlobals.playingShootingNorth == false) {
                for (int i = 0; i < 10; i++) {


                    d = MatchGlobals.getDistance2(MatchGlobals.playerTeam[i].sprite.x + 9, MatchGlobals.playerTeam[i].sprite.y + 10, MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4);
                    if (d < bestDistance && MatchGlobals.playerTeam[i].sprite.y + 37 < MatchGlobals.ball.y + 4) {
                        // This uses tacklingBarredPlayer, the sprite that lost the ball in
                        // updateEnemyPlayerAI's tackle or stuck pickup.
                        if (MatchGlobals.tacklingBarredPlayer != MatchGlobals.playerTeam[i].sprite || MatchGlobals.tacklingImmune <= 0) {

                            MatchGlobals.found = true;

                            for (int z = 0; z < 4; z++) {
                                if (padNum != z && MatchGlobals.pads[z].isPlaying && MatchGlobals.pads[z].currentPlayer == MatchGlobals.playerTeam[i].sprite)
                                    MatchGlobals.found = false;
                            }

                            if (MatchGlobals.found == true) {
                                MatchGlobals.pads[padNum].currentPlayer = MatchGlobals.playerTeam[i].sprite;

                                bestDistance = d;

                                MatchGlobals.foundOne = true;
                            }
                        }
                    }
                }
            }
            else {
                for (int i = 0; i < 10; i++) {


                    d = MatchGlobals.getDistance2(MatchGlobals.playerTeam[i].sprite.x + 9, MatchGlobals.playerTeam[i].sprite.y + 10, MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4);
                    if (d < bestDistance && MatchGlobals.playerTeam[i].sprite.y - 10 > MatchGlobals.ball.y + 4) {
                        if (MatchGlobals.tacklingBarredPlayer != MatchGlobals.playerTeam[i].sprite || MatchGlobals.tacklingImmune <= 0) {
                            MatchGlobals.found = true;

                            for (int z = 0; z < 4; z++) {
                                if (padNum != z && MatchGlobals.pads[z].isPlaying && MatchGlobals.pads[z].currentPlayer == MatchGlobals.playerTeam[i].sprite)
                                    MatchGlobals.found = false;
                            }

                            if (MatchGlobals.found == true) {
                                MatchGlobals.pads[padNum].currentPlayer = MatchGlobals.playerTeam[i].sprite;
                                bestDistance = d;
                                MatchGlobals.foundOne = true;
                            }
                        }
                    }
                }
            }

            // If no home sprite ahead qualified, findCurrentPlayer chooses the pad's player
            // instead.
            if (MatchGlobals.foundOne == false)
                findCurrentPlayer(padNum);

            bestDistance = 20000;

            // Only playing home pads with a current player are compared. The one nearest the ball
            // becomes currentPlayer.
            for (int i = 0; i < 4; i++) {
                if (MatchGlobals.pads[i].isPlaying && MatchGlobals.pads[i].isHomeTeam && MatchGlobals.pads[i].currentPlayer != null) {
                    d = MatchGlobals.getDistance2(MatchGlobals.pads[i].currentPlayer.x + 9, MatchGlobals.pads[i].currentPlayer.y + 10, MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4);
                    if (d < bestDistance) {
                        bestDistance = d;
                        MatchGlobals.currentPlayer = MatchGlobals.pads[i].currentPlayer;
                        MatchGlobals.currentPlayerPadNumber = i;
                    }
                }
            }


            return;
        }

        /// <summary>
        /// Sets currentPlayer to the nearest home sprite ahead of the ball. It is called when no
        /// home pad is playing, and it leaves currentPlayer unchanged if none qualifies.
        /// </summary>
        public static void findCurrentPlayerInfrontAI() {
            float bestDistance = 20000;

            float d;

            if (MatchGlobals.playingShootingNorth == false) {
                for (int i = 0; i < 10; i++) {
                    d = MatchGlobals.getDistance2(MatchGlobals.playerTeam[i].sprite.x + 9, MatchGlobals.playerTeam[i].sprite.y + 10, MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4);
                    if (d < bestDistance && MatchGlobals.playerTeam[i].sprite.y + 37 < MatchGlobals.ball.y + 4) {
                        if (MatchGlobals.tacklingBarredPlayer != MatchGlobals.playerTeam[i].sprite || MatchGlobals.tacklingImmune <= 0) {
                            MatchGlobals.currentPlayer = MatchGlobals.playerTeam[i].sprite;
                            bestDistance = d;
                        }
                    }
                }
            }
            else {
                for (int i = 0; i < 10; i++) {
                    d = MatchGlobals.getDistance2(MatchGlobals.playerTeam[i].sprite.x + 9, MatchGlobals.playerTeam[i].sprite.y + 10, MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4);
                    if (d < bestDistance && MatchGlobals.playerTeam[i].sprite.y - 10 > MatchGlobals.ball.y + 4) {
                        if (MatchGlobals.tacklingBarredPlayer != MatchGlobals.playerTeam[i].sprite || MatchGlobals.tacklingImmune <= 0) {
                            MatchGlobals.currentPlayer = MatchGlobals.playerTeam[i].sprite;
                            bestDistance = d;
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Aims a pass at the teammate nearest the ball, excluding the carrier. It first tries only
        /// teammates further toward the enemy's target goal, then any teammate. It sets
        /// ballKickDirection at the chosen sprite's point (x + 10, y + 10) and records that sprite
        /// in prePickedEnemy. Kick power is not set here.
        /// </summary>
        public static void findEnemyToPassTo() {
            bool found = false;
            float bestDistance = 20000;

            float d;

            if (MatchGlobals.playingShootingNorth == true) {
                for (int i = 0; i < 10; i++) {

                    if (MatchGlobals.enemyTeam[i].sprite != MatchGlobals.currentEnemyPlayer) {
                        d = MatchGlobals.getDistance2(MatchGlobals.enemyTeam[i].sprite.x + 9, MatchGlobals.enemyTeam[i].sprite.y + 10, MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4);
                        // With playingShootingNorth true, a forward teammate is any sprite whose y
                        // is greater than ball.y + 4, so the pass goes toward larger y, like the
                        // enemy's dribble.
                        if (d < bestDistance && MatchGlobals.enemyTeam[i].sprite.y > MatchGlobals.ball.y + 4) {
                            found = true;
                            MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, MatchGlobals.enemyTeam[i].sprite.x + 10, MatchGlobals.enemyTeam[i].sprite.y + 10);

                            bestDistance = d;

                            MatchGlobals.prePickedEnemy = MatchGlobals.enemyTeam[i].sprite;
                        }
                    }
                }
            }
            else {
                for (int i = 0; i < 10; i++) {


                    if (MatchGlobals.enemyTeam[i].sprite != MatchGlobals.currentEnemyPlayer) {
                        d = MatchGlobals.getDistance2(MatchGlobals.enemyTeam[i].sprite.x + 9, MatchGlobals.enemyTeam[i].sprite.y + 10, MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4);
                        if (d < bestDistance && MatchGlobals.enemyTeam[i].sprite.y < MatchGlobals.ball.y + 4) {
                            found = true;
                            MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, MatchGlobals.enemyTeam[i].sprite.x + 10, MatchGlobals.enemyTeam[i].sprite.y + 10);

                            bestDistance = d;

                            MatchGlobals.prePickedEnemy = MatchGlobals.enemyTeam[i].sprite;
                        }
                    }
                }
            }

            // If nobody is forward, the nearest teammate in any direction is used. Teammates 20000
            // or more from the ball are never chosen, and in that case the existing direction
            // stays.
            if (found == false) {
                bestDistance = 20000;

                for (int i = 0; i < 10; i++) {
                    if (MatchGlobals.enemyTeam[i].sprite != MatchGlobals.currentEnemyPlayer) {
                        d = MatchGlobals.getDistance2(MatchGlobals.enemyTeam[i].sprite.x + 9, MatchGlobals.enemyTeam[i].sprite.y + 10, MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4);
                        if (d < bestDistance) {
                            found = true;
                            MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, MatchGlobals.enemyTeam[i].sprite.x + 10, MatchGlobals.enemyTeam[i].sprite.y + 10);

                            bestDistance = d;

                            MatchGlobals.prePickedEnemy = MatchGlobals.enemyTeam[i].sprite;
                        }
                    }
                }
            }
        }



    }
}
