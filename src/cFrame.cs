/*
 * Plain data holder for player and enemy positions, angles and textures, two keeper jump values,
 * and the ball's position, height, angle and texture, with no methods.
 */
using Microsoft.Xna.Framework.Graphics;

namespace Goals
{
    class cFrame {

        /// <summary>
        /// None of the arrays is allocated here, so each stays null until assigned.
        /// </summary>
        public float[] playerX;
        public float[] playerY;
        public float[] playerAngle;
        public Texture2D[] playerTex;

        public float[] enemyX;
        public float[] enemyY;
        public float[] enemyAngle;
        public Texture2D[] enemyTex;

        public float playerKeeperJump = 0;
        public float enemyKeeperJump = 0;

        public float ballX = 0;
        public float ballY = 0;
        public float ballHeight = 0;
        public Texture2D ballFrame = null;
        public float ballAngle = 0;

    }
}
