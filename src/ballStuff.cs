/*
 * Advances the match ball by one frame and eases the scroll position toward it, with all state
 * held in static fields of MatchGlobals. updateBall first decides from the Bluetooth role whether
 * this device simulates the ball at all. It then animates the ball sprite and maps the ball, or
 * its carrier, onto a 20 by 25 grid of 48 pixel cells. When the cell changes, it rewrites every
 * outfield player's target from the tacs table. After that it runs height bounce, pixel-by-pixel
 * travel with swerve and collision checks, kick power decay, and clamping while scoredDelay runs.
 * camera reads the resulting ball or carrier position to move scrollX and scrollY.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace Goals
{
    public static partial class ballStuff
    {
        public static int keeperFrame;

        /// <summary>
        /// Runs once per frame and keeps its own progress only in MatchGlobals: oldBallX/oldBallY,
        /// ballAnimDelay, ballGridX/ballGridY and the bounce and kick values. Any early return
        /// therefore leaves those fields exactly as the previous frame set them.
        /// </summary>
        public static void updateBall()
        {

            if (MatchGlobals.blueToothGameOn)
            {
                // A Bluetooth client does nothing at all while blueToothKeepersLockedOut is
                // positive; even incoming ball data is not applied in that state.
                if (MatchGlobals.blueToothKeepersLockedOut > 0 && !MatchGlobals.isServer)
                {
                    return;
                }

                // Every Bluetooth client returns here, so only the server, or a non-Bluetooth
                // game, goes on to animation, formations and physics. The client only takes the
                // ball state sent by the other device, and only when blueToothEnemySendsBallData
                // is set.
                if (!MatchGlobals.isServer && MatchGlobals.blueToothGameOn)
                {

                    if (MatchGlobals.blueToothEnemySendsBallData)
                    {
                        updateBallEnemyblueTooth();

                    }
                    return;

                }


            }


            // getDistance2 compares the current ball position with where it stood at the end of
            // the previous call, so the animation below advances in step with how far the ball has
            // travelled rather than with time.
            float dist = MatchGlobals.getDistance2(MatchGlobals.ball.x, MatchGlobals.ball.y, MatchGlobals.oldBallX, MatchGlobals.oldBallY);


            // While either keeper holds the ball in open play, the grid is pinned to cell (9, 12),
            // the middle of the 20 by 25 grid. Both teams are therefore laid out as if the ball
            // were central. The pin is cleared again after the formation block, so it only lasts
            // for this call.
            if (MatchGlobals.enemyKeeperGotCount > 0 || MatchGlobals.playerKeeperGotCount > 0)
            {
                if (MatchGlobals.gameMode == MatchGlobals.MODE_GAMEPLAY)
                {
                    MatchGlobals.forcedGridX = 9;
                    MatchGlobals.forcedGridY = 12;

                }
            }

            // Example: a ball moving 1.5 units per frame crosses the threshold of 4 on the third
            // frame (1.5, 3.0, 4.5). The counter then resets to zero, so a stationary ball keeps
            // showing the same frame.
            MatchGlobals.ballAnimDelay += dist;
            if (MatchGlobals.ballAnimDelay > 4)
            {
                MatchGlobals.ballAnimDelay = 0;
                // The post-increment reads the current index and then advances it. After index 5
                // is shown the index becomes 6, and the next check wraps it back to 0, giving a
                // cycle of six frames.
                MatchGlobals.ball.m_pTexture = MatchGlobals.ballFrames[MatchGlobals.currentBallFrame++].m_pTexture;
                if (MatchGlobals.currentBallFrame > 5)
                {
                    MatchGlobals.currentBallFrame = 0;
                }

                // A carried ball faces opposite to the carrier's angle. A loose ball faces along
                // ballKickDirection. The angle is only refreshed on frames where the animation
                // frame changes.
                if (MatchGlobals.ballAttachedTo == MatchGlobals.currentPlayer && MatchGlobals.currentPlayer != null)
                {
                    MatchGlobals.ball.angle = MatchGlobals.currentPlayer.angle + 180;

                }
                else if (MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer && MatchGlobals.currentEnemyPlayer != null)
                {
                    MatchGlobals.ball.angle = MatchGlobals.currentEnemyPlayer.angle + 180;
                }
                else
                {
                    MatchGlobals.ball.angle = MatchGlobals.ballKickDirection;
                }


            }


            // Stored after the distance was measured and before any movement below, so the next
            // call measures exactly this frame's travel.
            MatchGlobals.oldBallX = MatchGlobals.ball.x;
            MatchGlobals.oldBallY = MatchGlobals.ball.y;


            // Each cell is 48 pixels square. Example: a ball at (250, 600) falls in cell (5, 12).
            float gridX = (float)(Math.Floor(MatchGlobals.ball.x / 48));
            float gridY = (float)(Math.Floor(MatchGlobals.ball.y / 48));
            // A pinned grid, set here by the keeper rule or elsewhere through
            // forcedGridX/forcedGridY, overrides the ball's real cell. Both values must differ
            // from -1 for the pin to apply.
            if (MatchGlobals.forcedGridX != -1 && MatchGlobals.forcedGridY != -1)
            {
                gridX = MatchGlobals.forcedGridX;
                gridY = MatchGlobals.forcedGridY;


                // During throw-ins, corners and free kicks the pinned cell is used as given. In
                // other modes it may be mirrored by the check below.
                if (MatchGlobals.gameMode != MatchGlobals.MODE_THROW_IN && MatchGlobals.gameMode != MatchGlobals.MODE_THROW_IN_POSITION && MatchGlobals.gameMode != MatchGlobals.MODE_CORNER && MatchGlobals.gameMode != MatchGlobals.MODE_CORNER_POSITION && MatchGlobals.gameMode != MatchGlobals.MODE_FREEKICK_WAIT && MatchGlobals.gameMode != MatchGlobals.MODE_FREEKICK)
                {
                    // The pinned cell is mirrored when exactly one of playingShootingNorth and
                    // playerIsAttacking is true. dontFlipGrid suppresses this. Example: a pin of
                    // (9, 12) becomes (10, 12).
                    if ((!MatchGlobals.playingShootingNorth && MatchGlobals.playerIsAttacking) || (MatchGlobals.playingShootingNorth && !MatchGlobals.playerIsAttacking))
                    {
                        if (!MatchGlobals.dontFlipGrid)
                        {
                            gridX = 19 - MatchGlobals.forcedGridX;
                            gridY = 24 - MatchGlobals.forcedGridY;
                        }
                    }
                }


                // 1000 is never a valid grid column, so the change test below always fires while a
                // pin is active. This forces the formation to be recomputed on every such frame.
                MatchGlobals.ballGridX = 1000;
            }
            else if (MatchGlobals.ballAttachedTo != null)
            {
                // While a player carries the ball, the carrier's position plus 10 pixels on each
                // axis decides the cell instead of the ball's own position.
                gridX = (float)(Math.Floor((MatchGlobals.ballAttachedTo.x + 10) / 48));
                gridY = (float)(Math.Floor((MatchGlobals.ballAttachedTo.y + 10) / 48));
            }
            if (gridX != MatchGlobals.ballGridX || gridY != MatchGlobals.ballGridY)
            {
                // Only a change of cell triggers a formation update. On most frames the ball stays
                // in the same cell and every team target stays as it was.
                MatchGlobals.ballGridX = (int)gridX;
                MatchGlobals.ballGridY = (int)gridY;


                // set formation
                if (MatchGlobals.ballGridX >= 0 && MatchGlobals.ballGridX < 20 && MatchGlobals.ballGridY >= 0 && MatchGlobals.ballGridY < 25)
                {
                    // Outside kick-off positioning and the running-out start, both teams take
                    // their attack positions. The defend columns of tacs are only used in those
                    // two modes.
                    if (MatchGlobals.gameMode != MatchGlobals.MODE_KICK_OFF_POSITION && MatchGlobals.gameMode != MatchGlobals.MODE_RUNNING_OUT_START)
                    {
                        // The team shooting north reads tacs directly at the ball's cell. The team
                        // shooting the other way reads the point-mirrored cell and maps the result
                        // back with 19*48 and 24*48, so one table serves both directions.
                        if (MatchGlobals.playingShootingNorth)
                        {
                            // Only indices 0 to 9 of each team are positioned here.
                            for (int i = 0; i < 10; i++)
                            {

                                // A table cell becomes a pixel target at the cell centre, shifted
                                // 10 pixels left and 20 pixels up. Example: attackX 3 gives
                                // 3*48+24-10 = 158.
                                MatchGlobals.playerTeam[i].targetX = MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].attackX * 48 + 24 - 10;
                                MatchGlobals.playerTeam[i].targetY = MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].attackY * 48 + 24 - 20;


                                // With no pinned grid, a player whose table spot for this ball
                                // cell is more than 8*48 from its spot in cell (0, 0), as measured
                                // by getDistance2, is sent to the (0, 0) spot instead. The range
                                // checks inside this condition repeat the ones that guard the
                                // whole block.
                                if ((MatchGlobals.forcedGridX == -1 && MatchGlobals.forcedGridY == -1 && (MatchGlobals.getDistance2(MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].attackX * 48, MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].attackY * 48, MatchGlobals.tacs[0, 0, i].attackX * 48, MatchGlobals.tacs[0, 0, i].attackY * 48) > 8 * 48)) && MatchGlobals.ballGridX >= 0 && MatchGlobals.ballGridX < 20 && MatchGlobals.ballGridY >= 0 && MatchGlobals.ballGridY < 25)
                                {
                                    MatchGlobals.playerTeam[i].targetX = MatchGlobals.tacs[0, 0, i].attackX * 48 + 24 - 10;
                                    MatchGlobals.playerTeam[i].targetY = MatchGlobals.tacs[0, 0, i].attackY * 48 + 24 - 20;
                                }


                            }


                            // The opposing team mirrors both the lookup cell and the result.
                            // Example: ball cell column 5 reads column 14 of tacs, and an attackX
                            // of 4 there gives 19*48-4*48+24-10 = 734. That is the centre target
                            // of mirrored column 15.
                            for (int i = 0; i < 10; i++)
                            {

                                MatchGlobals.enemyTeam[i].targetX = 19 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].attackX * 48 + 24 - 10;
                                MatchGlobals.enemyTeam[i].targetY = 24 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].attackY * 48 + 24 - 20;


                                // Same fallback rule as for the other team, but applied in
                                // mirrored coordinates. Both points passed to getDistance2 are
                                // mirrored, so the measured gap matches the unmirrored one.
                                if ((MatchGlobals.forcedGridX == -1 && MatchGlobals.forcedGridY == -1 && (MatchGlobals.getDistance2(19 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].attackX * 48, 24 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].attackY * 48, 19 * 48 - MatchGlobals.tacs[0, 0, i].attackX * 48, 24 * 48 - MatchGlobals.tacs[0, 0, i].attackY * 48) > 8 * 48)) && MatchGlobals.ballGridX >= 0 && MatchGlobals.ballGridX < 20 && MatchGlobals.ballGridY >= 0 && MatchGlobals.ballGridY < 25)
                                {
                                    MatchGlobals.enemyTeam[i].targetX = 19 * 48 - MatchGlobals.tacs[0, 0, i].attackX * 48 + 24 - 10;
                                    MatchGlobals.enemyTeam[i].targetY = 24 * 48 - MatchGlobals.tacs[0, 0, i].attackY * 48 + 24 - 20;
                                }


                            }


                        }
                        else
                        {
                            //set formations playing shooting the other way
                            for (int i = 0; i < 10; i++)
                            {

                                // Playing the other way swaps the two lookups: the player's team
                                // now uses the mirrored cell and the enemy team the direct cell.
                                MatchGlobals.playerTeam[i].targetX = 19 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].attackX * 48 + 24 - 10;
                                MatchGlobals.playerTeam[i].targetY = 24 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].attackY * 48 + 24 - 20;


                                // The fallback to the mirrored (0, 0) spot uses the same 8*48
                                // limit here.
                                if ((MatchGlobals.forcedGridX == -1 && MatchGlobals.forcedGridY == -1 && (MatchGlobals.getDistance2(19 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].attackX * 48, 24 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].attackY * 48, 19 * 48 - MatchGlobals.tacs[0, 0, i].attackX * 48, 24 * 48 - MatchGlobals.tacs[0, 0, i].attackY * 48) > 8 * 48)) && MatchGlobals.ballGridX >= 0 && MatchGlobals.ballGridX < 20 && MatchGlobals.ballGridY >= 0 && MatchGlobals.ballGridY < 25)
                                {
                                    MatchGlobals.playerTeam[i].targetX = 19 * 48 - MatchGlobals.tacs[0, 0, i].attackX * 48 + 24 - 10;
                                    MatchGlobals.playerTeam[i].targetY = 24 * 48 - MatchGlobals.tacs[0, 0, i].attackY * 48 + 24 - 20;
                                }


                            }


                            for (int i = 0; i < 10; i++)
                            {

                                // The enemy team shoots north in this case, so it reads tacs at
                                // the ball's own cell without mirroring.
                                MatchGlobals.enemyTeam[i].targetX = MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].attackX * 48 + 24 - 10;
                                MatchGlobals.enemyTeam[i].targetY = MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].attackY * 48 + 24 - 20;

                                if ((MatchGlobals.forcedGridX == -1 && MatchGlobals.forcedGridY == -1 && (MatchGlobals.getDistance2(MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].attackX * 48, MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].attackY * 48, MatchGlobals.tacs[0, 0, i].attackX * 48, MatchGlobals.tacs[0, 0, i].attackY * 48) > 8 * 48)) && MatchGlobals.ballGridX >= 0 && MatchGlobals.ballGridX < 20 && MatchGlobals.ballGridY >= 0 && MatchGlobals.ballGridY < 25)
                                {
                                    MatchGlobals.enemyTeam[i].targetX = MatchGlobals.tacs[0, 0, i].attackX * 48 + 24 - 10;
                                    MatchGlobals.enemyTeam[i].targetY = MatchGlobals.tacs[0, 0, i].attackY * 48 + 24 - 20;
                                }

                            }


                        }


                    }
                    else
                    {
                        //moves the players
                        if (MatchGlobals.playerIsAttacking)
                        {
                            // In kick-off positioning and running out, the attacking side takes
                            // attack positions and the other side takes defend positions. Each
                            // side is mirrored according to its shooting direction.
                            if (MatchGlobals.playingShootingNorth)
                            {
                                for (int i = 0; i < 10; i++)
                                {

                                    // The player team attacks north: these are direct attack
                                    // cells, with the 8*48 fallback below.
                                    MatchGlobals.playerTeam[i].targetX = MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].attackX * 48 + 24 - 10;
                                    MatchGlobals.playerTeam[i].targetY = MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].attackY * 48 + 24 - 20;

                                    if ((MatchGlobals.forcedGridX == -1 && MatchGlobals.forcedGridY == -1 && (MatchGlobals.getDistance2(MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].attackX * 48, MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].attackY * 48, MatchGlobals.tacs[0, 0, i].attackX * 48, MatchGlobals.tacs[0, 0, i].attackY * 48) > 8 * 48)) && MatchGlobals.ballGridX >= 0 && MatchGlobals.ballGridX < 20 && MatchGlobals.ballGridY >= 0 && MatchGlobals.ballGridY < 25)
                                    {
                                        MatchGlobals.playerTeam[i].targetX = MatchGlobals.tacs[0, 0, i].attackX * 48 + 24 - 10;
                                        MatchGlobals.playerTeam[i].targetY = MatchGlobals.tacs[0, 0, i].attackY * 48 + 24 - 20;
                                    }

                                }


                                for (int i = 0; i < 10; i++)
                                {

                                    // The defending enemy reads the defend columns at the same
                                    // direct cell. Its fallback to the (0, 0) defend spot triggers
                                    // beyond 8*32 rather than 8*48.
                                    MatchGlobals.enemyTeam[i].targetX = MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].defendX * 48 + 24 - 10;
                                    MatchGlobals.enemyTeam[i].targetY = MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].defendY * 48 + 24 - 20;
                                    if ((MatchGlobals.forcedGridX == -1 && MatchGlobals.forcedGridY == -1 && (MatchGlobals.getDistance2(MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].defendX * 48, MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].defendY * 48, MatchGlobals.tacs[0, 0, i].defendX * 48, MatchGlobals.tacs[0, 0, i].defendY * 48) > 8 * 32)) && MatchGlobals.ballGridX >= 0 && MatchGlobals.ballGridX < 20 && MatchGlobals.ballGridY >= 0 && MatchGlobals.ballGridY < 25)
                                    {
                                        MatchGlobals.enemyTeam[i].targetX = MatchGlobals.tacs[0, 0, i].defendX * 48 + 24 - 10;
                                        MatchGlobals.enemyTeam[i].targetY = MatchGlobals.tacs[0, 0, i].defendY * 48 + 24 - 20;
                                    }

                                }


                            }
                            else
                            {
                                //set formations playing shooting the other way
                                for (int i = 0; i < 10; i++)
                                {

                                    // The player team attacks south here, so its attack spots come
                                    // from the mirrored cell. The fallback limit in this branch is
                                    // 8*32.
                                    MatchGlobals.playerTeam[i].targetX = 19 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].attackX * 48 + 24 - 10;
                                    MatchGlobals.playerTeam[i].targetY = 24 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].attackY * 48 + 24 - 20;


                                    if ((MatchGlobals.forcedGridX == -1 && MatchGlobals.forcedGridY == -1 && (MatchGlobals.getDistance2(19 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].attackX * 48, 24 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].attackY * 48, 19 * 48 - MatchGlobals.tacs[0, 0, i].attackX * 48, 24 * 48 - MatchGlobals.tacs[0, 0, i].attackY * 48) > 8 * 32)) && MatchGlobals.ballGridX >= 0 && MatchGlobals.ballGridX < 20 && MatchGlobals.ballGridY >= 0 && MatchGlobals.ballGridY < 25)
                                    {
                                        MatchGlobals.playerTeam[i].targetX = 19 * 48 - MatchGlobals.tacs[0, 0, i].attackX * 48 + 24 - 10;
                                        MatchGlobals.playerTeam[i].targetY = 24 * 48 - MatchGlobals.tacs[0, 0, i].attackY * 48 + 24 - 20;
                                    }

                                }


                                for (int i = 0; i < 10; i++)
                                {

                                    // The defending enemy uses mirrored defend spots with the 8*48
                                    // fallback limit.
                                    MatchGlobals.enemyTeam[i].targetX = 19 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].defendX * 48 + 24 - 10;
                                    MatchGlobals.enemyTeam[i].targetY = 24 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].defendY * 48 + 24 - 20;

                                    if ((MatchGlobals.forcedGridX == -1 && MatchGlobals.forcedGridY == -1 && (MatchGlobals.getDistance2(19 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].defendX * 48, 24 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].defendY * 48, 19 * 48 - MatchGlobals.tacs[0, 0, i].defendX * 48, 24 * 48 - MatchGlobals.tacs[0, 0, i].defendY * 48) > 8 * 48)) && MatchGlobals.ballGridX >= 0 && MatchGlobals.ballGridX < 20 && MatchGlobals.ballGridY >= 0 && MatchGlobals.ballGridY < 25)
                                    {
                                        MatchGlobals.enemyTeam[i].targetX = 19 * 48 - MatchGlobals.tacs[0, 0, i].defendX * 48 + 24 - 10;
                                        MatchGlobals.enemyTeam[i].targetY = 24 * 48 - MatchGlobals.tacs[0, 0, i].defendY * 48 + 24 - 20;
                                    }
                                }


                            }


                        }
                        else
                        {
                            // The enemy attacks in this case: the player team takes defend
                            // positions and the enemy team takes attack positions.
                            if (MatchGlobals.playingShootingNorth)
                            {
                                for (int i = 0; i < 10; i++)
                                {

                                    // The player team shoots north but defends here. Its defend
                                    // spots are read from the mirrored cell and mapped back, with
                                    // a fallback limit of 8*32.
                                    MatchGlobals.playerTeam[i].targetX = 19 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].defendX * 48 + 24 - 10;
                                    MatchGlobals.playerTeam[i].targetY = 24 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].defendY * 48 + 24 - 20;

                                    if ((MatchGlobals.forcedGridX == -1 && MatchGlobals.forcedGridY == -1 && (MatchGlobals.getDistance2(19 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].defendX * 48, 24 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].defendY * 48, 19 * 48 - MatchGlobals.tacs[0, 0, i].defendX * 48, 24 * 48 - MatchGlobals.tacs[0, 0, i].defendY * 48) > 8 * 32)) && MatchGlobals.ballGridX >= 0 && MatchGlobals.ballGridX < 20 && MatchGlobals.ballGridY >= 0 && MatchGlobals.ballGridY < 25)
                                    {
                                        MatchGlobals.playerTeam[i].targetX = 19 * 48 - MatchGlobals.tacs[0, 0, i].defendX * 48 + 24 - 10;
                                        MatchGlobals.playerTeam[i].targetY = 24 * 48 - MatchGlobals.tacs[0, 0, i].defendY * 48 + 24 - 20;
                                    }

                                }


                                for (int i = 0; i < 10; i++)
                                {

                                    // The enemy's attack spots come from the mirrored cell as
                                    // well, with the 8*48 limit.
                                    MatchGlobals.enemyTeam[i].targetX = 19 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].attackX * 48 + 24 - 10;
                                    MatchGlobals.enemyTeam[i].targetY = 24 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].attackY * 48 + 24 - 20;

                                    if ((MatchGlobals.forcedGridX == -1 && MatchGlobals.forcedGridY == -1 && (MatchGlobals.getDistance2(19 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].attackX * 48, 24 * 48 - MatchGlobals.tacs[19 - MatchGlobals.ballGridX, 24 - MatchGlobals.ballGridY, i].attackY * 48, 19 * 48 - MatchGlobals.tacs[0, 0, i].attackX * 48, 24 * 48 - MatchGlobals.tacs[0, 0, i].attackY * 48) > 8 * 48)) && MatchGlobals.ballGridX >= 0 && MatchGlobals.ballGridX < 20 && MatchGlobals.ballGridY >= 0 && MatchGlobals.ballGridY < 25)
                                    {
                                        MatchGlobals.enemyTeam[i].targetX = 19 * 48 - MatchGlobals.tacs[0, 0, i].attackX * 48 + 24 - 10;
                                        MatchGlobals.enemyTeam[i].targetY = 24 * 48 - MatchGlobals.tacs[0, 0, i].attackY * 48 + 24 - 20;
                                    }
                                }


                            }
                            else
                            {
                                //set formations playing shooting the other way
                                for (int i = 0; i < 10; i++)
                                {

                                    // The player team shoots south while defending, so it reads
                                    // defend spots directly, with the 8*48 limit.
                                    MatchGlobals.playerTeam[i].targetX = MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].defendX * 48 + 24 - 10;
                                    MatchGlobals.playerTeam[i].targetY = MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].defendY * 48 + 24 - 20;

                                    if ((MatchGlobals.forcedGridX == -1 && MatchGlobals.forcedGridY == -1 && (MatchGlobals.getDistance2(MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].defendX * 48, MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].defendY * 48, MatchGlobals.tacs[0, 0, i].defendX * 48, MatchGlobals.tacs[0, 0, i].defendY * 48) > 8 * 48)) && MatchGlobals.ballGridX >= 0 && MatchGlobals.ballGridX < 20 && MatchGlobals.ballGridY >= 0 && MatchGlobals.ballGridY < 25)
                                    {
                                        MatchGlobals.playerTeam[i].targetX = MatchGlobals.tacs[0, 0, i].defendX * 48 + 24 - 10;
                                        MatchGlobals.playerTeam[i].targetY = MatchGlobals.tacs[0, 0, i].defendY * 48 + 24 - 20;
                                    }

                                }


                                for (int i = 0; i < 10; i++)
                                {

                                    // The attacking enemy reads direct attack spots. The fallback
                                    // limit here is 8*32.
                                    MatchGlobals.enemyTeam[i].targetX = MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].attackX * 48 + 24 - 10;
                                    MatchGlobals.enemyTeam[i].targetY = MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].attackY * 48 + 24 - 20;
                                    if ((MatchGlobals.forcedGridX == -1 && MatchGlobals.forcedGridY == -1 && (MatchGlobals.getDistance2(MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].attackX * 48, MatchGlobals.tacs[MatchGlobals.ballGridX, MatchGlobals.ballGridY, i].attackY * 48, MatchGlobals.tacs[0, 0, i].attackX * 48, MatchGlobals.tacs[0, 0, i].attackY * 48) > 8 * 32)) && MatchGlobals.ballGridX >= 0 && MatchGlobals.ballGridX < 20 && MatchGlobals.ballGridY >= 0 && MatchGlobals.ballGridY < 25)
                                    {
                                        MatchGlobals.enemyTeam[i].targetX = MatchGlobals.tacs[0, 0, i].attackX * 48 + 24 - 10;
                                        MatchGlobals.enemyTeam[i].targetY = MatchGlobals.tacs[0, 0, i].attackY * 48 + 24 - 20;
                                    }

                                }

                            }

                        }
                    }
                }
            }


            // Clears the central pin set at the top of this method. This happens after the
            // formation pass, so the next frame recomputes the cell from the keeper's position
            // unless the keeper still holds the ball.
            if (MatchGlobals.enemyKeeperGotCount > 0 || MatchGlobals.playerKeeperGotCount > 0)
            {
                if (MatchGlobals.gameMode == MatchGlobals.MODE_GAMEPLAY)
                {
                    MatchGlobals.forcedGridX = -1;
                    MatchGlobals.forcedGridY = -1;

                }
            }


            if (MatchGlobals.blueToothGameOn)
            {
                // Past this point only non-Bluetooth games, or a server that is not receiving ball
                // data and has no pending forceTweenToEnemyLastPos, run ball physics. Every other
                // device keeps the formation update but leaves height and travel alone.
                if ((MatchGlobals.isServer && !MatchGlobals.blueToothEnemySendsBallData && MatchGlobals.forceTweenToEnemyLastPos <= 0))
                { }
                else
                {
                    return;
                }
            }


            // bounce ball

            if (MatchGlobals.ballBounceMode == MatchGlobals.FALLING)
            {
                // While falling, the downward speed grows by a fraction of itself each frame,
                // scaled by gamePlayeSpeedMulti, and is then held between MIN_HEIGHT_POWER and
                // MAX_HEIGHT_POWER.
                MatchGlobals.ballHeightPower += MatchGlobals.ballHeightPower * MatchGlobals.BALL_FALL_MULTI * MatchGlobals.gamePlayeSpeedMulti;
                if (MatchGlobals.ballHeightPower <= 0)
                {
                    // A falling ball entered with zero power would never gain speed, because the
                    // growth is proportional. Resetting to MIN_HEIGHT_POWER restarts the fall.
                    MatchGlobals.ballHeightPower = MatchGlobals.MIN_HEIGHT_POWER;
                }
                if (MatchGlobals.ballHeightPower > MatchGlobals.MAX_HEIGHT_POWER)
                {
                    MatchGlobals.ballHeightPower = MatchGlobals.MAX_HEIGHT_POWER;
                }
                MatchGlobals.ballHeight -= MatchGlobals.ballHeightPower * MatchGlobals.gamePlayeSpeedMulti;
                // On reaching the ground the height is clamped to zero and the ball turns upward.
                // It keeps only a POWER_LOSS_ON_HIT_MULTI share of its speed, so successive
                // bounces get lower.
                if (MatchGlobals.ballHeight < 0)
                {
                    MatchGlobals.ballHeight = 0;
                    MatchGlobals.ballBounceMode = MatchGlobals.RISING;
                    MatchGlobals.ballHeightPower *= MatchGlobals.POWER_LOSS_ON_HIT_MULTI;
                }
            }
            else
            {
                // Rising speed loses 20 percent per frame at speed multiplier 1. Example: power
                // 1.0 goes 0.8, 0.64, 0.512, 0.41, 0.328, 0.262, adding each value to the height.
                // On the sixth frame it falls to 0.3 or below and the ball switches to falling.
                MatchGlobals.ballHeightPower -= MatchGlobals.ballHeightPower * 0.2f * MatchGlobals.gamePlayeSpeedMulti;
                MatchGlobals.ballHeight += MatchGlobals.ballHeightPower * MatchGlobals.gamePlayeSpeedMulti;
                if (MatchGlobals.ballHeightPower <= 0.3f)
                {
                    MatchGlobals.ballHeightPower = 0;
                    // Power is set to zero on switching, so the next falling frame multiplies zero
                    // and is reset to MIN_HEIGHT_POWER.
                    MatchGlobals.ballBounceMode = MatchGlobals.FALLING;
                }
            }


            // ball friction

            if ((MatchGlobals.ballKickPower == 0) || MatchGlobals.ballAttachedTo != null)
            {
                // Swerve state only lives for a single free-moving kick. It is wiped while the
                // ball is still or carried, so a new kick starts with no bend.
                MatchGlobals.playerSwerveCount = 0;
                MatchGlobals.playerSwerveAmount = 0;
            }


            if (MatchGlobals.ballKickPower > 0 && MatchGlobals.ballAttachedTo == null)
            {

                // The ball moves one unit per iteration along its direction, so collision is
                // tested at every step rather than only at the end point. Example: power 3.5 at
                // multiplier 1 runs iterations 0 to 3, four steps.
                for (int i = 0; i < MatchGlobals.ballKickPower * MatchGlobals.gamePlayeSpeedMulti; i++)
                {


                    // Direction 0 moves toward smaller y and 90 toward larger x. ballKickDirection
                    // is in degrees and is scaled by DEG before the trigonometric call.
                    MatchGlobals.ball.x += (float)Math.Sin(MatchGlobals.ballKickDirection * MatchGlobals.DEG);
                    MatchGlobals.ball.y -= (float)Math.Cos(MatchGlobals.ballKickDirection * MatchGlobals.DEG);


                    //computer bend
                    if (!MatchGlobals.twoPlayersSamePhone && !MatchGlobals.blueToothGameOn)
                    {
                        // Against the computer, a pending enemyBendCount fakes a swerve input on
                        // each step (count 1, force 10, side enemyBendDir) until the count runs
                        // out. Two players on one phone and Bluetooth games skip this.
                        if (MatchGlobals.enemyBendCount > 0)
                        {
                            MatchGlobals.enemyBendCount--;
                            MatchGlobals.playerSwerveCount = 1;
                            MatchGlobals.force = 10;
                            MatchGlobals.forceAngle = MatchGlobals.enemyBendDir;
                        }


                    }


                    // Swerve needs a free, moving ball, a swerve count and a padWhoAddsSwerve
                    // other than -1.
                    if (MatchGlobals.ballAttachedTo == null && MatchGlobals.ballKickPower > 0 && MatchGlobals.playerSwerveCount > 0 && MatchGlobals.padWhoAddsSwerve != -1)
                    {
                        // The perpendicular bend direction is chosen only while the accumulated
                        // amount is still zero, so it stays fixed for the rest of the kick.
                        if (MatchGlobals.playerSwerveAmount == 0 && MatchGlobals.force > 5)
                        {
                            MatchGlobals.playerSwerveAmount = 0;
                            // forceAngle -1 always bends toward smaller x on screen. Example: a
                            // kick at 0 gives -90, normalised to 270. A kick at 180 takes the
                            // other branch and also gives 270.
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
                                // forceAngle 1 bends toward larger x. Example: a kick at 0 gives
                                // 90, and a kick at 180 also gives 90.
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

                        // Bend grows by 0.003 units per step while force exceeds 5, up to 3.
                        // Example: at least 1000 steps of sustained force are needed to reach the
                        // cap.
                        if (MatchGlobals.force > 5)
                        {
                            MatchGlobals.playerSwerveAmount += 0.003f;
                        }
                        if (MatchGlobals.playerSwerveAmount > 3)
                        {
                            MatchGlobals.playerSwerveAmount = 3;
                        }

                        // forceAngle 0 cancels the bend completely on this step.
                        if (MatchGlobals.forceAngle == 0)
                        {
                            MatchGlobals.playerSwerveAmount = 0;
                        }

                        // Brings the bend direction into 0 to 360 before it is compared with the
                        // kick direction.
                        while (MatchGlobals.playerSwerveDir > 360)
                        {
                            MatchGlobals.playerSwerveDir -= 360;

                        }
                        while (MatchGlobals.playerSwerveDir < 0)
                        {
                            MatchGlobals.playerSwerveDir += 360;

                        }
                        // The signed angle between bend and kick directions is wrapped into -180
                        // to 180. Example: kick 0 with bend 270 gives 270, which wraps to -90.
                        float diff = MatchGlobals.playerSwerveDir - MatchGlobals.ballKickDirection;
                        while (diff < -180)
                        {
                            diff += 360;
                        }
                        while (diff > 180)
                        {
                            diff -= 360;
                        }


                        // The sideways offset is added on top of this step's forward unit move,
                        // scaled by the current bend amount. It is skipped only when the wrapped
                        // difference is 160 or more.
                        if (diff < 160)
                        {
                            MatchGlobals.ball.x += ((float)Math.Sin(MatchGlobals.playerSwerveDir * MatchGlobals.DEG)) * MatchGlobals.playerSwerveAmount;
                            MatchGlobals.ball.y -= ((float)Math.Cos(MatchGlobals.playerSwerveDir * MatchGlobals.DEG)) * MatchGlobals.playerSwerveAmount;
                        }


                    }

                    // Runs after both the forward and the bend movement of this step, so it sees
                    // the ball's final position for the step.
                    checkBallCollision();

                }


                // Kick power decays linearly once per call, not per step. Example: power 5 at
                // multiplier 1 takes 50 calls to stop, and power is clamped at zero rather than
                // going negative.
                MatchGlobals.ballKickPower -= 0.1f * MatchGlobals.gamePlayeSpeedMulti;

                if (MatchGlobals.ballKickPower < 0)
                {
                    MatchGlobals.ballKickPower = 0;
                }

                // dont bother trying to find closest if ball is stationary
                if (MatchGlobals.ballKickPower > 0)
                {
                    // The search for each side's nearest player only runs while the ball is still
                    // moving.
                    findCurrentPlayerAfterKick();
                    findCurrentEnemyPlayerAfterKick();
                    if (MatchGlobals.blueToothGameOn)
                    {
                        if (MatchGlobals.isServer)
                        {
                            findCurrentEnemyPlayerAfterKick();
                        }
                        else
                        {
                            findCurrentEnemyPlayerAfterKick();
                        }
                    }
                }


            }

            // While scoredDelay runs, the ball is boxed into x from 415 to 524. Its right edge is
            // taken as x+10, which is kept at or below 534.
            if (MatchGlobals.scoredDelay > 0)
            {
                // Past y 589 the box has a lower wall: y+10 must not pass 1133, or 1158 when two
                // players share the phone.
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
                    if (!MatchGlobals.twoPlayersSamePhone)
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
                    // In the upper part with one device per player, the ball's drawn top (y minus
                    // height) must stay at 2 or more. Hitting that wall also forces the bounce
                    // into falling. Two players on one phone use a plain lower limit of 7 on y
                    // instead.
                    if (!MatchGlobals.twoPlayersSamePhone)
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
        /// <summary>
        /// Moves the scroll position a fixed fraction of the remaining gap toward a point offset
        /// from the ball or its carrier, then keeps it inside fixed limits.
        /// </summary>
        public static void camera()
        {

            if (MatchGlobals.ballAttachedTo == null)
            {
                // Subtracting 380 and 235 and adding 8 places the followed point at a fixed screen
                // offset. A loose ball is followed more slowly (0.05) than a carried one (0.1).
                MatchGlobals.targetScrollX = MatchGlobals.ball.x - 380 + 8;
                MatchGlobals.targetScrollY = MatchGlobals.ball.y - 235 + 8;
                MatchGlobals.moveCameraMulti = 0.05f;

            }
            else
            {

                MatchGlobals.targetScrollX = MatchGlobals.ballAttachedTo.x - 380 + 8;
                MatchGlobals.targetScrollY = MatchGlobals.ballAttachedTo.y - 235 + 8;
                MatchGlobals.moveCameraMulti = 0.1f;
            }

            // Both branches move scrollX by moveCameraMulti times the gap. Example: scroll 0,
            // target 100 and multi 0.05 give 5, then 9.75, so the camera approaches the target
            // without overshooting it.
            if (MatchGlobals.targetScrollX > MatchGlobals.scrollX)
            {
                MatchGlobals.scrollX += (MatchGlobals.targetScrollX - MatchGlobals.scrollX) * MatchGlobals.moveCameraMulti;
            }
            else if (MatchGlobals.targetScrollX < MatchGlobals.scrollX)
            {
                MatchGlobals.scrollX -= (MatchGlobals.scrollX - MatchGlobals.targetScrollX) * MatchGlobals.moveCameraMulti;
            }


            if (MatchGlobals.targetScrollY > MatchGlobals.scrollY)
            {
                MatchGlobals.scrollY += (MatchGlobals.targetScrollY - MatchGlobals.scrollY) * MatchGlobals.moveCameraMulti;
            }
            else if (MatchGlobals.targetScrollY < MatchGlobals.scrollY)
            {
                MatchGlobals.scrollY -= (MatchGlobals.scrollY - MatchGlobals.targetScrollY) * MatchGlobals.moveCameraMulti;
            }


            // Horizontal scroll is held between 0 and 160.
            if (MatchGlobals.scrollX < 0)
            {
                MatchGlobals.scrollX = 0;
            }
            if (MatchGlobals.scrollX > 160)
            {
                MatchGlobals.scrollX = 160;
            }


            // Vertical scroll is held between -126 and 770. This is the only clamp whose result
            // survives the method.
            if (MatchGlobals.scrollY < -126)
            {
                MatchGlobals.scrollY = -126;
            }
            if (MatchGlobals.scrollY > 770)
            {
                MatchGlobals.scrollY = 770;
            }


            // Horizontal scroll is forced to zero after easing and clamping, so each call starts
            // scrollX from zero and only the vertical scroll follows the ball.
            MatchGlobals.scrollX = 0;


        }


    }
}
