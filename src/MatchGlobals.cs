/*
 * Holds the game's shared state as public static fields and constants in one static class: match
 * progress, scores, sprites, sounds, pad assignments, replay, menu and Bluetooth flags, plus
 * numbered constants for match modes, kit colours, sound slots, player types and speeds. Any code
 * can read or write the non-const fields directly, so they carry values between methods, with no
 * locking or call order enforced here. Most fields start at a fixed initial value or at the
 * language default of 0, false or null. A few static helpers do the geometry and randomness:
 * faceAngle turns a source-to-destination vector into a 0–360 heading, turnToFace builds on it to
 * pick a turn direction, angleDif compares two headings, getDistance and getDistance2 give
 * straight-line distances, and RND draws from one lazily created Random.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using footyplayer;
using sprite;

namespace Goals
{
    /// <summary>
    /// Being static, the class cannot be instantiated, and its field initializers run only once per
    /// run of the program. A value derived in an initializer, such as timeMulti, is therefore not
    /// recomputed when the fields it was built from change later.
    /// </summary>
    static class MatchGlobals
    {
        //Globals

        //cheats
        public static bool CHEATMODE_NO_OPPOSITION = false;
        public static bool CHEATMODE_ALWAYS_PENALTY = false;
        public static bool CHEATMODE_ALWAYS_THROW_IN = false;
        public static bool CHEATMODE_ALWAYS_CORNER = false;
        public static bool CHEATMODE_ALWAYS_FREEKICK = false;

        public static bool FORCE_PENALTY = false;

        public static bool resetWhichSidePeopleAreOn = false;

        public static bool definatelyEndGame = false;

        public const int PAUSE_BETWEEN_FINDING = 30;

        public const int MAX_REPLAY = 300;

        public static int oldAIX = -10;
        public static int oldAIY = -10;
        public static int stoodStillCount = 0;

        public const float ENEMY_SLIDING_CHANCE_PERCENT = 1.0f;

        public const int SLIDING_MAX = 4;

        public const int GOAL_HEIGHT = 48;

        /// <summary>
        /// Public, so code outside RND can read or replace this generator, and RND then uses
        /// whatever instance is stored here.
        /// </summary>
        public static System.Random rand;

        public static bool isTrialVersion = true;

        public const int VERSION_PAID = 1;

        /// <summary>
        /// π/180 ≈ 0.017453, so multiplying degrees by it gives radians, e.g. 90 * DEG ≈ 1.5708.
        /// faceAngle goes the other way with its 57.29578 factor, which is 180/π.
        /// </summary>
        public const float DEG = ((float)Math.PI / 180.0f);

        /// <summary>
        /// Arrays declared here without an initializer, such as textLines, the pad lists, the team
        /// arrays and kit arrays, stay null until code elsewhere allocates them, and indexing one
        /// before that throws NullReferenceException.
        /// </summary>
        public static textLine[] textLines;

        public static sprite.cSprite splashSprite, telratecLogo, loadingSprite, cupWinSprite;

        public static int tcount = 0;

        public static int isSavingCount = 0;

        public static bool backToPauseAfter = false;

        public static int textCornerCount = 0, textThrowInCount = 0;

        public static int[] playerTeamPadList;

        public static int playerTeamPadListCount;

        public static int threePadRepickTurn, fourPadRepickTurn;

        public static int[] enemyTeamPadList;

        public static int enemyTeamPadListCount;

        public static Microsoft.Xna.Framework.Storage.StorageDevice storage = null;

        public static bool saveGame = false;
        
        public static bool buyGame = false;

        /// <summary>
        /// controlPad 0 and controlPadPlayerIndex PlayerIndex.One both start at the first
        /// controller, but they are separate fields, so changing one does not update the other.
        /// </summary>
        public static int controlPad = 0;

        public static Microsoft.Xna.Framework.PlayerIndex controlPadPlayerIndex = PlayerIndex.One;

        //when returned to app
        public static int storageWaitDelay = 60;
        public static bool showStorageAfterDelay = false;

        public static sprite.cSprite farAwayDummySprite, farAwayDummySprite2;

        public static SpriteFont Font1, Font2;

        public static Vector2 fontPos;

        public static Game1 game;

        public static Pad[] pads;
        public static int mainController;// index into pad[] array

        public static int findPlayersCountDown = 0, findEnemysCountDown = 0;

        public static bool found, foundOne;

        public static float arrowCosine = 0;

        public static bool lobOn = false;

        public static bool backPassOn = false;

        public static bool forcePickAll = false;

        public static bool forcePickEnemyAll = false;

        //music mp3
        public static Microsoft.Xna.Framework.Media.Song music;

        //new replay system.
        public static cFrame[] replayFrames;

        public static int playedTackleSound = 0;

        public static cTactic[,,] tacs;

        //bluetooth names
        public static char[,] blueToothTeamNames;

        public static int textCount = 0;

        public static int splashMode = 0;

        public static float splashFade = 100;

        public static int splashCount = 0;

        /// <summary>
        /// graphicScale and targetScale both start at 1.3334, just above 4/3 (1.33333…), so the two
        /// begin equal.
        /// </summary>
        public static float graphicScale = 1.3334f;

        public static bool kickOffDelay = false;

        public static float targetScale = 1.3334f;

        public static int mainLoopMode = 1;

        public static bool isPlayerAI = false;

        public static bool isEnemyAI = false;

        public static bool musicPlaying = false;

        public static float menuTextAlpha = 0;

        public static float menuTextY;

        public static int flashyBallsX;

        public static int replayTextFade = 0;

        public static int padWhoAddsSwerve = 0;

        public static float playerSwerveDir;

        public static int playerSwerveCount;

        public static float playerSwerveAmount;

        /// <summary>
        /// The only two named values are FALLING (0) and RISING (1). ballBounceMode further down
        /// also starts at 0.
        /// </summary>
        public const int FALLING = 0;
        public const int RISING = 1;

        public static sprite.cSprite ballWasAttachedTo = null;

        //for two player
        public static int playerCount = 1;

        public static float menuDir;

        public static sprite.cSprite P1, P2;

        public static sprite.cSprite pauseSprite, grassTop, grassBottom, colorBar, colorBar2, colorBar3, clash, logo;

        public static sprite.cSprite[] currentPlayerCircle;

        public static sprite.cSprite kits, highlight, pitch, pitch2, northGoal, goalText, black, southGoal, white, powerBar, arrow;

        public static sprite.cSprite directionalArrow;

        public static sprite.cSprite[] playerFrames, enemyFrames;

        public static sprite.cSprite enemyThrowIn, playerThrowIn;

        public static sprite.cSprite[] keeperFrames, ballFrames;

        public static sprite.cSprite currentPlayer, currentEnemyPlayer;

        public static sprite.cSprite enemyKeeper, playerKeeper;

        public static sprite.cSprite control, control2, ButtonA, ButtonB;

        public static sprite.cSprite ball, ballShad, fontTex, help1, help2;

        public static sprite.cSprite blackBox;

        public static int[] playerAnimFrame, enemyAnimFrame;

        public static bool NO_ENEMY_PASSING = false;
        public static bool NO_PLAYER_PASSING = false;

        //very useful to store which player slid last
        public static sprite.cSprite playerThatIsSliding = null, enemyThatIsSliding = null;

        public static sprite.cSprite playerThatKicked = null;

        public static sprite.cSprite hitThisPlayerLast = null, 
            prePickedEnemy = null, 
            prePickedPlayer = null;

        public static bool hitPlayerTeamForThrowOrCorner = false;

        public static bool hitEnemyTeamForThrowOrCorner = false;

        //for two player enemyPickedDribbleDir
        public static bool playerPickedDribbleDir = false, enemyPickedDribbleDir = false;

        public static int beforePass = 0;

        public static int northGoalImmune = 0, southGoalImmune = 0;

        public static float tackleDistance = 16.0f;

        public static bool notSamePlayerFlag = false;

        public static bool notSameEnemyPlayerFlag;

        public static bool playerGoingForTacklePressed = false;

        public static bool playerGoingForTackle, enemyGoingForTackle;

        public static sprite.cSprite tacklingBarredPlayer = null, tacklingBarredEnemy = null;

        public static int oldEnemyCurrentCount = 0;

        public static float oldEnemyCurrentX, oldEnemyCurrentY;

        public static float oldCurrentX = 0, oldCurrentY = 0;

        public static float oldCurrentEnemyX = 0, oldCurrentEnemyY = 0;

        public static int oldCurrentEnemyCount = 0, oldCurrentCount = 0;

        public static int minBallPowerToPickUp = 0;

        public static float oldForce;

        public static float oldDir;

        public static float oldBallX, oldBallY;

        public static float oldTempX, oldTempY;

        public static float keeperDifficultyAmount = 2.0f;

        public static int replayCurrentFrame = 0;
        public static int replayLength = 0;
        public static int replaySpeed = 0;
        public static int replayDirection = 0;

        public static int replayMode = 0;

        public static int replayDelay = 0;

        public static bool playingReplay = false;

        public static int startFrame = 0, framesPlayed = 0;

        public static int gameMode;

        public static int modeDelay = 0;

        /// <summary>
        /// The match state (gameMode) last started: a change starts the new state's timer,
        /// modeDelay, and its set-up.
        /// </summary>
        public static int oldGameMode = -1;

        public static bool playerKeeperAnimate = false;

        public static bool enemyKeeperAnimate;

        public static int difficulty = 2;

        public static float menuScrollMulti = 0.0f;

        /// <summary>
        /// bluetoothOn and blueToothOn, declared further down, are different fields because C#
        /// names are case-sensitive, so setting one leaves the other unchanged.
        /// </summary>
        public static bool bluetoothOn = false;

        public static int playerFrameDelay = 0;

        public static int enemyFrameDelay;

        /// <summary>
        /// blueToothBallAttachedTonullDelay and blueToothBallAttachedToNULLDelay further down
        /// differ only in letter case, so they are separate counters.
        /// </summary>
        public static int blueToothBallAttachedTonullDelay = 0;

        public static int difficultyStored = 2;

        public static int musicVol = 0;

        public static int micVolume;

        public static int joyX = 0, joyY = 0;

        public static int joyShowMode = 0;

        public static int foundClosestTimer = 0;

        public static int forcedGridX = -1, forcedGridY = -1;

        public static int ballGridX, ballGridY;

        public static float enemyTargetSaveX = 0, enemyTargetSaveY = 0;

        public static int enemySaveSpeed = 0;

        public static float enemyKeeperSaveAngle = 0, playerKeeperSaveAngle = 0, oldEnemyForce = 0, oldEnemyDir = 0;

        public static int sinceLastPadReset = 0;

        //for wobbling dribbling back and forwards.
        public static float dribbleWobble = 0;

        public static float selectedBarWobble = 0;

        public static float ballAnimDelay = 0;

        public static int currentBallFrame;

        public static int playerTakenThrowFreeKickPenaltyCount = 0;

        public static int enemyTakenThrowFreeKickPenaltyCount = 0;

        public static int chosenOneForFreeKickEtc = 0;

        //sort of prev player with ball.
        public static sprite.cSprite prevEnemyWithBall = null;

        public static sprite.cSprite prevPlayerWithBall = null;

        public static bool justTakenPenalty = false;

        public static bool skipComingOut = false;

        public static bool okToSkip = true;

        public static int keeperPickedDirection;

        public static bool keeperGoingDown;

        public static bool isSecondHalfComingOut = false;

        public static int playerCurrentFrame;

        public static int enemyCurrentFrame = 0;

        public static int animDelay;

        public static int selectedMenu = 0;

        public static int prevMenuToSelect = 0;

        public static int prevMenuToSelectCount = 0;

        public static bool hitOtherTeamImmune = false;

        public static int playerKeeperAnimStep, playerKeeperFrame;

        public static int enemyKeeperFrame, enemyKeeperAnimStep;

        public static int playerKeeperCurrentFrame, enemyKeeperCurrentFrame;

        public static float oldMenuForce = 0.0f;

        public static bool menuHit = false;

        public static float oldBallKickPower, runSpeedAdd = 0;

        public static bool forcePlayerKickOff = false;

        public static bool forceEnemyKickOff = false;

        public static bool blueToothOn;

        public static sprite.cSprite prevPlayer, prevEnemyPlayer;

        public static bool addingPlayerTeam = false;

        public static int PC_LockOutEnemyAfterCornerCount = 0;

        /// <summary>
        /// Both speed multipliers start at SPEED_NORMAL (1.0). A const declared further down can be
        /// used here because consts are fixed at compile time, while static field initializers run
        /// in file order.
        /// </summary>
        public static float gamePlayeSpeedMultiStored = SPEED_NORMAL;

        public static float gamePlayeSpeedMulti = SPEED_NORMAL;

        public static int blueToothFreeKickDelay = 0;

        /// <summary>
        /// bluetoothServerHasHacked and blueToothServerHasHacked are two independent flags that
        /// differ only in the case of one letter.
        /// </summary>
        public static bool bluetoothServerHasHacked = false;

        public static bool blueToothServerHasHacked = false;

        public static bool blueToothForcePlayerToTakeFreeKick;

        public static bool blueToothEnemyBIGFreeKick = false;
        public static bool blueToothEnemySMALLFreeKick = false;

        public static bool blueTooth_PlayerScored = false, blueTooth_EnemyScored = false;

        public static bool blueTooth_Server_Send_Client_Has_Taken_Throw_In = false;

        public static bool blueTooth_Server_Send_Client_Take_Throw_In = false;

        public static int afterKickCoolDown = 0;

        public static int refreshCount = 0;

        public static int bluetoothTimeOutCount = 0;

        public static bool pickBlueToothKits = false;

        public static int blueToothKeepersLockedOut = 0;

        public static bool blueToothTakenPenalty = false;

        public static bool blueToothSwitchToPenaltyMode = false;

        public static bool serverControlsKeepers = true;

        public static bool rememberItWasThePlayer = true;

        public static int forceTweenToEnemyLastPos = 0;

        public static bool oldEnemyGotBall = false;

        public static bool oldPlayerGotBall = false;

        public static int enemyGotBallFirst = 0, playerGotBallFirst = 0;

        public static int enemyAutoRunToBall = 0;

        public static int playerAutoRunToBall;

        public static bool lockedAfterGoal = false;

        public static sprite.cSprite ballAttachedTo = null;

        public static bool blueTooth_findCurrentEnemyPlayerInfrontTWO_PLAYER = false;

        public static bool blueTooth_findCurrentEnemyPlayerTWO_PLAYER = false;

        public static bool blueTooth_findCurrentEnemyPlayerAfterKick = false;

        public static bool blueToothClientDoCorner = false;

        public static float blueToothEnemyFreeKickAngle = 0;

        public static bool blueToothGoalDropKick = false;

        public static bool forceBallKickDirection = false;

        public static int dontPickAnotherEnemyCount = 0;

        public static bool blueToothEnemyKick_ON_A_SLIDE = false;

        /// <summary>
        /// These start as the digit character '0' (code 48), not the null character '\0'.
        /// serverInstruction and clientInstruction below start the same way.
        /// </summary>
        public static char blueTooth_Enemy_Hacked_This_Player = '0';

        public static char blueTooth_Enemy_Hacked_This_Player_Penalty = '0';

        public static char blueTooth_Enemy_Slid_This_Player = '0';

        /// <summary>
        /// bluetoothEnemyKickPower and blueToothEnemyKickPower are distinct floats, since names
        /// differ by case.
        /// </summary>
        public static float bluetoothEnemyKickPower;

        public static float blueToothEnemyKickPower;

        public static float bluetoothServerAlfa;

        public static float lastClientBallNetX, lastClientBallNetY;

        public static int playerPickedLastCount;

        public static int enemyPickedLastCount;

        public static int blueToothBallKickPower;

        public static float enemyDirBlueTooth, enemyForceBlueTooth;

        public static bool blueToothEnemyKick;

        public static bool enemyCantScore;

        public static bool isServer = true;

        public static bool blueToothGameOn = false;

        public static int blueToothBallAttachedToNULLDelay = 0;

        public static char serverInstruction = '0';

        public static char clientInstruction = '0';

        public static int netTick = 0;

        public static bool blueToothEnemySendsBallData = false;

        public static float alfa;

        public static bool twoPlayersSamePhone = false;

        public static bool gamePaused = false;

        public static float musicMax = 0.5f;

        public static bool cupModeOn = false;

        public static int cupCurrentRound = 1;
        public static int cupRounds = 5;

        //OR Penalty at end.
        public static bool extraTimeOn = false;
        public static bool penaltyShootOut = false;

        public static int playerPenaltiesTaken = 0;
        public static int enemyPenaltiesTaken = 0;

        //menu changes
        public static bool instructionsOn = false;

        public static bool[] playedInCup;

        public static string roundText;

        public static int delayAfterPenalty = 0;

        public static int clashShowDelay = 0;

        public static int waitedForStill = 0;

        public static int currentEditTeam = 0;

        public static int currentEditTeam2 = 1;

        public static bool textFieldAdded = false;

        public static bool noTapping = false;

        public static int menuMode = 0;

        /// <summary>
        /// This is a float, while menuMode is an int. It starts at −1 and menuMode at 0, so the
        /// first comparison of the two finds them unequal.
        /// </summary>
        public static float oldMenuMode = -1;

        public static float menuBarScale = 0;

        public static int menuBarMode = 0;

        public static bool editTeamNameOn = false;

        public static int currentEditPlayerName = 0;

        public static int playerTeamNumber = 0, enemyTeamNumber = 1;

        public static int subMode = 0;

        public static bool playerTakesFreeKick = false;

        public static char[] debugTextString;

        public static Microsoft.Xna.Framework.Audio.SoundEffect[] sfx;

        public static Microsoft.Xna.Framework.Audio.SoundEffect snapSound;

        public static Microsoft.Xna.Framework.Audio.SoundEffectInstance crowdInstance, crowdInstance2;

        public static bool purchaseApp = false;

        public static footyplayer.cFootyPlayer[] playerTeam;

        public static footyplayer.cFootyPlayer[] enemyTeam;

        public static bool dontFlipGrid = false;

        /// <summary>
        /// Four player types, numbered 0 to 3, with the keeper first.
        /// </summary>
        public const int TYPE_KEEPER = 0, TYPE_DEFENSE = 1, TYPE_MIDFIELD = 2, TYPE_FORWARD = 3;

        public static bool takeKickOff = false;

        public static bool takeKickOffEnemy = false;

        public static float ballKickPower = 0.0f;

        public static bool kickBuildUp;

        public static bool bigKick;

        public static bool tinyPass = false;

        public static bool instantEnemyPass, instantPlayerPass;

        public static bool enemyKickedItLast, playerKickedItLast;

        public static bool playerIsAttacking;

        public static bool penaltyBallDir = true;

        public static bool penaltyNorth;

        public static float penaltyBallX, penaltyBallY;

        public static float keeperOffsetY = 16.0f;

        public static bool enemyGoingForTacklePressed = false;

        public static bool everyOneIsStill = false;

        public static int kickOffDelayMoving = 0;

        public static bool playerKickedOff = true;

        //sfx
        public const int SFX_WHISTLE = 3;
        public const int SFX_POST = 4;
        public const int SFX_HORN = 5;
        public const int SFX_OOOO = 6;
        public const int SFX_BOO = 7;
        public const int SFX_HALF_TIME = 8;
        public const int SFX_FULL_TIME = 9;

        public static bool playedGoalSound;

        public static int hornDelay = 120;

        public static bool takePenalty = false;

        public static bool ballOutOfPlay = false;

        public static bool throwInLeft = true;

        public static float throwInX, throwInY;

        public static float cornerX, cornerY;

        public static int enemyGoalKickDelay, playerGoalKickDelay;

        public static bool normalGoalKick;

        public static int countDownBeforeGoalKick = 0;

        public static float hackedX, hackedY;

        public static bool hitOtherTeam = false;

        public static bool replayOn = false;

        public static float vidOffset = 0.0f;

        public static bool videoLinesOn;

        public static float crowdVol = 0;

        public static string lastPersonToKick;

        public static string[] teamName;

        public static string[,] playerNames;

        public static sprite.cSprite[] kitSprites;
        public static int blueToothHomeKit, blueToothAwayKit;
        public static int[] homeKit;
        public static int[] awayKit;

        public static int playerKit, enemyKit;

        public static int enemyRed, enemyGreen, enemyBlue;

        public static int playerRed, playerGreen, playerBlue;

        public const float BALLSCALESIZE = 90;

        /// <summary>
        /// The numbers 0 to 8 follow the same order as kitNames, so kitNames[RED] is "Red" and
        /// kitNames[BLACK] is "Black". Adding a colour means adding its constant and its name at
        /// the same position.
        /// </summary>
        public const int SKYBLUE = 0, RED = 1, BLUE = 2, WHITE = 3, YELLOW = 4, ORANGE = 5, PURPLE = 6, GREEN = 7, BLACK = 8;

        /// <summary>
        /// The kit colours' names, by kit colour number, for the kit editor.
        /// </summary>
        public static string[] kitNames = { "Sky blue", "Red", "Blue", "White", "Yellow", "Orange", "Purple", "Green", "Black" };

        public static int scoredDelay = 0;

        public static float ballKickDirection = 0;

        public static int currentPlayerPadNumber = 0, currentEnemyPlayerPadNumber = 0;

        /// <summary>
        /// SPEED_SLOW is 30% below SPEED_NORMAL and SPEED_FAST is 20% above it.
        /// </summary>
        public const float SPEED_SLOW = 0.7f, SPEED_NORMAL = 1.0f, SPEED_FAST = 1.2f;

        public static int tacklingImmune = 0;

        public static int goalScoredCountDown = 0;

        public static bool enemySaveOn = false;

        public static float enemyKeeperJump = 0.0f;

        public static bool playerSaveOn = false;

        public static float playerKeeperJump = 0.0f;

        public static int resetAllPlayersCount = 0;

        public static int enemyKeeperGotCount = 0;

        public static int playerKeeperGotCount = 0;

        /// <summary>
        /// Match modes take the consecutive values 0 to 25, spread over several declarations, with
        /// no value repeated, so a new mode needs an unused number. MODE_WAIT_FOR_SERVER (9999)
        /// sits well clear of that range.
        /// </summary>
        public const int MODE_RUNNING_OUT_START = 0;

        public const int MODE_RUNNING_OUT_POSITION = 1;

        public const int MODE_CHOOSE_KICK_OFF = 2;

        public const int MODE_KICK_OFF_POSITION = 3;

        public const int MODE_KICK_OFF = 4;

        public const int MODE_GAMEPLAY = 5;

        public const int MODE_THROW_IN_POSITION = 6,
        MODE_THROW_IN = 7,
        MODE_GOAL_KICK_POSITION = 8,
        MODE_GOAL_KICK = 9,
        MODE_CORNER_POSITION = 10,
        MODE_CORNER = 11,
        MODE_REPLAY = 12,
        MODE_END_OF_FIRST_HALF = 13,
        MODE_END_OF_SECOND_HALF = 14,
        MODE_FREEKICK_WAIT = 15,
        MODE_FREEKICK_POSITION = 16,
        MODE_FREEKICK = 17,
        MODE_GOALKICK_NORTH = 18,
        MODE_GOALKICK_SOUTH = 19,
        MODE_PENALTY_POSITION = 20,
        MODE_PENALTY_WAIT = 21,
        MODE_PENALTY = 22,
        MODE_PENALTY_SHOOT_OUT = 23,
        MODE_PENALTY_SHOOT_OUT_PLAY = 24,
        MODE_EXIT = 25;

        public const int MODE_WAIT_FOR_SERVER = 9999;

        public const int INSTRUCTION_MODE_NO_OP = 0;

        public const int INSTRUCTION_MODE_BLOW_WHISTLE = 1;

        public const int INSTRUCTION_MODE_TAKE_KICK_OFF_ENEMY = 2;

        public const int CROWD_WARMUP = 0;
        public const int CROWD_NORMAL = 1;
        public const int CROWD_GOAL = 2;

        public static bool playingShootingNorth = true;

        public static bool isFirstHalf = true;

        public static int enemyKeeperMode = 0;

        public static int playerKeeperMode = 0;

        public static bool goalTextOn = false;

        public static int goalTextCount = 120;

        public static float goalTextWobble = 0;

        public static bool northGoalinFront, southGoalinFront;

        public static int currentPlayerNumber = 1;

        public static bool dontDrawBall = false;

        public static bool oldStartDown = false;

        public static bool playKickSound = false;

        public static bool waitForEnemy = false, waitForPlayer = false;

        public static bool playerFrozen = false, enemyFrozen = false;

        public static bool flagFindPlayer = false, flagFindEnemy = false;

        public static float gameLength = 2.5f;

        public static bool waitForKick = true;

        public static int timePassed = 0;

        public static float timeTick = 0;

        /// <summary>
        /// Computed once from gameLength's initial 2.5: 45 / (3600 × 2.5) = 45 / 9000 = 0.005, so
        /// 9000 additions of timeMulti sum to 45. The division is done in double and then cast to
        /// float. Changing gameLength afterwards leaves timeMulti at 0.005 unless it is set again
        /// with the same formula.
        /// </summary>
        public static float timeMulti = (float)(45.0 / (3600.0 * gameLength));

        public static int playerScore = 0, enemyScore = 0;

        public static string scoreText, timeText;

        public static float ballHeight = 50.0f;

        public static float netBallHeight = 50.0f;

        public static float ballBounce = 0.0f;

        public static float ballHeightPower = 0.0f;

        public static int ballBounceMode = 0;

        public static float ballDestX, ballDestY;

        public static float ai_kick_off_delay = 480.0f;

        public const float MIN_HEIGHT_POWER = 0.3f, MAX_HEIGHT_POWER = 10.0f;

        public const float BALL_FALL_MULTI = 0.2f;

        public const float POWER_LOSS_ON_HIT_MULTI = 0.3f;

        public static int bonus = 0;

        public static int pickedDelay = 0, pickedEnemyDelay = 0;

        public const float NETMULTI = 0.5f;

        public static int particleDelay;

        public static int timeGone = 0;

        public static bool gotFirstTap;

        public static int pathCount = 0;

        public static float scrollX, scrollY;

        public static float targetScrollX, targetScrollY;

        public static float moveCameraMulti;

        public static float shoeY = 35;

        public static int animPlayerDelay, animEnemyDelay;

        public static int needTap;

        /// <summary>
        /// _targetRed, _targetGreen and _targetBlue each start at 255, the top of an 8-bit channel
        /// range.
        /// </summary>
        public static int _targetRed = 255, _targetGreen = 255, _targetBlue = 255;

        public static int pauseBetweenPaths = 0;

        public static bool debugTextChanged = false;

        public static int playerDestX = 0, playerDestY = 0;

        public static int hitMode = 0;

        public static int destX2, destY2;

        public static int prevDestX, prevDestY;

        public static bool scroll = true;

        public static float forceAngle = 0.0f, force = 0.0f;

        public static float playerForce, enemyForce;

        public static float playerDir, enemyPlayerDir, enemyDir;

        public static float enemyBendDir, playerBendDir;

        public static int enemyBendCount, playerBendCount;

        /// <summary>
        /// destX/destY and joystickX/joystickY start at the same point (64, 416). joystickX2 and
        /// joystickY2 are written as multiples of 8 and evaluate to 256 and 64.
        /// </summary>
        public static int destX = 64, destY = 416;

        public static int joystickX = 64, joystickY = 416;

        public static int joystickX2 = (32 * 8), joystickY2 = (8 * 8);

        public static int score = 0;

        public static int level = 0;


        public static int oldEnemyDestX = 0, oldEnemyDestY = 0;

        public static int oldDestX = 0, oldDestY = 0;

        public static int cheatMode = 0;

        public static int startLevel = 0;

        public static int destMoveMode;

        public static bool hasSavedGame = false;

        public static float levelTextSize = 1.0f;

        public static float cloudSpeed = 0.002f;

        public static int blackCount = 0;

        public static int shoeMode = 0;

        public static int firstStart = 0;

        /// <summary>
        /// Returns the heading from the source point to the destination in degrees: 0 toward
        /// decreasing y, 90 toward increasing x, 180 toward increasing y and 270 toward decreasing
        /// x. For example, from (0,0) to (10,0) Atan2 gives 0, and adding 90 gives 90. To (0,−10)
        /// it gives −90 + 90 = 0. For identical points Atan2(0,0) is 0, so the result is 90.
        /// </summary>
        public static float faceAngle(float sourceX, float sourceY, float destX, float destY)
        {
            float dx = destX - sourceX;
            float dy = destY - sourceY;

            float dir = (float)Math.Atan2(dy, dx);
            // 57.29578 is 180/π, turning Atan2's radians (−π to π) into degrees (−180 to 180).
            dir = dir * 57.29578f;

            // Adding 90 moves zero from the +x direction to the −y direction and shifts the range
            // to −90 to 270. The loops below bring negative results into 0–360: for a destination
            // at (−10,−10) from the origin, −135 + 90 = −45, which becomes 315.
            dir += 90.0f;
            while (dir > 360)
            {
                dir -= 360.0f;
            }

            while (dir < 0)
            {
                dir += 360.0f;
            }

            return dir;
        }

        /// <summary>
        /// Picks which way to rotate a heading toward the destination: 0 when within 4 degrees,
        /// otherwise +1 to increase the angle or −1 to decrease it, taking the shorter way round
        /// the circle. The target heading comes from faceAngle. The current angle is compared
        /// without wrapping, so it is expected to be in the same 0–360 range.
        /// </summary>
        public static int turnToFace(float sourceX, float sourceY, float sourceOriginalAngle, float destX, float destY)
        {
            // Both angles are rounded up to whole degrees, so 10.2 and 10.9 both count as 11.
            int currentAngle = (int)Math.Ceiling(sourceOriginalAngle);
            int targetAngle = (int)Math.Ceiling(faceAngle(sourceX, sourceY, destX, destY));

            int dif;

            if (currentAngle > targetAngle)
                dif = (currentAngle - targetAngle);
            else
                dif = (targetAngle - currentAngle);

            // A gap of 4 degrees or less returns 0; for example, current 88 and target 91 give 0.
            if (dif <= 4)
                return 0;

            // A gap over 180 means the other way round is shorter, so the signs flip. Current 350
            // and target 10 give a gap of 340, and +1 takes the heading up past 360 round to 10, a
            // 20-degree turn.
            if (Math.Abs(currentAngle - targetAngle) > 180)
            {
                if (currentAngle > targetAngle)
                    return 1;
                else
                    return -1;
            }
            else
            {
                // With a gap of 180 or less the turn is direct: current 100 and target 40 give −1,
                // a turn of 60 degrees downward.
                if (currentAngle > targetAngle)
                    return -1;
                else
                    return 1;
            }
        }

        /// <summary>
        /// Returns the plain absolute difference of the two angles after rounding each up, not the
        /// shorter arc. For example, angleDif(350.2, 10) gives 351 − 10 = 341, whereas turnToFace
        /// would make a 19-degree turn between the same headings.
        /// </summary>
        public static int angleDif(float sourceAngle, float destAngle)
        {
            int currentAngle = (int)Math.Ceiling(sourceAngle);
            int targetAngle = (int)Math.Ceiling(destAngle);

            //Make sure not outoff range
            if (currentAngle > 400 || targetAngle > 400)
            {
                while (currentAngle > 359)
                {
                    currentAngle -= 360;
                }
                while (targetAngle > 359)
                {
                    targetAngle -= 360;
                }

                while (currentAngle < 0)
                {
                    currentAngle += 360;
                }

                while (targetAngle < 0)
                {
                    targetAngle += 360;
                }
            }

            int dif;

            // This is the same unsigned gap turnToFace computes, so the result is never negative.
            if (currentAngle > targetAngle)
                dif = (currentAngle - targetAngle);
            else
                dif = (targetAngle - currentAngle);

            return dif;
        }

      
        /// <summary>
        /// Gives the straight-line distance in three dimensions, √(dx²+dy²+dz²). For example,
        /// (0,0,0) to (1,2,2) gives √9 = 3. Swapping the two points does not change the result.
        /// </summary>
        public static float getDistance(float x1, float y1, float z1, float x2, float y2, float z2)
        {

            float dx = x2 - x1;
            float dy = y2 - y1;
            float dz = z2 - z1;

            return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        /// <summary>
        /// The two-dimensional version: (0,0) to (3,4) gives √25 = 5. The sums are done in float,
        /// and the square root is taken in double and cast back.
        /// </summary>
        public static float getDistance2(float x1, float y1, float x2, float y2)
        {

            float dx = x2 - x1;
            float dy = y2 - y1;

            return (float)Math.Sqrt((dx * dx) + (dy * dy));
        }

        /// <summary>
        /// Returns a random int from min up to but not including max, drawn from the shared rand;
        /// RND(0, 10) gives 0 to 9.
        /// </summary>
        public static int RND(int min, int max)
        {
            // The generator is created on the first call, and later calls reuse the same instance.
            if (rand == null)
            {
                rand = new System.Random();
            }

            // Random.Next throws when min is greater than max. Moving min to max − 1 keeps the
            // call valid, so RND(5, 5) and RND(7, 5) both return 4, which is always max − 1.
            if (max <= min)
            {
                min = max - 1;
            }

            return rand.Next(min, max);
        }

    }
}
