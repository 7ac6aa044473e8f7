/*
 * Moves one computer-controlled footballer through its cSprite. The constructor copies image and
 * size from the shared frame tables, raises the shared runSpeedAdd so later players run faster,
 * and clamps the start position. update works through early exits for kick-off delay, a networked
 * non-server game, prone, waiting, sliding and human or keeper control. Otherwise it turns the
 * sprite toward the ball, steps it toward targetX/targetY and calls animate for the running
 * frames. It shares state only through Goals.MatchGlobals fields such as gameMode, ballAttachedTo,
 * the controlled-player references and everyOneIsStill, which it clears while it still has ground
 * to cover.
 */
using System;
using sprite;

namespace footyplayer
{
	public class cFootyPlayer
	{
		public float targetX;

		public float targetY;

		public float rndX;

		public float rndY;

		public float tempBaseX;

		public float tempBaseY;

		public float baseX;

		public float baseY;

		public float x;

		public float y;

		public float areaDistance;

		public float forcedAngle;

		public float intelligence;

		public float temper;

		public float speed;

		public float dribbling;

		public float tackling;

		public float passing;

		public float shooting;

		public float heading;

		public int headingBackCount;

		public float runSpeed;

		public float dir;

		public float dist;

		public float dist2;

		public float offX;

		public float offY;

		public int type;

		public bool animateOn;

		public int animDelay;

		public int currentFrame;

		public float playerAngle;

		public int[] playerAnimFrame;

		public bool isEnemy;

		public cSprite sprite;

		public cFootyPlayer(float sx, float sy, int t)
		{
			playerAnimFrame = new int[10];
			// Each construction adds 0.055 to the shared runSpeedAdd, so speed rises with creation
			// order: starting from 0, the first player gets 1.4, the second 1.455 and the third
			// 1.51.
			runSpeed = 1.4f + Goals.MatchGlobals.runSpeedAdd;
			Goals.MatchGlobals.runSpeedAdd += 0.055f;
			baseX = sx;
			baseY = sy;
			animDelay = 0;
			currentFrame = 0;
			type = t;
			headingBackCount = 0;
			sprite = new cSprite();
			// Needs MatchGlobals.playerFrames loaded before any player is built; size and scale
			// always come from the home frame, even for the other side.
			sprite.SetImage(Goals.MatchGlobals.playerFrames[0].m_pTexture);
			sprite.w = Goals.MatchGlobals.playerFrames[0].w;
			sprite.h = Goals.MatchGlobals.playerFrames[0].h;
			sprite.scaleX = Goals.MatchGlobals.playerFrames[0].scaleX;
			sprite.scaleY = Goals.MatchGlobals.playerFrames[0].scaleY;
			sprite.oldScaleX = Goals.MatchGlobals.playerFrames[0].oldScaleX;
			sprite.oldScaleY = Goals.MatchGlobals.playerFrames[0].oldScaleY;
			sprite.x = sx;
			sprite.y = sy;
			sprite.AI = 5;
			sprite.stamina = 120;
			// Side is read from addingPlayerTeam at construction, so the flag must be set before
			// each team is built; only the first image differs, and update later picks frames by
			// isEnemy.
			if (!Goals.MatchGlobals.addingPlayerTeam)
			{
				sprite.SetImage(Goals.MatchGlobals.enemyFrames[0].m_pTexture);
			}
			// Clamps only the sprite into x 102..828 and y 200..1077; baseX/baseY keep the raw
			// values, so sx 50 gives sprite.x 102 but baseX 50.
			if (sprite.y < 200f)
			{
				sprite.y = 200f;
			}
			if (sprite.y > 1077f)
			{
				sprite.y = 1077f;
			}
			if (sprite.x < 102f)
			{
				sprite.x = 102f;
			}
			if (sprite.x > 828f)
			{
				sprite.x = 828f;
			}
		}

		public void update()
		{
			if (Goals.MatchGlobals.kickOffDelayMoving > 0)
			{
				return;
			}
			if (Goals.MatchGlobals.bluetoothOn && Goals.MatchGlobals.blueToothGameOn && !Goals.MatchGlobals.isServer)
			{
				return;
			}
			// Clearing these each call while resetAllPlayersCount is positive means the control
			// check further down no longer exempts those sprites, so they move too.
			if (Goals.MatchGlobals.resetAllPlayersCount > 0)
			{
				Goals.MatchGlobals.currentPlayer = null;
				Goals.MatchGlobals.currentEnemyPlayer = null;
			}
			// In free-kick and penalty modes the side not taking the kick loses its controlled
			// player: playerTakesFreeKick true clears the enemy reference, false clears the
			// player's.
			if (Goals.MatchGlobals.gameMode == Goals.MatchGlobals.MODE_FREEKICK_WAIT || Goals.MatchGlobals.gameMode == Goals.MatchGlobals.MODE_FREEKICK_POSITION || Goals.MatchGlobals.gameMode == Goals.MatchGlobals.MODE_FREEKICK || Goals.MatchGlobals.gameMode == Goals.MatchGlobals.MODE_PENALTY_POSITION || Goals.MatchGlobals.gameMode == Goals.MatchGlobals.MODE_PENALTY_WAIT || Goals.MatchGlobals.gameMode == Goals.MatchGlobals.MODE_PENALTY)
			{
				if (Goals.MatchGlobals.playerTakesFreeKick)
				{
					Goals.MatchGlobals.currentEnemyPlayer = null;
				}
				else
				{
					Goals.MatchGlobals.currentPlayer = null;
				}
			}
			// A prone player shows frame 8 and does nothing else until the count runs out;
			// proneCount 3 blocks three calls and the fourth proceeds. In a networked game the
			// enemy shows frame 0 again once the count reaches 1 or less.
			if (sprite.proneCount > 0)
			{
				sprite.proneCount--;
				if (!isEnemy)
				{
					sprite.m_pTexture = Goals.MatchGlobals.playerFrames[8].m_pTexture;
				}
				else
				{
					sprite.m_pTexture = Goals.MatchGlobals.enemyFrames[8].m_pTexture;
				}
				if (Goals.MatchGlobals.blueToothGameOn && isEnemy && sprite.proneCount <= 1)
				{
					sprite.m_pTexture = Goals.MatchGlobals.enemyFrames[0].m_pTexture;
				}
				return;
			}
			if (Goals.MatchGlobals.waitForPlayer || Goals.MatchGlobals.waitForEnemy)
			{
				return;
			}
			// Whoever holds the ball loses one stamina per call down to 0; everyone else regains
			// one per call up to the constructor's 120.
			if (this.sprite != Goals.MatchGlobals.ballAttachedTo)
			{
				if (sprite.stamina < 120)
				{
					sprite.stamina++;
				}
			}
			else if (sprite.stamina > 0)
			{
				sprite.stamina--;
			}
			// The slide moves along angle + 180 by slidingAmount and shrinks it by 0.1 times the
			// speed multiplier each call, so 1.0 at multiplier 1 lasts about ten calls. When it
			// ends, any shared sliding reference pointing at this sprite is cleared.
			if (sprite.slidingOn)
			{
				this.sprite.x += (float)(Math.Sin((sprite.angle + 180f) * Goals.MatchGlobals.DEG) * (sprite.slidingAmount * Goals.MatchGlobals.gamePlayeSpeedMulti));
				this.sprite.y -= (float)(Math.Cos((sprite.angle + 180f) * Goals.MatchGlobals.DEG) * (sprite.slidingAmount * Goals.MatchGlobals.gamePlayeSpeedMulti));
				sprite.slidingAmount -= 0.1f * Goals.MatchGlobals.gamePlayeSpeedMulti;
				if (sprite.slidingAmount <= 0.0)
				{
					sprite.slidingOn = false;
					if (Goals.MatchGlobals.enemyThatIsSliding == this.sprite)
					{
						Goals.MatchGlobals.enemyThatIsSliding = null;
					}
					if (Goals.MatchGlobals.playerThatIsSliding == this.sprite)
					{
						Goals.MatchGlobals.playerThatIsSliding = null;
					}
				}
				if (!isEnemy)
				{
					sprite.m_pTexture = Goals.MatchGlobals.playerFrames[7].m_pTexture;
				}
				else
				{
					sprite.m_pTexture = Goals.MatchGlobals.enemyFrames[7].m_pTexture;
				}
				return;
			}
			// Outside set pieces and half ends, a sprite held by a human (either current player or
			// any playing pad) or a keeper returns here, unless a keeper-got count or a forced
			// grid position is active.
			if (Goals.MatchGlobals.gameMode != Goals.MatchGlobals.MODE_FREEKICK_WAIT && Goals.MatchGlobals.gameMode != Goals.MatchGlobals.MODE_FREEKICK_POSITION && Goals.MatchGlobals.gameMode != Goals.MatchGlobals.MODE_FREEKICK && Goals.MatchGlobals.gameMode != Goals.MatchGlobals.MODE_PENALTY_POSITION && Goals.MatchGlobals.gameMode != Goals.MatchGlobals.MODE_PENALTY_WAIT && Goals.MatchGlobals.gameMode != Goals.MatchGlobals.MODE_PENALTY && Goals.MatchGlobals.gameMode != Goals.MatchGlobals.MODE_END_OF_FIRST_HALF && Goals.MatchGlobals.gameMode != Goals.MatchGlobals.MODE_END_OF_SECOND_HALF)
			{
				// found is shared, so it is reset before every scan of the pads.
				Goals.MatchGlobals.found = false;
				for (int i = 0; i < 4; i++)
				{
					if (Goals.MatchGlobals.pads[i].isPlaying && this.sprite == Goals.MatchGlobals.pads[i].currentPlayer)
					{
						Goals.MatchGlobals.found = true;
					}
				}
				if ((this.sprite == Goals.MatchGlobals.currentPlayer || this.sprite == Goals.MatchGlobals.currentEnemyPlayer || type == Goals.MatchGlobals.TYPE_KEEPER || Goals.MatchGlobals.found) && Goals.MatchGlobals.playerKeeperGotCount == 0 && Goals.MatchGlobals.enemyKeeperGotCount == 0 && Goals.MatchGlobals.forcedGridX == -1 && Goals.MatchGlobals.forcedGridY == -1)
				{
					return;
				}
			}
			animateOn = false;
			if (!Goals.MatchGlobals.ballOutOfPlay)
			{
				// After facing the ball, a vertical gap above 40 overrides it: sprite.y 300 with
				// ball.y 200 gives 310 - 200 = 110, so angle becomes 180; a gap below -40 gives 0.
				sprite.angle = Goals.MatchGlobals.faceAngle(Goals.MatchGlobals.ball.x + 5f, Goals.MatchGlobals.ball.y + 5f, sprite.x + 10f, sprite.y + 10f);
				if (this.sprite.y + 10f - Goals.MatchGlobals.ball.y > 40f)
				{
					sprite.angle = 180f;
				}
				else if (this.sprite.y + 10f - Goals.MatchGlobals.ball.y < -40f)
				{
					sprite.angle = 0f;
				}
			}
			// Moves only while the distance on ceiling-rounded coordinates exceeds one normal
			// step, so a player within a step stays put. Steps add sin to x and subtract cos from
			// y, so angle 0 lowers y.
			if (Goals.MatchGlobals.getDistance2((float)Math.Ceiling(sprite.x), (float)Math.Ceiling(sprite.y), (float)Math.Ceiling(targetX), (float)Math.Ceiling(targetY)) > (runSpeed * Goals.MatchGlobals.gamePlayeSpeedMulti))
			{
				dir = Goals.MatchGlobals.faceAngle((float)Math.Ceiling(sprite.x), (float)Math.Ceiling(sprite.y), (float)Math.Ceiling(targetX), (float)Math.Ceiling(targetY));
				// Forced grid positions use a fixed step of 1.5 whatever the runSpeed, and keep
				// everyOneIsStill false only while more than 2 away.
				if (Goals.MatchGlobals.forcedGridX != -1 && Goals.MatchGlobals.forcedGridY != -1)
				{
					if (Goals.MatchGlobals.getDistance2((float)Math.Ceiling(sprite.x), (float)Math.Ceiling(sprite.y), (float)Math.Ceiling(targetX), (float)Math.Ceiling(targetY)) > 2.0)
					{
						Goals.MatchGlobals.everyOneIsStill = false;
					}
					sprite.x += (float)(Math.Sin(dir * Goals.MatchGlobals.DEG) * 1.5);
					sprite.y -= (float)(Math.Cos(dir * Goals.MatchGlobals.DEG) * 1.5);
				}
				else if (Goals.MatchGlobals.gameMode == Goals.MatchGlobals.MODE_END_OF_FIRST_HALF || Goals.MatchGlobals.gameMode == Goals.MatchGlobals.MODE_END_OF_SECOND_HALF)
				{
					if (Goals.MatchGlobals.getDistance2((float)Math.Ceiling(sprite.x), (float)Math.Ceiling(sprite.y), (float)Math.Ceiling(targetX), (float)Math.Ceiling(targetY)) > runSpeed * 2.0)
					{
						Goals.MatchGlobals.everyOneIsStill = false;
					}
					sprite.x += (float)(Math.Sin(dir * Goals.MatchGlobals.DEG) * (runSpeed * 1.9));
					sprite.y -= (float)(Math.Cos(dir * Goals.MatchGlobals.DEG) * (runSpeed * 1.9));
				}
				else if (Goals.MatchGlobals.getDistance2((float)Math.Ceiling(sprite.x), (float)Math.Ceiling(sprite.y), (float)Math.Ceiling(targetX), (float)Math.Ceiling(targetY)) > (runSpeed * Goals.MatchGlobals.gamePlayeSpeedMulti))
				{
					Goals.MatchGlobals.everyOneIsStill = false;
					sprite.x += (float)(Math.Sin(dir * Goals.MatchGlobals.DEG) * (runSpeed * Goals.MatchGlobals.gamePlayeSpeedMulti));
					sprite.y -= (float)(Math.Cos(dir * Goals.MatchGlobals.DEG) * (runSpeed * Goals.MatchGlobals.gamePlayeSpeedMulti));
				}
				animateOn = true;
			}
			if (!animateOn)
			{
				// A standing player shows frame 0, except while the ball is out of play, when the
				// current texture is kept.
				if (!Goals.MatchGlobals.ballOutOfPlay)
				{
					if (!isEnemy)
					{
						sprite.m_pTexture = Goals.MatchGlobals.playerFrames[0].m_pTexture;
					}
					else
					{
						sprite.m_pTexture = Goals.MatchGlobals.enemyFrames[0].m_pTexture;
					}
				}
			}
			else
			{
				animate();
			}
			// In free-kick modes any forcedAngle other than 1000 replaces the facing set above.
			if ((Goals.MatchGlobals.gameMode == Goals.MatchGlobals.MODE_FREEKICK_WAIT || Goals.MatchGlobals.gameMode == Goals.MatchGlobals.MODE_FREEKICK_POSITION || Goals.MatchGlobals.gameMode == Goals.MatchGlobals.MODE_FREEKICK) && forcedAngle != 1000f)
			{
				sprite.angle = forcedAngle;
			}
		}

		public void animate()
		{
			// Brings dir into 0..360: -90 becomes 270 and 450 becomes 90; exactly 360 is left as
			// is.
			while (dir > 360f)
			{
				dir -= 360f;
			}
			while (dir < 0f)
			{
				dir += 360f;
			}
			// Ping-pong sequence into the frame tables (1 up to 6 and back to 2), so the run cycle
			// never jumps from the last frame to the first.
			playerAnimFrame[0] = 1;
			playerAnimFrame[1] = 2;
			playerAnimFrame[2] = 3;
			playerAnimFrame[3] = 4;
			playerAnimFrame[4] = 5;
			playerAnimFrame[5] = 6;
			playerAnimFrame[6] = 5;
			playerAnimFrame[7] = 4;
			playerAnimFrame[8] = 3;
			playerAnimFrame[9] = 2;
			playerAngle = 0f;
			// While recentlyPicked is positive it counts down and the sprite keeps its angle.
			// Afterwards the angle follows dir - 180, which the slide's angle + 180 turns back
			// into the running direction.
			if (sprite.recentlyPicked <= 0)
			{
				sprite.angle = dir - 180f;
			}
			else
			{
				sprite.recentlyPicked--;
			}
			if (!isEnemy)
			{
				sprite.m_pTexture = Goals.MatchGlobals.playerFrames[playerAnimFrame[currentFrame]].m_pTexture;
			}
			else
			{
				sprite.m_pTexture = Goals.MatchGlobals.enemyFrames[playerAnimFrame[currentFrame]].m_pTexture;
			}
			// The frame advances on every second call, so one ten-step cycle takes twenty calls.
			animDelay++;
			if (animDelay > 1)
			{
				animDelay = 0;
				currentFrame++;
				if (currentFrame > 9)
				{
					currentFrame = 0;
				}
			}
		}
	}
}
