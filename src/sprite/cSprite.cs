/*
 * Sprite record holding position, scale, angle and texture, plus match counters such as stamina,
 * proneCount and the sliding state, which cFootyPlayer reads and writes directly. Drawing is
 * handed to MatchGlobals.game.DrawSprite, so that field must be set first, as Program.Main does
 * before Run.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace sprite
{
	public class cSprite
	{
		/// <summary>
		/// Degrees-to-radians factor, pi / 180.
		/// </summary>
		private const float DEG = 0.017453292f;

		public int PC_ImageCount = 1;

		private float PC_Scale;

		private int PC_SpriteCount = 1;

		private int redCol = 255;

		private int greenCol = 255;

		private int blueCol = 255;

		public bool noScaling;

		public int stamina;

		public int proneCount;

		private float iPad_oldX;

		private float iPad_oldY;

		private float iPad_oldScaleX;

		private float iPad_oldScaleY;

		private float iPad_oldW;

		private float iPad_oldH;

		private bool changeBlocks;

		private int prevTexture;

		private int waitForZeroMicCount;

		public int recentlyPicked;

		public float x;

		public float y;

		public float scaleX;

		public float scaleY;

		public float oldScaleX;

		public float oldScaleY;

		public float angle;

		public float alpha;

		public float wobble;

		public float speed;

		public float keeperAngle;

		public float oldSpeed;

		public float oldX;

		public float oldY;

		public float netX;

		public float netY;

		public float netAngle;

		public float dir;

		public int w;

		public int h;

		public int AI;

		public int mode;

		public int count;

		public bool alphaOn;

		public bool doneBigWobble;

		public bool kill;

		public bool noScrollOffset;

		public Texture2D m_pTexture;

		public Vector2 origin;

		public Vector2 spritePositionTemp;

		public float oldAngle;

		public Texture2D oldTex;

		public bool slidingOn;

		public float slidingAmount;

		/// <summary>
		/// Defaults are scale 1, alpha 255, speed 8 and oldY 100; origin stays zero until
		/// AttachImage or AttachImageLocal runs.
		/// </summary>
		public cSprite()
		{
			x = 0f;
			y = 0f;
			noScaling = false;
			proneCount = 0;
			slidingOn = false;
			slidingAmount = 0f;
			oldScaleX = 1f;
			oldScaleY = 1f;
			w = 0;
			h = 0;
			angle = 0f;
			keeperAngle = 0f;
			scaleX = 1f;
			scaleY = 1f;
			AI = 0;
			speed = 8f;
			alpha = 255f;
			alphaOn = false;
			recentlyPicked = 0;
			wobble = 0f;
			dir = 0f;
			mode = 0;
			kill = false;
			doneBigWobble = false;
			oldSpeed = 0f;
			m_pTexture = null;
			oldY = 100f;
			count = 0;
			noScrollOffset = false;
			netX = 0f;
			netY = 0f;
			netAngle = 0f;
		}

		public void SetPosition(int iX, int iY)
		{
			x = iX;
			y = iY;
		}

		public void SetDimensions(int iWidth, int iHeight)
		{
			w = iWidth;
			h = iHeight;
		}

		/// <summary>
		/// Needs m_pTexture set first; a 64x32 texture gives w 64, h 32 and origin (32, 16), its
		/// centre.
		/// </summary>
		public void AttachImage()
		{
			w = m_pTexture.Width;
			h = m_pTexture.Height;
			origin.X = m_pTexture.Width / 2f;
			origin.Y = m_pTexture.Height / 2f;
		}

		public void AttachImageLocal(Texture2D tex)
		{
			m_pTexture = tex;
			w = m_pTexture.Width;
			h = m_pTexture.Height;
			origin.X = m_pTexture.Width / 2f;
			origin.Y = m_pTexture.Height / 2f;
		}

		/// <summary>
		/// Swaps only the texture; w, h and origin keep their old values, which is why cFootyPlayer
		/// copies w and h separately.
		/// </summary>
		public void SetImage(Texture2D pTexture)
		{
			m_pTexture = pTexture;
		}

		/// <summary>
		/// this cannot be passed by ref, so a local copy is passed; a reassignment inside
		/// DrawSprite does not replace this object.
		/// </summary>
		public void Draw()
		{
			cSprite self = this;
			Goals.MatchGlobals.game.DrawSprite(ref self);
		}

		public void updateAI()
		{
		}
	}
}
