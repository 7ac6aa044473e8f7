/*
 * Runs the per-frame ball physics against bodies, goal frames and nets, resets match state for a
 * restart, and drives the north goalkeeper. checkBallCollision shifts the ball 5 pixels down for
 * its tests and shifts it back at the end. It deflects the ball off the first overlapping body
 * among the first ten of each team and bounces it off posts and bars with a 10-frame immunity. On
 * a goal it updates scores and kickoff flags, then switches to replay mode. updateEnemyKeeper
 * shares enemyKeeperGotCount, enemyGoalKickDelay and scoredDelay with that code: a held ball or a
 * pending north goal kick stops a north goal counting, and a nonzero scoredDelay stops the keeper
 * catching. All state lives in MatchGlobals plus this class's keeperFrame field.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Goals
{
    public static partial class ballStuff
    {
        /// <summary>
        /// Works entirely on MatchGlobals and returns nothing. Its order is fixed: the kickoff and
        /// lock checks, then the body deflections, then the north goal, then the south goal. A goal
        /// found here sets flags that the next call's early returns read.
        /// </summary>
        public static void checkBallCollision()
        {
            // Outside a shootout, a pending kickoff for either side freezes all collision work.
            // During a shootout both kickoff flags are ignored.
            if (!MatchGlobals.penaltyShootOut)
            {
                if (MatchGlobals.forcePlayerKickOff || MatchGlobals.forceEnemyKickOff)
                {
                    return;
                }

            }

            // lockedAfterGoal is cleared whenever play is live. The lock check below can therefore
            // only stop the method in other modes, such as the replay a goal switches to.
            if(MatchGlobals.gameMode == MatchGlobals.MODE_GAMEPLAY)
            {
                MatchGlobals.lockedAfterGoal = false;
            }

            if (MatchGlobals.lockedAfterGoal)
            {
                return;
            }
            // Every test below sees the ball 5 pixels lower. No return happens between here and
            // the restoring subtraction at the end, so the shift never leaks out of the method.
            MatchGlobals.ball.y += 5;

            // After a keeper throw, hitOtherTeamImmune is set so that the throw is not deflected
            // by bodies on its way out. Post and net tests still run.
            if (!MatchGlobals.hitOtherTeamImmune)
            {

                // Index t checks player t and then enemy t. The first body found overlapping ends
                // the loop through break, so at most one deflection happens per frame.
                for (int t = 0; t < 10; t++)
                {
                    // Tests whether the ball's centre point (x+5, y+5) lies in the 20 by 20 box at
                    // the sprite's position. Because of the earlier shift, the y used is the
                    // ball's real y plus 10.
                    if (MatchGlobals.ball.x + 5 >= MatchGlobals.playerTeam[t].sprite.x && MatchGlobals.ball.x + 5 <= MatchGlobals.playerTeam[t].sprite.x + 20 && MatchGlobals.ball.y + 5 >= MatchGlobals.playerTeam[t].sprite.y && MatchGlobals.ball.y + 5 <= MatchGlobals.playerTeam[t].sprite.y + 20)
                    {
                        // A body that was hit last, or the one that kicked the ball, still ends
                        // the loop but changes nothing. This stops one body from bending the ball
                        // again on every frame it overlaps.
                        if (MatchGlobals.hitThisPlayerLast != MatchGlobals.playerTeam[t].sprite && MatchGlobals.playerTeam[t].sprite != MatchGlobals.playerThatKicked)
                        {
                            MatchGlobals.hitThisPlayerLast = MatchGlobals.playerTeam[t].sprite;

                            // Turns the ball by 10 degrees, with the side chosen by which half of
                            // the 20-wide box holds the centre. For example, with sprite.x 100 and
                            // ball.x 92 the centre is 97, which is below 110, so the direction
                            // drops by 10.
                            if (MatchGlobals.ball.x + 5 < MatchGlobals.playerTeam[t].sprite.x + 10)
                            {
                                MatchGlobals.ballKickDirection -= 10;
                            }
                            else
                            {
                                MatchGlobals.ballKickDirection += 10;
                            }

                            // Only one of the two throw-or-corner flags is ever left set by a
                            // touch, and it names the team that touched last.
                            MatchGlobals.hitPlayerTeamForThrowOrCorner = true;
                            MatchGlobals.hitEnemyTeamForThrowOrCorner = false;
                            // hitOtherTeam becomes true when the touching team is not the team
                            // that kicked it last. The enemy branch below mirrors this.
                            if (MatchGlobals.playerKickedItLast)
                            {
                                MatchGlobals.hitOtherTeam = false;
                            }
                            else
                            {
                                MatchGlobals.hitOtherTeam = true;
                            }
                        }
                        break;
                    }

                    if (MatchGlobals.ball.x + 5 >= MatchGlobals.enemyTeam[t].sprite.x && MatchGlobals.ball.x + 5 <= MatchGlobals.enemyTeam[t].sprite.x + 20 && MatchGlobals.ball.y + 5 >= MatchGlobals.enemyTeam[t].sprite.y && MatchGlobals.ball.y + 5 <= MatchGlobals.enemyTeam[t].sprite.y + 20)
                    {
                        if (MatchGlobals.hitThisPlayerLast != MatchGlobals.enemyTeam[t].sprite && MatchGlobals.enemyTeam[t].sprite != MatchGlobals.playerThatKicked)
                        {
                            MatchGlobals.hitThisPlayerLast = MatchGlobals.enemyTeam[t].sprite;
                            if (MatchGlobals.ball.x + 5 < MatchGlobals.enemyTeam[t].sprite.x + 10)
                            {
                                MatchGlobals.ballKickDirection -= 10;
                            }
                            else
                            {
                                MatchGlobals.ballKickDirection += 10;
                            }
                            MatchGlobals.hitPlayerTeamForThrowOrCorner = false;
                            MatchGlobals.hitEnemyTeamForThrowOrCorner = true;
                            // This is the same rule seen from the enemy side: if the player kicked
                            // it last, an enemy touch counts as the other team.
                            if (MatchGlobals.playerKickedItLast == false)
                            {
                                MatchGlobals.hitOtherTeam = false;
                            }
                            else
                            {
                                MatchGlobals.hitOtherTeam = true;
                            }
                        }
                        break;
                    }

                }
            }

 
            // After any north bounce, the countdown is set to 10, and while it runs every north
            // test is skipped, scoring included. This lets the ball move clear of a post before it
            // can bounce again.
            if (MatchGlobals.northGoalImmune > 0)
            {
                MatchGlobals.northGoalImmune--;
            }
            else
            {
                //L POST - INSIDE GOAL - HIT
                if (MatchGlobals.ball.x <= 417 && MatchGlobals.ball.x + 10 >= 414 && MatchGlobals.ball.y <= 55 && MatchGlobals.ball.y >= 54 && MatchGlobals.ballHeight < MatchGlobals.GOAL_HEIGHT)
                {
                    // 360 - d - 180 is 180 - d, which reflects the heading across one axis. The
                    // two loops then bring it into the range above -360 and up to 0. For example,
                    // 30 becomes 150 and then -210.
                    MatchGlobals.ballKickDirection = 360 - MatchGlobals.ballKickDirection - 180;


                    // Lifts negative values to 0 or above. The next loop then drops any positive
                    // value, so the result always ends in the range above -360 and up to 0. For
                    // example, -400 becomes -40 and is then left as it is.
                    while (MatchGlobals.ballKickDirection < 0)
                    {
                        MatchGlobals.ballKickDirection += 360;
                    }
                    while (MatchGlobals.ballKickDirection > 0)
                    {
                        MatchGlobals.ballKickDirection -= 360;
                    }
                    // Inner-post hits keep 60% of the power and play the post sound. Front-face
                    // hits below keep 50% and play no sound.
                    MatchGlobals.ballKickPower *= 0.6f;
                    // Starts the 10-frame immunity that the outer check counts down.
                    MatchGlobals.northGoalImmune = 10;
                    MatchGlobals.sfx[MatchGlobals.SFX_POST].Play();
                }
                else


                //L POST - FRONT HIT
                if (MatchGlobals.ball.x <= 414 && MatchGlobals.ball.x + 10 >= 414 && MatchGlobals.ball.y <= 54 && MatchGlobals.ball.y >= 16 && MatchGlobals.ballHeight < MatchGlobals.GOAL_HEIGHT)
                {
                    
                    // 360 - d is -d, which reflects across the other axis. For example, 45 becomes
                    // 315 and then, after the loops, -45. The ball must straddle x 414 between y
                    // 16 and 54, below GOAL_HEIGHT.
                    MatchGlobals.ballKickDirection = 360 - MatchGlobals.ballKickDirection;


                    while (MatchGlobals.ballKickDirection < 0)
                    {
                        MatchGlobals.ballKickDirection += 360;
                    }
                    while (MatchGlobals.ballKickDirection > 0)
                    {
                        MatchGlobals.ballKickDirection -= 360;
                    }

                    // Halves the power after a front-face hit on the left post.
                    MatchGlobals.ballKickPower *= 0.5f;
                    MatchGlobals.northGoalImmune = 10;
                }
                else if (MatchGlobals.ball.x <= 535 && MatchGlobals.ball.x + 10 >= 532 && MatchGlobals.ball.y <= 55 && MatchGlobals.ball.y >= 54 && MatchGlobals.ballHeight < MatchGlobals.GOAL_HEIGHT)
                {
                    // This is the right post's inner face, for a ball whose span x to x+10 touches
                    // x 532 to 535 in the same y band of 54 to 55 as the left inner test.
                    MatchGlobals.ballKickDirection = 360 - MatchGlobals.ballKickDirection - 180;


                    while (MatchGlobals.ballKickDirection < 0)
                    {
                        MatchGlobals.ballKickDirection += 360;
                    }
                    while (MatchGlobals.ballKickDirection > 0)
                    {
                        MatchGlobals.ballKickDirection -= 360;
                    }
                    MatchGlobals.ballKickPower *= 0.6f;
                    MatchGlobals.northGoalImmune = 10;
                    MatchGlobals.sfx[MatchGlobals.SFX_POST].Play();
                }
                else if (MatchGlobals.ball.x <= 535 && MatchGlobals.ball.x + 10 >= 535 && MatchGlobals.ball.y <= 54 && MatchGlobals.ball.y >= 16 && MatchGlobals.ballHeight < MatchGlobals.GOAL_HEIGHT)
                {
                    // Front face of the right post: the ball straddles x 535 between y 16 and 54.
                    MatchGlobals.ballKickDirection = 360 - MatchGlobals.ballKickDirection;


                    while (MatchGlobals.ballKickDirection < 0)
                    {
                        MatchGlobals.ballKickDirection += 360;
                    }
                    while (MatchGlobals.ballKickDirection > 0)
                    {
                        MatchGlobals.ballKickDirection -= 360;
                    }

                    MatchGlobals.ballKickPower *= 0.5f;
                    MatchGlobals.northGoalImmune = 10;
                }
                else if (MatchGlobals.ball.x <= 534 && MatchGlobals.ball.x + 10 >= 414 && MatchGlobals.ball.y <= 6 && MatchGlobals.ball.y >= 5 && MatchGlobals.ballHeight < MatchGlobals.GOAL_HEIGHT)
                {
                    // Band at y 5 to 6 across the goal width of 414 to 534, for a ball below
                    // GOAL_HEIGHT. It reflects the same way as the inner posts and halves the
                    // power, with no sound.
                    MatchGlobals.ballKickDirection = 360 - MatchGlobals.ballKickDirection - 180;

                    while (MatchGlobals.ballKickDirection < 0)
                    {
                        MatchGlobals.ballKickDirection += 360;
                    }
                    while (MatchGlobals.ballKickDirection > 0)
                    {
                        MatchGlobals.ballKickDirection -= 360;
                    }

                    
                    MatchGlobals.ballKickPower *= 0.5f;
                    MatchGlobals.northGoalImmune = 10;
                    

                }
                else
                //C POST - BACK OF GOAL
                if (MatchGlobals.ball.x <= 534 && MatchGlobals.ball.x + 10 >= 414 && MatchGlobals.ball.y <= 54 && MatchGlobals.ball.y >= 53 && MatchGlobals.ballHeight >= MatchGlobals.GOAL_HEIGHT && MatchGlobals.ballHeight < 51)
                {
                    // Reached only when the ball is at or above GOAL_HEIGHT and below 51 at y 53
                    // to 54. Because the comment lines between else and if do not break the chain,
                    // this still ranks below the post tests. This hit keeps 90% of the power.
                    MatchGlobals.ballKickDirection = 360 - MatchGlobals.ballKickDirection - 180;
                    while (MatchGlobals.ballKickDirection < 0)
                    {
                        MatchGlobals.ballKickDirection += 360;
                    }
                    while (MatchGlobals.ballKickDirection > 0)
                    {
                        MatchGlobals.ballKickDirection -= 360;
                    }

                    MatchGlobals.ballKickPower *= 0.9f;
                    MatchGlobals.northGoalImmune = 10;
                    MatchGlobals.sfx[MatchGlobals.SFX_POST].Play();
                }
                
                else
                //GOAL BACK NET
                if (MatchGlobals.ball.x <= 534 && MatchGlobals.ball.x + 10 >= 414 && MatchGlobals.ball.y <= 54 && MatchGlobals.ball.y + 10 >= 53 && MatchGlobals.ballHeight < MatchGlobals.GOAL_HEIGHT && MatchGlobals.enemyKeeperGotCount == 0 && MatchGlobals.playerKeeperGotCount == 0 && MatchGlobals.enemyGoalKickDelay == 0 && MatchGlobals.scoredDelay == 0)
                {
                    // Reached when the ball overlaps x 414 to 534 and its span touches y 53 to 54
                    // below GOAL_HEIGHT. Neither keeper may be holding, no north goal kick may be
                    // pending, and scoredDelay must be 0. The text flag and the 240 countdown are
                    // refreshed on every such frame.
                    MatchGlobals.goalTextOn = true;
                    MatchGlobals.goalScoredCountDown = 240;
                    // playedGoalSound makes the scoring block run once per goal. gameSetup clears
                    // the flag, and this method never does.
                    if (MatchGlobals.playedGoalSound == false)
                    {
                        MatchGlobals.sfx[2].Play();
                        MatchGlobals.playedGoalSound = true;
                        MatchGlobals.scoredDelay = 120;
                        MatchGlobals.lockedAfterGoal = true;

                        // playingShootingNorth true means the player attacks this goal, so the
                        // player scores and the enemy kicks off. Otherwise the enemy scores and
                        // the player kicks off.
                        if (MatchGlobals.playingShootingNorth)
                        {
                            MatchGlobals.playerIsAttacking = false;
                            MatchGlobals.playerScore += 1;
                            MatchGlobals.blueTooth_PlayerScored = true;
                            MatchGlobals.forcePlayerKickOff = false;
                            MatchGlobals.forceEnemyKickOff = true;
                        }
                        else
                        {
                            MatchGlobals.enemyScore += 1;
                            MatchGlobals.playerIsAttacking = true;
                            MatchGlobals.blueTooth_EnemyScored = true;
                            MatchGlobals.forcePlayerKickOff = true;
                            MatchGlobals.forceEnemyKickOff = false;
                        }

                        // Switches to replay mode. Because lockedAfterGoal was set and is only
                        // cleared in gameplay mode, later calls return early until play resumes.
                        // The kickoff flags set above then hold them back further.
                        MatchGlobals.gameMode = MatchGlobals.MODE_REPLAY;

                    }

                }
            }

            //BOTTOM SOUTH GOAL
            if (MatchGlobals.southGoalImmune > 0)
            {
                // The south goal has its own 10-frame immunity, counted and set the same way as
                // the north one.
                MatchGlobals.southGoalImmune--;
            }
            else
            {
                //L POST - INSIDE GOAL - HIT
                if (MatchGlobals.ball.x <= 417 && MatchGlobals.ball.x + 10 >= 414 && MatchGlobals.ball.y <= 1122 && MatchGlobals.ball.y >= 1121 && MatchGlobals.ballHeight < MatchGlobals.GOAL_HEIGHT)
                {
                    // Inner face of the left post at the south end, for a ball in the y band 1121
                    // to 1122.
                    MatchGlobals.ballKickDirection = 360 - MatchGlobals.ballKickDirection - 180;


                    while (MatchGlobals.ballKickDirection < 0)
                    {
                        MatchGlobals.ballKickDirection += 360;
                    }
                    while (MatchGlobals.ballKickDirection > 0)
                    {
                        MatchGlobals.ballKickDirection -= 360;
                    }
                    MatchGlobals.ballKickPower *= 0.6f;
                    MatchGlobals.southGoalImmune = 10;
                    MatchGlobals.sfx[MatchGlobals.SFX_POST].Play();
                }
                else if (MatchGlobals.ball.x <= 414 && MatchGlobals.ball.x + 10 >= 414 && MatchGlobals.ball.y <= 1122 && MatchGlobals.ball.y >= 1121 && MatchGlobals.ballHeight < MatchGlobals.GOAL_HEIGHT)
                {


                    MatchGlobals.ballKickDirection = 360 - MatchGlobals.ballKickDirection;


                    while (MatchGlobals.ballKickDirection < 0)
                    {
                        MatchGlobals.ballKickDirection += 360;
                    }
                    while (MatchGlobals.ballKickDirection > 0)
                    {
                        MatchGlobals.ballKickDirection -= 360;
                    }

                    MatchGlobals.ballKickPower *= 0.5f;
                    MatchGlobals.southGoalImmune = 10;
                }
                else if (MatchGlobals.ball.x <= 535 && MatchGlobals.ball.x + 10 >= 532 && MatchGlobals.ball.y <= 1122 && MatchGlobals.ball.y >= 1121 && MatchGlobals.ballHeight < MatchGlobals.GOAL_HEIGHT)
                {
                    // Inner face of the right post at the south end, in the same y band as the
                    // left post.
                    MatchGlobals.ballKickDirection = 360 - MatchGlobals.ballKickDirection - 180;


                    while (MatchGlobals.ballKickDirection < 0)
                    {
                        MatchGlobals.ballKickDirection += 360;
                    }
                    while (MatchGlobals.ballKickDirection > 0)
                    {
                        MatchGlobals.ballKickDirection -= 360;
                    }
                    MatchGlobals.ballKickPower *= 0.6f;
                    MatchGlobals.southGoalImmune = 10;
                    MatchGlobals.sfx[MatchGlobals.SFX_POST].Play();
                }
                else if (MatchGlobals.ball.x <= 535 && MatchGlobals.ball.x + 10 >= 535 && MatchGlobals.ball.y <= 1122 && MatchGlobals.ball.y >= 1121 && MatchGlobals.ballHeight < MatchGlobals.GOAL_HEIGHT)
                {
                    MatchGlobals.ballKickDirection = 360 - MatchGlobals.ballKickDirection;


                    while (MatchGlobals.ballKickDirection < 0)
                    {
                        MatchGlobals.ballKickDirection += 360;
                    }
                    while (MatchGlobals.ballKickDirection > 0)
                    {
                        MatchGlobals.ballKickDirection -= 360;
                    }

                    MatchGlobals.ballKickPower *= 0.5f;
                    MatchGlobals.southGoalImmune = 10;
                }
                else if (MatchGlobals.twoPlayersSamePhone == false && MatchGlobals.ball.x <= 534 && MatchGlobals.ball.x + 10 >= 414 && MatchGlobals.ball.y <= 1136 && MatchGlobals.ball.y >= 1135 && MatchGlobals.ballHeight < MatchGlobals.GOAL_HEIGHT)
                {
                    // The back band's y depends on twoPlayersSamePhone: it sits at 1135 to 1136
                    // normally and at 1160 to 1161 in that mode. Each band halves the power, with
                    // no sound.
                    MatchGlobals.ballKickDirection = 360 - MatchGlobals.ballKickDirection - 180;

                    while (MatchGlobals.ballKickDirection < 0)
                    {
                        MatchGlobals.ballKickDirection += 360;
                    }
                    while (MatchGlobals.ballKickDirection > 0)
                    {
                        MatchGlobals.ballKickDirection -= 360;
                    }


                    MatchGlobals.ballKickPower *= 0.5f;
                    MatchGlobals.southGoalImmune = 10;


                }
                else if (MatchGlobals.twoPlayersSamePhone == true && MatchGlobals.ball.x <= 534 && MatchGlobals.ball.x + 10 >= 414 && MatchGlobals.ball.y <= 1161 && MatchGlobals.ball.y >= 1160 && MatchGlobals.ballHeight < MatchGlobals.GOAL_HEIGHT)
                {
                    MatchGlobals.ballKickDirection = 360 - MatchGlobals.ballKickDirection - 180;

                    while (MatchGlobals.ballKickDirection < 0)
                    {
                        MatchGlobals.ballKickDirection += 360;
                    }
                    while (MatchGlobals.ballKickDirection > 0)
                    {
                        MatchGlobals.ballKickDirection -= 360;
                    }


                    MatchGlobals.ballKickPower *= 0.5f;
                    MatchGlobals.southGoalImmune = 10;


                }
                else
                //c POST - BACK OF GOAL
                if (MatchGlobals.ball.x <= 534 && MatchGlobals.ball.x + 10 >= 414 && MatchGlobals.ball.y <= 1122 && MatchGlobals.ball.y >= 1121 && MatchGlobals.ballHeight >= MatchGlobals.GOAL_HEIGHT && MatchGlobals.ballHeight < 51)
                {
                    // This is the over-the-bar band at the south end, in the same height window as
                    // the north one (GOAL_HEIGHT up to 51). It keeps 90% of the power and plays
                    // the post sound.
                    MatchGlobals.ballKickDirection = 360 - MatchGlobals.ballKickDirection - 180;


                    while (MatchGlobals.ballKickDirection < 0)
                    {
                        MatchGlobals.ballKickDirection += 360;
                    }
                    while (MatchGlobals.ballKickDirection > 0)
                    {
                        MatchGlobals.ballKickDirection -= 360;
                    }

                    MatchGlobals.ballKickPower *= 0.9f;
                    MatchGlobals.southGoalImmune = 10;
                    MatchGlobals.sfx[MatchGlobals.SFX_POST].Play();
                }
                
                else
                //GOAL FRONT NET
                //GOAL BACK NET
                if (MatchGlobals.ball.x + 10 < 534 && MatchGlobals.ball.x > 414 && MatchGlobals.ball.y + 10 < 1136 && MatchGlobals.ball.y > 1121 && MatchGlobals.ballHeight < MatchGlobals.GOAL_HEIGHT && MatchGlobals.enemyKeeperGotCount == 0 && MatchGlobals.playerKeeperGotCount == 0 && MatchGlobals.playerGoalKickDelay == 0 && MatchGlobals.scoredDelay == 0)
                {
                    // Unlike the north test, these bounds are strict and need the whole ball
                    // inside x 414 to 534 and y 1121 to 1136. For example, x 420 passes because
                    // 430 < 534 and 420 > 414. It checks playerGoalKickDelay rather than the enemy
                    // delay.
                    MatchGlobals.goalTextOn = true;
                    MatchGlobals.goalScoredCountDown = 240;
                    if (MatchGlobals.playedGoalSound == false)
                    {
                        MatchGlobals.sfx[2].Play();
                        MatchGlobals.playedGoalSound = true;
                        MatchGlobals.scoredDelay = 120;
                        MatchGlobals.lockedAfterGoal = true;
                        // The sides are swapped from the north goal: when the player is not
                        // shooting north, a south goal is the player's.
                        if (MatchGlobals.playingShootingNorth == false)
                        {
                            MatchGlobals.playerIsAttacking = false;
                            MatchGlobals.playerScore += 1;
                            MatchGlobals.blueTooth_PlayerScored = true;
                            MatchGlobals.forcePlayerKickOff = false;
                            MatchGlobals.forceEnemyKickOff = true;

                        }
                        else
                        {
                            MatchGlobals.playerIsAttacking = true;
                            MatchGlobals.enemyScore += 1;
                            MatchGlobals.blueTooth_EnemyScored = true;
                            MatchGlobals.forcePlayerKickOff = true;
                            MatchGlobals.forceEnemyKickOff = false;
                        }

                        MatchGlobals.gameMode = MatchGlobals.MODE_REPLAY;

                    }
                }
            }
            // Undoes the 5-pixel shift made before the tests.
            MatchGlobals.ball.y -= 5;
        }

        /// <summary>
        /// Resets positions and counters for a restart. It leaves scores, gameMode, lockedAfterGoal
        /// and the kickoff flags unchanged.
        /// </summary>
        public static void gameSetup()
        {

            

            // This clears possession and sets power to 0, so no kick is under way after the reset.
            MatchGlobals.ball.x = 420;
            MatchGlobals.ball.y = 602;
            MatchGlobals.ballAttachedTo = null;
            MatchGlobals.playedGoalSound = false;
            MatchGlobals.enemyBendCount = 0;
            MatchGlobals.ballKickPower = 0;

            MatchGlobals.enemySaveOn = false;
            MatchGlobals.enemyKeeperGotCount = 0;
            MatchGlobals.playerKeeperGotCount = 0;
            MatchGlobals.playerSwerveCount = 0;
            MatchGlobals.playerSwerveAmount = 0;
            // 38 is the same minimum y that updateEnemyKeeper clamps the north keeper to.
            MatchGlobals.enemyKeeper.y = 38;
            // Rounding x up gives the keepers whole-pixel positions. The keeper's sideways
            // tracking compares Math.Ceiling values.
            MatchGlobals.enemyKeeper.x = (float)Math.Ceiling(MatchGlobals.enemyKeeper.x);
           
            MatchGlobals.playerKeeper.y = 1088;
            MatchGlobals.playerKeeper.x = (float)Math.Ceiling(MatchGlobals.playerKeeper.x);

            

            
            
            // 180 goes into the same counter that the keeper primes to 120, or 240 after a
            // penalty, while it holds the ball.
            MatchGlobals.resetAllPlayersCount = 180;
            MatchGlobals.flagFindPlayer = true;
            MatchGlobals.flagFindEnemy = true;

            // -1 in both grid coordinates matches what the keeper throw writes after releasing the
            // ball.
            MatchGlobals.ballGridX = -1;
            MatchGlobals.ballGridY = -1;

            MatchGlobals.playerGoingForTacklePressed = false;
            MatchGlobals.playerGoingForTackle = false;
            MatchGlobals.prevEnemyWithBall = null;
            MatchGlobals.tacklingBarredEnemy = null;
            MatchGlobals.tacklingBarredPlayer = null;
            MatchGlobals.tacklingImmune = 0;
            MatchGlobals.enemyPickedDribbleDir = false;
            MatchGlobals.playerAutoRunToBall = 0;

            // Clears the countdown that a goal sets to 240.
            MatchGlobals.goalScoredCountDown = 0;

           


            
        }

        /// <summary>
        /// Each frame this moves the north keeper: it holds and throws a caught ball, returns to
        /// goal, tracks the ball sideways, and dives and catches shots. It finishes by setting the
        /// keeper's texture from keeperFrame.
        /// </summary>
        public static void updateEnemyKeeper()
        {
            

            // In a Bluetooth match only one device runs this keeper. The other device just keeps
            // the hold counter and the ball-data flag in step, then returns.
            if (MatchGlobals.blueToothGameOn == true)
            {
                // In a Bluetooth match the hold counter drops here. Offline it drops in the hold
                // branch instead, so either way it falls once per frame.
                if (MatchGlobals.enemyKeeperGotCount > 0)
                {
                    MatchGlobals.enemyKeeperGotCount--;

                    // The hold ends early if the ball is slow (power under 2) and more than 60
                    // away from the keeper.
                    if (MatchGlobals.ballKickPower < 2 && MatchGlobals.getDistance2(MatchGlobals.enemyKeeper.x, MatchGlobals.enemyKeeper.y, MatchGlobals.ball.x, MatchGlobals.ball.y) > 60)
                    {
                        MatchGlobals.enemyKeeperGotCount = 0;
                    }
                }

                // While keepers are locked out, only the counter upkeep above runs.
                if (MatchGlobals.blueToothKeepersLockedOut > 0)
                {
                    return;
                }


                // A server that does not control the keepers returns at once, and so does a client
                // whose server does. While the keeper holds, the server marks itself as sending
                // ball data and the client marks itself as not sending.
                if (MatchGlobals.isServer == true)
                {
                    if (MatchGlobals.serverControlsKeepers == false)
                    {
                        if (MatchGlobals.enemyKeeperGotCount > 0)
                        {
                            MatchGlobals.blueToothEnemySendsBallData = true;
                        }


                        return;
                    }
                }
                else
                {
                    if (MatchGlobals.serverControlsKeepers == true)
                    {
                        if (MatchGlobals.enemyKeeperGotCount > 0)
                        {
                            MatchGlobals.blueToothEnemySendsBallData = false;
                        }


                        return;
                    }
                }


            }


            


            // A ball attached to a body ends any dive in progress.
            if (MatchGlobals.ballAttachedTo != null)
            {
                MatchGlobals.enemySaveOn = false;
            }


            // Keeps the keeper from going above its goal line at y 38.
            if (MatchGlobals.enemyKeeper.y < 38)
            {
                MatchGlobals.enemyKeeper.y = 38;
            }

            // Reset each frame, then set true below on any frame the keeper walks or steps.
            MatchGlobals.enemyKeeperAnimate = false;

            //If enemy  got the ball hold it

            if (MatchGlobals.enemyKeeperGotCount > 0)
            {

                // Restores who was attacking from the value that was saved, so the hold rules
                // below use the right side.
                if (MatchGlobals.blueToothGameOn == true)
                {
                    MatchGlobals.playerIsAttacking = MatchGlobals.rememberItWasThePlayer;
                }

                // The ball is hidden while held. resetAllPlayersCount is primed only once it has
                // run out, to 120, or to 240 after a penalty.
                MatchGlobals.dontDrawBall = true;
                if (MatchGlobals.resetAllPlayersCount <= 0)
                {
                    MatchGlobals.resetAllPlayersCount = 120;
                    if (MatchGlobals.justTakenPenalty)
                    {
                        MatchGlobals.resetAllPlayersCount = 240;
                    }
                }

                // Frame 9 with no tilt is the holding pose. It is set here because this branch
                // returns before the texture step at the end.
                MatchGlobals.enemyKeeper.m_pTexture = MatchGlobals.keeperFrames[9].m_pTexture;
                MatchGlobals.enemyKeeper.keeperAngle = 0;

                // The offline counter decrement happens here, before the throw test, so a count of
                // 61 throws this same frame.
                if (MatchGlobals.blueToothGameOn == false)
                {
                    MatchGlobals.enemyKeeperGotCount--;
                }

                //IF IT JUST WENT IN THE PLAYERS GOAL ENEMY WAIT
                //--------------------------------------------------
                if (MatchGlobals.playingShootingNorth == false && MatchGlobals.playerIsAttacking == true || MatchGlobals.playingShootingNorth == true && MatchGlobals.playerIsAttacking == false)
                {
                    // && binds tighter than ||, so the outer test reads as (not north and
                    // attacking) or (north and not attacking). If, in that case, nobody from the
                    // other team touched the ball and it is no goal kick or penalty, the count is
                    // cut to 60. The throw test below then fires in this frame. For example, 120
                    // becomes 119 and then 60.
                    if (MatchGlobals.hitOtherTeam == false && MatchGlobals.enemyKeeperGotCount > 60 && MatchGlobals.normalGoalKick == false && MatchGlobals.justTakenPenalty == false)
                    {
                        MatchGlobals.enemyKeeperGotCount = 60;
                    }
                }






                //if the enemy has held the ball long enough he will throw it to the wing / full back
                if (MatchGlobals.enemyKeeperGotCount == 60 && MatchGlobals.justTakenPenalty == false || MatchGlobals.enemyKeeperGotCount <= 0 && MatchGlobals.justTakenPenalty == true)
                {

                    // A normal hold of 120 throws 60 frames after the catch, when the count
                    // reaches exactly 60. After a penalty a hold of 180 throws only when the count
                    // reaches 0 or less.
                    MatchGlobals.playerSwerveCount = 0;
                    MatchGlobals.playerSwerveAmount = 0;

                    // 180 is the default throw heading. forceBallKickDirection is raised alongside
                    // it.
                    MatchGlobals.ballKickDirection = 180;
                    MatchGlobals.forceBallKickDirection = true;
                   
                    if(MatchGlobals.blueToothGameOn == false)
                    { 
                        // In the same waiting case as above (offline only), the heading is drawn
                        // from RND(135, 225) instead. resetAllPlayersCount is also zeroed.
                        if(MatchGlobals.playingShootingNorth == false && MatchGlobals.playerIsAttacking == true || MatchGlobals.playingShootingNorth == true && MatchGlobals.playerIsAttacking == false)
                        {
                            if (MatchGlobals.hitOtherTeam == false && MatchGlobals.normalGoalKick == false)
                            {

                                MatchGlobals.ballKickDirection = MatchGlobals.RND(135, 225);
                                MatchGlobals.resetAllPlayersCount = 0;

                            }
                        }
                    }


                    // The throw uses power 250 and height power 30. hitOtherTeamImmune stops the
                    // nearest bodies from deflecting it.
                    MatchGlobals.ballKickPower = 250;
                    // normalGoalKick is cleared so the next catch uses the waiting rule again.
                    MatchGlobals.normalGoalKick = false;
                    MatchGlobals.enemyKeeper.m_pTexture = MatchGlobals.keeperFrames[0].m_pTexture;

                    // The client marks this as a drop kick and takes over sending ball data.
                    if (MatchGlobals.blueToothGameOn == true)
                    {
                        if (MatchGlobals.isServer == false)
                        {
                            MatchGlobals.blueToothGoalDropKick = true;
                            MatchGlobals.blueToothEnemySendsBallData = true;


                        }

                    }

                    // Power and heading are set before this call. The attachment, the immunity,
                    // the height power and the counters are set after it.
                    kickBall();
                    
                    MatchGlobals.ballAttachedTo = null;
                    MatchGlobals.hitOtherTeamImmune = true;

                    MatchGlobals.ballHeightPower = 30;
                    MatchGlobals.enemyKeeperGotCount = 0;
                    // For 120 frames after the throw the keeper only counts down. While this count
                    // is nonzero, a north goal cannot be scored either.
                    MatchGlobals.enemyGoalKickDelay = 120;
                    MatchGlobals.ballGridX = -1;
                    MatchGlobals.ballGridY = -1;

                }

                // Leaves without reaching the shared texture step, so the frame 9 or frame 0 set
                // above stays.
                return;



            }
            else
            {
                // While a goal kick is pending, the keeper does nothing else. On the last frame
                // its y is rounded up to a whole pixel.
                if (MatchGlobals.enemyGoalKickDelay > 0)
                {
                    MatchGlobals.enemyGoalKickDelay--;

                    if (MatchGlobals.enemyGoalKickDelay == 0)
                    {
                        MatchGlobals.enemyKeeper.y = (float)Math.Ceiling(MatchGlobals.enemyKeeper.y);
                    }
                    return;
                }

                // A ball with power under 1 cannot keep a dive going.
                if (MatchGlobals.ballKickPower < 1)
                {
                    MatchGlobals.enemySaveOn = false;
                }



                if (MatchGlobals.enemySaveOn == false)
                {

                    // Picks up a ball that is at rest, unattached and within 32 of the keeper's
                    // centre (x+4, y+10). The ball must lie between y 43 and the keeper's y+20
                    // during live play, with no goal delay.
                    if (MatchGlobals.ball.y < MatchGlobals.enemyKeeper.y + 20 && MatchGlobals.scoredDelay == 0 && MatchGlobals.ball.y > 43 && MatchGlobals.gameMode == MatchGlobals.MODE_GAMEPLAY && MatchGlobals.ballAttachedTo == null && MatchGlobals.ballKickPower == 0 && MatchGlobals.getDistance2(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, MatchGlobals.enemyKeeper.x + 4, MatchGlobals.enemyKeeper.y + 10) < 32)
                    {
                        //GRAB IT



                        MatchGlobals.ball.x = MatchGlobals.enemyKeeper.x +4;
                        // y is overwritten below, so the ball finally rests at the keeper's y+5.
                        MatchGlobals.ball.y = MatchGlobals.enemyKeeper.y + 20;
                        MatchGlobals.ballAttachedTo = null;
                        // Power is 0 on this path, so the reflect and scale leave it at 0.
                        MatchGlobals.ballKickDirection = 360 - MatchGlobals.ballKickDirection - 180;
                        MatchGlobals.ballKickPower *= 0.1f;
                        MatchGlobals.ball.y = MatchGlobals.enemyKeeper.y + 5;
                        MatchGlobals.ballHeight = 0;
                        MatchGlobals.ballHeightPower = 0;


                        // Holds for 120 frames, or for 180 after a penalty.
                        MatchGlobals.enemyKeeperGotCount = 120;
                        if (MatchGlobals.justTakenPenalty == true)
                        {
                            MatchGlobals.enemyKeeperGotCount = 180;
                        }
                        MatchGlobals.enemyBendCount = 0;
                        MatchGlobals.dontDrawBall = true;
                        MatchGlobals.enemySaveOn = false;


                    }



                    // The keeper only chases while a player is selected or the ball is nearly
                    // still, and only during live play. Otherwise the else branch walks it home.
                    if ((MatchGlobals.currentPlayer != null || MatchGlobals.ballKickPower < 1) && MatchGlobals.gameMode == MatchGlobals.MODE_GAMEPLAY)
                    {


                        //if the ball is roughly in the goal try and block it
                        if ((MatchGlobals.ball.x + 4 > (304 + 22) && (MatchGlobals.ball.x + 4 < 624)) && (MatchGlobals.ball.y > (38 + 19)) && (MatchGlobals.ball.y < 166))
                        {

                            // The box is x+4 between 326 and 624 and y between 57 and 166. The
                            // keeper walks along the angle that faceAngle gives from the ball to
                            // the keeper's centre.
                            MatchGlobals.enemyKeeperAnimate = true;
                            float ang = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, MatchGlobals.enemyKeeper.x + 4, MatchGlobals.enemyKeeper.y + 9);

                            // Offline, when the player is not shooting north and not in two-player
                            // mode, this keeper moves at half speed (0.5 instead of 1 per frame
                            // before the speed multiplier).
                            if (MatchGlobals.playingShootingNorth == false && MatchGlobals.twoPlayersSamePhone == false && MatchGlobals.blueToothGameOn == false)
                            {
                                MatchGlobals.enemyKeeper.x -= (float)(Math.Sin(ang * MatchGlobals.DEG) * (0.5f * MatchGlobals.gamePlayeSpeedMulti));
                                MatchGlobals.enemyKeeper.y += (float)(Math.Cos(ang * MatchGlobals.DEG) * (0.5f * MatchGlobals.gamePlayeSpeedMulti));
                            }
                            else
                            {
                                MatchGlobals.enemyKeeper.x -= (float)(Math.Sin(ang * MatchGlobals.DEG)) * (1f * MatchGlobals.gamePlayeSpeedMulti);
                                MatchGlobals.enemyKeeper.y += (float)(Math.Cos(ang * MatchGlobals.DEG)) * (1f * MatchGlobals.gamePlayeSpeedMulti);

                            }

                            // A catch within 12 while no goal delay is running stops the ball and
                            // starts a 180-frame hold. Both settings below give 180.
                            if (MatchGlobals.getDistance2(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, MatchGlobals.enemyKeeper.x + 4, MatchGlobals.enemyKeeper.y + 10) < 12 && MatchGlobals.scoredDelay == 0)
                            {

                                MatchGlobals.ballAttachedTo = null;
                                MatchGlobals.ballKickDirection = 360 - MatchGlobals.ballKickDirection - 180;
                                MatchGlobals.ballKickPower *= 0.1f;
                                MatchGlobals.ball.y = MatchGlobals.enemyKeeper.y + 5;
                                MatchGlobals.ballHeight = 0;
                                MatchGlobals.ballHeightPower = 0;
                                MatchGlobals.enemyBendCount = 0;

                                MatchGlobals.enemyKeeperGotCount = 180;
                                if (MatchGlobals.justTakenPenalty == true)
                                {
                                    MatchGlobals.enemyKeeperGotCount = 180;
                                }
                                MatchGlobals.dontDrawBall = true;
                                MatchGlobals.enemySaveOn = false;
                            }
                        }
                        else
                            //if not in the goal area go back to the goal
                            if (MatchGlobals.enemyKeeper.y > 38)
                        {

                            // Outside the box, the keeper steps 1 up toward y 38 each frame. It
                            // also steps x by 1 toward the 426 to 507 band.
                            MatchGlobals.enemyKeeperAnimate = true;
                            MatchGlobals.enemyKeeper.y--;

                            if (MatchGlobals.enemyKeeper.y < 38)
                            {
                                MatchGlobals.enemyKeeper.y = 38;
                            }

                            // For example, x 420 is below 426, so it steps to 421. A value between
                            // 426 and 507 leaves x unchanged.
                            if (MatchGlobals.enemyKeeper.x < 304 + 122)
                            {
                                MatchGlobals.enemyKeeper.x++;
                            }
                            else if (MatchGlobals.enemyKeeper.x > 607 - 100)
                            {
                                MatchGlobals.enemyKeeper.x--;
                            }
                        }

                    }
                    else
                    {
                        // When chasing is not allowed, the keeper makes the same walk home.
                        if (MatchGlobals.enemyKeeper.y > 38)
                        {
                            MatchGlobals.enemyKeeperAnimate = true;
                            MatchGlobals.enemyKeeper.y--;

                            if (MatchGlobals.enemyKeeper.y < 38)
                            {
                                MatchGlobals.enemyKeeper.y = 38;
                            }

                            if (MatchGlobals.enemyKeeper.x < 304 + 122)
                            {
                                MatchGlobals.enemyKeeper.x++;
                            }
                            else if (MatchGlobals.enemyKeeper.x > 607 - 100)
                            {
                                MatchGlobals.enemyKeeper.x--;
                            }
                        }
                    }
                    // Outside a dive, the jump height and the body tilt are reset every frame.
                    MatchGlobals.enemyKeeperJump = 0;
                    MatchGlobals.enemyKeeper.keeperAngle = 0;

                    //--------------------------------------------------


                    //LEFT RIGHT MOVEMENT
                    if (Math.Ceiling(MatchGlobals.enemyKeeper.x) > Math.Ceiling(MatchGlobals.ball.x) && Math.Ceiling(MatchGlobals.enemyKeeper.x) > 426)
                    {
                        // The keeper follows the ball sideways by 0.5 per frame, but only inside x
                        // 426 to 507 by ceiling. Comparing ceilings stops it from wobbling around
                        // a fractional gap.
                        MatchGlobals.enemyKeeper.x -= 0.5f;
                        MatchGlobals.enemyFrameDelay++;
                        // The delay resets to 2, so later steps come every 9 frames. The frame
                        // toggles between 2 and 5: 5 becomes 6 and then 2, while 2 becomes 3 and
                        // then 5.
                        if (MatchGlobals.enemyFrameDelay > 10)
                        {
                            MatchGlobals.enemyFrameDelay = 2;
                            MatchGlobals.enemyKeeperFrame++;

                            if (MatchGlobals.enemyKeeperFrame > 5)
                            {
                                MatchGlobals.enemyKeeperFrame = 2;
                            }
                            else
                            {
                                MatchGlobals.enemyKeeperFrame = 5;
                            }
                        }
                    }
                    else if (Math.Ceiling(MatchGlobals.enemyKeeper.x) < Math.Ceiling(MatchGlobals.ball.x) && Math.Ceiling(MatchGlobals.enemyKeeper.x) < 507)
                    {
                        MatchGlobals.enemyKeeper.x += 0.5f;
                        MatchGlobals.enemyFrameDelay++;
                        if (MatchGlobals.enemyFrameDelay > 10)
                        {
                            MatchGlobals.enemyFrameDelay = 2;
                            MatchGlobals.enemyKeeperFrame++;
                            if (MatchGlobals.enemyKeeperFrame > 5)
                            {
                                MatchGlobals.enemyKeeperFrame = 2;
                            }
                            else
                            {
                                MatchGlobals.enemyKeeperFrame = 5;
                            }
                        }

                    }
                    else
                    {
                        // With no sideways step, a keeper that walked this frame cycles through a
                        // 10-step table. Each step lasts 6 frames because the delay resets to 0
                        // past 5.
                        if (MatchGlobals.enemyKeeperAnimate == true)
                        {
                            MatchGlobals.enemyFrameDelay++;
                            if (MatchGlobals.enemyFrameDelay > 5)
                            {
                                MatchGlobals.enemyFrameDelay = 0;
                                MatchGlobals.enemyKeeperAnimStep++;
                                if (MatchGlobals.enemyKeeperAnimStep > 9)
                                {
                                    MatchGlobals.enemyKeeperAnimStep = 0;
                                }
                                // The table plays frames 1 to 6 and back down to 2, so the loop
                                // swings back and forth without a jump.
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
                                MatchGlobals.enemyKeeperFrame = MatchGlobals.enemyAnimFrame[MatchGlobals.enemyKeeperAnimStep];
                            }
                        }
                        else
                        {
                            // Standing still shows frame 0.
                            MatchGlobals.enemyKeeperFrame = 0;
                        }

                    }


                    // This copies the frame to the class field that the shared texture step at the
                    // end reads.
                    keeperFrame = MatchGlobals.enemyKeeperFrame;

                    //JUMP AT IT----------------------
                    if (MatchGlobals.ballAttachedTo == null && MatchGlobals.ballKickPower > 0 && MatchGlobals.ball.x > 369 && MatchGlobals.ball.x < 607 - 29 && MatchGlobals.ball.y > 51 && MatchGlobals.ball.y < 166 + 2)
                    {

                        // A moving, unattached ball in x 369 to 578 and y 51 to 168 starts a dive.
                        // The picked direction is cleared so the next frames choose one.
                        MatchGlobals.enemySaveOn = true;
                        MatchGlobals.keeperGoingDown = false;
                        MatchGlobals.keeperPickedDirection = 0;
                    }

                }
                else
                {
                    // Frame 18 is the dive pose when no side has been chosen.
                    keeperFrame = 18;

                    if (Math.Ceiling(MatchGlobals.enemyKeeper.x) > Math.Ceiling(MatchGlobals.ball.x) && Math.Ceiling(MatchGlobals.enemyKeeper.x) > 426)
                    {
                        // keeperPickedDirection 0 means free, 1 locked left and 2 locked right.
                        // Once a side is taken, the keeper keeps stepping only if the ball stays
                        // on that side.
                        if (MatchGlobals.keeperPickedDirection == 0 || MatchGlobals.keeperPickedDirection == 1)
                        {
                            // These pixel steps use the difficulty amount, as the right dive does,
                            // except in a one-player match's second half, when this keeper is the
                            // home side's and steps a fixed 2.
                            if (MatchGlobals.playingShootingNorth == true || MatchGlobals.twoPlayersSamePhone == true)
                            {
                                MatchGlobals.enemyKeeper.x -= MatchGlobals.keeperDifficultyAmount * MatchGlobals.gamePlayeSpeedMulti;
                            }
                            else
                            {
                                MatchGlobals.enemyKeeper.x -= 2;
                            }

                            MatchGlobals.keeperPickedDirection = 1;
                        }
                    }
                    else if (Math.Ceiling(MatchGlobals.enemyKeeper.x) < Math.Ceiling(MatchGlobals.ball.x) && Math.Ceiling(MatchGlobals.enemyKeeper.x) < 507)
                    {
                        if (MatchGlobals.keeperPickedDirection == 0 || MatchGlobals.keeperPickedDirection == 2)
                        {
                            if (MatchGlobals.playingShootingNorth == false && MatchGlobals.twoPlayersSamePhone == false)
                            {
                                MatchGlobals.enemyKeeper.x += 2;
                            }
                            else
                            {
                                MatchGlobals.enemyKeeper.x += MatchGlobals.keeperDifficultyAmount * MatchGlobals.gamePlayeSpeedMulti;
                            }
                            MatchGlobals.keeperPickedDirection = 2;
                        }
                    }

                    // The jump height follows ballHeight by the speed multiplier each frame.
                    // keeperGoingDown is set once it starts to fall.
                    if (MatchGlobals.enemyKeeperJump < MatchGlobals.ballHeight)
                    {
                        MatchGlobals.enemyKeeperJump += 1 * MatchGlobals.gamePlayeSpeedMulti;
                    }
                    else
                    if (MatchGlobals.enemyKeeperJump > MatchGlobals.ballHeight)
                    {
                        MatchGlobals.keeperGoingDown = true;
                        MatchGlobals.enemyKeeperJump -= 1 * MatchGlobals.gamePlayeSpeedMulti;
                    }

                    // The tilt changes by 5 per frame up to 90, so it reaches 90 after 18 frames.
                    // Frames 10 and 14 show while the body turns, and 11 and 15 show once it is
                    // fully turned.
                    if (MatchGlobals.keeperPickedDirection == 1)
                    {
                        keeperFrame = 11;
                        if (MatchGlobals.enemyKeeper.keeperAngle > -90)
                        {
                            MatchGlobals.enemyKeeper.keeperAngle -= 5;
                            keeperFrame = 10;
                        }
                    }
                    else if (MatchGlobals.keeperPickedDirection == 2)
                    {
                        keeperFrame = 15;
                        if (MatchGlobals.enemyKeeper.keeperAngle < 90)
                        {
                            MatchGlobals.enemyKeeper.keeperAngle += 5;
                            keeperFrame = 14;
                        }
                    }


                    



                    // This uses the ball's y without the +5 offset that the other catches use. The
                    // ball must be below GOAL_HEIGHT, with no goal delay running.
                    if (MatchGlobals.getDistance2(MatchGlobals.ball.x + 5, MatchGlobals.ball.y, MatchGlobals.enemyKeeper.x + 4, MatchGlobals.enemyKeeper.y + 10) < 12 && MatchGlobals.ballHeight < MatchGlobals.GOAL_HEIGHT && MatchGlobals.scoredDelay == 0)
                    {
                        MatchGlobals.ballKickDirection = 360 - MatchGlobals.ballKickDirection - 180;
                        MatchGlobals.ballKickPower *= 0.1f;
                        MatchGlobals.ball.y = MatchGlobals.enemyKeeper.y + 5;
                        MatchGlobals.ballHeight = 0;
                        MatchGlobals.ballHeightPower = 0;

                        // A dive catch holds for 120 frames, or for 180 after a penalty, and ends
                        // the dive.
                        MatchGlobals.enemyKeeperGotCount = 120;
                        if (MatchGlobals.justTakenPenalty == true)
                        {
                            MatchGlobals.enemyKeeperGotCount = 180;
                        }
                        MatchGlobals.enemyBendCount = 0;
                        MatchGlobals.dontDrawBall = true;
                        MatchGlobals.enemySaveOn = false;
                    }

                }
            }
            // Every path that reaches here sets keeperFrame, a field of this class shared with the
            // rest of the partial class.
            MatchGlobals.enemyKeeper.m_pTexture = MatchGlobals.keeperFrames[keeperFrame].m_pTexture;
            MatchGlobals.enemyKeeperCurrentFrame = keeperFrame;




        }


    }
}
