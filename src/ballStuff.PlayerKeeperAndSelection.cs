/*
 * Runs the human side's goalkeeper once per frame and picks which outfield sprite each controller
 * steers. updatePlayerKeeper moves between three states kept in MatchGlobals: holding the ball,
 * with playerKeeperGotCount counting down to a kick; a freeze after the kick, counted by
 * playerGoalKickDelay; and open play, where the keeper tracks the ball or dives once playerSaveOn
 * is set. The selection methods score team sprites by distance to the ball and keep controllers
 * from sharing a sprite, falling back to the AI pickers when no controller plays that side.
 * findCurrentPlayerAfterKick runs the ball forward to its stopping point, picks players for both
 * sides there, then puts the ball back. loadTactics fills the tacs table from a content file.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using sprite;



namespace Goals
{
    public static partial class ballStuff
    {
        /// <summary>
        /// Called once per frame. In a Bluetooth game the hold countdown is lowered at the top
        /// instead of in the hold branch, so it still drops by one per call in both modes. The
        /// early returns below skip all keeper logic on this device in the two role combinations
        /// they test.
        /// </summary>
        public static void updatePlayerKeeper()
        {
            if (MatchGlobals.blueToothGameOn)
            {
                if (MatchGlobals.playerKeeperGotCount > 0)
                {
                    MatchGlobals.playerKeeperGotCount--;

                    // A held ball that has slowed below 2 and is more than 60 away from the keeper
                    // no longer counts as held. The countdown drops to 0, so the hold branch below
                    // is skipped.
                    if ((MatchGlobals.ballKickPower < 2f) && (MatchGlobals.getDistance2(MatchGlobals.playerKeeper.x, MatchGlobals.playerKeeper.y, MatchGlobals.ball.x, MatchGlobals.ball.y) > 60))
                    {
                        MatchGlobals.playerKeeperGotCount = 0;
                    }
                }

                // While the lockout counter is positive, nothing below runs; this method never
                // changes the counter.
                if (MatchGlobals.blueToothKeepersLockedOut > 0)
                {
                    return;
                }
                else
                {
                    // The keeper runs locally only when this device's role matches
                    // serverControlsKeepers: server with true, or client with false. In the two
                    // mismatched cases the method returns after setting which side sends ball data
                    // while the other keeper holds the ball.
                    if (MatchGlobals.isServer && !MatchGlobals.serverControlsKeepers)
                    {
                        if (MatchGlobals.enemyKeeperGotCount > 0)
                        {
                            MatchGlobals.blueToothEnemySendsBallData = true;
                        }

                        return;
                    }
                    else if (!MatchGlobals.isServer && MatchGlobals.serverControlsKeepers)
                    {

                        if (MatchGlobals.enemyKeeperGotCount > 0)
                        {
                            MatchGlobals.blueToothEnemySendsBallData = false;
                        }

                        return;
                    }

                }
            }


            // An attached ball ends any dive in progress.
            if (MatchGlobals.ballAttachedTo != null)
            {
                MatchGlobals.playerSaveOn = false;
            }
            // 1088 is the largest y the keeper may take; the retreat step below applies the same
            // clamp.
            if (MatchGlobals.playerKeeper.y > 1088f)
            {
                MatchGlobals.playerKeeper.y = 1088f;
            }
            // Cleared every frame. Only the tracking and retreat branches set it again, and only
            // then does the standing frame cycle further down advance.
            MatchGlobals.playerKeeperAnimate = false;
            // Holding state: the ball is hidden and the countdown decides when the drop kick
            // happens. This branch always returns, so the texture assignment at the end of the
            // method does not run while the keeper holds the ball.
            if (MatchGlobals.playerKeeperGotCount > 0)
            {
                if (MatchGlobals.blueToothGameOn)
                {
                    // In a Bluetooth game the attacking side is re-read from
                    // rememberItWasThePlayer on every call during the hold.
                    MatchGlobals.playerIsAttacking = MatchGlobals.rememberItWasThePlayer;
                }
                MatchGlobals.dontDrawBall = true;
                // Starts the reset-all-players timer once per hold: 120, or 240 after a penalty. A
                // timer that is already running is left alone.
                if (MatchGlobals.resetAllPlayersCount <= 0)
                {
                    MatchGlobals.resetAllPlayersCount = 120;
                    if (MatchGlobals.justTakenPenalty)
                    {
                        MatchGlobals.resetAllPlayersCount = 240;
                    }
                }
                // The keeper shows frame 9 with no tilt while holding; release switches it to
                // frame 0.
                MatchGlobals.playerKeeper.m_pTexture = MatchGlobals.keeperFrames[9].m_pTexture;
                MatchGlobals.playerKeeper.keeperAngle = 0f;
                if (!MatchGlobals.blueToothGameOn)
                {
                    MatchGlobals.playerKeeperGotCount--;
                }

                // When shooting direction and attacking side match as tested here, an ordinary
                // save is shortened. A countdown above 60 is cut to 60, so the kick test just
                // below fires on this same call. Goal kicks, penalties and hits by the other team
                // keep the full wait.
                if (MatchGlobals.playingShootingNorth && MatchGlobals.playerIsAttacking ||
                    !MatchGlobals.playingShootingNorth && !MatchGlobals.playerIsAttacking)
                {
                    if (!MatchGlobals.hitOtherTeam && MatchGlobals.playerKeeperGotCount > 60 && !MatchGlobals.normalGoalKick && !MatchGlobals.justTakenPenalty)
                    {
                        MatchGlobals.playerKeeperGotCount = 60;
                    }
                }
                // Kick moment: without a penalty, when the countdown is exactly 60; after a
                // penalty, only when it runs out. Example without penalty: a save sets 120 and one
                // is taken off per call, so the kick comes 60 calls later. The remaining 60 are
                // never used because release sets the count to 0.
                if ((MatchGlobals.playerKeeperGotCount == 60 && !MatchGlobals.justTakenPenalty) ||
                    (MatchGlobals.playerKeeperGotCount <= 0 && MatchGlobals.justTakenPenalty))
                {
                    MatchGlobals.playerSwerveCount = 0;
                    MatchGlobals.playerSwerveAmount = 0f;
                    // A direction of 0 is straight toward smaller y, given the +sin on x and -cos
                    // on y stepping used in findCurrentPlayerAfterKick.
                    MatchGlobals.ballKickDirection = 0f;
                    MatchGlobals.forceBallKickDirection = true;
                    if (!MatchGlobals.blueToothGameOn)
                    {
                        if (MatchGlobals.playingShootingNorth && MatchGlobals.playerIsAttacking ||
                            !MatchGlobals.playingShootingNorth && !MatchGlobals.playerIsAttacking)
                        {
                            // Outside Bluetooth, in that same side case, an ordinary release gets
                            // its direction from RND(-45, 45) instead of straight 0.
                            // resetAllPlayersCount is also set back to 0, cancelling the timer
                            // started at the top of the hold.
                            if (!MatchGlobals.hitOtherTeam && !MatchGlobals.normalGoalKick)
                            {
                                MatchGlobals.ballKickDirection = MatchGlobals.RND(-45, 45);
                                MatchGlobals.resetAllPlayersCount = 0;
                            }
                        }
                    }
                    // Every release uses power 250 and clears normalGoalKick, so the next hold is
                    // treated as an ordinary save.
                    MatchGlobals.ballKickPower = 250f;
                    MatchGlobals.normalGoalKick = false;
                    MatchGlobals.playerKeeper.m_pTexture = MatchGlobals.keeperFrames[0].m_pTexture;


                    // A Bluetooth client that releases flags a goal drop kick and switches on
                    // sending ball data.
                    if (MatchGlobals.blueToothGameOn && !MatchGlobals.isServer)
                    {
                        MatchGlobals.blueToothGoalDropKick = true;
                        MatchGlobals.blueToothEnemySendsBallData = true;
                    }

                    // Release order: the kick fields are set first, then kickBall runs. After it,
                    // the ball is detached, its height power set to 30, the countdown cleared, and
                    // a 120-call freeze started that the else branch counts down.
                    ballStuff.kickBall();
                    MatchGlobals.ballAttachedTo = null;
                    MatchGlobals.hitOtherTeamImmune = true;
                    MatchGlobals.ballHeightPower = 30f;
                    MatchGlobals.playerKeeperGotCount = 0;
                    MatchGlobals.playerGoalKickDelay = 120;
                    MatchGlobals.ballGridX = -1;
                    MatchGlobals.ballGridY = -1;
                }
                return;
            }
            else
            {
                // Freeze after a kick: the keeper does nothing for playerGoalKickDelay calls. On
                // the last one its y is rounded up to a whole number.
                if (MatchGlobals.playerGoalKickDelay > 0)
                {
                    MatchGlobals.playerGoalKickDelay--;
                    if (MatchGlobals.playerGoalKickDelay == 0)
                    {
                        MatchGlobals.playerKeeper.y = (float)Math.Ceiling(MatchGlobals.playerKeeper.y);
                    }
                    return;
                }


                // A ball moving slower than 1 cannot keep a dive going.
                if (MatchGlobals.ballKickPower < 1f)
                {
                    MatchGlobals.playerSaveOn = false;
                }
                if (!MatchGlobals.playerSaveOn)
                {
                    // Pick-up of a dead ball. It must sit below the keeper (larger y) but under y
                    // 1122, be loose and fully stopped, with play running and no goal pending, and
                    // its offset point must be within 32 of the keeper's. The keeper then holds it
                    // for 120 calls, or 180 after a penalty.
                    if (MatchGlobals.ball.y > MatchGlobals.playerKeeper.y &&
                        MatchGlobals.scoredDelay == 0 && MatchGlobals.ball.y < 1122 &&
                        MatchGlobals.gameMode == MatchGlobals.MODE_GAMEPLAY && MatchGlobals.ballAttachedTo == null &&
                        MatchGlobals.ballKickPower == 0f &&
                        MatchGlobals.getDistance2(MatchGlobals.ball.x + 5f, MatchGlobals.ball.y + 5f, MatchGlobals.playerKeeper.x + 4f, MatchGlobals.playerKeeper.y + 10f) < 32f)
                    {
                        // The ball is placed at keeper x + 4, y - 5, and hidden while held.
                        MatchGlobals.ball.x = MatchGlobals.playerKeeper.x + 4f;
                        MatchGlobals.ball.y = MatchGlobals.playerKeeper.y - 5f;

                        MatchGlobals.ballAttachedTo = null;
                        // 360 - d - 180 equals 180 - d, which keeps the sine (x motion) and flips
                        // the cosine (y motion), mirroring the ball off a horizontal line.
                        // Example: 170 becomes 10, so a ball moving toward larger y turns back
                        // toward smaller y and keeps its sideways drift.
                        MatchGlobals.ballKickDirection = 360f - MatchGlobals.ballKickDirection - 180f;
                        // Keeps ten percent of the speed; on this path the speed is already 0, as
                        // the test above requires.
                        MatchGlobals.ballKickPower = MatchGlobals.ballKickPower * 0.1f;
                        MatchGlobals.ball.y = MatchGlobals.playerKeeper.y - 5f;
                        MatchGlobals.ballHeight = 0f;
                        MatchGlobals.ballHeightPower = 0f;
                        MatchGlobals.playerKeeperGotCount = 120;
                        if (MatchGlobals.justTakenPenalty)
                        {
                            MatchGlobals.playerKeeperGotCount = 180;
                        }
                        MatchGlobals.enemyBendCount = 0;
                        MatchGlobals.dontDrawBall = true;
                        MatchGlobals.enemySaveOn = false;

                    }
                    // Tracking runs only in gameplay mode, and only when a player is selected or
                    // the ball is nearly stopped.
                    if ((MatchGlobals.currentPlayer != null || MatchGlobals.ballKickPower < 1f) && MatchGlobals.gameMode == MatchGlobals.MODE_GAMEPLAY)
                    {
                        // Ball inside the box area: the keeper steps along the faceAngle line
                        // between ball and keeper, scaled by gamePlayeSpeedMulti. The step is half
                        // size when shooting north outside two-players-on-one-phone and Bluetooth
                        // games, full size otherwise.
                        if (MatchGlobals.ball.x + 4f > 326f && MatchGlobals.ball.x + 4f < 624f && MatchGlobals.ball.y > 1018f && MatchGlobals.ball.y < 1120f)
                        {
                            MatchGlobals.playerKeeperAnimate = true;
                            // faceAngle results are in degrees; DEG is pi/180, which
                            // converts them to radians.
                            float angle = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5f, MatchGlobals.ball.y + 5f, MatchGlobals.playerKeeper.x + 4f, MatchGlobals.playerKeeper.y + 9f);
                            if (MatchGlobals.playingShootingNorth && !MatchGlobals.twoPlayersSamePhone && !MatchGlobals.blueToothGameOn)
                            {
                                MatchGlobals.playerKeeper.x -= (float)(Math.Sin(angle * MatchGlobals.DEG) * (0.5 * MatchGlobals.gamePlayeSpeedMulti));
                                MatchGlobals.playerKeeper.y += (float)(Math.Cos(angle * MatchGlobals.DEG) * (0.5 * MatchGlobals.gamePlayeSpeedMulti));
                            }
                            else
                            {
                                MatchGlobals.playerKeeper.x -= (float)(Math.Sin(angle * MatchGlobals.DEG) * (1.0 * MatchGlobals.gamePlayeSpeedMulti));
                                MatchGlobals.playerKeeper.y += (float)(Math.Cos(angle * MatchGlobals.DEG) * (1.0 * MatchGlobals.gamePlayeSpeedMulti));
                            }
                            // A catch while tracking needs the offset points within 12. Unlike the
                            // dead-ball pick-up, the ball is placed at keeper y + 5, and the hold
                            // is 180 calls whether or not a penalty was just taken.
                            if (MatchGlobals.getDistance2(MatchGlobals.ball.x + 5f, MatchGlobals.ball.y + 5f, MatchGlobals.playerKeeper.x + 4f, MatchGlobals.playerKeeper.y + 10f) < 12f && MatchGlobals.scoredDelay == 0)
                            {
                                MatchGlobals.ballAttachedTo = null;
                                MatchGlobals.ballKickDirection = 360f - MatchGlobals.ballKickDirection - 180f;
                                MatchGlobals.ballKickPower = MatchGlobals.ballKickPower * 0.1f;
                                MatchGlobals.ball.y = MatchGlobals.playerKeeper.y + 5f;
                                MatchGlobals.ballHeight = 0f;
                                MatchGlobals.ballHeightPower = 0f;
                                MatchGlobals.playerKeeperGotCount = 180;
                                if (MatchGlobals.justTakenPenalty)
                                {
                                    MatchGlobals.playerKeeperGotCount = 180;
                                }
                                MatchGlobals.enemyBendCount = 0;
                                MatchGlobals.dontDrawBall = true;
                                MatchGlobals.playerSaveOn = false;
                            }
                        }
                        else if (MatchGlobals.playerKeeper.y > 986f)
                        {
                            // Ball outside the box: a keeper below y 986 steps 1 toward larger y,
                            // up to 1088, while x is pulled by 1 toward the 426 to 507 band.
                            MatchGlobals.playerKeeperAnimate = true;
                            MatchGlobals.playerKeeper.y += 1f;
                            if (MatchGlobals.playerKeeper.y > 1088f)
                            {
                                MatchGlobals.playerKeeper.y = 1088f;
                            }
                            if (MatchGlobals.playerKeeper.x < 426f)
                            {
                                MatchGlobals.playerKeeper.x += 1f;
                            }
                            else if (MatchGlobals.playerKeeper.x > 507f)
                            {
                                MatchGlobals.playerKeeper.x -= 1f;
                            }
                        }
                    }
                    else if (MatchGlobals.playerKeeper.y < 986f)
                    {
                        // With no selected player and a moving ball, or outside gameplay, a keeper
                        // above y 986 steps 1 toward smaller y. The same x pull toward the 426 to
                        // 507 band applies.
                        MatchGlobals.playerKeeperAnimate = true;
                        MatchGlobals.playerKeeper.y -= 1f;
                        if (MatchGlobals.playerKeeper.y > 1088f)
                        {
                            MatchGlobals.playerKeeper.y = 1088f;
                        }
                        if (MatchGlobals.playerKeeper.x < 426f)
                        {
                            MatchGlobals.playerKeeper.x += 1f;
                        }
                        else if (MatchGlobals.playerKeeper.x > 507f)
                        {
                            MatchGlobals.playerKeeper.x -= 1f;
                        }
                    }
                    // Outside a dive the keeper stands upright with no jump.
                    MatchGlobals.playerKeeperJump = 0f;
                    MatchGlobals.playerKeeper.keeperAngle = 0f;
                    // Sideways shuffle: the keeper follows the ball's x by 0.5 per call, kept
                    // between 426 and 507. Math.Ceiling on both sides means positions that round
                    // up to the same whole number count as level, so the keeper stops instead of
                    // jittering.
                    if (Math.Ceiling(MatchGlobals.playerKeeper.x) > Math.Ceiling(MatchGlobals.ball.x) &&
                        Math.Ceiling(MatchGlobals.playerKeeper.x) > 426.0)
                    {
                        MatchGlobals.playerKeeper.x = MatchGlobals.playerKeeper.x - 0.5f;
                        // Walk frames alternate between 2 and 5. The delay must pass 10 and
                        // restarts at 2, so after the first change the frame flips every 9 calls.
                        // Any frame up to 4 goes to 5, and 5 (incremented to 6) goes back to 2.
                        MatchGlobals.playerFrameDelay++;
                        if (MatchGlobals.playerFrameDelay > 10)
                        {
                            MatchGlobals.playerFrameDelay = 2;
                            MatchGlobals.playerKeeperFrame++;
                            if (MatchGlobals.playerKeeperFrame > 5)
                            {
                                MatchGlobals.playerKeeperFrame = 2;
                            }
                            else
                            {
                                MatchGlobals.playerKeeperFrame = 5;
                            }
                        }
                    }
                    else if (Math.Ceiling(MatchGlobals.playerKeeper.x) < Math.Ceiling(MatchGlobals.ball.x) &&
                        Math.Ceiling(MatchGlobals.playerKeeper.x) < 507.0)
                    {
                        MatchGlobals.playerKeeper.x = MatchGlobals.playerKeeper.x + 0.5f;
                        MatchGlobals.playerFrameDelay++;
                        if (MatchGlobals.playerFrameDelay > 10)
                        {
                            MatchGlobals.playerFrameDelay = 2;
                            MatchGlobals.playerKeeperFrame++;
                            if (MatchGlobals.playerKeeperFrame > 5)
                            {
                                MatchGlobals.playerKeeperFrame = 2;
                            }
                            else
                            {
                                MatchGlobals.playerKeeperFrame = 5;
                            }
                        }
                    }
                    else
                    {
                        // Standing but animating: every 6 calls the step advances through 0 to 9
                        // and picks from playerAnimFrame. The table is refilled on each step so
                        // the frames climb from 1 to 6 and back down in a loop.
                        if (MatchGlobals.playerKeeperAnimate)
                        {
                            MatchGlobals.playerFrameDelay++;
                            if (MatchGlobals.playerFrameDelay > 5)
                            {
                                MatchGlobals.playerFrameDelay = 0;

                                MatchGlobals.playerKeeperAnimStep++;
                                if (MatchGlobals.playerKeeperAnimStep > 9)
                                {
                                    MatchGlobals.playerKeeperAnimStep = 0;
                                }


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


                                MatchGlobals.playerKeeperFrame = MatchGlobals.playerAnimFrame[MatchGlobals.playerKeeperAnimStep];
                            }
                        }
                        else
                        {
                            // No tracking or retreat this call, so the keeper shows the plain
                            // standing frame 0.
                            MatchGlobals.playerKeeperFrame = 0;
                        }
                    }
                    // keeperFrame is what the end of the method turns into the texture.
                    ballStuff.keeperFrame = MatchGlobals.playerKeeperFrame;
                    // Dive trigger: a loose, moving ball inside this area near the goal turns on
                    // playerSaveOn. The next call takes the dive branch with no side chosen yet.
                    if (MatchGlobals.ballAttachedTo == null && MatchGlobals.ballKickPower > 0f && MatchGlobals.ball.x > 369f && MatchGlobals.ball.x < 578f && MatchGlobals.ball.y > 1007f && MatchGlobals.ball.y < 1120f)
                    {
                        MatchGlobals.playerSaveOn = true;
                        MatchGlobals.keeperGoingDown = false;
                        MatchGlobals.keeperPickedDirection = 0;
                    }
                }
                else
                {
                    // Dive: frame 18 unless a side is chosen below. keeperPickedDirection is 0 for
                    // none, 1 toward smaller x and 2 toward larger x. Once a side is set, only
                    // that side can move the keeper, so it commits even if the ball crosses over.
                    ballStuff.keeperFrame = 18;
                    if (Math.Ceiling(MatchGlobals.playerKeeper.x) > Math.Ceiling(MatchGlobals.ball.x) &&
                        Math.Ceiling(MatchGlobals.playerKeeper.x) > 426.0)
                    {
                        if (MatchGlobals.keeperPickedDirection == 0 || MatchGlobals.keeperPickedDirection == 1)
                        {
                            // Dive speed is 2 per call when shooting north outside
                            // two-players-on-one-phone games. Otherwise it is
                            // keeperDifficultyAmount scaled by gamePlayeSpeedMulti.
                            if (MatchGlobals.playingShootingNorth && !MatchGlobals.twoPlayersSamePhone)
                            {
                                MatchGlobals.playerKeeper.x = MatchGlobals.playerKeeper.x - 2f;
                            }
                            else
                            {
                                MatchGlobals.playerKeeper.x = MatchGlobals.playerKeeper.x - MatchGlobals.keeperDifficultyAmount * MatchGlobals.gamePlayeSpeedMulti;
                            }
                            MatchGlobals.keeperPickedDirection = 1;
                        }
                    }
                    else if (Math.Ceiling(MatchGlobals.playerKeeper.x) < Math.Ceiling(MatchGlobals.ball.x) && Math.Ceiling(MatchGlobals.playerKeeper.x) < 507.0)
                    {
                        if (MatchGlobals.keeperPickedDirection == 0 || MatchGlobals.keeperPickedDirection == 2)
                        {
                            if (MatchGlobals.playingShootingNorth && !MatchGlobals.twoPlayersSamePhone)
                            {
                                MatchGlobals.playerKeeper.x = MatchGlobals.playerKeeper.x + 2f;
                            }
                            else
                            {
                                MatchGlobals.playerKeeper.x = MatchGlobals.playerKeeper.x + MatchGlobals.keeperDifficultyAmount * MatchGlobals.gamePlayeSpeedMulti;
                            }
                            MatchGlobals.keeperPickedDirection = 2;
                        }
                    }
                    // The jump height chases ballHeight by one speed-scaled unit per call.
                    // keeperGoingDown is set once the keeper is above the ball and is only cleared
                    // when a new dive starts.
                    if (MatchGlobals.playerKeeperJump < MatchGlobals.ballHeight)
                    {
                        MatchGlobals.playerKeeperJump += 1f * MatchGlobals.gamePlayeSpeedMulti;
                    }
                    else if (MatchGlobals.playerKeeperJump > MatchGlobals.ballHeight)
                    {
                        MatchGlobals.keeperGoingDown = true;
                        MatchGlobals.playerKeeperJump -= 1f * MatchGlobals.gamePlayeSpeedMulti;
                    }
                    // The keeper tilts 5 degrees per call to -90 or +90, which takes 18 calls. It
                    // shows frame 14 or 10 while turning and 15 or 11 once fully over.
                    if (MatchGlobals.keeperPickedDirection == 1)
                    {
                        ballStuff.keeperFrame = 15;
                        if (MatchGlobals.playerKeeper.keeperAngle > -90f)
                        {
                            MatchGlobals.playerKeeper.keeperAngle -= 5f;
                            ballStuff.keeperFrame = 14;
                        }
                    }
                    else if (MatchGlobals.keeperPickedDirection == 2)
                    {
                        ballStuff.keeperFrame = 11;
                        if (MatchGlobals.playerKeeper.keeperAngle < 90f)
                        {
                            MatchGlobals.playerKeeper.keeperAngle += 5f;
                            ballStuff.keeperFrame = 10;
                        }
                    }
                    // Save contact uses the ball's raw y, with no +5 on y unlike the other catch
                    // tests, and needs the ball below GOAL_HEIGHT. On success the ball is mirrored
                    // as in the pick-up, and a hold of 120 calls starts, or 180 after a penalty.
                    if (MatchGlobals.getDistance2(MatchGlobals.ball.x + 5f, MatchGlobals.ball.y, MatchGlobals.playerKeeper.x + 4f, MatchGlobals.playerKeeper.y + 10f) < 12f &&
                        MatchGlobals.ballHeight < MatchGlobals.GOAL_HEIGHT && MatchGlobals.scoredDelay == 0)
                    {
                        MatchGlobals.ballKickDirection = 360f - MatchGlobals.ballKickDirection - 180f;
                        MatchGlobals.ballKickPower = MatchGlobals.ballKickPower * 0.1f;
                        MatchGlobals.ball.y = MatchGlobals.playerKeeper.y + 5f;
                        MatchGlobals.ballHeight = 0f;
                        MatchGlobals.ballHeightPower = 0f;
                        MatchGlobals.playerKeeperGotCount = 120;
                        if (MatchGlobals.justTakenPenalty)
                        {
                            MatchGlobals.playerKeeperGotCount = 180;
                        }
                        MatchGlobals.enemyBendCount = 0;
                        MatchGlobals.dontDrawBall = true;
                        MatchGlobals.playerSaveOn = false;
                    }
                }
            }
            // Reached only by the open-play and dive paths; the hold and freeze paths return
            // before this point.
            MatchGlobals.playerKeeper.m_pTexture = MatchGlobals.keeperFrames[ballStuff.keeperFrame].m_pTexture;
            MatchGlobals.playerKeeperCurrentFrame = ballStuff.keeperFrame;
        }


        /// <summary>
        /// Gives controller padNum a new sprite, then sets MatchGlobals.currentPlayer to the home
        /// controller whose sprite is nearest the ball. The shared found flag is reused: first it
        /// means any home controller is playing, then it means the candidate is not taken by
        /// another controller.
        /// </summary>
        public static void findCurrentPlayer(int padNum)
        {
            MatchGlobals.found = false;
            for (int i = 0; i < 4; i++)
            {
                if (MatchGlobals.pads[i].isPlaying && MatchGlobals.pads[i].isHomeTeam)
                {
                    MatchGlobals.found = true;
                }
            }
            if (!MatchGlobals.found)
            {
                ballStuff.findCurrentPlayerAI();
                return;
            }
            // A controller whose sprite holds the ball keeps it and becomes current without a
            // search.
            if (MatchGlobals.ballAttachedTo == MatchGlobals.pads[padNum].currentPlayer && MatchGlobals.ballAttachedTo != null)
            {
                MatchGlobals.currentPlayer = MatchGlobals.pads[padNum].currentPlayer;
                return;
            }

            sprite.cSprite previousPlayer = MatchGlobals.pads[padNum].currentPlayer;
            // The dummy stays current only if no home controller has a sprite for the second loop
            // to pick.
            MatchGlobals.currentPlayer = MatchGlobals.farAwayDummySprite;
            float bestDistance = 20000f;
            // Candidate filter: first, not the controller's live sprite. That sprite changes as
            // better ones are taken, so the original is excluded only until replaced. Second, not
            // the original at all while notSamePlayerFlag is set. Third, not the last kicker while
            // the ball is loose and the power saved by findCurrentPlayerAfterKick is above 3.5.
            for (int j = 0; j < 10; j++)
            {
                if (MatchGlobals.playerTeam[j].sprite != MatchGlobals.pads[padNum].currentPlayer &&
                    (previousPlayer != MatchGlobals.playerTeam[j].sprite || !MatchGlobals.notSamePlayerFlag) &&
                    (MatchGlobals.playerThatKicked != MatchGlobals.playerTeam[j].sprite || MatchGlobals.ballAttachedTo != null || MatchGlobals.oldBallKickPower <= 3.5f))
                {

                    // Distance is measured between fixed offset points: sprite position plus (9,
                    // 10) and ball position plus (4, 4).
                    float distance = MatchGlobals.getDistance2(MatchGlobals.playerTeam[j].sprite.x + 9f, MatchGlobals.playerTeam[j].sprite.y + 10f, MatchGlobals.ball.x + 4f, MatchGlobals.ball.y + 4f);
                    // Only a strictly closer sprite wins, so ties keep the lower index. A closer
                    // sprite held by any other playing controller is skipped without lowering
                    // bestDistance. If nothing qualifies, the controller keeps its old sprite.
                    if (distance < bestDistance)
                    {
                        MatchGlobals.found = true;
                        for (int k = 0; k < 4; k++)
                        {
                            if (padNum != k &&
                                MatchGlobals.pads[k].isPlaying &&
                                MatchGlobals.pads[k].currentPlayer == MatchGlobals.playerTeam[j].sprite)
                            {
                                MatchGlobals.found = false;
                            }
                        }
                        if (MatchGlobals.found)
                        {
                            MatchGlobals.pads[padNum].currentPlayer = MatchGlobals.playerTeam[j].sprite;
                            bestDistance = distance;
                        }
                    }
                }
            }
            // Second pass over all home controllers, padNum included: the one whose sprite is
            // nearest the ball drives currentPlayer and currentPlayerPadNumber.
            bestDistance = 20000f;
            for (int l = 0; l < 4; l++)
            {
                if (MatchGlobals.pads[l].isPlaying && MatchGlobals.pads[l].isHomeTeam &&
                    MatchGlobals.pads[l].currentPlayer != null)
                {
                    float padDistance = MatchGlobals.getDistance2(MatchGlobals.pads[l].currentPlayer.x + 9f, MatchGlobals.pads[l].currentPlayer.y + 10f, MatchGlobals.ball.x + 4f, MatchGlobals.ball.y + 4f);
                    if (padDistance < bestDistance)
                    {
                        bestDistance = padDistance;
                        MatchGlobals.currentPlayer = MatchGlobals.pads[l].currentPlayer;
                        MatchGlobals.currentPlayerPadNumber = l;
                    }
                }
            }
            // The flag affects only one search and is cleared here.
            MatchGlobals.notSamePlayerFlag = false;
        }


        /// <summary>
        /// Away-side mirror of findCurrentPlayer. It uses enemyTeam, farAwayDummySprite2,
        /// currentEnemyPlayer, currentEnemyPlayerPadNumber and notSameEnemyPlayerFlag in place of
        /// the home fields, and falls back to findCurrentEnemyPlayerAI when no away controller
        /// plays.
        /// </summary>
        public static void findCurrentEnemyPlayer(int padNum)
        {
            MatchGlobals.found = false;
            for (int i = 0; i < 4; i++)
            {
                if (MatchGlobals.pads[i].isPlaying && !MatchGlobals.pads[i].isHomeTeam)
                {
                    MatchGlobals.found = true;
                }
            }
            if (!MatchGlobals.found)
            {
                ballStuff.findCurrentEnemyPlayerAI();
                return;
            }
            if (MatchGlobals.ballAttachedTo == MatchGlobals.pads[padNum].currentPlayer && MatchGlobals.ballAttachedTo != null)
            {
                MatchGlobals.currentEnemyPlayer = MatchGlobals.pads[padNum].currentPlayer;
                return;
            }

            sprite.cSprite previousPlayer = MatchGlobals.pads[padNum].currentPlayer;
            MatchGlobals.currentEnemyPlayer = MatchGlobals.farAwayDummySprite2;
            float bestDistance = 20000f;
            for (int j = 0; j < 10; j++)
            {
                // Same three-part filter as the home search: live sprite, original sprite while
                // the flag is set, and the last kicker after a hard kick.
                if (MatchGlobals.enemyTeam[j].sprite != MatchGlobals.pads[padNum].currentPlayer &&
                    (previousPlayer != MatchGlobals.enemyTeam[j].sprite || !MatchGlobals.notSameEnemyPlayerFlag) &&
                    (MatchGlobals.playerThatKicked != MatchGlobals.enemyTeam[j].sprite || MatchGlobals.ballAttachedTo != null || MatchGlobals.oldBallKickPower <= 3.5f))
                {
                    float distance = MatchGlobals.getDistance2(MatchGlobals.enemyTeam[j].sprite.x + 9f, MatchGlobals.enemyTeam[j].sprite.y + 10f, MatchGlobals.ball.x + 4f, MatchGlobals.ball.y + 4f);
                    if (distance < bestDistance)
                    {
                        MatchGlobals.found = true;
                        for (int k = 0; k < 4; k++)
                        {
                            if (padNum != k &&
                                MatchGlobals.pads[k].isPlaying &&
                                MatchGlobals.pads[k].currentPlayer == MatchGlobals.enemyTeam[j].sprite)
                            {
                                MatchGlobals.found = false;
                            }
                        }
                        if (MatchGlobals.found)
                        {
                            MatchGlobals.pads[padNum].currentPlayer = MatchGlobals.enemyTeam[j].sprite;
                            bestDistance = distance;
                        }
                    }
                }
            }
            // The nearest away controller's sprite becomes currentEnemyPlayer.
            bestDistance = 20000f;
            for (int l = 0; l < 4; l++)
            {
                if (MatchGlobals.pads[l].isPlaying && !MatchGlobals.pads[l].isHomeTeam &&
                    MatchGlobals.pads[l].currentPlayer != null)
                {
                    float padDistance = MatchGlobals.getDistance2(MatchGlobals.pads[l].currentPlayer.x + 9f, MatchGlobals.pads[l].currentPlayer.y + 10f, MatchGlobals.ball.x + 4f, MatchGlobals.ball.y + 4f);
                    if (padDistance < bestDistance)
                    {
                        bestDistance = padDistance;
                        MatchGlobals.currentEnemyPlayer = MatchGlobals.pads[l].currentPlayer;
                        MatchGlobals.currentEnemyPlayerPadNumber = l;
                    }
                }
            }
            MatchGlobals.notSameEnemyPlayerFlag = false;
        }
        /// <summary>
        /// Used when no home controller plays. A sprite placed in prePickedPlayer is taken once and
        /// then cleared. Otherwise the nearest of the ten sprites wins, with ties going to the
        /// lower index, and tacklingBarredPlayer is skipped while tacklingImmune is positive. If
        /// none is nearer than 20000, the dummy stays.
        /// </summary>
        public static void findCurrentPlayerAI()
        {
            if (MatchGlobals.prePickedPlayer != null)
            {
                MatchGlobals.currentPlayer = MatchGlobals.prePickedPlayer;
                MatchGlobals.prePickedPlayer = null;
                return;
            }

            MatchGlobals.currentPlayer = MatchGlobals.farAwayDummySprite;
            float bestDistance = 20000f;
            float distance;
            for (int i = 0; i < 10; i++)
            {
                distance = MatchGlobals.getDistance2(MatchGlobals.playerTeam[i].sprite.x + 9f, MatchGlobals.playerTeam[i].sprite.y + 10f, MatchGlobals.ball.x + 4f, MatchGlobals.ball.y + 4f);
                if (distance < bestDistance)
                {
                    if (MatchGlobals.tacklingBarredPlayer != MatchGlobals.playerTeam[i].sprite || MatchGlobals.tacklingImmune <= 0)
                    {
                        MatchGlobals.currentPlayer = MatchGlobals.playerTeam[i].sprite;
                        bestDistance = distance;
                    }
                }
            }
        }
        /// <summary>
        /// Away mirror of findCurrentPlayerAI, using prePickedEnemy and tacklingBarredEnemy. It
        /// reads the same tacklingImmune counter as the home version.
        /// </summary>
        public static void findCurrentEnemyPlayerAI()
        {
            if (MatchGlobals.prePickedEnemy != null)
            {
                MatchGlobals.currentEnemyPlayer = MatchGlobals.prePickedEnemy;
                MatchGlobals.prePickedEnemy = null;
                return;
            }

            MatchGlobals.currentEnemyPlayer = MatchGlobals.farAwayDummySprite2;
            float bestDistance = 20000f;
            float distance;
            for (int i = 0; i < 10; i++)
            {
                distance = MatchGlobals.getDistance2(MatchGlobals.enemyTeam[i].sprite.x + 9f, MatchGlobals.enemyTeam[i].sprite.y + 10f, MatchGlobals.ball.x + 4f, MatchGlobals.ball.y + 4f);
                if (distance < bestDistance)
                {
                    if (MatchGlobals.tacklingBarredEnemy != MatchGlobals.enemyTeam[i].sprite || MatchGlobals.tacklingImmune <= 0)
                    {
                        MatchGlobals.currentEnemyPlayer = MatchGlobals.enemyTeam[i].sprite;
                        bestDistance = distance;
                    }
                }
            }
        }
        /// <summary>
        /// Predicts where the kicked ball will stop and picks players for both sides with the ball
        /// placed there. It runs at most once every 16 calls: a run sets the cooldown to 15, and
        /// the next 15 calls only count it down.
        /// </summary>
        public static void findCurrentPlayerAfterKick()
        {
            if (MatchGlobals.afterKickCoolDown > 0)
            {
                MatchGlobals.afterKickCoolDown--;
                return;
            }
            MatchGlobals.afterKickCoolDown = 15;
            MatchGlobals.oldBallX = MatchGlobals.ball.x;
            MatchGlobals.oldBallY = MatchGlobals.ball.y;
            // oldBallKickPower stays set after this method; findCurrentPlayer reads it to decide
            // whether the kicker may be picked again.
            MatchGlobals.oldBallKickPower = MatchGlobals.ballKickPower;
            int savedSwerveCount = MatchGlobals.playerSwerveCount;
            float savedSwerveDir = MatchGlobals.playerSwerveDir;
            float savedSwerveAmount = MatchGlobals.playerSwerveAmount;
            // Each round moves the ball one unit along ballKickDirection per whole step of power;
            // the integer loop takes ceil(power) steps. Power then drops by 0.15 for a big kick or
            // 0.2 otherwise. Example, power 0.3 without a big kick: one step, power 0.1, one more
            // step, power below 0, so the ball ends 2 units along. The direction never changes
            // inside the loop.
            while (MatchGlobals.ballKickPower > 0f)
            {
                for (int i = 0; i < MatchGlobals.ballKickPower; i++)
                {
                    MatchGlobals.ball.x += (float)Math.Sin(MatchGlobals.ballKickDirection * MatchGlobals.DEG);
                    MatchGlobals.ball.y -= (float)Math.Cos(MatchGlobals.ballKickDirection * MatchGlobals.DEG);
                }
                if (MatchGlobals.bigKick)
                {
                    MatchGlobals.ballKickPower -= 0.15f;
                }
                else
                {
                    MatchGlobals.ballKickPower -= 0.2f;
                }
            }
            // The predicted stop is kept in ballDestX and ballDestY. Both pickers run while ball.x
            // and ball.y still hold it, each with its not-same flag cleared first.
            MatchGlobals.ballDestX = MatchGlobals.ball.x;
            MatchGlobals.ballDestY = MatchGlobals.ball.y;
            MatchGlobals.notSamePlayerFlag = false;
            ballStuff.findCurrentPlayerALL();
            MatchGlobals.notSameEnemyPlayerFlag = false;
            ballStuff.findCurrentEnemyPlayerALL();
            // Puts back the real ball position, power and swerve state, so the prediction leaves
            // the live ball where it was.
            MatchGlobals.ball.x = MatchGlobals.oldBallX;
            MatchGlobals.ball.y = MatchGlobals.oldBallY;
            MatchGlobals.ballKickPower = MatchGlobals.oldBallKickPower;
            MatchGlobals.playerSwerveCount = savedSwerveCount;
            MatchGlobals.playerSwerveDir = savedSwerveDir;
            MatchGlobals.playerSwerveAmount = savedSwerveAmount;
        }
        public static void findCurrentEnemyPlayerAfterKick()
        {
        }
        /// <summary>
        /// Runs the search for each connected, playing home controller in index order. Lower
        /// controllers choose first, and later ones cannot take a sprite already held. The final
        /// currentPlayer is whatever the last call sets.
        /// </summary>
        public static void findCurrentPlayerAddDelayAfter()
        {
            for (int i = 0; i < 4; i++)
            {
                if (MatchGlobals.pads[i].isConnected &&
                    MatchGlobals.pads[i].isPlaying && MatchGlobals.pads[i].isHomeTeam)
                {
                    ballStuff.findCurrentPlayer(i);
                }
            }
        }

        public static void loadTactics(int tactic)
        {
            // Reads 25 x 20 x 10 entries of four bytes each (20,000 bytes) in y, i, j order, so
            // the file layout must match this nesting exactly. The tactic argument is not used; the
            // stream is closed once the table is read.
            Stream stream = TitleContainer.OpenStream("Content/tactics442.dat");
            // The outer loop variable y feeds the middle index of tacs, so the file's outermost
            // dimension is the array's second index.
            for (int y = 0; y < 25; y++)
            {
                for (int i = 0; i < 20; i++)
                {
                    for (int j = 0; j < 10; j++)
                    {
                        MatchGlobals.tacs[i, y, j] = new cTactic();
                        MatchGlobals.tacs[i, y, j].attackX = (char)stream.ReadByte();
                        MatchGlobals.tacs[i, y, j].attackY = (char)stream.ReadByte();
                        // X values above 18 are clamped to 18; Y values are stored as read. If the
                        // stream ends early, ReadByte returns -1, which the char cast turns into
                        // 65535. X fields then clamp to 18 and Y fields hold 65535.
                        if (MatchGlobals.tacs[i, y, j].attackX > 18)
                        {
                            MatchGlobals.tacs[i, y, j].attackX = '\u0012';
                        }
                        MatchGlobals.tacs[i, y, j].defendX = (char)stream.ReadByte();
                        MatchGlobals.tacs[i, y, j].defendY = (char)stream.ReadByte();
                        if (MatchGlobals.tacs[i, y, j].defendX > 18)
                        {
                            MatchGlobals.tacs[i, y, j].defendX = '\u0012';
                        }
                    }
                }
            }
            stream.Close();
        }

        /// <summary>
        /// Away mirror of findCurrentPlayerAddDelayAfter: each connected, playing away controller
        /// searches in index order.
        /// </summary>
        public static void findCurrentEnemyPlayerAddDelayAfter()
        {
            for (int i = 0; i < 4; i++)
            {
                if (MatchGlobals.pads[i].isConnected &&
                    MatchGlobals.pads[i].isPlaying && !MatchGlobals.pads[i].isHomeTeam)
                {
                    ballStuff.findCurrentEnemyPlayer(i);
                }
            }
        }
    }
}
