/*
 * Holds one controller's state as public fields with no behaviour: connection and play flags, the
 * cSprite it drives, stick and movement values, and pressed flags per button. cFootyPlayer.update
 * scans MatchGlobals.pads[0] to [3] and leaves a footballer's movement alone when a playing pad's
 * currentPlayer is that footballer's sprite.
 */
using Microsoft.Xna.Framework;
using sprite;

namespace Goals
{
	internal class Pad
	{
		public bool isConnected;

		public bool isPlaying;

		public bool isHomeTeam;

		/// <summary>
		/// Matched by reference against footballer sprites, and only while isPlaying is true.
		/// </summary>
		public cSprite currentPlayer;

		public cSprite icon;

		public float boingAngle;

		public float boingCount;

		public float playerForce;

		public float playerDir;

		public float oldForce;

		public float oldMenuForce;

		public float oldDir;

		public bool playerGoingForTackle;

		public int playerCurrentFrame;

		public int animDelay;

		public float destX;

		public float destY;

		public float oldDestX;

		public float oldDestY;

		/// <summary>
		/// Each button keeps Down, New and oldDown flags; New marks a press starting this frame.
		/// </summary>
		public bool A_Down;

		public bool A_New;

		public bool A_oldDown;

		public bool B_Down;

		public bool B_New;

		public bool B_oldDown;

		public bool X_Down;

		public bool X_New;

		public bool X_oldDown;

		public bool Y_Down;

		public bool Y_New;

		public bool Y_oldDown;

		public bool Start_Down;

		public bool LTrigger_Down;

		public bool LTrigger_New;

		public bool RTrigger_Down;

		public bool RTrigger_New;

		public bool LBumper_Down;

		public bool LBumper_New;

		public bool RBumper_Down;

		public bool RBumper_New;

		public float LStick_Angle;

		public float LStick_Power;
	}
}
