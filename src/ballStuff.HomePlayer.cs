/*
 * Runs one frame of control for the home side's active footballer. updatePlayer looks for a pad
 * playing for the home team; if there is none it hands over to updatePlayerAI, which chases the
 * ball, dribbles away from the touchlines, and shoots, passes or lobs depending on which zone of
 * the pitch the player is in. When pads are playing, updatePlayer moves each pad's player from its
 * stored force and heading, resolves standing tackles, slides, fouls and loose-ball pickups, and
 * keeps a carried ball just ahead of the feet. Both methods share all their state through
 * MatchGlobals, mainly ballAttachedTo, the kicked-it-last flags, tacklingImmune and the ten-entry
 * playerAnimFrame table, which each fills before indexing it.
 */
using Microsoft.Xna.Framework;
using System;
namespace Goals
{
	public static partial class ballStuff
	{
		/// <summary>
		/// Computer control for the home player. The guards below return before anything moves or
		/// animates while a corner lockout, free kick, kick-off delay, goal countdown, player reset
		/// or knock-down is running. Past the guards, currentPlayer is used without further null
		/// checks.
		/// </summary>
		public static void updatePlayerAI()
		{
			// Shift applied to the shot targets further down; at 0 every shot aims at exactly x
			// 417 or x 532.
			float aimOffset = 0f;
			if (MatchGlobals.PC_LockOutEnemyAfterCornerCount > 0)
			{
				return;
			}
			// On the server side of a Bluetooth game this method does not drive the home player.
			if (MatchGlobals.blueToothGameOn && MatchGlobals.isServer)
			{
				return;
			}
			if (MatchGlobals.cupModeOn && MatchGlobals.penaltyShootOut)
			{
				return;
			}
			if (MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK_POSITION || MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK_WAIT || MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK)
			{
				return;
			}
			if (MatchGlobals.waitForEnemy || MatchGlobals.kickOffDelayMoving > 0)
			{
				return;
			}
			if (MatchGlobals.goalScoredCountDown > 0)
			{
				return;
			}
			if (MatchGlobals.currentPlayer == null || MatchGlobals.resetAllPlayersCount > 0)
			{
				return;
			}
			if (MatchGlobals.currentPlayer.proneCount > 0)
			{
				return;
			}
			// An x beyond 2000 is treated as off the pitch, so the player is dropped and
			// findCurrentPlayerALL chooses a new current player.
			if (MatchGlobals.currentPlayer.x > 2000f)
			{
				MatchGlobals.currentPlayer = null;
				ballStuff.findCurrentPlayerALL();
			}
			// Stuck check: the floored position is compared with the one stored on the previous
			// call.
			if (MatchGlobals.gameMode == MatchGlobals.MODE_GAMEPLAY)
			{
				if ((int)Math.Floor(MatchGlobals.currentPlayer.x) == MatchGlobals.oldAIX && (int)Math.Floor(MatchGlobals.currentPlayer.y) == MatchGlobals.oldAIY)
				{
					MatchGlobals.stoodStillCount++;
					// The count reaches 3 on the third call in a row with the same floored
					// position, and only then is a pickup forced.
					if (MatchGlobals.stoodStillCount > 2)
					{
						MatchGlobals.stoodStillCount = 0;
						// If the ball's point (ball + 4) lies within 32 of the player's centre (x
						// + scaleX*w/2, y + scaleY*h/2), the stuck player is given possession with
						// the same flag set as a normal pickup, so the AI cannot stand beside the
						// ball forever.
						if (MatchGlobals.ballAttachedTo != MatchGlobals.currentPlayer && MatchGlobals.getDistance2(MatchGlobals.ball.x + 4f, MatchGlobals.ball.y + 4f, (float)(MatchGlobals.currentPlayer.x + MatchGlobals.currentPlayer.scaleX * MatchGlobals.currentPlayer.w / 2.0), (float)(MatchGlobals.currentPlayer.y + MatchGlobals.currentPlayer.scaleY * MatchGlobals.currentPlayer.h / 2.0)) < 32f)
						{
							MatchGlobals.ballAttachedTo = MatchGlobals.currentPlayer;
							MatchGlobals.tacklingBarredEnemy = MatchGlobals.currentEnemyPlayer;
							MatchGlobals.hitPlayerTeamForThrowOrCorner = true;
							MatchGlobals.hitEnemyTeamForThrowOrCorner = false;
							MatchGlobals.enemyKickedItLast = false;
							MatchGlobals.playerKickedItLast = true;
							MatchGlobals.playerIsAttacking = true;
							MatchGlobals.tacklingImmune = 30;
							MatchGlobals.playerBendCount = 0;
							MatchGlobals.playerAutoRunToBall = 0;
							MatchGlobals.goalScoredCountDown = 0;
							MatchGlobals.playerPickedDribbleDir = false;
							MatchGlobals.hitOtherTeam = false;
						}
					}
				}
				else
				{
					MatchGlobals.stoodStillCount = 0;
				}
			}
			else
			{
				MatchGlobals.oldAIX = -10;
				MatchGlobals.oldAIY = -10;
				// Outside open play the stood-still count starts again from zero.
				MatchGlobals.stoodStillCount = 0;
			}
			// Stored for the stuck comparison on the next call.
			MatchGlobals.oldAIX = (int)Math.Floor(MatchGlobals.currentPlayer.x);
			MatchGlobals.oldAIY = (int)Math.Floor(MatchGlobals.currentPlayer.y);
			// Slide foul test. angle equals playerDir - 180, so angle + 180 is the heading, and
			// the tackle point is 9 units ahead of (x + 10, y + 9). If that point is within 9 of
			// the enemy holder's (x + 10, y + 10), or FORCE_PENALTY is set, the enemy is knocked
			// down for 120, play stops for a free kick, checkForPenalty runs, and the method
			// returns before any movement.
			if (MatchGlobals.currentPlayer.slidingOn && MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer && MatchGlobals.currentEnemyPlayer != null)
			{
				float tackleX = MatchGlobals.currentPlayer.x + 10f;
				float tackleY = MatchGlobals.currentPlayer.y + 9f;
				tackleX += (float)Math.Sin((MatchGlobals.currentPlayer.angle + 180f) * MatchGlobals.DEG) * 9f;
				tackleY -= (float)Math.Cos((MatchGlobals.currentPlayer.angle + 180f) * MatchGlobals.DEG) * 9f;
				if (MatchGlobals.getDistance2(tackleX, tackleY, MatchGlobals.currentEnemyPlayer.x + 10f, MatchGlobals.currentEnemyPlayer.y + 10f) < 9f || MatchGlobals.FORCE_PENALTY)
				{
					MatchGlobals.sfx[MatchGlobals.SFX_WHISTLE].Play();
					MatchGlobals.currentEnemyPlayer.proneCount = 120;
					MatchGlobals.playerIsAttacking = false;
					MatchGlobals.playerTakesFreeKick = false;
					MatchGlobals.modeDelay = 0;
					MatchGlobals.gameMode = MatchGlobals.MODE_FREEKICK_WAIT;
					ballStuff.checkForPenalty();
					return;
				}
			}
			// Once the enemy carrying the ball is nearer the home end than this player, a hack
			// check runs and findCurrentPlayerInfrontAI switches control to a home player in front
			// of him. When shooting north, the player must be more than 10 units past the enemy
			// before the switch.
			if (!MatchGlobals.playerIsAttacking || MatchGlobals.currentPlayer != null)
			{
				if (!MatchGlobals.playingShootingNorth && MatchGlobals.currentEnemyPlayer != null)
				{
					if (MatchGlobals.currentPlayer.y > MatchGlobals.currentEnemyPlayer.y && MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer)
					{
						ballStuff.checkPlayerHack();
						ballStuff.findCurrentPlayerInfrontAI();
					}
				}
				else if (MatchGlobals.currentEnemyPlayer != null && MatchGlobals.currentPlayer.y + 10f < MatchGlobals.currentEnemyPlayer.y && MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer)
				{
					ballStuff.checkPlayerHack();
					ballStuff.findCurrentPlayerInfrontAI();
				}
			}
			// Folds the heading into 0..360, so 370 becomes 10 and -20 becomes 340. A random
			// dribble heading below 0 picked further down is only folded back on the next call.
			while (MatchGlobals.playerDir > 360f)
			{
				MatchGlobals.playerDir -= 360f;
			}
			while (MatchGlobals.playerDir < 0f)
			{
				MatchGlobals.playerDir += 360f;
			}
			// Chasing speed by difficulty. Levels -1 and 1 share 1.1, 3 to 5 share 1.7, and any
			// other value keeps the default of 1.7.
			float runSpeed = 1.7f;
			switch (MatchGlobals.difficulty)
			{
			case -1:
				runSpeed = 1.1f;
				break;
			case 1:
				runSpeed = 1.1f;
				break;
			case 2:
				runSpeed = 1.5f;
				break;
			case 3:
				runSpeed = 1.7f;
				break;
			case 4:
				runSpeed = 1.7f;
				break;
			case 5:
				runSpeed = 1.7f;
				break;
			}
			// Dribbling. Movement uses sin for x and -cos for y, so 0 is up the screen and 180 is
			// down. On the first frame of possession a heading within 15 degrees of straight down
			// is chosen at random.
			if (MatchGlobals.ballAttachedTo == MatchGlobals.currentPlayer)
			{
				if (!MatchGlobals.playingShootingNorth)
				{
					if (!MatchGlobals.playerPickedDribbleDir)
					{
						MatchGlobals.playerDir = MatchGlobals.RND(165, 195);
						MatchGlobals.playerPickedDribbleDir = true;
					}
					// Near a touchline (x < 260 or x > 687) the heading is turned infield: at 145
					// or 215 degrees in the middle band, and straight across at 90 or 270 degrees
					// near the goal end. A y of exactly 976 matches neither band and keeps the
					// current heading.
					if (MatchGlobals.currentPlayer.x < 260f && MatchGlobals.currentPlayer.y > 379f && MatchGlobals.currentPlayer.y < 976f)
					{
						MatchGlobals.playerDir = 145f;
					}
					if (MatchGlobals.currentPlayer.x < 260f && MatchGlobals.currentPlayer.y > 379f && MatchGlobals.currentPlayer.y > 976f)
					{
						MatchGlobals.playerDir = 90f;
					}
					if (MatchGlobals.currentPlayer.x > 687f && MatchGlobals.currentPlayer.y > 379f && MatchGlobals.currentPlayer.y < 976f)
					{
						MatchGlobals.playerDir = 215f;
					}
					if (MatchGlobals.currentPlayer.x > 687f && MatchGlobals.currentPlayer.y > 379f && MatchGlobals.currentPlayer.y > 976f)
					{
						MatchGlobals.playerDir = 270f;
					}
				}
				else
				{
					// Shooting north, the random heading is within 15 degrees of straight up. The
					// touchline overrides mirror the ones above, using bands at y 209 and 806.
					if (!MatchGlobals.playerPickedDribbleDir)
					{
						MatchGlobals.playerDir = MatchGlobals.RND(-15, 15);
						MatchGlobals.playerPickedDribbleDir = true;
					}
					if (MatchGlobals.currentPlayer.x < 260f && MatchGlobals.currentPlayer.y < 806f && MatchGlobals.currentPlayer.y > 209f)
					{
						MatchGlobals.playerDir = 35f;
					}
					if (MatchGlobals.currentPlayer.x < 260f && MatchGlobals.currentPlayer.y < 806f && MatchGlobals.currentPlayer.y < 209f)
					{
						MatchGlobals.playerDir = 90f;
					}
					if (MatchGlobals.currentPlayer.x > 687f && MatchGlobals.currentPlayer.y < 806f && MatchGlobals.currentPlayer.y > 209f)
					{
						MatchGlobals.playerDir = 325f;
					}
					if (MatchGlobals.currentPlayer.x > 687f && MatchGlobals.currentPlayer.y < 806f && MatchGlobals.currentPlayer.y < 209f)
					{
						MatchGlobals.playerDir = 270f;
					}
				}
				// Carrying speeds are lower than chasing speeds, but the 1.25 factor below partly
				// makes up for it. At difficulty 3, for example, 1.3 × 1.25 = 1.625 per frame
				// against 1.7 when chasing.
				switch (MatchGlobals.difficulty)
				{
				case -1:
					runSpeed = 0.9f;
					break;
				case 1:
					runSpeed = 0.9f;
					break;
				case 2:
					runSpeed = 1.1f;
					break;
				case 3:
					runSpeed = 1.3f;
					break;
				case 4:
					runSpeed = 1.3f;
					break;
				case 5:
					runSpeed = 1.3f;
					break;
				}
			}
			else
			{
				// Without the ball, the player heads from his centre toward the ball's point at
				// +5.
				MatchGlobals.playerDir = MatchGlobals.faceAngle(MatchGlobals.currentPlayer.x + MatchGlobals.currentPlayer.scaleX * MatchGlobals.currentPlayer.w / 2f, MatchGlobals.currentPlayer.y + MatchGlobals.currentPlayer.scaleY * MatchGlobals.currentPlayer.h / 2f, MatchGlobals.ball.x + 5f, MatchGlobals.ball.y + 5f);
			}
			float moveSpeed = runSpeed;
			if (MatchGlobals.ballAttachedTo == MatchGlobals.currentPlayer)
			{
				moveSpeed *= 1.25f;
			}
			// With CHEATMODE_NO_OPPOSITION on, the AI player never moves.
			if (!MatchGlobals.CHEATMODE_NO_OPPOSITION)
			{
				// When the ball is within one step (1 + moveSpeed × gamePlayeSpeedMulti, e.g. 2.7
				// at speed 1.7 and multiplier 1), the player's centre is snapped onto the ball's
				// point so he does not overshoot and jitter around it.
				if (MatchGlobals.getDistance2(MatchGlobals.ball.x + 4f, MatchGlobals.ball.y + 4f, (float)(MatchGlobals.currentPlayer.x + MatchGlobals.currentPlayer.scaleX * MatchGlobals.currentPlayer.w / 2.0), (float)(MatchGlobals.currentPlayer.y + MatchGlobals.currentPlayer.scaleY * MatchGlobals.currentPlayer.h / 2.0)) <= 1f + moveSpeed * MatchGlobals.gamePlayeSpeedMulti)
				{
					MatchGlobals.currentPlayer.x = MatchGlobals.ball.x + 5f - MatchGlobals.currentPlayer.scaleX * MatchGlobals.currentPlayer.w / 2f;
					MatchGlobals.currentPlayer.y = MatchGlobals.ball.y + 5f - MatchGlobals.currentPlayer.scaleY * MatchGlobals.currentPlayer.h / 2f;
				}
				else
				{
					MatchGlobals.currentPlayer.x += (float)Math.Sin(MatchGlobals.playerDir * MatchGlobals.DEG) * (moveSpeed * MatchGlobals.gamePlayeSpeedMulti);
					MatchGlobals.currentPlayer.y -= (float)Math.Cos(MatchGlobals.playerDir * MatchGlobals.DEG) * (moveSpeed * MatchGlobals.gamePlayeSpeedMulti);
				}
			}
			// Pickup test: the ball must be slower than power 4, neither keeper may be holding it,
			// tacklingImmune must be 0, and the ball must be within 16 of the player's centre
			// without already being his.
			if (MatchGlobals.ballKickPower < 4f && MatchGlobals.playerKeeperGotCount == 0 && MatchGlobals.enemyKeeperGotCount == 0 && MatchGlobals.tacklingImmune == 0 && MatchGlobals.getDistance2(MatchGlobals.ball.x + 4f, MatchGlobals.ball.y + 4f, (float)(MatchGlobals.currentPlayer.x + MatchGlobals.currentPlayer.scaleX * MatchGlobals.currentPlayer.w / 2.0), (float)(MatchGlobals.currentPlayer.y + MatchGlobals.currentPlayer.scaleY * MatchGlobals.currentPlayer.h / 2.0)) < 16f && MatchGlobals.ballAttachedTo != MatchGlobals.currentPlayer)
			{
				// The cheat penalty runs first, and the pickup below still goes ahead afterwards.
				if (MatchGlobals.CHEATMODE_ALWAYS_PENALTY)
				{
					MatchGlobals.playerTakesFreeKick = false;
					ballStuff.cheatPenalty();
				}
				// The previous holder is kept because ballAttachedTo is overwritten next, and the
				// slide check further down needs to know who lost the ball.
				sprite.cSprite holder = MatchGlobals.ballAttachedTo;
				MatchGlobals.tacklingBarredEnemy = MatchGlobals.currentEnemyPlayer;
				MatchGlobals.ballAttachedTo = MatchGlobals.currentPlayer;
				MatchGlobals.hitPlayerTeamForThrowOrCorner = true;
				MatchGlobals.hitEnemyTeamForThrowOrCorner = false;
				MatchGlobals.enemyKickedItLast = false;
				MatchGlobals.playerKickedItLast = true;
				MatchGlobals.playerIsAttacking = true;
				// While this is non-zero, the pickup test above cannot fire again.
				MatchGlobals.tacklingImmune = 30;
				MatchGlobals.playerBendCount = 0;
				MatchGlobals.playerAutoRunToBall = 0;
				MatchGlobals.goalScoredCountDown = 0;
				// Cleared so that the dribble code picks a fresh random heading on the next call.
				MatchGlobals.playerPickedDribbleDir = false;
				MatchGlobals.hitOtherTeam = false;
				// A slide that wins the ball from the enemy's player knocks him down for 60 frames
				// and pokes the ball on at power 1, opposite to the way he faces. It returns before
				// any pass delay is set; a slide onto a loose ball keeps it like a pickup.
				if (MatchGlobals.currentPlayer.slidingOn && holder == MatchGlobals.currentEnemyPlayer && holder != null)
				{
					MatchGlobals.currentEnemyPlayer.proneCount = 60;
					MatchGlobals.ballKickPower = 1f;
					MatchGlobals.ballKickDirection = MatchGlobals.currentEnemyPlayer.angle + 180f;
					ballStuff.kickBall();
					MatchGlobals.playedTackleSound = 60;
					return;
				}
				else
				{
					MatchGlobals.ballGridX = 100;
					// beforePass counts down the frames before the AI passes or shoots, and higher
					// difficulty gives a shorter hold. A difficulty missing from the switch leaves
					// the old value. An enemy AI forces 0 to 90, and instantPlayerPass forces 0
					// once and then clears itself.
					switch (MatchGlobals.difficulty)
					{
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
					if (MatchGlobals.isEnemyAI)
					{
						MatchGlobals.beforePass = MatchGlobals.RND(0, 90);
					}
					if (MatchGlobals.instantPlayerPass)
					{
						MatchGlobals.instantPlayerPass = false;
						MatchGlobals.beforePass = 0;
					}
				}
			}
			// Close to the goal line being attacked (y + 15 beyond 1027 going south or below 158
			// going north), the hold is cut to 0 so the ball is released at once.
			if (MatchGlobals.ballAttachedTo == MatchGlobals.currentPlayer)
			{
				if (!MatchGlobals.playingShootingNorth && MatchGlobals.currentPlayer.y + 15f > 1027f)
				{
					MatchGlobals.beforePass = 0;
				}
				else if (MatchGlobals.playingShootingNorth && MatchGlobals.currentPlayer.y + 15f < 158f)
				{
					MatchGlobals.beforePass = 0;
				}
				MatchGlobals.prevPlayerWithBall = MatchGlobals.currentPlayer;
				if (!MatchGlobals.NO_ENEMY_PASSING)
				{
					// The countdown drops by ceil(gamePlayeSpeedMulti) per call, for example 2 at
					// a multiplier of 1.5. With NO_ENEMY_PASSING set it never drops, and only the
					// goal-line rule or instantPlayerPass can bring it to 0.
					MatchGlobals.beforePass -= (int)Math.Ceiling(1f * MatchGlobals.gamePlayeSpeedMulti);
				}
				// Shot zones, tested at (x + 9, y + 10), all use power 60 and bend count 60. On
				// the left band (202–440), unless RND(1,4) returns 4, the shot aims at x 532 with
				// bend -1, otherwise at 417. The right band (510–741) mirrors this with bend +1. A
				// point from 440 to 510 falls to the third test and splits evenly between the two
				// targets. Target y is 1126 going south and 50 going north.
				if (MatchGlobals.beforePass <= 0)
				{
					if (MatchGlobals.currentPlayer.x + 9f > 202f && MatchGlobals.currentPlayer.x + 9f < 440f && MatchGlobals.currentPlayer.y + 10f > 917f && !MatchGlobals.playingShootingNorth)
					{
						MatchGlobals.ballKickPower = 60f;
						if (MatchGlobals.RND(1, 4) != 4)
						{
							MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5f, MatchGlobals.ball.y + 5f, 532f + aimOffset, 1126f);
							MatchGlobals.playerBendCount = 60;
							MatchGlobals.playerBendDir = -1f;
						}
						else
						{
							MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5f, MatchGlobals.ball.y + 5f, 417f + aimOffset, 1126f);
							MatchGlobals.playerBendCount = 60;
							MatchGlobals.playerBendDir = -1f;
						}
					}
					else if (MatchGlobals.currentPlayer.x + 9f < 741f && MatchGlobals.currentPlayer.x + 9f > 510f && MatchGlobals.currentPlayer.y + 10f > 917f && !MatchGlobals.playingShootingNorth)
					{
						MatchGlobals.ballKickPower = 60f;
						if (MatchGlobals.RND(1, 4) != 4)
						{
							MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5f, MatchGlobals.ball.y + 5f, 417f - aimOffset, 1126f);
							MatchGlobals.playerBendCount = 60;
							MatchGlobals.playerBendDir = 1f;
						}
						else
						{
							MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5f, MatchGlobals.ball.y + 5f, 532f - aimOffset, 1126f);
							MatchGlobals.playerBendCount = 60;
							MatchGlobals.playerBendDir = 1f;
						}
					}
					else if (MatchGlobals.currentPlayer.x + 9f > 202f && MatchGlobals.currentPlayer.x + 9f < 741f && MatchGlobals.currentPlayer.y + 10f > 917f && !MatchGlobals.playingShootingNorth)
					{
						MatchGlobals.ballKickPower = 60f;
						if (MatchGlobals.RND(1, 10) <= 5)
						{
							MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5f, MatchGlobals.ball.y + 5f, 532f + aimOffset, 1126f);
							MatchGlobals.playerBendCount = 60;
							MatchGlobals.playerBendDir = -1f;
						}
						else
						{
							MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5f, MatchGlobals.ball.y + 5f, 417f - aimOffset, 1126f);
							MatchGlobals.playerBendCount = 60;
							MatchGlobals.playerBendDir = 1f;
						}
					}
					else if (MatchGlobals.currentPlayer.x + 9f > 202f && MatchGlobals.currentPlayer.x + 9f < 440f && MatchGlobals.currentPlayer.y + 10f < 259f && MatchGlobals.playingShootingNorth)
					{
						MatchGlobals.ballKickPower = 60f;
						if (MatchGlobals.RND(1, 4) != 4)
						{
							MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5f, MatchGlobals.ball.y + 5f, 532f + aimOffset, 50f);
							MatchGlobals.playerBendCount = 60;
							MatchGlobals.playerBendDir = -1f;
						}
						else
						{
							MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5f, MatchGlobals.ball.y + 5f, 417f + aimOffset, 50f);
							MatchGlobals.playerBendCount = 60;
							MatchGlobals.playerBendDir = -1f;
						}
					}
					else if (MatchGlobals.currentPlayer.x + 9f < 741f && MatchGlobals.currentPlayer.x + 9f > 510f && MatchGlobals.currentPlayer.y + 10f < 259f && MatchGlobals.playingShootingNorth)
					{
						MatchGlobals.ballKickPower = 60f;
						if (MatchGlobals.RND(1, 4) != 4)
						{
							MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5f, MatchGlobals.ball.y + 5f, 417f - aimOffset, 50f);
							MatchGlobals.playerBendCount = 60;
							MatchGlobals.playerBendDir = 1f;
						}
						else
						{
							MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5f, MatchGlobals.ball.y + 5f, 532f - aimOffset, 50f);
							MatchGlobals.playerBendCount = 60;
							MatchGlobals.playerBendDir = 1f;
						}
					}
					else if (MatchGlobals.currentPlayer.x + 9f > 202f && MatchGlobals.currentPlayer.x + 9f < 741f && MatchGlobals.currentPlayer.y + 10f < 259f && MatchGlobals.playingShootingNorth)
					{
						MatchGlobals.ballKickPower = 60f;
						if (MatchGlobals.RND(1, 10) <= 5)
						{
							MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5f, MatchGlobals.ball.y + 5f, 532f + aimOffset, 50f);
							MatchGlobals.playerBendCount = 60;
							MatchGlobals.playerBendDir = -1f;
						}
						else
						{
							MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5f, MatchGlobals.ball.y + 5f, 417f - aimOffset, 50f);
							MatchGlobals.playerBendCount = 60;
							MatchGlobals.playerBendDir = 1f;
						}
					}
					else
					{
						// Outside the shot zones, findPlayerToPassTo chooses the pass.
						ballStuff.findPlayerToPassTo();
					}
					// Lob chance, which replaces the kick power with 10, sets a 120 swerve count
					// with zero swerve and force, and turns lobOn. Deep in the player's own end
					// the chance applies when RND(1,100) is below 50, and in the middle band
					// (348–826) when it is below 20. Neither band overlaps a shot zone, so only
					// passes become lobs.
					if ((!MatchGlobals.playingShootingNorth && MatchGlobals.currentPlayer.y + 15f < 286f) || (MatchGlobals.playingShootingNorth && MatchGlobals.currentPlayer.y + 15f > 886f))
					{
						if (MatchGlobals.RND(1, 100) < 50)
						{
							MatchGlobals.ballKickPower = 10f;
							MatchGlobals.playerSwerveCount = 120;
							MatchGlobals.playerSwerveAmount = 0f;
							MatchGlobals.force = 0f;
							MatchGlobals.forceAngle = 0f;
							MatchGlobals.lobOn = true;
						}
					}
					else if (MatchGlobals.currentPlayer.y + 15f > 348f && MatchGlobals.currentPlayer.y + 15f < 826f && MatchGlobals.RND(1, 100) < 20)
					{
						MatchGlobals.ballKickPower = 10f;
						MatchGlobals.playerSwerveCount = 120;
						MatchGlobals.playerSwerveAmount = 0f;
						MatchGlobals.force = 0f;
						MatchGlobals.forceAngle = 0f;
						MatchGlobals.lobOn = true;
					}
					// Sends the ball using whatever power and direction were set above.
					ballStuff.kickBall();
				}
			}
			// Places the carried ball at the player's point (x + 9, y + 11) less 5, then 4 units
			// to the side and 14 ahead. At heading 0 this gives ball (x + 8, y - 8).
			if (MatchGlobals.ballAttachedTo == MatchGlobals.currentPlayer)
			{
				MatchGlobals.ball.x = MatchGlobals.currentPlayer.x + 9f - 5f;
				MatchGlobals.ball.y = MatchGlobals.currentPlayer.y + 11f - 5f;
				MatchGlobals.ball.x += (float)Math.Sin((MatchGlobals.playerDir + 90f) * MatchGlobals.DEG) * 4f;
				MatchGlobals.ball.y -= (float)Math.Cos((MatchGlobals.playerDir + 90f) * MatchGlobals.DEG) * 4f;
				MatchGlobals.ball.x += (float)Math.Sin(MatchGlobals.playerDir * MatchGlobals.DEG) * 14f;
				MatchGlobals.ball.y -= (float)Math.Cos(MatchGlobals.playerDir * MatchGlobals.DEG) * 14f;
			}
			if (MatchGlobals.ballHeight == 0f && MatchGlobals.ballAttachedTo == MatchGlobals.currentPlayer)
			{
				MatchGlobals.ballHeightPower = 1f;
			}
			// When MatchGlobals.playerForce is positive, the ball is pushed back and forth by up
			// to 2 units along the heading, following sin of dribbleWobble, and the phase advances
			// by runSpeed / 5 per call.
			if (MatchGlobals.ballAttachedTo == MatchGlobals.currentPlayer && MatchGlobals.playerForce > 0f)
			{
				MatchGlobals.ball.x += (float)Math.Sin(MatchGlobals.playerDir * MatchGlobals.DEG) * ((float)Math.Sin(MatchGlobals.dribbleWobble * MatchGlobals.DEG) * 2f);
				MatchGlobals.ball.y -= (float)Math.Cos(MatchGlobals.playerDir * MatchGlobals.DEG) * ((float)Math.Sin(MatchGlobals.dribbleWobble * MatchGlobals.DEG) * 2f);
				MatchGlobals.dribbleWobble += runSpeed / 5f;
			}
			// Ping-pong running cycle 1…6…2 over ten entries, indexed by playerCurrentFrame in the
			// range 0 to 9.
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
			MatchGlobals.currentPlayer.angle = MatchGlobals.playerDir - 180f;
			MatchGlobals.currentPlayer.m_pTexture = MatchGlobals.playerFrames[MatchGlobals.playerAnimFrame[MatchGlobals.playerCurrentFrame]].m_pTexture;
			// The delay resets when it passes 2, so the frame advances on every third call.
			MatchGlobals.animPlayerDelay++;
			if (MatchGlobals.animPlayerDelay > 2)
			{
				MatchGlobals.animPlayerDelay = 0;
				MatchGlobals.playerCurrentFrame++;
				if (MatchGlobals.playerCurrentFrame > 9)
				{
					MatchGlobals.playerCurrentFrame = 0;
				}
			}
		}
		/// <summary>
		/// Per-frame home update. With no current enemy player nothing at all happens, not even the
		/// AI fallback.
		/// </summary>
		public static void updatePlayer()
		{
			if (MatchGlobals.currentEnemyPlayer == null)
			{
				return;
			}
			MatchGlobals.found = false;
			// found is a shared flag; it ends up true if any of the four pads is playing for the
			// home team.
			for (int i = 0; i < 4; i++)
			{
				if (MatchGlobals.pads[i].isPlaying && MatchGlobals.pads[i].isHomeTeam)
				{
					MatchGlobals.found = true;
					break;
				}
			}
			// With no home pad, the AI plays this side, and its player gets a recentlyPicked value
			// of 30.
			if (!MatchGlobals.found)
			{
				ballStuff.updatePlayerAI();
				if (MatchGlobals.currentPlayer != null)
				{
					MatchGlobals.currentPlayer.recentlyPicked = 30;
				}
				return;
			}
			// In a cup penalty shoot-out, play moves on to the shoot-out play mode once the ball
			// stops (power 0) or after more than 240 calls.
			if (MatchGlobals.cupModeOn && MatchGlobals.penaltyShootOut)
			{
				MatchGlobals.delayAfterPenalty++;
				if (MatchGlobals.ballKickPower == 0f || MatchGlobals.delayAfterPenalty > 240)
				{
					MatchGlobals.gameMode = MatchGlobals.MODE_PENALTY_SHOOT_OUT_PLAY;
				}
				return;
			}
			// This Bluetooth countdown must reach 0 before a slide can be called as a foul below.
			if (MatchGlobals.blueToothGameOn && MatchGlobals.playerGotBallFirst > 0)
			{
				MatchGlobals.playerGotBallFirst--;
			}
			// An enemy holding the ball keeps its kick power at 0.
			if (MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer)
			{
				MatchGlobals.ballKickPower = 0f;
			}
			if (MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK_POSITION || MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK_WAIT || MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK)
			{
				return;
			}
			if (MatchGlobals.waitForEnemy || MatchGlobals.playerFrozen)
			{
				return;
			}
			if (MatchGlobals.goalScoredCountDown > 0)
			{
				return;
			}
			if (MatchGlobals.currentPlayer == null || MatchGlobals.resetAllPlayersCount > 0)
			{
				return;
			}
			if (MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer || MatchGlobals.ballAttachedTo == MatchGlobals.currentPlayer)
			{
				ballStuff.checkBallCollision();
			}
			// While immune, the current player's exact position is compared with the previous
			// call's. oldCurrentCount is cleared only by two of the tackle branches below, so
			// unmoved calls add up, and more than 10 of them end the immunity early.
			if (MatchGlobals.tacklingImmune > 0)
			{
				if (MatchGlobals.oldCurrentX == MatchGlobals.currentPlayer.x && MatchGlobals.oldCurrentY == MatchGlobals.currentPlayer.y)
				{
					MatchGlobals.oldCurrentCount++;
					if (MatchGlobals.oldCurrentCount > 10)
					{
						MatchGlobals.tacklingImmune = 0;
					}
				}
				MatchGlobals.oldCurrentX = MatchGlobals.currentPlayer.x;
				MatchGlobals.oldCurrentY = MatchGlobals.currentPlayer.y;
			}
			// Handles every connected, playing home pad whose player exists and is not knocked
			// down.
			for (int j = 0; j < 4; j++)
			{
				if (MatchGlobals.pads[j].isConnected && MatchGlobals.pads[j].isPlaying && MatchGlobals.pads[j].isHomeTeam && MatchGlobals.pads[j].currentPlayer != null && MatchGlobals.pads[j].currentPlayer.proneCount <= 0)
				{
					MatchGlobals.pads[j].currentPlayer.recentlyPicked = 30;
					// A slide always cancels auto-run. The foul test uses the pad heading left
					// over from the previous call, because oldDir is copied in only below. The
					// tackle point must be within 9 of the enemy holder, and RND(1,100) must be
					// above 70 (31 of 100 values if inclusive).
					if (MatchGlobals.pads[j].currentPlayer.slidingOn)
					{
						MatchGlobals.playerAutoRunToBall = 0;
						if (MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer && MatchGlobals.currentEnemyPlayer != null && MatchGlobals.playerGotBallFirst <= 0)
						{
							float tackleX = MatchGlobals.pads[j].currentPlayer.x + 10f;
							float tackleY = MatchGlobals.pads[j].currentPlayer.y + 9f;
							tackleX += (float)Math.Sin(MatchGlobals.pads[j].playerDir * MatchGlobals.DEG) * 9f;
							tackleY -= (float)Math.Cos(MatchGlobals.pads[j].playerDir * MatchGlobals.DEG) * 9f;
							if (MatchGlobals.getDistance2(tackleX, tackleY, MatchGlobals.currentEnemyPlayer.x + 10f, MatchGlobals.currentEnemyPlayer.y + 10f) < 9f && MatchGlobals.RND(1, 100) > 70)
							{
								MatchGlobals.sfx[MatchGlobals.SFX_WHISTLE].Play();
								MatchGlobals.currentEnemyPlayer.proneCount = 120;
								MatchGlobals.playerIsAttacking = false;
								MatchGlobals.playerTakesFreeKick = false;
								MatchGlobals.modeDelay = 0;
								// Records the foul spot, offset by 5 like the ball's top-left
								// corner.
								MatchGlobals.hackedX = MatchGlobals.currentEnemyPlayer.x + 10f - 5f;
								MatchGlobals.hackedY = MatchGlobals.currentEnemyPlayer.y + 10f - 5f;
								MatchGlobals.gameMode = MatchGlobals.MODE_FREEKICK_WAIT;
								ballStuff.checkForPenalty();
								if (MatchGlobals.blueToothGameOn)
								{
									MatchGlobals.blueToothServerHasHacked = true;
									MatchGlobals.blueToothForcePlayerToTakeFreeKick = false;
								}
								// The return ends the whole update, so pads later in the loop are
								// skipped this frame.
								return;
							}
						}
					}
					// Force and heading are reloaded every call from the values stored in oldForce
					// and oldDir.
					MatchGlobals.pads[j].playerForce = MatchGlobals.pads[j].oldForce;
					MatchGlobals.pads[j].playerDir = MatchGlobals.pads[j].oldDir;
					// During a kick-off delay the force is zeroed and the method returns, which
					// also skips the remaining pads.
					if (MatchGlobals.kickOffDelayMoving > 0)
					{
						MatchGlobals.pads[j].playerForce = 0f;
						return;
					}
					while (MatchGlobals.pads[j].playerDir > 360f)
					{
						MatchGlobals.pads[j].playerDir -= 360f;
					}
					while (MatchGlobals.pads[j].playerDir < 0f)
					{
						MatchGlobals.pads[j].playerDir += 360f;
					}
					// Only a non-sliding player is moved here. Loose running moves force / 32 per
					// frame (2.0 at the force cap of 64). Dribbling moves force / 39, times 1.25
					// while stamina is positive: 64 gives about 1.64, or 2.05 with stamina.
					if (!MatchGlobals.pads[j].currentPlayer.slidingOn)
					{
						if (MatchGlobals.ballAttachedTo == MatchGlobals.pads[j].currentPlayer)
						{
							float dribbleForce = MatchGlobals.pads[j].playerForce;
							if (MatchGlobals.pads[j].currentPlayer.stamina > 0)
							{
								dribbleForce *= 1.25f;
							}
							MatchGlobals.pads[j].currentPlayer.x += (float)Math.Sin(MatchGlobals.pads[j].playerDir * MatchGlobals.DEG) * (dribbleForce / 39f * MatchGlobals.gamePlayeSpeedMulti);
							MatchGlobals.pads[j].currentPlayer.y -= (float)Math.Cos(MatchGlobals.pads[j].playerDir * MatchGlobals.DEG) * (dribbleForce / 39f * MatchGlobals.gamePlayeSpeedMulti);
						}
						else
						{
							MatchGlobals.pads[j].currentPlayer.x += (float)Math.Sin(MatchGlobals.pads[j].playerDir * MatchGlobals.DEG) * (MatchGlobals.pads[j].playerForce / 32f * MatchGlobals.gamePlayeSpeedMulti);
							MatchGlobals.pads[j].currentPlayer.y -= (float)Math.Cos(MatchGlobals.pads[j].playerDir * MatchGlobals.DEG) * (MatchGlobals.pads[j].playerForce / 32f * MatchGlobals.gamePlayeSpeedMulti);
						}
					}
					// A Bluetooth enemy that sends ball data lowers the pickup threshold from 4 to
					// 2.
					if (MatchGlobals.blueToothGameOn && MatchGlobals.blueToothEnemySendsBallData)
					{
						MatchGlobals.minBallPowerToPickUp = 2;
					}
					else
					{
						MatchGlobals.minBallPowerToPickUp = 4;
					}
					if (MatchGlobals.ballKickPower < MatchGlobals.minBallPowerToPickUp && MatchGlobals.enemyKeeperGotCount == 0 && MatchGlobals.playerKeeperGotCount == 0)
					{
						// tacklingBarredPlayer is kept out only while the immunity counter is
						// running.
						if (MatchGlobals.tacklingImmune == 0 || MatchGlobals.pads[j].currentPlayer != MatchGlobals.tacklingBarredPlayer)
						{
							// The ball's point (+5) must be within tackleDistance of the pad
							// player's centre.
							if (MatchGlobals.getDistance2(MatchGlobals.ball.x + 5f, MatchGlobals.ball.y + 5f, MatchGlobals.pads[j].currentPlayer.x + MatchGlobals.pads[j].currentPlayer.scaleX * MatchGlobals.pads[j].currentPlayer.w / 2f, MatchGlobals.pads[j].currentPlayer.y + MatchGlobals.pads[j].currentPlayer.scaleY * MatchGlobals.pads[j].currentPlayer.h / 2f) < MatchGlobals.tackleDistance)
							{
								if (MatchGlobals.ballAttachedTo != MatchGlobals.pads[j].currentPlayer)
								{
									// A standing player next to the enemy holder wins the ball
									// only with a tackle press or a slide. The winner becomes
									// currentPlayer with 120 immunity, and a new enemy marker is
									// found in front of him.
									if (MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer)
									{
										if (MatchGlobals.pads[j].playerGoingForTackle || MatchGlobals.pads[j].currentPlayer.slidingOn)
										{
											MatchGlobals.hitOtherTeam = false;
											MatchGlobals.enemyKickedItLast = false;
											MatchGlobals.playerKickedItLast = true;
											MatchGlobals.tacklingBarredEnemy = MatchGlobals.prevEnemyWithBall;
											MatchGlobals.ballAttachedTo = MatchGlobals.pads[j].currentPlayer;
											MatchGlobals.currentPlayer = MatchGlobals.pads[j].currentPlayer;
											MatchGlobals.hitPlayerTeamForThrowOrCorner = true;
											MatchGlobals.hitEnemyTeamForThrowOrCorner = false;
											MatchGlobals.playerIsAttacking = true;
											MatchGlobals.tacklingImmune = 120;
											MatchGlobals.oldCurrentX = 0f;
											MatchGlobals.oldCurrentY = 0f;
											MatchGlobals.oldCurrentCount = 0;
											MatchGlobals.enemyBendCount = 0;
											MatchGlobals.ballGridX = 100;
											// A slide also knocks the holder down for 60 and pokes
											// the ball on at power 1 along the pad heading (angle
											// + 180). In a Bluetooth game it blocks slide fouls
											// for 120.
											if (MatchGlobals.pads[j].currentPlayer.slidingOn)
											{
												MatchGlobals.currentEnemyPlayer.proneCount = 60;
												MatchGlobals.ballKickPower = 1f;
												MatchGlobals.ballKickDirection = MatchGlobals.pads[j].currentPlayer.angle + 180f;
												if (MatchGlobals.blueToothGameOn)
												{
													MatchGlobals.playerGotBallFirst = 120;
												}
												ballStuff.kickBall();
												MatchGlobals.playedTackleSound = 60;
											}
											ballStuff.findCurrentEnemyPlayerInfrontALL();
										}
									}
									else if (MatchGlobals.pads[j].currentPlayer.slidingOn)
									{
										MatchGlobals.hitOtherTeam = false;
										MatchGlobals.enemyKickedItLast = false;
										MatchGlobals.playerKickedItLast = true;
										MatchGlobals.currentPlayer = MatchGlobals.pads[j].currentPlayer;
										MatchGlobals.ballAttachedTo = MatchGlobals.currentPlayer;
										MatchGlobals.hitPlayerTeamForThrowOrCorner = true;
										MatchGlobals.hitEnemyTeamForThrowOrCorner = false;
										MatchGlobals.playerIsAttacking = true;
										MatchGlobals.tacklingImmune = 120;
										MatchGlobals.oldCurrentX = 0f;
										MatchGlobals.oldCurrentY = 0f;
										MatchGlobals.oldCurrentCount = 0;
										MatchGlobals.enemyBendCount = 0;
										MatchGlobals.ballGridX = 100;
										MatchGlobals.ballKickPower = 1f;
										MatchGlobals.ballKickDirection = MatchGlobals.pads[j].currentPlayer.angle + 180f;
										ballStuff.kickBall();
										MatchGlobals.playedTackleSound = 60;
										ballStuff.findCurrentEnemyPlayerInfrontALL();
									}
									else
									{
										MatchGlobals.pads[j].currentPlayer.slidingOn = false;
										MatchGlobals.hitOtherTeam = false;
										MatchGlobals.tacklingBarredEnemy = MatchGlobals.prevEnemyWithBall;
										MatchGlobals.enemyKickedItLast = false;
										MatchGlobals.playerKickedItLast = true;
										MatchGlobals.currentPlayer = MatchGlobals.pads[j].currentPlayer;
										MatchGlobals.ballAttachedTo = MatchGlobals.currentPlayer;
										MatchGlobals.hitPlayerTeamForThrowOrCorner = true;
										MatchGlobals.hitEnemyTeamForThrowOrCorner = false;
										MatchGlobals.playerIsAttacking = true;
										MatchGlobals.tacklingImmune = 120;
										ballStuff.findCurrentEnemyPlayerInfrontALL();
										MatchGlobals.enemyBendCount = 0;
										MatchGlobals.ballGridX = 100;
									}
								}
							}
							else if (MatchGlobals.pads[j].playerGoingForTackle && !MatchGlobals.pads[j].currentPlayer.slidingOn)
							{
								MatchGlobals.pads[j].currentPlayer.slidingOn = true;
								MatchGlobals.pads[j].currentPlayer.slidingAmount = 4f;
							}
						}
					}
					// The tackle press is cleared every call, so it counts for one frame only.
					MatchGlobals.pads[j].playerGoingForTackle = false;
					// While sliding, the turning, ball placement and animation below are all
					// skipped.
					if (!MatchGlobals.pads[j].currentPlayer.slidingOn)
					{
						if (MatchGlobals.ballHeight == 0f && MatchGlobals.ballAttachedTo == MatchGlobals.pads[j].currentPlayer && MatchGlobals.pads[j].playerForce > 0f)
						{
							MatchGlobals.ballHeightPower = 1f;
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
						MatchGlobals.pads[j].currentPlayer.angle = MatchGlobals.pads[j].playerDir - 180f;
						// Same ball placement as the AI path: 4 to the side and 14 ahead of (x +
						// 9, y + 11), less 5, using the pad heading.
						if (MatchGlobals.ballAttachedTo == MatchGlobals.pads[j].currentPlayer)
						{
							MatchGlobals.ball.x = MatchGlobals.pads[j].currentPlayer.x + 9f - 5f;
							MatchGlobals.ball.y = MatchGlobals.pads[j].currentPlayer.y + 11f - 5f;
							MatchGlobals.ball.x += (float)Math.Sin((MatchGlobals.pads[j].playerDir + 90f) * MatchGlobals.DEG) * 4f;
							MatchGlobals.ball.y -= (float)Math.Cos((MatchGlobals.pads[j].playerDir + 90f) * MatchGlobals.DEG) * 4f;
							MatchGlobals.ball.x += (float)Math.Sin(MatchGlobals.pads[j].playerDir * MatchGlobals.DEG) * 14f;
							MatchGlobals.ball.y -= (float)Math.Cos(MatchGlobals.pads[j].playerDir * MatchGlobals.DEG) * 14f;
						}
						if (MatchGlobals.ballAttachedTo == MatchGlobals.pads[j].currentPlayer && MatchGlobals.pads[j].playerForce > 0f)
						{
							MatchGlobals.ball.x += (float)Math.Sin(MatchGlobals.pads[j].playerDir * MatchGlobals.DEG) * ((float)Math.Sin(MatchGlobals.dribbleWobble * MatchGlobals.DEG) * 2f);
							MatchGlobals.ball.y -= (float)Math.Cos(MatchGlobals.pads[j].playerDir * MatchGlobals.DEG) * ((float)Math.Sin(MatchGlobals.dribbleWobble * MatchGlobals.DEG) * 2f);
							// The wobble phase speeds up with force, by up to 12.8 per call at
							// force 64.
							MatchGlobals.dribbleWobble += MatchGlobals.pads[j].playerForce / 5f;
						}
						// With zero force the standing frame 0 is shown instead of the running
						// cycle.
						if (MatchGlobals.pads[j].playerForce == 0f)
						{
							MatchGlobals.pads[j].currentPlayer.m_pTexture = MatchGlobals.playerFrames[0].m_pTexture;
						}
						else
						{
							MatchGlobals.pads[j].currentPlayer.m_pTexture = MatchGlobals.playerFrames[MatchGlobals.playerAnimFrame[MatchGlobals.pads[j].playerCurrentFrame]].m_pTexture;
							// This clamp bounds the value that the frame-delay formula below uses.
							if (MatchGlobals.pads[j].playerForce > 64f)
							{
								MatchGlobals.pads[j].playerForce = 64f;
							}
							if (MatchGlobals.pads[j].playerForce < 0f)
							{
								MatchGlobals.pads[j].playerForce = 0f;
							}
							MatchGlobals.pads[j].animDelay++;
							// The frame advances once animDelay exceeds (18 - force/40 × 8) / 2.
							// At force 64 that limit is 2.6, so the frame changes every 3 calls;
							// at 40 the limit is 5, giving every 6 calls; near 0 the limit is 9,
							// giving every 10 calls.
							if (MatchGlobals.pads[j].animDelay > (18f - MatchGlobals.pads[j].playerForce / 40f * 8f) / 2f)
							{
								MatchGlobals.pads[j].animDelay = 0;
								MatchGlobals.pads[j].playerCurrentFrame++;
								if (MatchGlobals.pads[j].playerCurrentFrame > 9)
								{
									MatchGlobals.pads[j].playerCurrentFrame = 0;
								}
							}
						}
					}
				}
			}
		}
	}
}
