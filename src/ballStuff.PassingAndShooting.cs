/*
 * Chooses who gets passes, throw-ins and free kicks, sets the direction, power and bend of shots,
 * sometimes starts sliding tackles, and lines defenders up in a wall for free kicks, all through
 * static fields on MatchGlobals. The find methods only store a target sprite in prePickedPlayer or
 * prePickedEnemy and an angle in ballKickDirection, and leave the kick to other code. The two
 * shoot methods fill in ballKickPower, ballKickDirection and the bend fields, then call kickBall
 * themselves. checkEnemyHack and checkPlayerHack write hackedX and hackedY, which
 * wallCheckNoForceDirection later reads as the spot to build the wall around, so those fields must
 * hold the intended spot before a wall is placed. resetSliding clears the slide state that the
 * hack checks turn on.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input.Touch;

#endregion
namespace Goals
{
    public static partial class ballStuff
    {
        #region passing stuff
        /// <summary>
        /// Finds the current player to pass the ball to
        /// </summary>
        public static void findPlayerToPassTo()
        {
            // Picks the nearest teammate on the side of the ball given by playingShootingNorth and
            // stores it with the angle to it. If no teammate is on that side, it takes the nearest
            // teammate anywhere. found records whether any candidate was accepted, and the
            // starting shortestDistance of 20000 is a cap: only teammates closer than that can be
            // chosen.
            bool found = false;
            float shortestDistance = 20000, distance;
            // When playingShootingNorth is false, only teammates with a larger y than the ball
            // count in the first pass. When it is true, the else branch below keeps only those
            // with a smaller y.
            if (!MatchGlobals.playingShootingNorth)
            {
                // The team is walked as a fixed block of 10 entries, so playerTeam must hold at
                // least 10 with non-null sprites.
                for (int i = 0; i < 10; i++)
                {
                    // The player who has the ball is never his own receiver.
                    if (MatchGlobals.playerTeam[i].sprite != MatchGlobals.currentPlayer)
                    {
                        // Distance runs from the teammate's point (x+9, y+10) to the ball's point
                        // (x+4, y+4). The angle below uses slightly different offsets.
                        distance = MatchGlobals.getDistance2(MatchGlobals.playerTeam[i].sprite.x + 9, MatchGlobals.playerTeam[i].sprite.y + 10, MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4);

                        // shortestDistance only falls when a candidate is accepted. A closer
                        // teammate on the wrong side therefore does not stop a farther one on the
                        // right side from being picked.
                        if (distance < shortestDistance)
                        {
                            // Compares the teammate's raw y against the ball's y+4. For example,
                            // with the ball at y 300, a teammate at y 305 qualifies and one at y
                            // 304 does not.
                            if (MatchGlobals.playerTeam[i].sprite.y > MatchGlobals.ball.y + 4)
                            {
                                found = true;
                                // The pass angle is measured from the ball's point (x+5, y+5) to
                                // the teammate's point (x+10, y+10). It is overwritten each time a
                                // closer candidate is accepted, so only the final pick's angle
                                // remains.
                                MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, MatchGlobals.playerTeam[i].sprite.x + 10, MatchGlobals.playerTeam[i].sprite.y + 10);
                                shortestDistance = distance;
                                // Because the test is strict, the lowest index wins when two
                                // teammates are the same distance away.
                                MatchGlobals.prePickedPlayer = MatchGlobals.playerTeam[i].sprite;
                            }
                        }
                    }
                }
            }

            else
            {
                for (int i = 0; i < 10; i++)
                {
                    if (MatchGlobals.playerTeam[i].sprite != MatchGlobals.currentPlayer)
                    {
                        distance = MatchGlobals.getDistance2(MatchGlobals.playerTeam[i].sprite.x + 9, MatchGlobals.playerTeam[i].sprite.y + 10, MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4);

                        if (distance < shortestDistance)
                        {
                            // Mirror of the test above: here only teammates with a smaller y than
                            // the ball's y+4 are accepted.
                            if (MatchGlobals.playerTeam[i].sprite.y < MatchGlobals.ball.y + 4)
                            {
                                found = true;
                                MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, MatchGlobals.playerTeam[i].sprite.x + 10, MatchGlobals.playerTeam[i].sprite.y + 10);
                                shortestDistance = distance;
                                MatchGlobals.prePickedPlayer = MatchGlobals.playerTeam[i].sprite;
                            }
                        }
                    }
                }
            }

            // Fallback when no teammate was on the wanted side. found can only be false if
            // shortestDistance was never lowered, so the reset below sets the same value it
            // already has.
            if (!found)
            {
                shortestDistance = 20000;

                for (int i = 0; i < 10; i++)
                {
                    if (MatchGlobals.playerTeam[i].sprite != MatchGlobals.currentPlayer)
                    {
                        distance = MatchGlobals.getDistance2(MatchGlobals.playerTeam[i].sprite.x + 9, MatchGlobals.playerTeam[i].sprite.y + 10, MatchGlobals.ball.x + 4, MatchGlobals.ball.y + 4);

                        // No side test here, so the plain nearest teammate wins. For example,
                        // teammates at distances 120 and 80 leave the one at 80 picked.
                        if (distance < shortestDistance)
                        {
                            found = true;
                            MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, MatchGlobals.playerTeam[i].sprite.x + 10, MatchGlobals.playerTeam[i].sprite.y + 10);
                            shortestDistance = distance;
                            // If every other teammate is 20000 or more away, nothing is written,
                            // and prePickedPlayer and ballKickDirection keep whatever they held
                            // before the call.
                            MatchGlobals.prePickedPlayer = MatchGlobals.playerTeam[i].sprite;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the current enemy player to pass the ball to
        /// </summary>
        public static void findCurrentEnemyToThrowTo()
        {
            // Picks the enemy teammate nearest to the current enemy player as the throw-in
            // receiver. It stores the receiver in prePickedEnemy and the throw angle in
            // ballKickDirection. There is no side-of-ball filter, and the 20000 start value caps
            // the search distance.
            float shortestDistance = 20000;
            float distance;

            for (int i = 0; i < 10; i++)
            {
                if (MatchGlobals.enemyTeam[i].sprite != MatchGlobals.currentEnemyPlayer)
                {
                    // Distance here uses raw sprite x and y on both sides. It is measured from the
                    // thrower, not from the ball.
                    distance = MatchGlobals.getDistance2(MatchGlobals.enemyTeam[i].sprite.x, MatchGlobals.enemyTeam[i].sprite.y, MatchGlobals.currentEnemyPlayer.x, MatchGlobals.currentEnemyPlayer.y);

                    if (distance < shortestDistance)
                    {
                        // The sprite in tacklingBarredEnemy is skipped only while tacklingImmune
                        // is above zero. Once tacklingImmune is zero or below, every teammate is
                        // eligible.
                        if (MatchGlobals.tacklingBarredEnemy != MatchGlobals.enemyTeam[i].sprite || MatchGlobals.tacklingImmune <= 0)
                        {
                            MatchGlobals.prePickedEnemy = MatchGlobals.enemyTeam[i].sprite;
                            // The angle starts at the throw-in spot (throwInX, throwInY), not at
                            // the thrower's sprite, and ends at the receiver's x+10, y+10.
                            MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.throwInX, MatchGlobals.throwInY, MatchGlobals.enemyTeam[i].sprite.x + 10, MatchGlobals.enemyTeam[i].sprite.y + 10);
                            // If nobody qualifies, prePickedEnemy and ballKickDirection keep their
                            // earlier values.
                            shortestDistance = distance;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the current player to pass the ball to
        /// </summary>
        public static void findCurrentPlayerToThrowTo()
        {
            // Player-side copy of the enemy throw-in search. It uses playerTeam, currentPlayer,
            // tacklingBarredPlayer and prePickedPlayer, with the same 20000 cap and raw-coordinate
            // distance.
            float shortestDistance = 20000;
            float distance;

            for (int i = 0; i < 10; i++)
            {
                if (MatchGlobals.playerTeam[i].sprite != MatchGlobals.currentPlayer)
                {
                    distance = MatchGlobals.getDistance2(MatchGlobals.playerTeam[i].sprite.x, MatchGlobals.playerTeam[i].sprite.y, MatchGlobals.currentPlayer.x, MatchGlobals.currentPlayer.y);

                    if (distance < shortestDistance)
                    {
                        // The same tacklingImmune counter gates the barred sprite on both sides.
                        if (MatchGlobals.tacklingBarredPlayer != MatchGlobals.playerTeam[i].sprite || MatchGlobals.tacklingImmune <= 0)
                        {
                            MatchGlobals.prePickedPlayer = MatchGlobals.playerTeam[i].sprite;
                            // The throw is aimed from the throw-in spot to the receiver's x+10,
                            // y+10, as on the enemy side.
                            MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.throwInX, MatchGlobals.throwInY, MatchGlobals.playerTeam[i].sprite.x + 10, MatchGlobals.playerTeam[i].sprite.y + 10);
                            shortestDistance = distance;
                        }
                    }
                }
            }
        }
        #endregion passing stuff

        /// <summary>
        /// Clears slide state for all 10 sprites of both teams. It also clears enemyThatIsSliding,
        /// which checkEnemyHack sets.
        /// </summary>
        public static void resetSliding()
        {
            MatchGlobals.enemyThatIsSliding = null;
            for (int i = 0; i < 10; i++)
            {
                // Switches off the slidingOn flag that checkEnemyHack and checkPlayerHack turn on.
                MatchGlobals.playerTeam[i].sprite.slidingOn = false;
                MatchGlobals.enemyTeam[i].sprite.slidingOn = false;
                // 4 is the same slidingAmount the hack checks set when a slide starts, so a reset
                // sprite starts any later slide from the same value.
                MatchGlobals.playerTeam[i].sprite.slidingAmount = 4;
                MatchGlobals.enemyTeam[i].sprite.slidingAmount = 4;

                // proneCount goes back to 0 for everyone.
                MatchGlobals.playerTeam[i].sprite.proneCount = 0;
                MatchGlobals.enemyTeam[i].sprite.proneCount = 0;
            }
        }

        /// <summary>
        /// Finds the current enemy player to take the free kick to
        /// </summary>
        public static void findCurrentEnemyToFreeKickTo()
        {
            // Free-kick version of the enemy receiver search. The nearest, distance and
            // barred-sprite rules match findCurrentEnemyToThrowTo.
            float shortestDistance = 20000;
            float distance;

            for (int i = 0; i < 10; i++)
            {
                if (MatchGlobals.enemyTeam[i].sprite != MatchGlobals.currentEnemyPlayer)
                {
                    distance = MatchGlobals.getDistance2(MatchGlobals.enemyTeam[i].sprite.x, MatchGlobals.enemyTeam[i].sprite.y, MatchGlobals.currentEnemyPlayer.x, MatchGlobals.currentEnemyPlayer.y);

                    if (distance < shortestDistance)
                    {
                        // The rule that skips tacklingBarredEnemy while tacklingImmune is positive
                        // applies to free kicks too.
                        if (MatchGlobals.tacklingBarredEnemy != MatchGlobals.enemyTeam[i].sprite || MatchGlobals.tacklingImmune <= 0)
                        {
                            MatchGlobals.prePickedEnemy = MatchGlobals.enemyTeam[i].sprite;
                            // Unlike the throw-in search, the angle starts at the kicker's own
                            // x+5, y+5 rather than at throwInX and throwInY.
                            MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.currentEnemyPlayer.x + 5, MatchGlobals.currentEnemyPlayer.y + 5, MatchGlobals.enemyTeam[i].sprite.x + 10, MatchGlobals.enemyTeam[i].sprite.y + 10);
                            shortestDistance = distance;
                        }
                    }
                }
            }
        }

        // shooting

        /// <summary>
        /// makes the enemy shoot the ball
        /// </summary>
        public static void enemyShoot()
        {
            // accuracy stays 0 in this method. Every target x below is therefore exactly 532 or
            // 417.
            float accuracy = 0;

            // Zones are chosen by the kicker's x+9 with strict bounds. When playingShootingNorth
            // is true, the enemy aims at y 1126; when it is false, the enemy aims at y 50. For
            // example, an enemy at x 300 gives 309, which falls in the 202 to 440 zone.
            if (MatchGlobals.currentEnemyPlayer.x + 9 > 202 && MatchGlobals.currentEnemyPlayer.x + 9 < 440 && MatchGlobals.playingShootingNorth)
            {
                // Every branch sets the same power, 60. Only the target point and the bend change
                // between branches.
                MatchGlobals.ballKickPower = 60;

                // Unless RND(1, 4) returns 4, the shot aims at x 532. Otherwise it aims at x 417.
                // In this zone the bend direction is -1 either way.
                if (MatchGlobals.RND(1, 4) != 4)
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 + accuracy, 1126);
                    MatchGlobals.enemyBendCount = 60;
                    MatchGlobals.enemyBendDir = -1;
                }

                else
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 + accuracy, 1126);
                    MatchGlobals.enemyBendCount = 60;
                    MatchGlobals.enemyBendDir = -1;
                }
            }

            else if (MatchGlobals.currentEnemyPlayer.x + 9 < 741 && MatchGlobals.currentEnemyPlayer.x + 9 > 510 && MatchGlobals.playingShootingNorth)
            {
                // Right-hand zone, x+9 between 510 and 741. It mostly aims at x 417 with bend
                // direction 1. When RND(1, 4) returns 4 it aims at x 532, still with bend 1.
                MatchGlobals.ballKickPower = 60;

                if (MatchGlobals.RND(1, 4) != 4)
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 - accuracy, 1126);
                    MatchGlobals.enemyBendCount = 60;
                    MatchGlobals.enemyBendDir = 1;
                }
                else
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 - accuracy, 1126);
                    MatchGlobals.enemyBendCount = 60;
                    MatchGlobals.enemyBendDir = 1;
                }
            }

            else if (MatchGlobals.currentEnemyPlayer.x + 9 > 202 && MatchGlobals.currentEnemyPlayer.x + 9 < 741 && MatchGlobals.playingShootingNorth)
            {
                // Only kickers whose x+9 is from 440 to 510 reach this branch, because the two
                // zones above take the rest of the 202 to 741 band. For example, x 431 gives 440,
                // which fails the first zone's strict bound and lands here.
                MatchGlobals.ballKickPower = 60;

                // If RND returns 5 or less, the shot aims at x 532 with bend -1. Otherwise it aims
                // at x 417 with bend 1.
                if (MatchGlobals.RND(1, 10) <= 5)
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 + accuracy, 1126);
                    MatchGlobals.enemyBendCount = 60;
                    MatchGlobals.enemyBendDir = -1;
                }
                else
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 - accuracy, 1126);
                    MatchGlobals.enemyBendCount = 60;
                    MatchGlobals.enemyBendDir = 1;
                }
            }

            else if (MatchGlobals.currentEnemyPlayer.x + 9 > 202 && MatchGlobals.currentEnemyPlayer.x + 9 < 440 && !MatchGlobals.playingShootingNorth)
            {
                // From here on playingShootingNorth is false. The zones and odds repeat the
                // branches above, but the target y is 50.
                MatchGlobals.ballKickPower = 60;

                if (MatchGlobals.RND(1, 4) != 4)
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 + accuracy, 50);
                    MatchGlobals.enemyBendCount = 60;
                    MatchGlobals.enemyBendDir = -1;
                }
                else
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 + accuracy, 50);
                    MatchGlobals.enemyBendCount = 60;
                    MatchGlobals.enemyBendDir = -1;
                }
            }

            else if (MatchGlobals.currentEnemyPlayer.x + 9 < 741 && MatchGlobals.currentEnemyPlayer.x + 9 > 510 && !MatchGlobals.playingShootingNorth)
            {
                // Right-hand zone toward y 50: mostly x 417 with bend 1, and otherwise x 532,
                // still with bend 1.
                MatchGlobals.ballKickPower = 60;
                if (MatchGlobals.RND(1, 4) != 4)
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 - accuracy, 50);
                    MatchGlobals.enemyBendCount = 60;
                    MatchGlobals.enemyBendDir = 1;
                }
                else
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 - accuracy, 50);
                    MatchGlobals.enemyBendCount = 60;
                    MatchGlobals.enemyBendDir = 1;
                }
            }

            else if (MatchGlobals.currentEnemyPlayer.x + 9 > 202 && MatchGlobals.currentEnemyPlayer.x + 9 < 741 && !MatchGlobals.playingShootingNorth)
            {
                // Middle band, x+9 from 440 to 510, when shooting toward y 50.
                MatchGlobals.ballKickPower = 60;

                if (MatchGlobals.RND(1, 10) <= 5)
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 + accuracy, 50);
                    MatchGlobals.enemyBendCount = 60;
                    MatchGlobals.enemyBendDir = -1;
                }
                else
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 - accuracy, 50);
                    MatchGlobals.enemyBendCount = 60;
                    MatchGlobals.enemyBendDir = 1;
                }
            }

            else if (!MatchGlobals.playingShootingNorth)
            {
                // Reached when x+9 is 202 or less, or 741 or more, with playingShootingNorth
                // false. It uses the even split toward y 50.
                MatchGlobals.ballKickPower = 60;

                if (MatchGlobals.RND(1, 10) <= 5)
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 + accuracy, 50);
                    MatchGlobals.enemyBendCount = 60;
                    MatchGlobals.enemyBendDir = -1;
                }
                else
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 - accuracy, 50);
                    MatchGlobals.enemyBendCount = 60;
                    MatchGlobals.enemyBendDir = 1;
                }
            }
            else
            {
                // Same out-of-band case when playingShootingNorth is true, aiming at y 1126.
                MatchGlobals.ballKickPower = 60;

                if (MatchGlobals.RND(1, 10) <= 5)
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 + accuracy, 1126);
                    MatchGlobals.enemyBendCount = 60;
                    MatchGlobals.enemyBendDir = -1;
                }
                else
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 - accuracy, 1126);
                    MatchGlobals.enemyBendCount = 60;
                    MatchGlobals.enemyBendDir = 1;
                }
            }

            // enemyBendCount is set back to 0 after the branch, so kickBall runs with a bend count
            // of 0. The enemyBendDir chosen by the branch is left as it was.
            MatchGlobals.enemyBendCount = 0;
            // kickBall is called straight away, using the power and direction just set.
            kickBall();
        }

        /// <summary>
        /// makes the player shoot
        /// </summary>
        public static void playerShoot()
        {
            // Mirrors enemyShoot for the current player, with the target ends swapped. When
            // playingShootingNorth is false the player aims at y 1126, and when it is true at y
            // 50. accuracy is 0 here as well.
            float accuracy = 0;

            // The zones use the current player's x+9 with the same bounds as the enemy version:
            // 202 to 440, 510 to 741, then 440 to 510.
            if (MatchGlobals.currentPlayer.x + 9 > 202 && MatchGlobals.currentPlayer.x + 9 < 440 && !MatchGlobals.playingShootingNorth)
            {
                MatchGlobals.ballKickPower = 60;

                // Mostly x 532, otherwise x 417. Both choices use bend direction -1 in this zone.
                if (MatchGlobals.RND(1, 4) != 4)
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 + accuracy, 1126);
                    MatchGlobals.playerBendCount = 60;
                    MatchGlobals.playerBendDir = -1;
                }

                else
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 + accuracy, 1126);
                    MatchGlobals.playerBendCount = 60;
                    MatchGlobals.playerBendDir = -1;
                }
            }

            else if (MatchGlobals.currentPlayer.x + 9 < 741 && MatchGlobals.currentPlayer.x + 9 > 510 && !MatchGlobals.playingShootingNorth)
            {
                MatchGlobals.ballKickPower = 60;
                // Right-hand zone: mostly x 417, otherwise x 532, with bend direction 1 in both.
                if (MatchGlobals.RND(1, 4) != 4)
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 - accuracy, 1126);
                    MatchGlobals.playerBendCount = 60;
                    MatchGlobals.playerBendDir = 1;
                }
                else
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 - accuracy, 1126);
                    MatchGlobals.playerBendCount = 60;
                    MatchGlobals.playerBendDir = 1;
                }
            }

            else if (MatchGlobals.currentPlayer.x + 9 > 202 && MatchGlobals.currentPlayer.x + 9 < 741 && !MatchGlobals.playingShootingNorth)
            {
                MatchGlobals.ballKickPower = 60;

                // Even split: x 532 with bend -1 if RND returns 5 or less, otherwise x 417 with
                // bend 1.
                if (MatchGlobals.RND(1, 10) <= 5)
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 + accuracy, 1126);
                    MatchGlobals.playerBendCount = 60;
                    MatchGlobals.playerBendDir = -1;
                }
                else
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 - accuracy, 1126);
                    MatchGlobals.playerBendCount = 60;
                    MatchGlobals.playerBendDir = 1;
                }
            }

            else if (MatchGlobals.currentPlayer.x + 9 > 202 && MatchGlobals.currentPlayer.x + 9 < 440 && MatchGlobals.playingShootingNorth)
            {
                // With playingShootingNorth true the same three zones follow, now aimed at y 50.
                MatchGlobals.ballKickPower = 60;

                if (MatchGlobals.RND(1, 4) != 4)
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 + accuracy, 50);
                    MatchGlobals.playerBendCount = 60;
                    MatchGlobals.playerBendDir = -1;
                }
                else
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 + accuracy, 50);
                    MatchGlobals.playerBendCount = 60;
                    MatchGlobals.playerBendDir = -1;
                }
            }

            else if (MatchGlobals.currentPlayer.x + 9 < 741 && MatchGlobals.currentPlayer.x + 9 > 510 && MatchGlobals.playingShootingNorth)
            {
                MatchGlobals.ballKickPower = 60;

                if (MatchGlobals.RND(1, 4) != 4)
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 - accuracy, 50);
                    MatchGlobals.playerBendCount = 60;
                    MatchGlobals.playerBendDir = 1;
                }
                else
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 - accuracy, 50);
                    MatchGlobals.playerBendCount = 60;
                    MatchGlobals.playerBendDir = 1;
                }
            }

            else if (MatchGlobals.currentPlayer.x + 9 > 202 && MatchGlobals.currentPlayer.x + 9 < 741 && MatchGlobals.playingShootingNorth)
            {
                MatchGlobals.ballKickPower = 60;

                if (MatchGlobals.RND(1, 10) <= 5)
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 + accuracy, 50);
                    MatchGlobals.playerBendCount = 60;
                    MatchGlobals.playerBendDir = -1;
                }
                else
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 - accuracy, 50);
                    MatchGlobals.playerBendCount = 60;
                    MatchGlobals.playerBendDir = 1;
                }
            }

            else if (MatchGlobals.playingShootingNorth)
            {
                // The player is outside the 202 to 741 band and playingShootingNorth is true.
                MatchGlobals.ballKickPower = 60;

                if (MatchGlobals.RND(1, 10) <= 5)
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 + accuracy, 50);
                    MatchGlobals.playerBendCount = 60;
                    MatchGlobals.playerBendDir = -1;
                }
                else
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 - accuracy, 50);
                    MatchGlobals.playerBendCount = 60;
                    MatchGlobals.playerBendDir = 1;
                }
            }

            else
            {
                // The player is outside the band and playingShootingNorth is false, so the shot
                // aims at y 1126.
                MatchGlobals.ballKickPower = 60;

                if (MatchGlobals.RND(1, 10) <= 5)
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 532 + accuracy, 1126);
                    MatchGlobals.playerBendCount = 60;
                    MatchGlobals.playerBendDir = -1;
                }
                else
                {
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 417 - accuracy, 1126);
                    MatchGlobals.playerBendCount = 60;
                    MatchGlobals.playerBendDir = 1;
                }
            }

            // Both bend counters are set to 0 before the kick, so kickBall sees 0 for each.
            // playerBendDir keeps the value picked above.
            MatchGlobals.enemyBendCount = 0;
            MatchGlobals.playerBendCount = 0;
            kickBall();
        }

        /// <summary>
        /// This checks if the enemy tries to perform a hack if the ball is close enough at hand
        /// </summary>
        public static void checkEnemyHack()
        {
            // A slide is only considered when RND(1, 100) returns 1 or less, so most calls do
            // nothing.
            if (MatchGlobals.RND(1, 100) <= 1)
            {
                // The enemy must be closer than 60 from the ball's x+5, y+5 to its own x+10, y+10
                // for the slide to start.
                if (MatchGlobals.getDistance2(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, MatchGlobals.currentEnemyPlayer.x + 10, MatchGlobals.currentEnemyPlayer.y + 10) < 60)
                {
                    // Starting a slide means setting slidingOn, resetting slidingAmount to 4 and
                    // recording the sprite in enemyThatIsSliding. resetSliding undoes all three.
                    MatchGlobals.currentEnemyPlayer.slidingOn = true;
                    MatchGlobals.currentEnemyPlayer.slidingAmount = 4;
                    MatchGlobals.enemyThatIsSliding = MatchGlobals.currentEnemyPlayer;
                    // Records the current player's x+10, y+10 minus 5. wallCheckNoForceDirection
                    // adds the 5 back, so the wall is built around that sprite's x+10, y+10 point.
                    MatchGlobals.hackedX = MatchGlobals.currentPlayer.x + 10 - 5;
                    MatchGlobals.hackedY = MatchGlobals.currentPlayer.y + 10 - 5;
                }
            }
        }

        /// <summary>
        /// This checks if the player tries to perform a hack if the ball is close enough at hand
        /// </summary>
        public static void checkPlayerHack()
        {
            // Player-side copy with the same 1-in-100 gate and distance of 60, measured from the
            // current player.
            if (MatchGlobals.RND(1, 100) <= 1)
            {
                if (MatchGlobals.getDistance2(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, MatchGlobals.currentPlayer.x + 10, MatchGlobals.currentPlayer.y + 10) < 60)
                {
                    MatchGlobals.currentPlayer.slidingOn = true;
                    MatchGlobals.currentPlayer.slidingAmount = 4;
                    // Records the slider in playerThatIsSliding, the player-side counterpart of
                    // enemyThatIsSliding.
                    MatchGlobals.playerThatIsSliding = MatchGlobals.currentPlayer;
                    // hackedX and hackedY take the current enemy player's x+10, y+10 minus 5, the
                    // same offsets as the enemy version.
                    MatchGlobals.hackedX = MatchGlobals.currentEnemyPlayer.x + 10 - 5;
                    MatchGlobals.hackedY = MatchGlobals.currentEnemyPlayer.y + 10 - 5;
                }
            }
        }

        /// <summary>
        /// Lines up the defending team's wall in front of a free kick near the goal
        /// </summary>
        public static void wallCheckNoForceDirection()
        {
            // When the player takes the free kick, enemyTeam entries 6 to 9 form the wall.
            // Otherwise playerTeam entries do. Only targetX, targetY and forcedAngle are written;
            // moving the sprites is left to other code.
            if (MatchGlobals.playerTakesFreeKick)
            {
                // With playingShootingNorth true, the player side's wall uses the reference point
                // (474, 59). That is the end playerShoot aims at (y 50) in this case.
                if (MatchGlobals.playingShootingNorth)
                {
                    // top corner
                    if (MatchGlobals.ball.y + 5 < 366)
                    {
                        // Ball y+5 below 366 gives a four-member wall. From 366 up to 586 the
                        // else-if gives two members, and from 587 up nothing is placed.
                        float spotX, spotY, angle;

                        // Adding 5 turns hackedX and hackedY back into the x+10, y+10 point
                        // recorded by the hack checks.
                        spotX = MatchGlobals.hackedX + 5;
                        spotY = MatchGlobals.hackedY + 5;

                        // faceAngle returns degrees here, since each use below converts with Pi /
                        // 180.
                        angle = MatchGlobals.faceAngle(474, 59, spotX, spotY);

                        // The spot moves by the vector (-90 sin a, +90 cos a), which is always 90
                        // long. For example, with a of 0 the x stays the same and the y grows by
                        // 90.
                        spotX += Convert.ToSingle(Math.Sin(angle * MathHelper.Pi / 180)) * -90;
                        spotY -= Convert.ToSingle(Math.Cos(angle * MathHelper.Pi / 180)) * -90;

                        // player 9 just shields the ball
                        MatchGlobals.enemyTeam[9].targetX = spotX - 10;
                        // Subtracting 10 turns the wall point into the sprite's top-left target,
                        // matching the x+10, y+10 point used for sprites elsewhere.
                        MatchGlobals.enemyTeam[9].targetY = spotY - 10;

                        // Adding 90 degrees gives the direction across the wall line. With a of 0,
                        // the factor -10 moves x by -10 and leaves y about the same.
                        MatchGlobals.enemyTeam[9].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * -10;
                        MatchGlobals.enemyTeam[9].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * -10;

                        // Every member placed in a wall gets forcedAngle 1000.
                        MatchGlobals.enemyTeam[9].forcedAngle = 1000;

                        //start making a wall behind it

                        MatchGlobals.enemyTeam[8].targetX = spotX - 10;
                        // The four offsets across the line are -30, -10, +10 and +30 for entries
                        // 8, 9, 7 and 6. They are spaced 20 apart and centred on the shifted spot.
                        MatchGlobals.enemyTeam[8].targetY = spotY - 10;

                        MatchGlobals.enemyTeam[8].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * -30;
                        MatchGlobals.enemyTeam[8].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * -30;

                        MatchGlobals.enemyTeam[8].forcedAngle = 1000;

                        MatchGlobals.enemyTeam[7].targetX = spotX - 10;
                        MatchGlobals.enemyTeam[7].targetY = spotY - 10;

                        MatchGlobals.enemyTeam[7].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * 10;
                        MatchGlobals.enemyTeam[7].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * 10;

                        MatchGlobals.enemyTeam[7].forcedAngle = 1000;

                        MatchGlobals.enemyTeam[6].targetX = spotX - 10;
                        MatchGlobals.enemyTeam[6].targetY = spotY - 10;

                        MatchGlobals.enemyTeam[6].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * 30;
                        MatchGlobals.enemyTeam[6].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * 30;

                        MatchGlobals.enemyTeam[6].forcedAngle = 1000;
                    }
                    // bottom corner
                    else if (MatchGlobals.ball.y + 5 < 587)
                    {
                        // Two-member wall: only entries 9 and 8 are placed, at -10 and +10.
                        // Entries 6 and 7 keep whatever targets they had.
                        float spotX, spotY, angle;

                        spotX = MatchGlobals.hackedX + 5;
                        spotY = MatchGlobals.hackedY + 5;

                        angle = MatchGlobals.faceAngle(474, 59, spotX, spotY);

                        spotX += Convert.ToSingle(Math.Sin(angle * MathHelper.Pi / 180)) * -90;
                        spotY -= Convert.ToSingle(Math.Cos(angle * MathHelper.Pi / 180)) * -90;

                        // player 9 just shields the ball
                        MatchGlobals.enemyTeam[9].targetX = spotX - 10;
                        MatchGlobals.enemyTeam[9].targetY = spotY - 10;

                        MatchGlobals.enemyTeam[9].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * -10;
                        MatchGlobals.enemyTeam[9].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * -10;

                        MatchGlobals.enemyTeam[9].forcedAngle = 1000;

                        //start making a wall behind it

                        MatchGlobals.enemyTeam[8].targetX = spotX - 10;
                        MatchGlobals.enemyTeam[8].targetY = spotY - 10;

                        // Entry 8 sits at +10 here, not -30, so the pair is centred on the spot.
                        MatchGlobals.enemyTeam[8].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * 10;
                        MatchGlobals.enemyTeam[8].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * 10;

                        MatchGlobals.enemyTeam[8].forcedAngle = 1000;
                    }
                }

                else
                {
                    // With playingShootingNorth false the reference becomes (474, 1117). A ball
                    // y+5 above 809 gives the four-member wall.
                    if (MatchGlobals.ball.y + 5 > 809)
                    {
                        float spotX, spotY, angle;

                        spotX = MatchGlobals.hackedX + 5;
                        spotY = MatchGlobals.hackedY + 5;

                        // The angle is measured from the far-end point at y 1117, which matches
                        // playerShoot aiming at y 1126 in this case.
                        angle = MatchGlobals.faceAngle(474, 1117, spotX, spotY);

                        spotX += Convert.ToSingle(Math.Sin(angle * MathHelper.Pi / 180)) * -90;
                        spotY -= Convert.ToSingle(Math.Cos(angle * MathHelper.Pi / 180)) * -90;

                        // player 9 just shields the ball
                        MatchGlobals.enemyTeam[9].targetX = spotX - 10;
                        MatchGlobals.enemyTeam[9].targetY = spotY - 10;

                        MatchGlobals.enemyTeam[9].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * -10;
                        MatchGlobals.enemyTeam[9].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * -10;

                        MatchGlobals.enemyTeam[9].forcedAngle = 1000;

                        //start making a wall behind it

                        MatchGlobals.enemyTeam[8].targetX = spotX - 10;
                        MatchGlobals.enemyTeam[8].targetY = spotY - 10;

                        MatchGlobals.enemyTeam[8].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * -30;
                        MatchGlobals.enemyTeam[8].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * -30;

                        MatchGlobals.enemyTeam[8].forcedAngle = 1000;

                        MatchGlobals.enemyTeam[7].targetX = spotX - 10;
                        MatchGlobals.enemyTeam[7].targetY = spotY - 10;

                        MatchGlobals.enemyTeam[7].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * 10;
                        MatchGlobals.enemyTeam[7].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * 10;

                        MatchGlobals.enemyTeam[7].forcedAngle = 1000;

                        MatchGlobals.enemyTeam[6].targetX = spotX - 10;
                        MatchGlobals.enemyTeam[6].targetY = spotY - 10;

                        MatchGlobals.enemyTeam[6].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * 30;
                        MatchGlobals.enemyTeam[6].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * 30;

                        MatchGlobals.enemyTeam[6].forcedAngle = 1000;
                    }
                     // bottom corner
                    else if (MatchGlobals.ball.y + 5 > 587)
                    {
                        // Ball y+5 from 588 to 809 gives the two-member wall. At exactly 587
                        // neither test passes and no targets are set.
                        float spotX, spotY, angle;

                        spotX = MatchGlobals.hackedX + 5;
                        spotY = MatchGlobals.hackedY + 5;

                        angle = MatchGlobals.faceAngle(474, 1117, spotX, spotY);

                        spotX += Convert.ToSingle(Math.Sin(angle * MathHelper.Pi / 180)) * -90;
                        spotY -= Convert.ToSingle(Math.Cos(angle * MathHelper.Pi / 180)) * -90;

                        // player 9 just shields the ball
                        MatchGlobals.enemyTeam[9].targetX = spotX - 10;
                        MatchGlobals.enemyTeam[9].targetY = spotY - 10;

                        MatchGlobals.enemyTeam[9].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * -10;
                        MatchGlobals.enemyTeam[9].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * -10;

                        MatchGlobals.enemyTeam[9].forcedAngle = 1000;

                        //start making a wall behind it

                        MatchGlobals.enemyTeam[8].targetX = spotX - 10;
                        MatchGlobals.enemyTeam[8].targetY = spotY - 10;

                        MatchGlobals.enemyTeam[8].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * 10;
                        MatchGlobals.enemyTeam[8].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * 10;

                        MatchGlobals.enemyTeam[8].forcedAngle = 1000;
                    }
                }
            }

            else if (!MatchGlobals.playingShootingNorth)
            {
                // top corner
                if (MatchGlobals.ball.y + 5 < 366)
                {
                    // The enemy takes the kick, so playerTeam entries 6 to 9 form the wall. With
                    // playingShootingNorth false, enemyShoot aims at y 50, so the reference is
                    // (474, 59).
                    float spotX, spotY, angle;

                    spotX = MatchGlobals.hackedX + 5;
                    spotY = MatchGlobals.hackedY + 5;

                    // The four-member layout, offsets and distance of 90 are the same as in the
                    // enemy-team wall above.
                    angle = MatchGlobals.faceAngle(474, 59, spotX, spotY);

                    spotX += Convert.ToSingle(Math.Sin(angle * MathHelper.Pi / 180)) * -90;
                    spotY -= Convert.ToSingle(Math.Cos(angle * MathHelper.Pi / 180)) * -90;

                    // player 9 just shields the ball
                    MatchGlobals.playerTeam[9].targetX = spotX - 10;
                    MatchGlobals.playerTeam[9].targetY = spotY - 10;

                    MatchGlobals.playerTeam[9].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * -10;
                    MatchGlobals.playerTeam[9].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * -10;

                    MatchGlobals.playerTeam[9].forcedAngle = 1000;

                    //start making a wall behind it

                    MatchGlobals.playerTeam[8].targetX = spotX - 10;
                    MatchGlobals.playerTeam[8].targetY = spotY - 10;

                    MatchGlobals.playerTeam[8].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * -30;
                    MatchGlobals.playerTeam[8].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * -30;

                    MatchGlobals.playerTeam[8].forcedAngle = 1000;

                    MatchGlobals.playerTeam[7].targetX = spotX - 10;
                    MatchGlobals.playerTeam[7].targetY = spotY - 10;

                    MatchGlobals.playerTeam[7].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * 10;
                    MatchGlobals.playerTeam[7].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * 10;

                    MatchGlobals.playerTeam[7].forcedAngle = 1000;

                    MatchGlobals.playerTeam[6].targetX = spotX - 10;
                    MatchGlobals.playerTeam[6].targetY = spotY - 10;

                    MatchGlobals.playerTeam[6].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * 30;
                    MatchGlobals.playerTeam[6].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * 30;

                    MatchGlobals.playerTeam[6].forcedAngle = 1000;
                }
                // bottom corner
                else if (MatchGlobals.ball.y + 5 < 587)
                {
                    // Ball y+5 from 366 to 586 gives the two-member player wall, entries 9 and 8
                    // at -10 and +10.
                    float spotX, spotY, angle;

                    spotX = MatchGlobals.hackedX + 5;
                    spotY = MatchGlobals.hackedY + 5;

                    angle = MatchGlobals.faceAngle(474, 59, spotX, spotY);

                    spotX += Convert.ToSingle(Math.Sin(angle * MathHelper.Pi / 180)) * -90;
                    spotY -= Convert.ToSingle(Math.Cos(angle * MathHelper.Pi / 180)) * -90;

                    // player 9 just shields the ball
                    MatchGlobals.playerTeam[9].targetX = spotX - 10;
                    MatchGlobals.playerTeam[9].targetY = spotY - 10;

                    MatchGlobals.playerTeam[9].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * -10;
                    MatchGlobals.playerTeam[9].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * -10;

                    MatchGlobals.playerTeam[9].forcedAngle = 1000;

                    //start making a wall behind it

                    MatchGlobals.playerTeam[8].targetX = spotX - 10;
                    MatchGlobals.playerTeam[8].targetY = spotY - 10;

                    MatchGlobals.playerTeam[8].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * 10;
                    MatchGlobals.playerTeam[8].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * 10;

                    MatchGlobals.playerTeam[8].forcedAngle = 1000;
                }
            }

            else
            {
                // The last case: the enemy kicks with playingShootingNorth true, so enemyShoot
                // aims at y 1126 and the reference is (474, 1117).
                if (MatchGlobals.ball.y + 5 > 809)
                {
                    float spotX, spotY, angle;

                    spotX = MatchGlobals.hackedX + 5;
                    spotY = MatchGlobals.hackedY + 5;

                    // The angle comes from the far-end point, so the 90 shift and the spread
                    // across the line follow the same vector rules as above.
                    angle = MatchGlobals.faceAngle(474, 1117, spotX, spotY);

                    spotX += Convert.ToSingle(Math.Sin(angle * MathHelper.Pi / 180)) * -90;
                    spotY -= Convert.ToSingle(Math.Cos(angle * MathHelper.Pi / 180)) * -90;

                    // player 9 just shields the ball
                    MatchGlobals.playerTeam[9].targetX = spotX - 10;
                    MatchGlobals.playerTeam[9].targetY = spotY - 10;

                    MatchGlobals.playerTeam[9].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * -10;
                    MatchGlobals.playerTeam[9].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * -10;

                    MatchGlobals.playerTeam[9].forcedAngle = 1000;

                    //start making a wall behind it

                    MatchGlobals.playerTeam[8].targetX = spotX - 10;
                    MatchGlobals.playerTeam[8].targetY = spotY - 10;

                    MatchGlobals.playerTeam[8].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * -30;
                    MatchGlobals.playerTeam[8].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * -30;

                    MatchGlobals.playerTeam[8].forcedAngle = 1000;

                    MatchGlobals.playerTeam[7].targetX = spotX - 10;
                    MatchGlobals.playerTeam[7].targetY = spotY - 10;

                    MatchGlobals.playerTeam[7].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * 10;
                    MatchGlobals.playerTeam[7].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * 10;

                    MatchGlobals.playerTeam[7].forcedAngle = 1000;

                    MatchGlobals.playerTeam[6].targetX = spotX - 10;
                    MatchGlobals.playerTeam[6].targetY = spotY - 10;

                    MatchGlobals.playerTeam[6].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * 30;
                    MatchGlobals.playerTeam[6].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * 30;

                    MatchGlobals.playerTeam[6].forcedAngle = 1000;
                }
                 // bottom corner
                else if (MatchGlobals.ball.y + 5 > 587)
                {
                    // Ball y+5 from 588 to 809 gives the two-member player wall. Lower values
                    // leave every target unchanged.
                    float spotX, spotY, angle;

                    spotX = MatchGlobals.hackedX + 5;
                    spotY = MatchGlobals.hackedY + 5;

                    angle = MatchGlobals.faceAngle(474, 1117, spotX, spotY);

                    spotX += Convert.ToSingle(Math.Sin(angle * MathHelper.Pi / 180)) * -90;
                    spotY -= Convert.ToSingle(Math.Cos(angle * MathHelper.Pi / 180)) * -90;

                    // player 9 just shields the ball
                    MatchGlobals.playerTeam[9].targetX = spotX - 10;
                    MatchGlobals.playerTeam[9].targetY = spotY - 10;

                    MatchGlobals.playerTeam[9].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * -10;
                    MatchGlobals.playerTeam[9].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * -10;

                    MatchGlobals.playerTeam[9].forcedAngle = 1000;

                    //start making a wall behind it

                    MatchGlobals.playerTeam[8].targetX = spotX - 10;
                    MatchGlobals.playerTeam[8].targetY = spotY - 10;

                    MatchGlobals.playerTeam[8].targetX += Convert.ToSingle(Math.Sin((angle + 90) * MathHelper.Pi / 180)) * 10;
                    MatchGlobals.playerTeam[8].targetY -= Convert.ToSingle(Math.Cos((angle + 90) * MathHelper.Pi / 180)) * 10;

                    // Entry 8's forcedAngle is set like every other wall member's, which closes
                    // the last layout.
                    MatchGlobals.playerTeam[8].forcedAngle = 1000;
                }
            }
        }
    }
}
