/*
 * Sets up free-kick walls and penalty calls using the shared MatchGlobals state.
 * wallCheckForceDirection reads the kick spot from hackedX/hackedY, the attacking direction and
 * the ball's y. From these it writes target positions and a forcedAngle for four, two or no men of
 * the side not taking the kick. cheatPenalty forces a throw-in, corner or free kick when a cheat
 * flag is set, and otherwise sends the game to penalty positioning. Its free-kick branch stores
 * the spot in hackedX/hackedY in the form the wall code later reads. checkForPenalty tests whether
 * the relevant current man overlaps a penalty area and, if so, switches gameMode to penalty
 * positioning.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Goals
{
  public static partial class ballStuff
  {
    /// <summary>
    /// Chooses which team builds the wall and which goal it lines up against. When the player takes
    /// the kick, the enemy wall uses (474, 59) if playingShootingNorth and (474, 1117) if not. When
    /// the enemy takes it, the player wall uses the opposite pairing. Near the goal, where ball.y +
    /// 5 is under 366 or over 809, four men stand. In the band next to that, two men stand. Past
    /// 587 on the far side the method returns. The method only writes targetX, targetY and
    /// forcedAngle; it moves nobody itself.
    /// </summary>
    public static void wallCheckForceDirection()
    {
      // playerTakesFreeKick selects the defending side: enemyTeam forms the wall in this branch,
      // and playerTeam does in the two branches below.
      if (MatchGlobals.playerTakesFreeKick)
      {
        if (MatchGlobals.playingShootingNorth)
        {
          // Deep band: ball.y + 5 below 366 puts four men (slots 9 down to 6) in the wall.
          // Example: ball.y = 300 gives 305, so four men; ball.y = 400 gives 405, so the two-man
          // branch runs instead.
          if (MatchGlobals.ball.y + 5.0 < 366.0)
          {
            // The spot is hackedX/hackedY plus 5 on each axis. cheatPenalty stores the taker's
            // position plus 5 there, so for that path the spot ends at the taker's x + 10, y + 10.
            float spotX = MatchGlobals.hackedX + 5f;
            float spotY = MatchGlobals.hackedY + 5f;
            // Angles are in degrees: each Sin and Cos below multiplies by 0.0174532923847437,
            // which is pi/180, to convert to radians before calling Math.
            float angle = MatchGlobals.faceAngle(474f, 59f, spotX, spotY);
            // The wall centre sits 90 units from the kick spot along angle: x minus 90 sin, y plus
            // 90 cos. For example, with angle = 0 the centre is (spotX, spotY + 90).
            float wallX = spotX + (float) Math.Sin(angle * 0.0174532923847437) * -90f;
            float wallY = spotY - (float) Math.Cos(angle * 0.0174532923847437) * -90f;
            // Each man starts at the centre minus 10 on both axes. He is then slid sideways along
            // angle + 90 by his own offset. Offsets are -10 for 9, -30 for 8, +10 for 7 and +30 for
            // 6, so the men are 20 apart and centred on the line. For example, with angle = 0 man 9
            // ends at (spotX - 20, spotY + 80).
            MatchGlobals.enemyTeam[9].targetX = wallX - 10f;
            MatchGlobals.enemyTeam[9].targetY = wallY - 10f;
            MatchGlobals.enemyTeam[9].targetX = MatchGlobals.enemyTeam[9].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * -10f;
            MatchGlobals.enemyTeam[9].targetY = MatchGlobals.enemyTeam[9].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * -10f;
            // Adding 180 turns the wall to face back along angle, toward the kick spot.
            MatchGlobals.enemyTeam[9].forcedAngle = angle + 180f;
            MatchGlobals.enemyTeam[8].targetX = wallX - 10f;
            MatchGlobals.enemyTeam[8].targetY = wallY - 10f;
            MatchGlobals.enemyTeam[8].targetX = MatchGlobals.enemyTeam[8].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * -30f;
            MatchGlobals.enemyTeam[8].targetY = MatchGlobals.enemyTeam[8].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * -30f;
            MatchGlobals.enemyTeam[8].forcedAngle = angle + 180f;
            MatchGlobals.enemyTeam[7].targetX = wallX - 10f;
            MatchGlobals.enemyTeam[7].targetY = wallY - 10f;
            MatchGlobals.enemyTeam[7].targetX = MatchGlobals.enemyTeam[7].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * 10f;
            MatchGlobals.enemyTeam[7].targetY = MatchGlobals.enemyTeam[7].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * 10f;
            MatchGlobals.enemyTeam[7].forcedAngle = angle + 180f;
            MatchGlobals.enemyTeam[6].targetX = wallX - 10f;
            MatchGlobals.enemyTeam[6].targetY = wallY - 10f;
            MatchGlobals.enemyTeam[6].targetX = MatchGlobals.enemyTeam[6].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * 30f;
            MatchGlobals.enemyTeam[6].targetY = MatchGlobals.enemyTeam[6].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * 30f;
            MatchGlobals.enemyTeam[6].forcedAngle = angle + 180f;
          }
          else
          {
            // Middle band: from 366 up to but not including 587, only slots 9 and 8 stand, at
            // sideways offsets -10 and +10. That gives two men 20 apart, centred on the line. At
            // 587 or beyond the method returns and writes no targets at all.
            if (MatchGlobals.ball.y + 5.0 >= 587.0)
              return;
            float spotX = MatchGlobals.hackedX + 5f;
            float spotY = MatchGlobals.hackedY + 5f;
            float angle = MatchGlobals.faceAngle(474f, 59f, spotX, spotY);
            float wallX = spotX + (float) Math.Sin(angle * 0.0174532923847437) * -90f;
            float wallY = spotY - (float) Math.Cos(angle * 0.0174532923847437) * -90f;
            // Same start shift and sideways slide as the four-man wall. With angle = 0, man 9 ends
            // at (spotX - 20, spotY + 80). Man 8 gets wallX - 10 + sin(90°) * 10 = spotX, so he
            // ends at (spotX, spotY + 80).
            MatchGlobals.enemyTeam[9].targetX = wallX - 10f;
            MatchGlobals.enemyTeam[9].targetY = wallY - 10f;
            MatchGlobals.enemyTeam[9].targetX = MatchGlobals.enemyTeam[9].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * -10f;
            MatchGlobals.enemyTeam[9].targetY = MatchGlobals.enemyTeam[9].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * -10f;
            MatchGlobals.enemyTeam[9].forcedAngle = angle + 180f;
            MatchGlobals.enemyTeam[8].targetX = wallX - 10f;
            MatchGlobals.enemyTeam[8].targetY = wallY - 10f;
            MatchGlobals.enemyTeam[8].targetX = MatchGlobals.enemyTeam[8].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * 10f;
            MatchGlobals.enemyTeam[8].targetY = MatchGlobals.enemyTeam[8].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * 10f;
            MatchGlobals.enemyTeam[8].forcedAngle = angle + 180f;
          }
        }
        else
        {
          // South-goal mirror of the banding: ball.y + 5 above 809 gives four men. Above 587 up to
          // 809 gives two men. At 587 or less the method returns.
          if (MatchGlobals.ball.y + 5.0 > 809.0)
          {
            float spotX = MatchGlobals.hackedX + 5f;
            float spotY = MatchGlobals.hackedY + 5f;
            // The reference point becomes (474, 1117). The spot, wall centre, sideways offsets and
            // the 180 turn follow the same maths as the north branch.
            float angle = MatchGlobals.faceAngle(474f, 1117f, spotX, spotY);
            float wallX = spotX + (float) Math.Sin(angle * 0.0174532923847437) * -90f;
            float wallY = spotY - (float) Math.Cos(angle * 0.0174532923847437) * -90f;
            MatchGlobals.enemyTeam[9].targetX = wallX - 10f;
            MatchGlobals.enemyTeam[9].targetY = wallY - 10f;
            MatchGlobals.enemyTeam[9].targetX = MatchGlobals.enemyTeam[9].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * -10f;
            MatchGlobals.enemyTeam[9].targetY = MatchGlobals.enemyTeam[9].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * -10f;
            MatchGlobals.enemyTeam[9].forcedAngle = angle + 180f;
            MatchGlobals.enemyTeam[8].targetX = wallX - 10f;
            MatchGlobals.enemyTeam[8].targetY = wallY - 10f;
            MatchGlobals.enemyTeam[8].targetX = MatchGlobals.enemyTeam[8].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * -30f;
            MatchGlobals.enemyTeam[8].targetY = MatchGlobals.enemyTeam[8].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * -30f;
            MatchGlobals.enemyTeam[8].forcedAngle = angle + 180f;
            MatchGlobals.enemyTeam[7].targetX = wallX - 10f;
            MatchGlobals.enemyTeam[7].targetY = wallY - 10f;
            MatchGlobals.enemyTeam[7].targetX = MatchGlobals.enemyTeam[7].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * 10f;
            MatchGlobals.enemyTeam[7].targetY = MatchGlobals.enemyTeam[7].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * 10f;
            MatchGlobals.enemyTeam[7].forcedAngle = angle + 180f;
            MatchGlobals.enemyTeam[6].targetX = wallX - 10f;
            MatchGlobals.enemyTeam[6].targetY = wallY - 10f;
            MatchGlobals.enemyTeam[6].targetX = MatchGlobals.enemyTeam[6].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * 30f;
            MatchGlobals.enemyTeam[6].targetY = MatchGlobals.enemyTeam[6].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * 30f;
            MatchGlobals.enemyTeam[6].forcedAngle = angle + 180f;
          }
          else
          {
            // Here the return happens at 587 or below, mirroring the north check, which returns at
            // 587 or above. A ball at exactly 582 (582 + 5 = 587) gets no wall from either side.
            if (MatchGlobals.ball.y + 5.0 <= 587.0)
              return;
            float spotX = MatchGlobals.hackedX + 5f;
            float spotY = MatchGlobals.hackedY + 5f;
            // Two-man wall toward (474, 1117): slots 9 and 8 at offsets -10 and +10, as in the
            // north middle band.
            float angle = MatchGlobals.faceAngle(474f, 1117f, spotX, spotY);
            float wallX = spotX + (float) Math.Sin(angle * 0.0174532923847437) * -90f;
            float wallY = spotY - (float) Math.Cos(angle * 0.0174532923847437) * -90f;
            MatchGlobals.enemyTeam[9].targetX = wallX - 10f;
            MatchGlobals.enemyTeam[9].targetY = wallY - 10f;
            MatchGlobals.enemyTeam[9].targetX = MatchGlobals.enemyTeam[9].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * -10f;
            MatchGlobals.enemyTeam[9].targetY = MatchGlobals.enemyTeam[9].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * -10f;
            MatchGlobals.enemyTeam[9].forcedAngle = angle + 180f;
            MatchGlobals.enemyTeam[8].targetX = wallX - 10f;
            MatchGlobals.enemyTeam[8].targetY = wallY - 10f;
            MatchGlobals.enemyTeam[8].targetX = MatchGlobals.enemyTeam[8].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * 10f;
            MatchGlobals.enemyTeam[8].targetY = MatchGlobals.enemyTeam[8].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * 10f;
            MatchGlobals.enemyTeam[8].forcedAngle = angle + 180f;
          }
        }
      }
      else if (!MatchGlobals.playingShootingNorth)
      {
        if (MatchGlobals.ball.y + 5.0 < 366.0)
        {
          float spotX = MatchGlobals.hackedX + 5f;
          float spotY = MatchGlobals.hackedY + 5f;
          // Four-man player wall toward (474, 59). Slots 9, 8, 7 and 6 take offsets -10, -30, +10
          // and +30, as in the enemy wall.
          float angle = MatchGlobals.faceAngle(474f, 59f, spotX, spotY);
          float wallX = spotX + (float) Math.Sin(angle * 0.0174532923847437) * -90f;
          float wallY = spotY - (float) Math.Cos(angle * 0.0174532923847437) * -90f;
          MatchGlobals.playerTeam[9].targetX = wallX - 10f;
          MatchGlobals.playerTeam[9].targetY = wallY - 10f;
          MatchGlobals.playerTeam[9].targetX = MatchGlobals.playerTeam[9].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * -10f;
          MatchGlobals.playerTeam[9].targetY = MatchGlobals.playerTeam[9].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * -10f;
          MatchGlobals.playerTeam[9].forcedAngle = angle + 180f;
          MatchGlobals.playerTeam[8].targetX = wallX - 10f;
          MatchGlobals.playerTeam[8].targetY = wallY - 10f;
          MatchGlobals.playerTeam[8].targetX = MatchGlobals.playerTeam[8].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * -30f;
          MatchGlobals.playerTeam[8].targetY = MatchGlobals.playerTeam[8].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * -30f;
          MatchGlobals.playerTeam[8].forcedAngle = angle + 180f;
          MatchGlobals.playerTeam[7].targetX = wallX - 10f;
          MatchGlobals.playerTeam[7].targetY = wallY - 10f;
          MatchGlobals.playerTeam[7].targetX = MatchGlobals.playerTeam[7].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * 10f;
          MatchGlobals.playerTeam[7].targetY = MatchGlobals.playerTeam[7].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * 10f;
          MatchGlobals.playerTeam[7].forcedAngle = angle + 180f;
          MatchGlobals.playerTeam[6].targetX = wallX - 10f;
          MatchGlobals.playerTeam[6].targetY = wallY - 10f;
          MatchGlobals.playerTeam[6].targetX = MatchGlobals.playerTeam[6].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * 30f;
          MatchGlobals.playerTeam[6].targetY = MatchGlobals.playerTeam[6].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * 30f;
          MatchGlobals.playerTeam[6].forcedAngle = angle + 180f;
        }
        else
        {
          // Same north banding as the enemy wall: two men from 366 to below 587, and none at 587
          // or more.
          if (MatchGlobals.ball.y + 5.0 >= 587.0)
            return;
          float spotX = MatchGlobals.hackedX + 5f;
          float spotY = MatchGlobals.hackedY + 5f;
          // Slots 9 and 8 at offsets -10 and +10. Slots 7 and 6 are not written in this band.
          float angle = MatchGlobals.faceAngle(474f, 59f, spotX, spotY);
          float wallX = spotX + (float) Math.Sin(angle * 0.0174532923847437) * -90f;
          float wallY = spotY - (float) Math.Cos(angle * 0.0174532923847437) * -90f;
          MatchGlobals.playerTeam[9].targetX = wallX - 10f;
          MatchGlobals.playerTeam[9].targetY = wallY - 10f;
          MatchGlobals.playerTeam[9].targetX = MatchGlobals.playerTeam[9].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * -10f;
          MatchGlobals.playerTeam[9].targetY = MatchGlobals.playerTeam[9].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * -10f;
          MatchGlobals.playerTeam[9].forcedAngle = angle + 180f;
          MatchGlobals.playerTeam[8].targetX = wallX - 10f;
          MatchGlobals.playerTeam[8].targetY = wallY - 10f;
          MatchGlobals.playerTeam[8].targetX = MatchGlobals.playerTeam[8].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * 10f;
          MatchGlobals.playerTeam[8].targetY = MatchGlobals.playerTeam[8].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * 10f;
          MatchGlobals.playerTeam[8].forcedAngle = angle + 180f;
        }
      }
      else
      {
        // Enemy kick while playingShootingNorth: the player wall lines up against (474, 1117),
        // with four men once ball.y + 5 exceeds 809.
        if (MatchGlobals.ball.y + 5.0 > 809.0)
        {
          float spotX = MatchGlobals.hackedX + 5f;
          float spotY = MatchGlobals.hackedY + 5f;
          float angle = MatchGlobals.faceAngle(474f, 1117f, spotX, spotY);
          float wallX = spotX + (float) Math.Sin(angle * 0.0174532923847437) * -90f;
          float wallY = spotY - (float) Math.Cos(angle * 0.0174532923847437) * -90f;
          MatchGlobals.playerTeam[9].targetX = wallX - 10f;
          MatchGlobals.playerTeam[9].targetY = wallY - 10f;
          MatchGlobals.playerTeam[9].targetX = MatchGlobals.playerTeam[9].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * -10f;
          MatchGlobals.playerTeam[9].targetY = MatchGlobals.playerTeam[9].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * -10f;
          MatchGlobals.playerTeam[9].forcedAngle = angle + 180f;
          MatchGlobals.playerTeam[8].targetX = wallX - 10f;
          MatchGlobals.playerTeam[8].targetY = wallY - 10f;
          MatchGlobals.playerTeam[8].targetX = MatchGlobals.playerTeam[8].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * -30f;
          MatchGlobals.playerTeam[8].targetY = MatchGlobals.playerTeam[8].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * -30f;
          MatchGlobals.playerTeam[8].forcedAngle = angle + 180f;
          MatchGlobals.playerTeam[7].targetX = wallX - 10f;
          MatchGlobals.playerTeam[7].targetY = wallY - 10f;
          MatchGlobals.playerTeam[7].targetX = MatchGlobals.playerTeam[7].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * 10f;
          MatchGlobals.playerTeam[7].targetY = MatchGlobals.playerTeam[7].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * 10f;
          MatchGlobals.playerTeam[7].forcedAngle = angle + 180f;
          MatchGlobals.playerTeam[6].targetX = wallX - 10f;
          MatchGlobals.playerTeam[6].targetY = wallY - 10f;
          MatchGlobals.playerTeam[6].targetX = MatchGlobals.playerTeam[6].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * 30f;
          MatchGlobals.playerTeam[6].targetY = MatchGlobals.playerTeam[6].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * 30f;
          MatchGlobals.playerTeam[6].forcedAngle = angle + 180f;
        }
        else
        {
          // Two-man band above 587 up to 809. At 587 or less the method returns without writing
          // targets.
          if (MatchGlobals.ball.y + 5.0 <= 587.0)
            return;
          float spotX = MatchGlobals.hackedX + 5f;
          float spotY = MatchGlobals.hackedY + 5f;
          // Slots 9 and 8 only, with offsets -10 and +10 around the centre 90 units from the spot.
          float angle = MatchGlobals.faceAngle(474f, 1117f, spotX, spotY);
          float wallX = spotX + (float) Math.Sin(angle * 0.0174532923847437) * -90f;
          float wallY = spotY - (float) Math.Cos(angle * 0.0174532923847437) * -90f;
          MatchGlobals.playerTeam[9].targetX = wallX - 10f;
          MatchGlobals.playerTeam[9].targetY = wallY - 10f;
          MatchGlobals.playerTeam[9].targetX = MatchGlobals.playerTeam[9].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * -10f;
          MatchGlobals.playerTeam[9].targetY = MatchGlobals.playerTeam[9].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * -10f;
          MatchGlobals.playerTeam[9].forcedAngle = angle + 180f;
          MatchGlobals.playerTeam[8].targetX = wallX - 10f;
          MatchGlobals.playerTeam[8].targetY = wallY - 10f;
          MatchGlobals.playerTeam[8].targetX = MatchGlobals.playerTeam[8].targetX + (float) Math.Sin((angle + 90.0) * 0.0174532923847437) * 10f;
          MatchGlobals.playerTeam[8].targetY = MatchGlobals.playerTeam[8].targetY - (float) Math.Cos((angle + 90.0) * 0.0174532923847437) * 10f;
          MatchGlobals.playerTeam[8].forcedAngle = angle + 180f;
        }
      }
    }

    /// <summary>
    /// Runs the first cheat flag that is set, checked in the order throw-in, corner, free kick.
    /// With none set it awards a penalty. The penalty end follows the same pairing as the wall
    /// code: penaltyNorth equals playingShootingNorth when the player takes the free kick, and is
    /// its inverse otherwise.
    /// </summary>
    public static void cheatPenalty()
    {
      if (MatchGlobals.CHEATMODE_ALWAYS_THROW_IN)
      {
        // 29 is the left-touchline throw position; the right branch below overwrites it with 899.
        MatchGlobals.throwInX = 29f;
        MatchGlobals.hitPlayerTeamForThrowOrCorner = false;
        // The corner cheat sets these two flags the same way. Together with playerIsAttacking =
        // true in both sides below, the throw goes to the player side.
        MatchGlobals.hitEnemyTeamForThrowOrCorner = true;
        MatchGlobals.gameMode = MatchGlobals.MODE_THROW_IN_POSITION;
        MatchGlobals.sfx[MatchGlobals.SFX_WHISTLE].Play();
        // RND(1, 10) above 5 picks the left touchline with grid column 1. Otherwise the right
        // touchline is used, with column 18.
        if (MatchGlobals.RND(1, 10) > 5)
        {
          MatchGlobals.throwInLeft = true;
          MatchGlobals.playerIsAttacking = true;
          MatchGlobals.forcedGridX = 1;
          // forcedGridY is the ball's row on a 48-unit grid. Example: ball.y = 500 gives
          // floor(10.42) = 10.
          MatchGlobals.forcedGridY = (int) Math.Floor(MatchGlobals.ball.y / 48.0);
        }
        else
        {
          MatchGlobals.throwInX = 899f;
          MatchGlobals.throwInLeft = false;
          MatchGlobals.playerIsAttacking = true;
          MatchGlobals.forcedGridX = 18;
          // Same row formula as the left side, so only the column and throwInX differ between the
          // two touchlines.
          MatchGlobals.forcedGridY = (int) Math.Floor(MatchGlobals.ball.y / 48.0);
        }
      }
      else if (MatchGlobals.CHEATMODE_ALWAYS_CORNER)
      {
        MatchGlobals.hitPlayerTeamForThrowOrCorner = false;
        MatchGlobals.hitEnemyTeamForThrowOrCorner = true;
        MatchGlobals.playerKickedItLast = false;
        MatchGlobals.enemyKickedItLast = true;
        // ball.y is pushed to -400000 or +400000, far beyond the 59 to 1117 goal range used in
        // this file. kickBall then runs with the enemy marked as last to kick.
        if (MatchGlobals.RND(1, 10) > 5)
          MatchGlobals.ball.y = -400000f;
        else
          MatchGlobals.ball.y = 400000f;
        kickBall();
      }
      else if (MatchGlobals.CHEATMODE_ALWAYS_FREEKICK)
      {
        MatchGlobals.sfx[MatchGlobals.SFX_WHISTLE].Play();
        // The current player's proneCount is set to 120 at the same moment the free kick is given
        // to the player side.
        MatchGlobals.currentPlayer.proneCount = 120;
        MatchGlobals.playerIsAttacking = true;
        MatchGlobals.playerTakesFreeKick = true;
        MatchGlobals.modeDelay = 0;
        // The stored value is the player position + 5 (x + 10 - 5), and wallCheckForceDirection
        // adds 5 again. Example: a player at (400, 300) stores (405, 305), and the wall code uses
        // the spot (410, 310).
        MatchGlobals.hackedX = MatchGlobals.currentPlayer.x + 10f - 5f;
        MatchGlobals.hackedY = MatchGlobals.currentPlayer.y + 10f - 5f;
        MatchGlobals.gameMode = MatchGlobals.MODE_FREEKICK_WAIT;
      }
      else
      {
        // No cheat is set, so a penalty follows. The player's kick goes north when
        // playingShootingNorth. An enemy kick takes the opposite end, so penaltyNorth is inverted
        // in the last two branches.
        if (MatchGlobals.playerTakesFreeKick)
        {
          if (MatchGlobals.playingShootingNorth)
          {
            MatchGlobals.penaltyNorth = true;
            MatchGlobals.gameMode = MatchGlobals.MODE_PENALTY_POSITION;
          }
          else
          {
            MatchGlobals.penaltyNorth = false;
            MatchGlobals.gameMode = MatchGlobals.MODE_PENALTY_POSITION;
          }
        }
        else if (!MatchGlobals.playingShootingNorth)
        {
          MatchGlobals.penaltyNorth = true;
          MatchGlobals.gameMode = MatchGlobals.MODE_PENALTY_POSITION;
        }
        else
        {
          MatchGlobals.penaltyNorth = false;
          MatchGlobals.gameMode = MatchGlobals.MODE_PENALTY_POSITION;
        }
        // Reset in all four penalty branches. The throw-in and corner cheats leave modeDelay
        // unchanged, while the free-kick cheat sets it separately.
        MatchGlobals.modeDelay = 0;
      }
    }

    /// <summary>
    /// Decides whether a free kick becomes a penalty by testing the fouled side's current man
    /// against a penalty area. currentPlayer is tested when the player takes the kick, and
    /// currentEnemyPlayer otherwise. The area is north or south by the same pairing as
    /// cheatPenalty. With no overlap, gameMode is left as it was, but modeDelay is still reset.
    /// </summary>
    public static void checkForPenalty()
    {
      if (MatchGlobals.playerTakesFreeKick)
      {
        if (MatchGlobals.playingShootingNorth)
        {
          // Overlap test of the man's 18 by 20 box against the area x 283 to 664, y 50 to 198;
          // each box edge must reach into the area. Example: a man at (270, 190) has x + 18 = 288
          // ≥ 283, y = 190 ≤ 198 and y + 20 = 210 ≥ 50. That gives a penalty even though his x is
          // left of 283.
          if (MatchGlobals.currentPlayer.x <= 664.0 && MatchGlobals.currentPlayer.x + 18.0 >= 283.0 && MatchGlobals.currentPlayer.y <= 198.0 && MatchGlobals.currentPlayer.y + 20.0 >= 50.0)
          {
            MatchGlobals.penaltyNorth = true;
            MatchGlobals.gameMode = MatchGlobals.MODE_PENALTY_POSITION;
          }
        }
        else if (MatchGlobals.currentPlayer.x <= 664.0 && MatchGlobals.currentPlayer.x + 18.0 >= 283.0 && MatchGlobals.currentPlayer.y <= 1130.0 && MatchGlobals.currentPlayer.y + 20.0 >= 977.0)
        {
          // South area: the same x range and box size, with y from 977 to 1130.
          MatchGlobals.penaltyNorth = false;
          MatchGlobals.gameMode = MatchGlobals.MODE_PENALTY_POSITION;
        }
      }
      else if (!MatchGlobals.playingShootingNorth)
      {
        // Enemy kick: currentEnemyPlayer is tested instead. Not shooting north pairs with the
        // north area, matching the wall pairing.
        if (MatchGlobals.currentEnemyPlayer.x <= 664.0 && MatchGlobals.currentEnemyPlayer.x + 18.0 >= 283.0 && MatchGlobals.currentEnemyPlayer.y <= 198.0 && MatchGlobals.currentEnemyPlayer.y + 20.0 >= 50.0)
        {
          MatchGlobals.penaltyNorth = true;
          MatchGlobals.gameMode = MatchGlobals.MODE_PENALTY_POSITION;
        }
      }
      else if (MatchGlobals.currentEnemyPlayer.x <= 664.0 && MatchGlobals.currentEnemyPlayer.x + 18.0 >= 283.0 && MatchGlobals.currentEnemyPlayer.y <= 1130.0 && MatchGlobals.currentEnemyPlayer.y + 20.0 >= 977.0)
      {
        // Enemy kick while shooting north: the south area, with the same 18 by 20 overlap test.
        MatchGlobals.penaltyNorth = false;
        MatchGlobals.gameMode = MatchGlobals.MODE_PENALTY_POSITION;
      }
      // Runs whether or not a penalty was given, so a failed check still clears modeDelay.
      MatchGlobals.modeDelay = 0;
    }
  }
}
