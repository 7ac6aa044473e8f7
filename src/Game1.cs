/*
 * Runs the whole game from the XNA Draw call. LoadContent fills the shared MatchGlobals state with
 * sprites, sounds, pads and a replay ring, and each Draw opens the sprite batch and calls
 * mainLoop. mainLoop reads the four pads and clears the text queue. It then runs either the match
 * (matchLoop, matchState, matchUpdate, drawMatch) or the menu screens (menuLoop), and last
 * textDraw, which runs doMenu against the lines just queued and draws them. Menus and matches pass
 * state through MatchGlobals fields such as mainLoopMode, menuMode and gameMode. Settings and
 * names are kept as XML in a storage container by saveData and loadData.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

using sprite;
using footyplayer;

namespace Goals
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// Made in the constructor, which also asks for the 1280 by 720 back buffer; textDraw reads
        /// its device's viewport width to centre every text line queued with x -1.
        /// </summary>
        GraphicsDeviceManager graphics;
        /// <summary>
        /// Created in LoadContent once the graphics device exists; every sprite and string of a
        /// frame is drawn into it between the Begin and End in Draw, so nothing may draw outside
        /// mainLoop.
        /// </summary>
        SpriteBatch spriteBatch;
        /// <summary>
        /// Degrees-to-radians factor, pi over 180. Sprite angles and the menu wobbles are kept in
        /// degrees and multiplied by this only where SpriteBatch.Draw or Math.Cos need radians; an
        /// angle of 180 becomes about 3.1416.
        /// </summary>
        const float DEG = 0.017453292f;
        Vector2 spritePosition = Vector2.Zero;
        /// <summary>
        /// Scratch vector that every DrawSprite call reuses for the screen position, so no Vector2
        /// is made per sprite; it only ever holds the last sprite's position.
        /// </summary>
        Vector2 spritePositionTemp = Vector2.Zero;
        float angle = 0;
        /// <summary>
        /// Scratch origin that DrawSprite writes for screen-fixed sprites from w, h and scaleX.
        /// </summary>
        Vector2 origin = new Vector2();

        /// <summary>
        /// The settings and names that saveData writes and loadData reads back through
        /// XmlSerializer, which needs this public type with public fields and a parameterless
        /// constructor. The sixteen by eleven playerNames grid is split into one array per team,
        /// playerNames0 to playerNames15, because XmlSerializer cannot write a rectangular array.
        /// The arrays start at full size so saveData can fill them by index.
        /// </summary>
        public class SaveGameData
        {
            /// <summary>
            /// The stored game speed, compared in the menus with SPEED_SLOW, SPEED_NORMAL and
            /// SPEED_FAST and copied into gamePlayeSpeedMulti when a match starts.
            /// </summary>
            public float gamePlayeSpeedMultiStored;
            /// <summary>
            /// Minutes per half as chosen in Settings, one of 1, 1.5, 2, 2.5, 5 or 10;
            /// startMatchState turns it into the rate of the match clock.
            /// </summary>
            public float gameLength;
            /// <summary>
            /// Saved from difficultyStored, which the Settings menu keeps between 1 and 5 by
            /// wrapping.
            /// </summary>
            public int difficulty;
            /// <summary>
            /// Saved number of cup rounds, which the Settings menu keeps between 3 and 10 by
            /// wrapping.
            /// </summary>
            public int cupRounds;
            /// <summary>
            /// Names of the sixteen teams, index for index with MatchGlobals.teamName.
            /// </summary>
            public string[] teamName = new string[16];
            /// <summary>
            /// Row 0 of MatchGlobals.playerNames; each playerNamesN below holds row N, eleven
            /// names, and saveData and loadData copy them one column at a time in both directions.
            /// </summary>
            public string[] playerNames0 = new string[11];
            public string[] playerNames1 = new string[11];
            public string[] playerNames2 = new string[11];
            public string[] playerNames3 = new string[11];
            public string[] playerNames4 = new string[11];
            public string[] playerNames5 = new string[11];
            public string[] playerNames6 = new string[11];
            public string[] playerNames7 = new string[11];
            public string[] playerNames8 = new string[11];
            public string[] playerNames9 = new string[11];
            public string[] playerNames10 = new string[11];
            public string[] playerNames11 = new string[11];
            public string[] playerNames12 = new string[11];
            public string[] playerNames13 = new string[11];
            public string[] playerNames14 = new string[11];
            public string[] playerNames15 = new string[11];
        }

        /// <summary>
        /// Asks for a 1280 by 720 back buffer before the device is made and adds the gamer services
        /// component, which the Guide, the storage selector and Gamer.SignedInGamers calls further
        /// down need in order to work.
        /// </summary>
        public Game1()
        {

            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            // Every Content.Load name below is relative to this folder, for example
            // "player/red/red-standing".
            Content.RootDirectory = "Content";

            Components.Add(new GamerServicesComponent(this));

        }

        /// <summary>
        /// Nothing of its own; base.Initialize is what makes XNA call LoadContent, so all set-up
        /// lives there.
        /// </summary>
        protected override void Initialize()
        {

            base.Initialize();
        }

        /// <summary>
        /// Builds every shared object the loops use, in an order where later steps read earlier
        /// ones: the arrays and screen sprites, the kit pictures, the four pads, the tactic table
        /// and replay ring, the team names, sounds and music, the pitch and frame sprites, and last
        /// the ball, which takes its texture from the first ball frame. It ends with gameSetup, the
        /// teams and the tactics, and leaves the menu loop on the splash, menuMode 600.
        /// </summary>
        protected override void LoadContent()
        {

            // One flag per team, set by endCupMatch when that team is beaten and cleared whenever
            // the main menu shows, so a cup draw never picks the same opponent twice.
            MatchGlobals.playedInCup = new bool[16];
            MatchGlobals.teamName = new string[16];
            // Sixteen teams by eleven player names, as edited on menu 500 and saved row by row.
            MatchGlobals.playerNames = new string[16, 11];
            MatchGlobals.blueToothTeamNames = new char[2, 25];
            MatchGlobals.homeKit = new int[16];
            MatchGlobals.awayKit = new int[16];
            // Ten outfield players a side; the keepers are the separate playerKeeper and
            // enemyKeeper sprites, which take slot 10 of each replay frame.
            MatchGlobals.playerTeam = new cFootyPlayer[10];
            MatchGlobals.enemyTeam = new cFootyPlayer[10];
            MatchGlobals.sfx = new SoundEffect[20];
            MatchGlobals.debugTextString = new char[256];
            // Parked at 10000, 10000. matchUpdate treats a currentPlayer equal to this sprite like
            // null and picks again, and onMove gives it to pads without a player in the menus, so
            // reading currentPlayer.slidingOn there always has an object.
            MatchGlobals.farAwayDummySprite = new cSprite();
            MatchGlobals.farAwayDummySprite.m_pTexture = Content.Load<Texture2D>("black");
            MatchGlobals.farAwayDummySprite.x = 10000;
            MatchGlobals.farAwayDummySprite.y = 10000;
            // The ball that spins beside the "Saving" text in doMenu; its origin is the centre of
            // its texture so the 10 degrees added each frame turn it in place.
            MatchGlobals.loadingSprite = new cSprite();
            MatchGlobals.loadingSprite.m_pTexture = Content.Load<Texture2D>("loadingBall");
            MatchGlobals.loadingSprite.noScrollOffset = true;
            MatchGlobals.loadingSprite.x = 800;
            MatchGlobals.loadingSprite.y = 16;
            MatchGlobals.loadingSprite.w = MatchGlobals.loadingSprite.m_pTexture.Width;
            MatchGlobals.loadingSprite.h = MatchGlobals.loadingSprite.m_pTexture.Height;
            MatchGlobals.loadingSprite.origin.X = MatchGlobals.loadingSprite.m_pTexture.Width / 2f;
            MatchGlobals.loadingSprite.origin.Y = MatchGlobals.loadingSprite.m_pTexture.Height / 2f;
            // Picture that doMenu draws on menu 81 once the cup has been won; fixed to the screen
            // and not scaled.
            MatchGlobals.cupWinSprite = new cSprite();
            MatchGlobals.cupWinSprite.m_pTexture = Content.Load<Texture2D>("cupWin");
            MatchGlobals.cupWinSprite.noScaling = true;
            MatchGlobals.cupWinSprite.noScrollOffset = true;
            MatchGlobals.cupWinSprite.x = 0;
            MatchGlobals.cupWinSprite.y = 0;
            // A second parked sprite with the same texture, used as the away side's "no player"
            // marker; matchUpdate compares currentEnemyPlayer with this one, not the first.
            MatchGlobals.farAwayDummySprite2 = new cSprite();
            MatchGlobals.farAwayDummySprite2.m_pTexture = MatchGlobals.farAwayDummySprite.m_pTexture;
            MatchGlobals.farAwayDummySprite2.x = 10000;
            MatchGlobals.farAwayDummySprite2.y = 10000;
            // The splash picture that textDraw shows under the fading black sprite while menuMode
            // is 600.
            MatchGlobals.splashSprite = new cSprite();
            MatchGlobals.splashSprite.m_pTexture = Content.Load<Texture2D>("splash");
            MatchGlobals.splashSprite.noScaling = true;
            MatchGlobals.splashSprite.noScrollOffset = true;
            // help1 and help2 are the two help pages, drawn by doMenu on menuMode 550 and 551.
            MatchGlobals.help1 = new cSprite();
            MatchGlobals.help1.m_pTexture = Content.Load<Texture2D>("help1");
            MatchGlobals.help1.noScaling = true;
            MatchGlobals.help1.noScrollOffset = true;
            MatchGlobals.help2 = new cSprite();
            MatchGlobals.help2.m_pTexture = Content.Load<Texture2D>("help2");
            MatchGlobals.help2.noScaling = true;
            MatchGlobals.help2.noScrollOffset = true;
            // Half-transparent box at the top right behind the score and clock; matchLoop centres
            // both lines on it with the x marker -2.
            MatchGlobals.blackBox = new cSprite();
            MatchGlobals.blackBox.m_pTexture = Content.Load<Texture2D>("blackBox");
            MatchGlobals.blackBox.noScrollOffset = true;
            MatchGlobals.blackBox.noScaling = true;
            MatchGlobals.blackBox.alpha = 128;
            MatchGlobals.blackBox.x = 749;
            MatchGlobals.blackBox.y = 20;
            MatchGlobals.telratecLogo = new cSprite();
            MatchGlobals.telratecLogo.noScaling = true;
            MatchGlobals.telratecLogo.noScrollOffset = true;
            MatchGlobals.telratecLogo.m_pTexture = Content.Load<Texture2D>("tgclogo");
            // Fixed pool of forty text lines; addText fills it from the start each frame and
            // ignores any line past the fortieth.
            MatchGlobals.textLines = new textLine[40];
            for (int c = 0; c < 40; c++)
                MatchGlobals.textLines[c] = new textLine();
            // Font1 draws ordinary lines and Font2 the small ones; textDraw picks Font2 only for a
            // size of exactly 0.1.
            MatchGlobals.Font1 = Content.Load<SpriteFont>("SpriteFont1");
            MatchGlobals.Font2 = Content.Load<SpriteFont>("SpriteFont2");
            // Each side's list of playing pad indices, filled from side select when the match
            // starts; holdTaker gives the first pad of a list the set-piece taker.
            MatchGlobals.playerTeamPadList = new int[4];
            MatchGlobals.enemyTeamPadList = new int[4];
            MatchGlobals.enemyTeamPadListCount = 0;
            MatchGlobals.playerTeamPadListCount = 0;
            // One running picture per kit colour, indexed directly by homeKit and awayKit values
            // in the kit menu and side select, so the kit constants must run 0 to 8 in this order,
            // SKYBLUE first and BLACK last.
            MatchGlobals.kitSprites = new cSprite[9];
            MatchGlobals.kitSprites[0] = new cSprite();
            MatchGlobals.kitSprites[0].m_pTexture = Content.Load<Texture2D>("player/skyblue/skyblue-running-2");
            MatchGlobals.kitSprites[1] = new cSprite();
            MatchGlobals.kitSprites[1].m_pTexture = Content.Load<Texture2D>("player/red/red-running-2");
            MatchGlobals.kitSprites[2] = new cSprite();
            MatchGlobals.kitSprites[2].m_pTexture = Content.Load<Texture2D>("player/blue/blue-running-2");
            MatchGlobals.kitSprites[3] = new cSprite();
            MatchGlobals.kitSprites[3].m_pTexture = Content.Load<Texture2D>("player/white/white-running-2");
            MatchGlobals.kitSprites[4] = new cSprite();
            MatchGlobals.kitSprites[4].m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-running-2");
            MatchGlobals.kitSprites[5] = new cSprite();
            MatchGlobals.kitSprites[5].m_pTexture = Content.Load<Texture2D>("player/orange/orange-running-2");
            MatchGlobals.kitSprites[6] = new cSprite();
            MatchGlobals.kitSprites[6].m_pTexture = Content.Load<Texture2D>("player/purple/purple-running-2");
            MatchGlobals.kitSprites[7] = new cSprite();
            MatchGlobals.kitSprites[7].m_pTexture = Content.Load<Texture2D>("player/green/green-running-2");
            MatchGlobals.kitSprites[8] = new cSprite();
            MatchGlobals.kitSprites[8].m_pTexture = Content.Load<Texture2D>("player/black/black-running-2");
            // All nine kit pictures are placed in screen units, not pitch units, because they
            // appear only on menus.
            for (int a = 0; a < 9; a++)
            {
                MatchGlobals.kitSprites[a].noScrollOffset = true;
                MatchGlobals.kitSprites[a].noScaling = false;
            }

            // One record per controller, index c matching PlayerIndex c; updateInput fills their
            // buttons and stick each frame and onMove turns the stick into playerForce and
            // playerDir.
            MatchGlobals.pads = new Pad[4];
            for (int c = 0; c < 4; c++)
            {
                MatchGlobals.pads[c] = new Pad();
                MatchGlobals.pads[c].playerForce = 0f;
                MatchGlobals.pads[c].playerDir = 0f;
                MatchGlobals.pads[c].oldForce = 0f;
                MatchGlobals.pads[c].oldDir = 0f;
                MatchGlobals.pads[c].playerGoingForTackle = false;
                MatchGlobals.pads[c].playerCurrentFrame = 0;
                MatchGlobals.pads[c].animDelay = 0;
                MatchGlobals.pads[c].icon = new cSprite();
                // Loads playerIcon1 to playerIcon4, the number being the pad index plus one.
                MatchGlobals.pads[c].icon.m_pTexture = Content.Load<Texture2D>("playerIcon" + (c + 1).ToString());
                MatchGlobals.pads[c].icon.scaleX = 0.5f;
                MatchGlobals.pads[c].icon.AttachImage();
                MatchGlobals.pads[c].icon.AI = 99;
                MatchGlobals.pads[c].icon.alphaOn = true;
                MatchGlobals.pads[c].icon.noScaling = true;
                MatchGlobals.pads[c].icon.noScrollOffset = true;
                MatchGlobals.pads[c].Start_Down = false;
            }
            // Until side select changes them, pad 0 is the menu pad and plays for the home side
            // and the others watch; pad 3 is marked home but not playing.
            MatchGlobals.mainController = 0;
            MatchGlobals.pads[0].isHomeTeam = true;
            MatchGlobals.pads[0].isPlaying = true;
            MatchGlobals.pads[1].isHomeTeam = false;
            MatchGlobals.pads[1].isPlaying = false;
            MatchGlobals.pads[2].isHomeTeam = false;
            MatchGlobals.pads[2].isPlaying = false;
            MatchGlobals.pads[3].isPlaying = false;
            MatchGlobals.pads[3].isHomeTeam = true;

            // Tactics table filled by ballStuff.loadTactics at the end of this method.
            MatchGlobals.tacs = new cTactic[20, 25, 10];
            MatchGlobals.playerAnimFrame = new int[10];
            MatchGlobals.enemyAnimFrame = new int[10];
            // Ring buffer of recorded match steps. Each frame has eleven slots a side, 0 to 9 for
            // the outfield players and 10 for the keeper, which is how replayAddFrame writes them
            // and replayPlay reads them.
            MatchGlobals.replayFrames = new cFrame[MatchGlobals.MAX_REPLAY];
            for (int c = 0; c < MatchGlobals.MAX_REPLAY; c++)
            {
                MatchGlobals.replayFrames[c] = new cFrame();
                MatchGlobals.replayFrames[c].playerX = new float[11];
                MatchGlobals.replayFrames[c].playerY = new float[11];
                MatchGlobals.replayFrames[c].playerAngle = new float[11];
                MatchGlobals.replayFrames[c].playerTex = new Texture2D[11];

                MatchGlobals.replayFrames[c].enemyX = new float[11];
                MatchGlobals.replayFrames[c].enemyY = new float[11];
                MatchGlobals.replayFrames[c].enemyAngle = new float[11];
                MatchGlobals.replayFrames[c].enemyTex = new Texture2D[11];
            }

            // Called once the team and player name arrays above exist.
            ballStuff.getTeamNames();

            MatchGlobals.sfx[MatchGlobals.SFX_WHISTLE] = Content.Load<SoundEffect>("WhistleShort");
            MatchGlobals.sfx[MatchGlobals.SFX_HALF_TIME] = Content.Load<SoundEffect>("whistle_half_time");
            MatchGlobals.sfx[MatchGlobals.SFX_FULL_TIME] = Content.Load<SoundEffect>("whistle_full_time");
            // sfx[1] is the match crowd: a looping instance starts here at once, and matchLoop
            // only ever changes its volume, swapping it with the warm-up crowd.
            MatchGlobals.sfx[1] = Content.Load<SoundEffect>("CrowdFootball2");
            MatchGlobals.crowdInstance = MatchGlobals.sfx[1].CreateInstance();
            MatchGlobals.crowdInstance.IsLooped = true;
            MatchGlobals.crowdInstance.Play();

            // The warm-up crowd loops from the start too, but silent; matchLoop raises it to 1
            // while the teams walk out.
            MatchGlobals.sfx[0] = Content.Load<SoundEffect>("CrowdWarmup");
            MatchGlobals.crowdInstance2 = MatchGlobals.sfx[0].CreateInstance();
            MatchGlobals.crowdInstance2.IsLooped = true;
            MatchGlobals.crowdInstance2.Play();
            MatchGlobals.crowdInstance2.Volume = 0f;

            MatchGlobals.sfx[5] = Content.Load<SoundEffect>("CrowdOggy");
            MatchGlobals.sfx[2] = Content.Load<SoundEffect>("CheerGoal");
            MatchGlobals.sfx[MatchGlobals.SFX_POST] = Content.Load<SoundEffect>("BallHitPost");
            MatchGlobals.snapSound = Content.Load<SoundEffect>("kick");

            // Started by menuLoop whenever musicPlaying is false, and stopped when a match begins,
            // which clears the flag again.
            MatchGlobals.music = Content.Load<Song>("Free Spirit");
            MatchGlobals.musicPlaying = false;

            // Made here because the graphics device exists by the time LoadContent runs.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // Nine player frames (standing, six running, sliding, fallen), nineteen keeper frames
            // and the ball frames; the arrays are filled further down.
            MatchGlobals.playerFrames = new cSprite[9];
            MatchGlobals.enemyFrames = new cSprite[9];
            MatchGlobals.keeperFrames = new cSprite[19];
            MatchGlobals.ballFrames = new cSprite[7];
            MatchGlobals.directionalArrow = new cSprite();
            MatchGlobals.directionalArrow.m_pTexture = Content.Load<Texture2D>("direction arrow");
            MatchGlobals.directionalArrow.AttachImage();
            MatchGlobals.directionalArrow.noScrollOffset = true;
            MatchGlobals.directionalArrow.AI = 99;
            MatchGlobals.directionalArrow.w = 20;
            MatchGlobals.directionalArrow.h = 20;
            MatchGlobals.P1 = new cSprite();
            MatchGlobals.P1.m_pTexture = Content.Load<Texture2D>("player 1");
            MatchGlobals.P1.AttachImage();
            MatchGlobals.P1.AI = 99;
            MatchGlobals.P2 = new cSprite();
            MatchGlobals.P2.m_pTexture = Content.Load<Texture2D>("player 2");
            MatchGlobals.P2.AttachImage();
            MatchGlobals.P2.AI = 99;
            // Angles are in degrees and DrawSprite multiplies by DEG, so 180 draws this sprite
            // turned half round.
            MatchGlobals.P2.angle = 180f;

            MatchGlobals.pauseSprite = new cSprite();
            MatchGlobals.pauseSprite.m_pTexture = Content.Load<Texture2D>("pause-button");
            MatchGlobals.pauseSprite.AttachImage();
            MatchGlobals.pauseSprite.x = 288;
            MatchGlobals.pauseSprite.noScrollOffset = true;
            MatchGlobals.pauseSprite.AI = 99;

            MatchGlobals.grassTop = new cSprite();
            MatchGlobals.grassTop.m_pTexture = Content.Load<Texture2D>("pitch-border-top");
            MatchGlobals.grassTop.AttachImage();
            // The border strips above and below the pitch, placed in pitch coordinates so they
            // scroll with the camera.
            MatchGlobals.grassTop.y = -126;

            MatchGlobals.grassBottom = new cSprite();
            MatchGlobals.grassBottom.m_pTexture = Content.Load<Texture2D>("pitch-border-bottom");
            MatchGlobals.grassBottom.AttachImage();
            MatchGlobals.grassBottom.y = 1182;

            MatchGlobals.colorBar = new cSprite();
            MatchGlobals.colorBar.m_pTexture = Content.Load<Texture2D>("option-background-green");
            MatchGlobals.colorBar.AttachImage();
            MatchGlobals.colorBar.AI = 99;
            MatchGlobals.colorBar.noScrollOffset = true;

            MatchGlobals.colorBar2 = new cSprite();
            MatchGlobals.colorBar2.m_pTexture = Content.Load<Texture2D>("option-background-highlight");
            MatchGlobals.colorBar2.AttachImage();
            MatchGlobals.colorBar2.AI = 99;
            MatchGlobals.colorBar2.noScrollOffset = true;

            MatchGlobals.colorBar3 = new cSprite();
            MatchGlobals.colorBar3.m_pTexture = Content.Load<Texture2D>("option-background-locked");
            MatchGlobals.colorBar3.AttachImage();
            MatchGlobals.colorBar3.AI = 99;
            MatchGlobals.colorBar3.noScrollOffset = true;

            MatchGlobals.clash = new cSprite();
            MatchGlobals.clash.m_pTexture = Content.Load<Texture2D>("color-clash-warning");
            MatchGlobals.clash.AttachImage();
            MatchGlobals.clash.AI = 99;
            MatchGlobals.clash.y = 275;
            MatchGlobals.clash.x = 20;
            MatchGlobals.clash.noScrollOffset = true;

            MatchGlobals.logo = new cSprite();
            MatchGlobals.logo.m_pTexture = Content.Load<Texture2D>("goals-logo-320x185");
            MatchGlobals.logo.AttachImage();
            MatchGlobals.logo.AI = 99;
            // Placed from its own w, which AttachImage has set just before.
            MatchGlobals.logo.x = 640 - MatchGlobals.logo.w;
            MatchGlobals.logo.y = -5;
            MatchGlobals.logo.noScrollOffset = true;

            MatchGlobals.currentPlayerCircle = new cSprite[4];
            for (int c = 0; c < 4; c++)
            {
                MatchGlobals.currentPlayerCircle[c] = new cSprite();
                MatchGlobals.currentPlayerCircle[c].m_pTexture = Content.Load<Texture2D>("padCircle" + (c + 1).ToString());
                MatchGlobals.currentPlayerCircle[c].AttachImage();
                MatchGlobals.currentPlayerCircle[c].AI = 99;
            }
            MatchGlobals.kits = new cSprite();
            MatchGlobals.kits.m_pTexture = Content.Load<Texture2D>("kit-grid");
            MatchGlobals.kits.AttachImage();
            MatchGlobals.kits.noScrollOffset = true;

            MatchGlobals.highlight = new cSprite();
            MatchGlobals.highlight.m_pTexture = Content.Load<Texture2D>("disc");
            MatchGlobals.highlight.AttachImage();
            MatchGlobals.highlight.noScrollOffset = true;
            MatchGlobals.highlight.AI = 99;

            // The pitch picture, in pitch coordinates but drawn at its own scale; pitch2 is the
            // lower half, placed at y 592.
            MatchGlobals.pitch = new cSprite();
            MatchGlobals.pitch.m_pTexture = Content.Load<Texture2D>("new pitch");
            MatchGlobals.pitch.AttachImage();
            MatchGlobals.pitch.noScaling = true;

            MatchGlobals.pitch2 = new cSprite();
            MatchGlobals.pitch2.m_pTexture = Content.Load<Texture2D>("pitch-1-bottom");
            MatchGlobals.pitch2.AttachImage();
            MatchGlobals.pitch2.y = 592;

            // Goal pictures at the two ends, at x 414, y 3 in the north and y 1090 in the south.
            MatchGlobals.northGoal = new cSprite();
            MatchGlobals.northGoal.m_pTexture = Content.Load<Texture2D>("goal_north");
            MatchGlobals.northGoal.AttachImage();
            MatchGlobals.northGoal.x = 414;
            MatchGlobals.northGoal.y = 3;
            MatchGlobals.northGoal.AI = 99;

            MatchGlobals.goalText = new cSprite();
            MatchGlobals.goalText.m_pTexture = Content.Load<Texture2D>("goalText");
            MatchGlobals.goalText.AttachImage();
            MatchGlobals.goalText.x = 640 - MatchGlobals.goalText.w - 30;
            MatchGlobals.goalText.y = 360 - MatchGlobals.goalText.h - 20;
            MatchGlobals.goalText.AI = 99;
            // Invisible until drawMatch sets its alpha to 255 during the goal celebration.
            MatchGlobals.goalText.alpha = 0f;
            MatchGlobals.goalText.noScrollOffset = true;

            // A single texture stretched over the whole screen; on the splash its alpha rises and
            // falls to fade the picture in and out.
            MatchGlobals.black = new cSprite();
            MatchGlobals.black.m_pTexture = Content.Load<Texture2D>("black");
            MatchGlobals.black.AttachImage();
            MatchGlobals.black.noScrollOffset = true;
            MatchGlobals.black.scaleX = 5120f;
            MatchGlobals.black.scaleY = 2880f;

            MatchGlobals.southGoal = new cSprite();
            MatchGlobals.southGoal.m_pTexture = Content.Load<Texture2D>("goal_south");
            MatchGlobals.southGoal.AttachImage();
            MatchGlobals.southGoal.x = 414;
            MatchGlobals.southGoal.y = 1090;
            MatchGlobals.southGoal.AI = 99;

            // The bar that drawMatch repeats down the screen as the replay's video lines.
            MatchGlobals.white = new cSprite();
            MatchGlobals.white.m_pTexture = Content.Load<Texture2D>("white");
            MatchGlobals.white.AttachImage();
            MatchGlobals.white.AI = 5;

            MatchGlobals.powerBar = new cSprite();
            MatchGlobals.powerBar.m_pTexture = Content.Load<Texture2D>("power");
            MatchGlobals.powerBar.AttachImage();
            MatchGlobals.powerBar.h = 4;

            MatchGlobals.arrow = new cSprite();
            MatchGlobals.arrow.m_pTexture = Content.Load<Texture2D>("arrow");
            MatchGlobals.arrow.AttachImage();
            MatchGlobals.arrow.AI = 99;
            MatchGlobals.arrow.alpha = 150;
            MatchGlobals.arrow.noScrollOffset = true;

            // The home side starts with the purple frames and the away side with orange;
            // loadPlayerKits swaps the textures of these same sprites to the chosen kits, so every
            // holder of the sprites sees the change.
            MatchGlobals.playerFrames[0] = new cSprite();
            MatchGlobals.playerFrames[0].m_pTexture = Content.Load<Texture2D>("player/purple/purple-standing");
            MatchGlobals.playerFrames[0].AttachImage();
            MatchGlobals.playerFrames[0].AI = 99;
            MatchGlobals.playerFrames[1] = new cSprite();
            MatchGlobals.playerFrames[1].m_pTexture = Content.Load<Texture2D>("player/purple/purple-running-1");
            MatchGlobals.playerFrames[1].AttachImage();
            MatchGlobals.playerFrames[1].AI = 99;
            MatchGlobals.playerFrames[2] = new cSprite();
            MatchGlobals.playerFrames[2].m_pTexture = Content.Load<Texture2D>("player/purple/purple-running-2");
            MatchGlobals.playerFrames[2].AttachImage();
            MatchGlobals.playerFrames[2].AI = 99;
            MatchGlobals.playerFrames[3] = new cSprite();
            MatchGlobals.playerFrames[3].m_pTexture = Content.Load<Texture2D>("player/purple/purple-running-3");
            MatchGlobals.playerFrames[3].AttachImage();
            MatchGlobals.playerFrames[3].AI = 99;
            MatchGlobals.playerFrames[4] = new cSprite();
            MatchGlobals.playerFrames[4].m_pTexture = Content.Load<Texture2D>("player/purple/purple-running-4");
            MatchGlobals.playerFrames[4].AttachImage();
            MatchGlobals.playerFrames[4].AI = 99;
            MatchGlobals.playerFrames[5] = new cSprite();
            MatchGlobals.playerFrames[5].m_pTexture = Content.Load<Texture2D>("player/purple/purple-running-5");
            MatchGlobals.playerFrames[5].AttachImage();
            MatchGlobals.playerFrames[5].AI = 99;
            MatchGlobals.playerFrames[6] = new cSprite();
            MatchGlobals.playerFrames[6].m_pTexture = Content.Load<Texture2D>("player/purple/purple-running-6");
            MatchGlobals.playerFrames[6].AttachImage();
            MatchGlobals.playerFrames[6].AI = 99;
            MatchGlobals.playerFrames[7] = new cSprite();
            MatchGlobals.playerFrames[7].m_pTexture = Content.Load<Texture2D>("player/purple/purple-sliding");
            MatchGlobals.playerFrames[7].AttachImage();
            MatchGlobals.playerFrames[7].AI = 99;
            MatchGlobals.playerFrames[8] = new cSprite();
            MatchGlobals.playerFrames[8].m_pTexture = Content.Load<Texture2D>("player/purple/purple-fallen");
            MatchGlobals.playerFrames[8].AttachImage();
            MatchGlobals.playerFrames[8].AI = 99;

            MatchGlobals.enemyFrames[0] = new cSprite();
            MatchGlobals.enemyFrames[0].m_pTexture = Content.Load<Texture2D>("player/orange/orange-standing");
            MatchGlobals.enemyFrames[0].AttachImage();
            MatchGlobals.enemyFrames[0].AI = 99;
            MatchGlobals.enemyFrames[1] = new cSprite();
            MatchGlobals.enemyFrames[1].m_pTexture = Content.Load<Texture2D>("player/orange/orange-running-1");
            MatchGlobals.enemyFrames[1].AttachImage();
            MatchGlobals.enemyFrames[1].AI = 99;
            MatchGlobals.enemyFrames[2] = new cSprite();
            MatchGlobals.enemyFrames[2].m_pTexture = Content.Load<Texture2D>("player/orange/orange-running-2");
            MatchGlobals.enemyFrames[2].AttachImage();
            MatchGlobals.enemyFrames[2].AI = 99;
            MatchGlobals.enemyFrames[3] = new cSprite();
            MatchGlobals.enemyFrames[3].m_pTexture = Content.Load<Texture2D>("player/orange/orange-running-3");
            MatchGlobals.enemyFrames[3].AttachImage();
            MatchGlobals.enemyFrames[3].AI = 99;
            MatchGlobals.enemyFrames[4] = new cSprite();
            MatchGlobals.enemyFrames[4].m_pTexture = Content.Load<Texture2D>("player/orange/orange-running-4");
            MatchGlobals.enemyFrames[4].AttachImage();
            MatchGlobals.enemyFrames[4].AI = 99;
            MatchGlobals.enemyFrames[5] = new cSprite();
            MatchGlobals.enemyFrames[5].m_pTexture = Content.Load<Texture2D>("player/orange/orange-running-5");
            MatchGlobals.enemyFrames[5].AttachImage();
            MatchGlobals.enemyFrames[5].AI = 99;
            MatchGlobals.enemyFrames[6] = new cSprite();
            MatchGlobals.enemyFrames[6].m_pTexture = Content.Load<Texture2D>("player/orange/orange-running-6");
            MatchGlobals.enemyFrames[6].AttachImage();
            MatchGlobals.enemyFrames[6].AI = 99;
            MatchGlobals.enemyFrames[7] = new cSprite();
            MatchGlobals.enemyFrames[7].m_pTexture = Content.Load<Texture2D>("player/orange/orange-sliding");
            MatchGlobals.enemyFrames[7].AttachImage();
            MatchGlobals.enemyFrames[7].AI = 99;
            MatchGlobals.enemyFrames[8] = new cSprite();
            MatchGlobals.enemyFrames[8].m_pTexture = Content.Load<Texture2D>("player/orange/orange-fallen");
            MatchGlobals.enemyFrames[8].AttachImage();
            MatchGlobals.enemyFrames[8].AI = 99;
            // Throw-in pictures, put onto the taker by drawMatch while a throw-in is being taken.
            MatchGlobals.enemyThrowIn = new cSprite();
            MatchGlobals.enemyThrowIn.m_pTexture = Content.Load<Texture2D>("player/orange/orange-throwing");
            MatchGlobals.enemyThrowIn.AttachImage();

            MatchGlobals.playerThrowIn = new cSprite();
            MatchGlobals.playerThrowIn.m_pTexture = Content.Load<Texture2D>("player/purple/purple-throwing");
            MatchGlobals.playerThrowIn.AttachImage();


            // Keeper frames: crouching, running, crouching again, running with the ball, diving
            // left and right with and without the ball, and jumping.
            MatchGlobals.keeperFrames[0] = new cSprite();
            MatchGlobals.keeperFrames[0].m_pTexture = Content.Load<Texture2D>("keeper/keeper-green-crouching-1");
            MatchGlobals.keeperFrames[0].AttachImage();
            MatchGlobals.keeperFrames[0].AI = 99;
            MatchGlobals.keeperFrames[1] = new cSprite();
            MatchGlobals.keeperFrames[1].m_pTexture = Content.Load<Texture2D>("keeper/keeper-green-running-1");
            MatchGlobals.keeperFrames[1].AttachImage();
            MatchGlobals.keeperFrames[1].AI = 99;
            MatchGlobals.keeperFrames[2] = new cSprite();
            MatchGlobals.keeperFrames[2].m_pTexture = Content.Load<Texture2D>("keeper/keeper-green-running-2");
            MatchGlobals.keeperFrames[2].AttachImage();
            MatchGlobals.keeperFrames[2].AI = 99;
            MatchGlobals.keeperFrames[3] = new cSprite();
            MatchGlobals.keeperFrames[3].m_pTexture = Content.Load<Texture2D>("keeper/keeper-green-running-3");
            MatchGlobals.keeperFrames[3].AttachImage();
            MatchGlobals.keeperFrames[3].AI = 99;
            MatchGlobals.keeperFrames[4] = new cSprite();
            MatchGlobals.keeperFrames[4].m_pTexture = Content.Load<Texture2D>("keeper/keeper-green-running-4");
            MatchGlobals.keeperFrames[4].AttachImage();
            MatchGlobals.keeperFrames[4].AI = 99;
            MatchGlobals.keeperFrames[5] = new cSprite();
            MatchGlobals.keeperFrames[5].m_pTexture = Content.Load<Texture2D>("keeper/keeper-green-running-5");
            MatchGlobals.keeperFrames[5].AttachImage();
            MatchGlobals.keeperFrames[5].AI = 99;
            MatchGlobals.keeperFrames[6] = new cSprite();
            MatchGlobals.keeperFrames[6].m_pTexture = Content.Load<Texture2D>("keeper/keeper-green-running-6");
            MatchGlobals.keeperFrames[6].AttachImage();
            MatchGlobals.keeperFrames[6].AI = 99;
            MatchGlobals.keeperFrames[7] = new cSprite();
            MatchGlobals.keeperFrames[7].m_pTexture = Content.Load<Texture2D>("keeper/keeper-green-crouching-2");
            MatchGlobals.keeperFrames[7].AttachImage();
            MatchGlobals.keeperFrames[7].AI = 99;
            MatchGlobals.keeperFrames[8] = new cSprite();
            MatchGlobals.keeperFrames[8].m_pTexture = Content.Load<Texture2D>("keeper/keeper-green-crouching-3");
            MatchGlobals.keeperFrames[8].AttachImage();
            MatchGlobals.keeperFrames[8].AI = 99;
            MatchGlobals.keeperFrames[9] = new cSprite();
            MatchGlobals.keeperFrames[9].m_pTexture = Content.Load<Texture2D>("keeper/keeper-green-ball-running-3");
            MatchGlobals.keeperFrames[9].AttachImage();
            MatchGlobals.keeperFrames[9].AI = 99;
            MatchGlobals.keeperFrames[10] = new cSprite();
            MatchGlobals.keeperFrames[10].m_pTexture = Content.Load<Texture2D>("keeper/keeper-green-diving-left");
            MatchGlobals.keeperFrames[10].AttachImage();
            MatchGlobals.keeperFrames[10].AI = 99;
            MatchGlobals.keeperFrames[11] = new cSprite();
            MatchGlobals.keeperFrames[11].m_pTexture = Content.Load<Texture2D>("keeper/keeper-green-diving-left 2");
            MatchGlobals.keeperFrames[11].AttachImage();
            MatchGlobals.keeperFrames[11].AI = 99;
            MatchGlobals.keeperFrames[12] = new cSprite();
            MatchGlobals.keeperFrames[12].m_pTexture = Content.Load<Texture2D>("keeper/keeper-green-ball-diving-left");
            MatchGlobals.keeperFrames[12].AttachImage();
            MatchGlobals.keeperFrames[12].AI = 99;
            MatchGlobals.keeperFrames[13] = new cSprite();
            MatchGlobals.keeperFrames[13].m_pTexture = Content.Load<Texture2D>("keeper/keeper-green-ball-diving-left 2");
            MatchGlobals.keeperFrames[13].AttachImage();
            MatchGlobals.keeperFrames[13].AI = 99;
            MatchGlobals.keeperFrames[14] = new cSprite();
            MatchGlobals.keeperFrames[14].m_pTexture = Content.Load<Texture2D>("keeper/keeper-green-diving-right");
            MatchGlobals.keeperFrames[14].AttachImage();
            MatchGlobals.keeperFrames[14].AI = 99;
            MatchGlobals.keeperFrames[15] = new cSprite();
            MatchGlobals.keeperFrames[15].m_pTexture = Content.Load<Texture2D>("keeper/keeper-green-diving-right 2");
            MatchGlobals.keeperFrames[15].AttachImage();
            MatchGlobals.keeperFrames[15].AI = 99;
            MatchGlobals.keeperFrames[16] = new cSprite();
            MatchGlobals.keeperFrames[16].m_pTexture = Content.Load<Texture2D>("keeper/keeper-green-ball-diving-right");
            MatchGlobals.keeperFrames[16].AttachImage();
            MatchGlobals.keeperFrames[16].AI = 99;
            MatchGlobals.keeperFrames[17] = new cSprite();
            MatchGlobals.keeperFrames[17].m_pTexture = Content.Load<Texture2D>("keeper/keeper-green-ball-diving-right 2");
            MatchGlobals.keeperFrames[17].AttachImage();
            MatchGlobals.keeperFrames[17].AI = 99;
            MatchGlobals.keeperFrames[18] = new cSprite();
            MatchGlobals.keeperFrames[18].m_pTexture = Content.Load<Texture2D>("keeper/keeper-green-jumping-2");
            MatchGlobals.keeperFrames[18].AttachImage();
            MatchGlobals.keeperFrames[18].AI = 99;

            // Loads ball/ball-1 to ball/ball-6 into indices 0 to 5.
            for (int c = 0; c < 6; c++)
            {
                MatchGlobals.ballFrames[c] = new cSprite();
                string s = string.Format("ball/ball-{0}", c + 1);
                MatchGlobals.ballFrames[c].m_pTexture = Content.Load<Texture2D>(s);
                MatchGlobals.ballFrames[c].AttachImage();
                MatchGlobals.ballFrames[c].AI = 99;
            }
            // A placeholder current player; setupTeams sets currentPlayer to null soon after, and
            // the match code picks a real one.
            MatchGlobals.currentPlayer = new cSprite();
            MatchGlobals.currentPlayer.AI = 99;
            MatchGlobals.currentPlayer.m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-running-1");
            MatchGlobals.currentPlayer.AttachImage();
            MatchGlobals.currentPlayer.scaleX = 2f;
            MatchGlobals.currentPlayer.scaleY = 2.5f;
            MatchGlobals.currentPlayer.x = 471f;
            MatchGlobals.currentPlayer.y = 576f;
            MatchGlobals.currentPlayer.w = 18;
            MatchGlobals.currentPlayer.h = 20;
            // Keepers start on their lines: the away keeper at y 38 in the north, the home keeper
            // at y 1088 in the south, turned half round.
            MatchGlobals.enemyKeeper = new cSprite();
            MatchGlobals.enemyKeeper.AI = 99;
            MatchGlobals.enemyKeeper.m_pTexture = Content.Load<Texture2D>("keeper/keeper-green-crouching-1");
            MatchGlobals.enemyKeeper.AttachImage();
            MatchGlobals.enemyKeeper.x = 471f;
            MatchGlobals.enemyKeeper.y = 38f;
            MatchGlobals.playerKeeper = new cSprite();
            MatchGlobals.playerKeeper.AI = 99;
            MatchGlobals.playerKeeper.m_pTexture = Content.Load<Texture2D>("keeper/keeper-green-crouching-1");
            MatchGlobals.playerKeeper.AttachImage();
            MatchGlobals.playerKeeper.x = 471f;
            MatchGlobals.playerKeeper.angle = 180f;
            MatchGlobals.playerKeeper.y = 1088;

            MatchGlobals.control = new cSprite();
            MatchGlobals.control.m_pTexture = Content.Load<Texture2D>("control");
            MatchGlobals.control.AttachImage();
            MatchGlobals.control.AI = 5;
            MatchGlobals.control.noScrollOffset = true;
            MatchGlobals.control.y = 352;

            MatchGlobals.control2 = new cSprite();
            MatchGlobals.control2.m_pTexture = Content.Load<Texture2D>("control2");
            MatchGlobals.control2.AttachImage();
            MatchGlobals.control2.AI = 5;
            MatchGlobals.control2.noScrollOffset = true;
            MatchGlobals.control2.y = 352;

            MatchGlobals.ButtonA = new cSprite();
            MatchGlobals.ButtonA.m_pTexture = Content.Load<Texture2D>("A Button");
            MatchGlobals.ButtonA.AttachImage();
            MatchGlobals.ButtonA.AI = 5;
            MatchGlobals.ButtonA.noScrollOffset = true;
            MatchGlobals.ButtonA.alpha = 180f;
            MatchGlobals.ButtonA.y = 348;

            MatchGlobals.ButtonB = new cSprite();
            MatchGlobals.ButtonB.m_pTexture = Content.Load<Texture2D>("B Button");
            MatchGlobals.ButtonB.AttachImage();
            MatchGlobals.ButtonB.AI = 5;
            MatchGlobals.ButtonB.noScrollOffset = true;
            MatchGlobals.ButtonB.alpha = 180f;
            MatchGlobals.ButtonB.y = 348;

            // The ball starts on the first ball frame, which must have been loaded above.
            MatchGlobals.ball = new cSprite();
            MatchGlobals.ball.SetImage(MatchGlobals.ballFrames[0].m_pTexture);
            MatchGlobals.ball.AttachImage();
            MatchGlobals.ball.AI = 99;
            MatchGlobals.ball.scaleX = 0.6f;
            MatchGlobals.ball.scaleY = 0.6f;
            MatchGlobals.ball.x = 469f;
            MatchGlobals.ball.y = 578f;

            MatchGlobals.ballShad = new cSprite();
            MatchGlobals.ballShad.m_pTexture = Content.Load<Texture2D>("ballShad16");
            MatchGlobals.ballShad.AttachImage();
            MatchGlobals.ballShad.AI = 99;
            MatchGlobals.ballShad.alpha = 50f;

            // The goals-font sprite, placed at x 128 on the screen at scale 1.
            MatchGlobals.fontTex = new cSprite();
            MatchGlobals.fontTex.m_pTexture = Content.Load<Texture2D>("goals-font");
            MatchGlobals.fontTex.AttachImage();
            MatchGlobals.fontTex.SetPosition(128, 0);
            MatchGlobals.fontTex.scaleX = 1.0f;
            MatchGlobals.fontTex.scaleY = 1.0f;
            MatchGlobals.fontTex.oldScaleX = 1.0f;
            MatchGlobals.fontTex.oldScaleY = 1.0f;
            MatchGlobals.fontTex.AI = 1;

            // Sets up the match objects before the teams exist; startMatchState calls it again for
            // every match and every kick-off.
            ballStuff.gameSetup();

            // A count that matchCounters runs down one per frame; a kick-off waits until it is 0.
            MatchGlobals.resetAllPlayersCount = 30;
            // Builds both teams; setupTeams does so only while playingShootingNorth is true.
            setupTeams(0);
            MatchGlobals.mainLoopMode = 0; // title menu                                
            // 600 starts the splash in textDraw, which fades to the title screen, 601; a Start
            // press there moves on to menu 0.
            MatchGlobals.menuMode = 600;

            // Loads the tactics into tacs.
            ballStuff.loadTactics(0);

        }

        /// <summary>
        /// Nothing is released by hand; the content manager owns the loaded assets.
        /// </summary>
        protected override void UnloadContent()
        {

        }


        /// <summary>
        /// Game logic does not run here; mainLoop runs it from Draw, once per drawn frame.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {


            base.Update(gameTime);
        }
        protected override void Draw(GameTime gameTime)
        {


            // SpriteSortMode.Deferred draws in call order, so later sprites layer over earlier ones
            // (text over its bars, players over the pitch).
            spriteBatch.Begin(
            SpriteSortMode.Deferred,
            BlendState.AlphaBlend,
            SamplerState.LinearClamp,
            DepthStencilState.Default,
            RasterizerState.CullNone);


            // Runs logic and drawing together and draws the text it queued at its end, all inside
            // this batch.
            mainLoop();
                            

            // Sends the batch, which in Deferred mode holds every sprite and string of the frame
            // in call order.
            spriteBatch.End();

            base.Draw(gameTime);
        }


        /// <summary>
        /// Draws one sprite through the batch. Screen-fixed sprites (noScrollOffset) are placed at
        /// x and y plus the sprite's origin, times graphicScale; pitch sprites first have the
        /// camera's scrollX and scrollY taken off. Scaled sprites are drawn at scaleX times
        /// graphicScale, noScaling ones at scaleX alone. Only scaleX is passed, so both axes scale
        /// alike. The angle is in degrees and turned into radians with DEG.
        /// </summary>
        public void DrawSprite(ref cSprite s)
        {
            Color myColour;
            if (s.noScrollOffset)
            {
                origin.X = (s.w * s.scaleX) / 2;
                origin.Y = (s.h * s.scaleX) / 2;
                
                // SpriteBatch puts the origin point at the position, so the origin is added to
                // keep the sprite's top left at x, y before scaling.
                spritePositionTemp.X = s.x+s.origin.X;
                spritePositionTemp.Y = s.y+s.origin.Y;

                // Screen units to pixels: with graphicScale 2, a sprite at x 100 with origin.X 10
                // is drawn at 220.
                spritePositionTemp.X *= MatchGlobals.graphicScale;
                spritePositionTemp.Y *= MatchGlobals.graphicScale;
                myColour = Color.White;
                // The tint is white with the sprite's alpha, cast to a byte, as the A channel.
                myColour.A = (byte)s.alpha;
                // noScaling sprites still have their position scaled, but their image keeps its
                // own size.
                if (!s.noScaling)
                {
                    spriteBatch.Draw(s.m_pTexture,
                                     spritePositionTemp,
                                     null,
                                     myColour,
                                     s.angle * DEG,
                                     s.origin,
                                     s.scaleX * MatchGlobals.graphicScale,
                                     SpriteEffects.None, 0f);
                }
                else
                {                    
                    spriteBatch.Draw(s.m_pTexture,
                                 spritePositionTemp,
                                 null,
                                 myColour,
                                 s.angle * DEG,
                                 s.origin,
                                 s.scaleX,
                                 SpriteEffects.None, 0f);
                }
                return;
            }

            // Pitch sprites get their origin recomputed on every draw, w and h times scaleX,
            // halved; scaleX is used for the vertical half too. The value is stored on the sprite
            // itself.
            s.origin.X = (s.w * s.scaleX) / 2;
            s.origin.Y = (s.h * s.scaleX) / 2;
            // Pitch position to view: for x 500, origin.X 10 and scrollX 300 the view x is 210,
            // before graphicScale.
            spritePositionTemp.X = (s.x + s.origin.X) - MatchGlobals.scrollX;
            spritePositionTemp.Y = (s.y + s.origin.Y) - MatchGlobals.scrollY;

            myColour = Color.White;            myColour.A = (byte)s.alpha;

            if (!s.noScaling)
            {
                spritePositionTemp.X *= MatchGlobals.graphicScale;
                spritePositionTemp.Y *= MatchGlobals.graphicScale;
                spriteBatch.Draw(s.m_pTexture,
                            spritePositionTemp,
                            null,
                            myColour,
                            s.angle * DEG,
                            s.origin,
                            s.scaleX * MatchGlobals.graphicScale,
                            SpriteEffects.None, 0f);
            }
            else
            {
                // For an unscaled sprite the scaled origin offset is taken back, leaving x times
                // graphicScale plus the origin: with x 100, origin.X 10 and graphicScale 2 that is
                // 220 minus 10, 210, and at scale 1 the image's left edge lands on 200.
                spritePositionTemp.X *= MatchGlobals.graphicScale;
                spritePositionTemp.Y *= MatchGlobals.graphicScale;
                spritePositionTemp.X -= (s.origin.X * MatchGlobals.graphicScale) - s.origin.X;
                spritePositionTemp.Y -= (s.origin.Y * MatchGlobals.graphicScale) - s.origin.Y;
                spriteBatch.Draw(s.m_pTexture,
                            spritePositionTemp,
                            null,
                            myColour,
                            s.angle * DEG,
                            s.origin,
                            s.scaleX,
                            SpriteEffects.None, 0f);
            }
        }

        /// <summary>
        /// Builds the twenty outfield players in two rows, home at y 600 and away at y 500, x
        /// running from 480 down to 48 in steps of 48: four defenders, four midfielders, two
        /// forwards. It builds them only while playingShootingNorth is true. The difficulty
        /// argument is not read.
        /// </summary>
        void setupTeams(int difficulty)
        {
            // Cleared so that matchUpdate picks a current player afresh once the match runs.
            MatchGlobals.currentPlayer = null;
            MatchGlobals.runSpeedAdd = 0f;
            if (MatchGlobals.playingShootingNorth)
            {
                // Raised while the home side is constructed, so that the cFootyPlayer constructor
                // gives it the home kit; lowered before the away side is built.
                MatchGlobals.addingPlayerTeam = true;
                // The kit flag raised above is read while each cFootyPlayer is built, which is why
                // the home side is built before the flag is lowered.
                MatchGlobals.playerTeam[0] = new cFootyPlayer(480, 600, MatchGlobals.TYPE_DEFENSE);
                MatchGlobals.playerTeam[1] = new cFootyPlayer((480 - 48), 600, MatchGlobals.TYPE_DEFENSE);
                MatchGlobals.playerTeam[2] = new cFootyPlayer((480 - 96), 600, MatchGlobals.TYPE_DEFENSE);
                MatchGlobals.playerTeam[3] = new cFootyPlayer((480 - 144), 600, MatchGlobals.TYPE_DEFENSE);
                MatchGlobals.playerTeam[4] = new cFootyPlayer((480 - 192), 600, MatchGlobals.TYPE_MIDFIELD);
                MatchGlobals.playerTeam[5] = new cFootyPlayer((480 - 240), 600, MatchGlobals.TYPE_MIDFIELD);
                MatchGlobals.playerTeam[6] = new cFootyPlayer((480 - 288), 600, MatchGlobals.TYPE_MIDFIELD);
                MatchGlobals.playerTeam[7] = new cFootyPlayer((480 - 336), 600, MatchGlobals.TYPE_MIDFIELD);
                MatchGlobals.playerTeam[8] = new cFootyPlayer((480 - 384), 600, MatchGlobals.TYPE_FORWARD);
                MatchGlobals.playerTeam[9] = new cFootyPlayer((480 - 432), 600, MatchGlobals.TYPE_FORWARD);
                for (int c = 0; c < 10; c++)
                {
                    // Marks the side for the player's own code.
                    MatchGlobals.playerTeam[c].isEnemy = false;
                    MatchGlobals.playerTeam[c].forcedAngle = 1000f;
                }
                MatchGlobals.runSpeedAdd = 0f;

                MatchGlobals.addingPlayerTeam = false;
                // Built after addingPlayerTeam was lowered, so these ten get the away settings.
                MatchGlobals.enemyTeam[0] = new cFootyPlayer(480, 500, MatchGlobals.TYPE_DEFENSE);
                MatchGlobals.enemyTeam[1] = new cFootyPlayer((480 - 48), 500, MatchGlobals.TYPE_DEFENSE);
                MatchGlobals.enemyTeam[2] = new cFootyPlayer((480 - 96), 500, MatchGlobals.TYPE_DEFENSE);
                MatchGlobals.enemyTeam[3] = new cFootyPlayer((480 - 144), 500, MatchGlobals.TYPE_DEFENSE);
                MatchGlobals.enemyTeam[4] = new cFootyPlayer((480 - 192), 500, MatchGlobals.TYPE_MIDFIELD);
                MatchGlobals.enemyTeam[5] = new cFootyPlayer((480 - 240), 500, MatchGlobals.TYPE_MIDFIELD);
                MatchGlobals.enemyTeam[6] = new cFootyPlayer((480 - 288), 500, MatchGlobals.TYPE_MIDFIELD);
                MatchGlobals.enemyTeam[7] = new cFootyPlayer((480 - 336), 500, MatchGlobals.TYPE_MIDFIELD);
                MatchGlobals.enemyTeam[8] = new cFootyPlayer((480 - 384), 500, MatchGlobals.TYPE_FORWARD);
                MatchGlobals.enemyTeam[9] = new cFootyPlayer((480 - 432), 500, MatchGlobals.TYPE_FORWARD);
                for (int c = 0; c < 10; c++)
                {
                    MatchGlobals.enemyTeam[c].isEnemy = true;
                    MatchGlobals.enemyTeam[c].forcedAngle = 1000f;
                }
            }
        }

        /// <summary>
        /// Lines both teams up for the walk-on, starting off the left of the pitch: x is -300 plus
        /// 48 times a slot number, so slot 10 - c gives x 180 for c 0 and -252 for c 9, and slot c
        /// gives -300 for c 0 and 132 for c 9. The side shooting north takes y 600, the other y
        /// 550. Loop direction does not change the result, since each x depends only on c.
        /// </summary>
        public void setComingOutPositions()
        {
            if (MatchGlobals.playerIsAttacking && MatchGlobals.playingShootingNorth)
            {
                for (int c = 0; c < 10; c++)
                {
                    // The first two branches give the same places; which one runs depends on
                    // playerIsAttacking and playingShootingNorth together.
                    MatchGlobals.playerTeam[c].sprite.x = -300 + 48 * (10 - c);
                    MatchGlobals.playerTeam[c].sprite.y = 600;
                    MatchGlobals.enemyTeam[c].sprite.x = -300 + 48 * (10 - c);
                    MatchGlobals.enemyTeam[c].sprite.y = 550;
                }
            }
            else if (!MatchGlobals.playerIsAttacking && MatchGlobals.playingShootingNorth)
            {
                for (int c = 9; c > -1; c--)
                {
                    MatchGlobals.playerTeam[c].sprite.x = -300 + 48 * (10 - c);
                    MatchGlobals.playerTeam[c].sprite.y = 600;
                    MatchGlobals.enemyTeam[c].sprite.x = -300 + 48 * (10 - c);
                    MatchGlobals.enemyTeam[c].sprite.y = 550;
                }
            }
            else if (MatchGlobals.playerIsAttacking && !MatchGlobals.playingShootingNorth)
            {
                for (int c = 0; c < 10; c++)
                {
                    // With home attacking south the order is reversed: player 0 stands furthest
                    // left.
                    MatchGlobals.playerTeam[c].sprite.x = -300 + 48 * c;
                    MatchGlobals.playerTeam[c].sprite.y = 550;
                    MatchGlobals.enemyTeam[c].sprite.x = -300 + 48 * c;
                    MatchGlobals.enemyTeam[c].sprite.y = 600;
                }
            }            
            else if (!MatchGlobals.playerIsAttacking && !MatchGlobals.playingShootingNorth)
            {
                for (int c = 9; c > -1; c--)
                {
                    MatchGlobals.playerTeam[c].sprite.x = -300 + 48 * (10 - c);
                    MatchGlobals.playerTeam[c].sprite.y = 550;
                    MatchGlobals.enemyTeam[c].sprite.x = -300 + 48 * (10 - c);
                    MatchGlobals.enemyTeam[c].sprite.y = 600;
                }
            }
            // Each player's target becomes his start place, so nobody walks until other code gives
            // him a new target, and placePlayersOnTargets then leaves everyone where he stands.
            for (int c = 0; c < 10; c++)
            {
                MatchGlobals.playerTeam[c].targetX = MatchGlobals.playerTeam[c].sprite.x;
                MatchGlobals.playerTeam[c].targetY = MatchGlobals.playerTeam[c].sprite.y;
                MatchGlobals.enemyTeam[c].targetX = MatchGlobals.enemyTeam[c].sprite.x;
                MatchGlobals.enemyTeam[c].targetY = MatchGlobals.enemyTeam[c].sprite.y;
            }
        }


        /// <summary>
        /// Picks both sides' kits and loads their textures into the shared frame sprites. Each side
        /// starts in its home kit, pickBlueToothKits replaces both, and the clash rules may put the
        /// away side in its away kit. Each side's nine match frames and throw-in sprite get the
        /// matching textures, every outfield sprite goes to the standing frame, and the RGB of each
        /// kit is stored. Content.Load returns the already loaded asset for a repeated name, so
        /// later matches do not reload from disk.
        /// </summary>
        public void loadPlayerKits()
        {
            // Both sides are read from the home kit table by team number; the enemy's away kit is
            // used only by the clash rules below.
            MatchGlobals.playerKit = MatchGlobals.homeKit[MatchGlobals.playerTeamNumber];
            MatchGlobals.enemyKit = MatchGlobals.homeKit[MatchGlobals.enemyTeamNumber];
            if (MatchGlobals.pickBlueToothKits)
            {
                MatchGlobals.playerKit = MatchGlobals.blueToothHomeKit;
                MatchGlobals.enemyKit = MatchGlobals.blueToothAwayKit;
            }
            // Clash rules between kit colours. The away kit is not checked again, so a clash can
            // remain if the away kit also clashes. The rules run in order on the updated
            // enemyKit, so a swapped kit can be swapped again by a later rule for the same
            // playerKit only.
            if (MatchGlobals.playerKit == MatchGlobals.SKYBLUE && (MatchGlobals.enemyKit == MatchGlobals.SKYBLUE || MatchGlobals.enemyKit == MatchGlobals.BLUE || MatchGlobals.enemyKit == MatchGlobals.PURPLE))
            {
                // Example: home side RED and the away team's home kit ORANGE; this rule puts the
                // away side in its away kit.
                MatchGlobals.enemyKit = MatchGlobals.awayKit[MatchGlobals.enemyTeamNumber];
            }
            if (MatchGlobals.playerKit == MatchGlobals.RED && (MatchGlobals.enemyKit == MatchGlobals.RED || MatchGlobals.enemyKit == MatchGlobals.ORANGE || MatchGlobals.enemyKit == MatchGlobals.PURPLE))
            {
                MatchGlobals.enemyKit = MatchGlobals.awayKit[MatchGlobals.enemyTeamNumber];
            }
            if (MatchGlobals.playerKit == MatchGlobals.BLUE && (MatchGlobals.enemyKit == MatchGlobals.BLUE || MatchGlobals.enemyKit == MatchGlobals.SKYBLUE || MatchGlobals.enemyKit == MatchGlobals.PURPLE))
            {
                MatchGlobals.enemyKit = MatchGlobals.awayKit[MatchGlobals.enemyTeamNumber];
            }
            if (MatchGlobals.playerKit == MatchGlobals.WHITE && (MatchGlobals.enemyKit == MatchGlobals.WHITE || MatchGlobals.enemyKit == MatchGlobals.YELLOW))
            {
                MatchGlobals.enemyKit = MatchGlobals.awayKit[MatchGlobals.enemyTeamNumber];
            }
            if (MatchGlobals.playerKit == MatchGlobals.YELLOW && (MatchGlobals.enemyKit == MatchGlobals.YELLOW || MatchGlobals.enemyKit == MatchGlobals.WHITE || MatchGlobals.enemyKit == MatchGlobals.ORANGE))
            {
                MatchGlobals.enemyKit = MatchGlobals.awayKit[MatchGlobals.enemyTeamNumber];
            }
            if (MatchGlobals.playerKit == MatchGlobals.ORANGE && (MatchGlobals.enemyKit == MatchGlobals.ORANGE || MatchGlobals.enemyKit == MatchGlobals.YELLOW || MatchGlobals.enemyKit == MatchGlobals.RED || MatchGlobals.enemyKit == MatchGlobals.PURPLE))
            {
                MatchGlobals.enemyKit = MatchGlobals.awayKit[MatchGlobals.enemyTeamNumber];
            }
            if (MatchGlobals.playerKit == MatchGlobals.PURPLE && (MatchGlobals.enemyKit == MatchGlobals.PURPLE || MatchGlobals.enemyKit == MatchGlobals.RED || MatchGlobals.enemyKit == MatchGlobals.SKYBLUE || MatchGlobals.enemyKit == MatchGlobals.BLUE))
            {
                MatchGlobals.enemyKit = MatchGlobals.awayKit[MatchGlobals.enemyTeamNumber];
            }
            if (MatchGlobals.playerKit == MatchGlobals.GREEN && MatchGlobals.enemyKit == MatchGlobals.GREEN)
            {
                MatchGlobals.enemyKit = MatchGlobals.awayKit[MatchGlobals.enemyTeamNumber];
            }
            if (MatchGlobals.playerKit == MatchGlobals.BLACK && MatchGlobals.enemyKit == MatchGlobals.BLACK)
            {
                MatchGlobals.enemyKit = MatchGlobals.awayKit[MatchGlobals.enemyTeamNumber];
            }
            // Only one of these nine blocks can match, since playerKit holds one value; a value
            // matching none leaves the previous textures in place.
            if (MatchGlobals.playerKit == MatchGlobals.SKYBLUE)
            {
                MatchGlobals.playerFrames[0].m_pTexture = Content.Load<Texture2D>("player/skyblue/skyblue-standing");
                MatchGlobals.playerFrames[1].m_pTexture = Content.Load<Texture2D>("player/skyblue/skyblue-running-1");
                MatchGlobals.playerFrames[2].m_pTexture = Content.Load<Texture2D>("player/skyblue/skyblue-running-2");
                MatchGlobals.playerFrames[3].m_pTexture = Content.Load<Texture2D>("player/skyblue/skyblue-running-3");
                MatchGlobals.playerFrames[4].m_pTexture = Content.Load<Texture2D>("player/skyblue/skyblue-running-4");
                MatchGlobals.playerFrames[5].m_pTexture = Content.Load<Texture2D>("player/skyblue/skyblue-running-5");
                MatchGlobals.playerFrames[6].m_pTexture = Content.Load<Texture2D>("player/skyblue/skyblue-running-6");
                MatchGlobals.playerFrames[7].m_pTexture = Content.Load<Texture2D>("player/skyblue/skyblue-sliding");
                MatchGlobals.playerFrames[8].m_pTexture = Content.Load<Texture2D>("player/skyblue/skyblue-fallen");
                MatchGlobals.playerThrowIn.m_pTexture = Content.Load<Texture2D>("player/skyblue/skyblue-throwing");
            }
            if (MatchGlobals.playerKit == MatchGlobals.RED)
            {
                MatchGlobals.playerFrames[0].m_pTexture = Content.Load<Texture2D>("player/red/red-standing");
                MatchGlobals.playerFrames[1].m_pTexture = Content.Load<Texture2D>("player/red/red-running-1");
                MatchGlobals.playerFrames[2].m_pTexture = Content.Load<Texture2D>("player/red/red-running-2");
                MatchGlobals.playerFrames[3].m_pTexture = Content.Load<Texture2D>("player/red/red-running-3");
                MatchGlobals.playerFrames[4].m_pTexture = Content.Load<Texture2D>("player/red/red-running-4");
                MatchGlobals.playerFrames[5].m_pTexture = Content.Load<Texture2D>("player/red/red-running-5");
                MatchGlobals.playerFrames[6].m_pTexture = Content.Load<Texture2D>("player/red/red-running-6");
                MatchGlobals.playerFrames[7].m_pTexture = Content.Load<Texture2D>("player/red/red-sliding");
                MatchGlobals.playerFrames[8].m_pTexture = Content.Load<Texture2D>("player/red/red-fallen");
                MatchGlobals.playerThrowIn.m_pTexture = Content.Load<Texture2D>("player/red/red-throwing");

            }
            if (MatchGlobals.playerKit == MatchGlobals.BLUE)
            {
                MatchGlobals.playerFrames[0].m_pTexture = Content.Load<Texture2D>("player/blue/blue-standing");
                MatchGlobals.playerFrames[1].m_pTexture = Content.Load<Texture2D>("player/blue/blue-running-1");
                MatchGlobals.playerFrames[2].m_pTexture = Content.Load<Texture2D>("player/blue/blue-running-2");
                MatchGlobals.playerFrames[3].m_pTexture = Content.Load<Texture2D>("player/blue/blue-running-3");
                MatchGlobals.playerFrames[4].m_pTexture = Content.Load<Texture2D>("player/blue/blue-running-4");
                MatchGlobals.playerFrames[5].m_pTexture = Content.Load<Texture2D>("player/blue/blue-running-5");
                MatchGlobals.playerFrames[6].m_pTexture = Content.Load<Texture2D>("player/blue/blue-running-6");
                MatchGlobals.playerFrames[7].m_pTexture = Content.Load<Texture2D>("player/blue/blue-sliding");
                MatchGlobals.playerFrames[8].m_pTexture = Content.Load<Texture2D>("player/blue/blue-fallen");
                MatchGlobals.playerThrowIn.m_pTexture = Content.Load<Texture2D>("player/blue/blue-throwing");
            }
            if (MatchGlobals.playerKit == MatchGlobals.WHITE)
            {
                MatchGlobals.playerFrames[0].m_pTexture = Content.Load<Texture2D>("player/white/white-standing");
                MatchGlobals.playerFrames[1].m_pTexture = Content.Load<Texture2D>("player/white/white-running-1");
                MatchGlobals.playerFrames[2].m_pTexture = Content.Load<Texture2D>("player/white/white-running-2");
                MatchGlobals.playerFrames[3].m_pTexture = Content.Load<Texture2D>("player/white/white-running-3");
                MatchGlobals.playerFrames[4].m_pTexture = Content.Load<Texture2D>("player/white/white-running-4");
                MatchGlobals.playerFrames[5].m_pTexture = Content.Load<Texture2D>("player/white/white-running-5");
                MatchGlobals.playerFrames[6].m_pTexture = Content.Load<Texture2D>("player/white/white-running-6");
                MatchGlobals.playerFrames[7].m_pTexture = Content.Load<Texture2D>("player/white/white-sliding");
                MatchGlobals.playerFrames[8].m_pTexture = Content.Load<Texture2D>("player/white/white-fallen");
                MatchGlobals.playerThrowIn.m_pTexture = Content.Load<Texture2D>("player/white/white-throwing");

            }
            if (MatchGlobals.playerKit == MatchGlobals.YELLOW)
            {
                MatchGlobals.playerFrames[0].m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-standing");
                MatchGlobals.playerFrames[1].m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-running-1");
                MatchGlobals.playerFrames[2].m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-running-2");
                MatchGlobals.playerFrames[3].m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-running-3");
                MatchGlobals.playerFrames[4].m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-running-4");
                MatchGlobals.playerFrames[5].m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-running-5");
                MatchGlobals.playerFrames[6].m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-running-6");
                MatchGlobals.playerFrames[7].m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-sliding");
                MatchGlobals.playerFrames[8].m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-fallen");
                MatchGlobals.playerThrowIn.m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-throwing");
            }
            if (MatchGlobals.playerKit == MatchGlobals.ORANGE)
            {
                MatchGlobals.playerFrames[0].m_pTexture = Content.Load<Texture2D>("player/orange/orange-standing");
                MatchGlobals.playerFrames[1].m_pTexture = Content.Load<Texture2D>("player/orange/orange-running-1");
                MatchGlobals.playerFrames[2].m_pTexture = Content.Load<Texture2D>("player/orange/orange-running-2");
                MatchGlobals.playerFrames[3].m_pTexture = Content.Load<Texture2D>("player/orange/orange-running-3");
                MatchGlobals.playerFrames[4].m_pTexture = Content.Load<Texture2D>("player/orange/orange-running-4");
                MatchGlobals.playerFrames[5].m_pTexture = Content.Load<Texture2D>("player/orange/orange-running-5");
                MatchGlobals.playerFrames[6].m_pTexture = Content.Load<Texture2D>("player/orange/orange-running-6");
                MatchGlobals.playerFrames[7].m_pTexture = Content.Load<Texture2D>("player/orange/orange-sliding");
                MatchGlobals.playerFrames[8].m_pTexture = Content.Load<Texture2D>("player/orange/orange-fallen");	
                MatchGlobals.playerThrowIn.m_pTexture = Content.Load<Texture2D>("player/orange/orange-throwing");


            }
            if (MatchGlobals.playerKit == MatchGlobals.PURPLE)
            {
                MatchGlobals.playerFrames[0].m_pTexture = Content.Load<Texture2D>("player/purple/purple-standing");
                MatchGlobals.playerFrames[1].m_pTexture = Content.Load<Texture2D>("player/purple/purple-running-1");
                MatchGlobals.playerFrames[2].m_pTexture = Content.Load<Texture2D>("player/purple/purple-running-2");
                MatchGlobals.playerFrames[3].m_pTexture = Content.Load<Texture2D>("player/purple/purple-running-3");
                MatchGlobals.playerFrames[4].m_pTexture = Content.Load<Texture2D>("player/purple/purple-running-4");
                MatchGlobals.playerFrames[5].m_pTexture = Content.Load<Texture2D>("player/purple/purple-running-5");
                MatchGlobals.playerFrames[6].m_pTexture = Content.Load<Texture2D>("player/purple/purple-running-6");
                MatchGlobals.playerFrames[7].m_pTexture = Content.Load<Texture2D>("player/purple/purple-sliding");
                MatchGlobals.playerFrames[8].m_pTexture = Content.Load<Texture2D>("player/purple/purple-fallen");
                MatchGlobals.playerThrowIn.m_pTexture = Content.Load<Texture2D>("player/purple/purple-throwing");

            }
            if (MatchGlobals.playerKit == MatchGlobals.GREEN)
            {
                MatchGlobals.playerFrames[0].m_pTexture = Content.Load<Texture2D>("player/green/green-standing");
                MatchGlobals.playerFrames[1].m_pTexture = Content.Load<Texture2D>("player/green/green-running-1");
                MatchGlobals.playerFrames[2].m_pTexture = Content.Load<Texture2D>("player/green/green-running-2");
                MatchGlobals.playerFrames[3].m_pTexture = Content.Load<Texture2D>("player/green/green-running-3");
                MatchGlobals.playerFrames[4].m_pTexture = Content.Load<Texture2D>("player/green/green-running-4");
                MatchGlobals.playerFrames[5].m_pTexture = Content.Load<Texture2D>("player/green/green-running-5");
                MatchGlobals.playerFrames[6].m_pTexture = Content.Load<Texture2D>("player/green/green-running-6");
                MatchGlobals.playerFrames[7].m_pTexture = Content.Load<Texture2D>("player/green/green-sliding");
                MatchGlobals.playerFrames[8].m_pTexture = Content.Load<Texture2D>("player/green/green-fallen");
                MatchGlobals.playerThrowIn.m_pTexture = Content.Load<Texture2D>("player/green/green-throwing");

            }
            if (MatchGlobals.playerKit == MatchGlobals.BLACK)
            {
                MatchGlobals.playerFrames[0].m_pTexture = Content.Load<Texture2D>("player/black/black-standing");
                MatchGlobals.playerFrames[1].m_pTexture = Content.Load<Texture2D>("player/black/black-running-1");
                MatchGlobals.playerFrames[2].m_pTexture = Content.Load<Texture2D>("player/black/black-running-2");
                MatchGlobals.playerFrames[3].m_pTexture = Content.Load<Texture2D>("player/black/black-running-3");
                MatchGlobals.playerFrames[4].m_pTexture = Content.Load<Texture2D>("player/black/black-running-4");
                MatchGlobals.playerFrames[5].m_pTexture = Content.Load<Texture2D>("player/black/black-running-5");
                MatchGlobals.playerFrames[6].m_pTexture = Content.Load<Texture2D>("player/black/black-running-6");
                MatchGlobals.playerFrames[7].m_pTexture = Content.Load<Texture2D>("player/black/black-sliding");
                MatchGlobals.playerFrames[8].m_pTexture = Content.Load<Texture2D>("player/black/black-fallen");
                MatchGlobals.playerThrowIn.m_pTexture = Content.Load<Texture2D>("player/black/black-throwing");
            }
            // The away side's textures are chosen the same way from enemyKit.
            if (MatchGlobals.enemyKit == MatchGlobals.SKYBLUE)
            {
                MatchGlobals.enemyFrames[0].m_pTexture = Content.Load<Texture2D>("player/skyblue/skyblue-standing");
                MatchGlobals.enemyFrames[1].m_pTexture = Content.Load<Texture2D>("player/skyblue/skyblue-running-1");
                MatchGlobals.enemyFrames[2].m_pTexture = Content.Load<Texture2D>("player/skyblue/skyblue-running-2");
                MatchGlobals.enemyFrames[3].m_pTexture = Content.Load<Texture2D>("player/skyblue/skyblue-running-3");
                MatchGlobals.enemyFrames[4].m_pTexture = Content.Load<Texture2D>("player/skyblue/skyblue-running-4");
                MatchGlobals.enemyFrames[5].m_pTexture = Content.Load<Texture2D>("player/skyblue/skyblue-running-5");
                MatchGlobals.enemyFrames[6].m_pTexture = Content.Load<Texture2D>("player/skyblue/skyblue-running-6");
                MatchGlobals.enemyFrames[7].m_pTexture = Content.Load<Texture2D>("player/skyblue/skyblue-sliding");
                MatchGlobals.enemyFrames[8].m_pTexture = Content.Load<Texture2D>("player/skyblue/skyblue-fallen");
                MatchGlobals.enemyThrowIn.m_pTexture = Content.Load<Texture2D>("player/skyblue/skyblue-throwing");
            }
            if (MatchGlobals.enemyKit == MatchGlobals.RED)
            {
                MatchGlobals.enemyFrames[0].m_pTexture = Content.Load<Texture2D>("player/red/red-standing");
                MatchGlobals.enemyFrames[1].m_pTexture = Content.Load<Texture2D>("player/red/red-running-1");
                MatchGlobals.enemyFrames[2].m_pTexture = Content.Load<Texture2D>("player/red/red-running-2");
                MatchGlobals.enemyFrames[3].m_pTexture = Content.Load<Texture2D>("player/red/red-running-3");
                MatchGlobals.enemyFrames[4].m_pTexture = Content.Load<Texture2D>("player/red/red-running-4");
                MatchGlobals.enemyFrames[5].m_pTexture = Content.Load<Texture2D>("player/red/red-running-5");
                MatchGlobals.enemyFrames[6].m_pTexture = Content.Load<Texture2D>("player/red/red-running-6");
                MatchGlobals.enemyFrames[7].m_pTexture = Content.Load<Texture2D>("player/red/red-sliding");
                MatchGlobals.enemyFrames[8].m_pTexture = Content.Load<Texture2D>("player/red/red-fallen");
                MatchGlobals.enemyThrowIn.m_pTexture = Content.Load<Texture2D>("player/red/red-throwing");
            }
            if (MatchGlobals.enemyKit == MatchGlobals.BLUE)
            {
                MatchGlobals.enemyFrames[0].m_pTexture = Content.Load<Texture2D>("player/blue/blue-standing");
                MatchGlobals.enemyFrames[1].m_pTexture = Content.Load<Texture2D>("player/blue/blue-running-1");
                MatchGlobals.enemyFrames[2].m_pTexture = Content.Load<Texture2D>("player/blue/blue-running-2");
                MatchGlobals.enemyFrames[3].m_pTexture = Content.Load<Texture2D>("player/blue/blue-running-3");
                MatchGlobals.enemyFrames[4].m_pTexture = Content.Load<Texture2D>("player/blue/blue-running-4");
                MatchGlobals.enemyFrames[5].m_pTexture = Content.Load<Texture2D>("player/blue/blue-running-5");
                MatchGlobals.enemyFrames[6].m_pTexture = Content.Load<Texture2D>("player/blue/blue-running-6");
                MatchGlobals.enemyFrames[7].m_pTexture = Content.Load<Texture2D>("player/blue/blue-sliding");
                MatchGlobals.enemyFrames[8].m_pTexture = Content.Load<Texture2D>("player/blue/blue-fallen");
                MatchGlobals.enemyThrowIn.m_pTexture = Content.Load<Texture2D>("player/blue/blue-throwing");
            }
            if (MatchGlobals.enemyKit == MatchGlobals.WHITE)
            {
                MatchGlobals.enemyFrames[0].m_pTexture = Content.Load<Texture2D>("player/white/white-standing");
                MatchGlobals.enemyFrames[1].m_pTexture = Content.Load<Texture2D>("player/white/white-running-1");
                MatchGlobals.enemyFrames[2].m_pTexture = Content.Load<Texture2D>("player/white/white-running-2");
                MatchGlobals.enemyFrames[3].m_pTexture = Content.Load<Texture2D>("player/white/white-running-3");
                MatchGlobals.enemyFrames[4].m_pTexture = Content.Load<Texture2D>("player/white/white-running-4");
                MatchGlobals.enemyFrames[5].m_pTexture = Content.Load<Texture2D>("player/white/white-running-5");
                MatchGlobals.enemyFrames[6].m_pTexture = Content.Load<Texture2D>("player/white/white-running-6");
                MatchGlobals.enemyFrames[7].m_pTexture = Content.Load<Texture2D>("player/white/white-sliding");
                MatchGlobals.enemyFrames[8].m_pTexture = Content.Load<Texture2D>("player/white/white-fallen");
                MatchGlobals.enemyThrowIn.m_pTexture = Content.Load<Texture2D>("player/white/white-throwing");
            }
            if (MatchGlobals.enemyKit == MatchGlobals.YELLOW)
            {
                MatchGlobals.enemyFrames[0].m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-standing");
                MatchGlobals.enemyFrames[1].m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-running-1");
                MatchGlobals.enemyFrames[2].m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-running-2");
                MatchGlobals.enemyFrames[3].m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-running-3");
                MatchGlobals.enemyFrames[4].m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-running-4");
                MatchGlobals.enemyFrames[5].m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-running-5");
                MatchGlobals.enemyFrames[6].m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-running-6");
                MatchGlobals.enemyFrames[7].m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-sliding");
                MatchGlobals.enemyFrames[8].m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-fallen");
                MatchGlobals.enemyThrowIn.m_pTexture = Content.Load<Texture2D>("player/yellow/yellow-throwing");
            }
            if (MatchGlobals.enemyKit == MatchGlobals.ORANGE)
            {
                MatchGlobals.enemyFrames[0].m_pTexture = Content.Load<Texture2D>("player/orange/orange-standing");
                MatchGlobals.enemyFrames[1].m_pTexture = Content.Load<Texture2D>("player/orange/orange-running-1");
                MatchGlobals.enemyFrames[2].m_pTexture = Content.Load<Texture2D>("player/orange/orange-running-2");
                MatchGlobals.enemyFrames[3].m_pTexture = Content.Load<Texture2D>("player/orange/orange-running-3");
                MatchGlobals.enemyFrames[4].m_pTexture = Content.Load<Texture2D>("player/orange/orange-running-4");
                MatchGlobals.enemyFrames[5].m_pTexture = Content.Load<Texture2D>("player/orange/orange-running-5");
                MatchGlobals.enemyFrames[6].m_pTexture = Content.Load<Texture2D>("player/orange/orange-running-6");
                MatchGlobals.enemyFrames[7].m_pTexture = Content.Load<Texture2D>("player/orange/orange-sliding");
                MatchGlobals.enemyFrames[8].m_pTexture = Content.Load<Texture2D>("player/orange/orange-fallen");
                MatchGlobals.enemyThrowIn.m_pTexture = Content.Load<Texture2D>("player/orange/orange-throwing");


            }
            if (MatchGlobals.enemyKit == MatchGlobals.PURPLE)
            {
                MatchGlobals.enemyFrames[0].m_pTexture = Content.Load<Texture2D>("player/purple/purple-standing");
                MatchGlobals.enemyFrames[1].m_pTexture = Content.Load<Texture2D>("player/purple/purple-running-1");
                MatchGlobals.enemyFrames[2].m_pTexture = Content.Load<Texture2D>("player/purple/purple-running-2");
                MatchGlobals.enemyFrames[3].m_pTexture = Content.Load<Texture2D>("player/purple/purple-running-3");
                MatchGlobals.enemyFrames[4].m_pTexture = Content.Load<Texture2D>("player/purple/purple-running-4");
                MatchGlobals.enemyFrames[5].m_pTexture = Content.Load<Texture2D>("player/purple/purple-running-5");
                MatchGlobals.enemyFrames[6].m_pTexture = Content.Load<Texture2D>("player/purple/purple-running-6");
                MatchGlobals.enemyFrames[7].m_pTexture = Content.Load<Texture2D>("player/purple/purple-sliding");
                MatchGlobals.enemyFrames[8].m_pTexture = Content.Load<Texture2D>("player/purple/purple-fallen");
                MatchGlobals.enemyThrowIn.m_pTexture = Content.Load<Texture2D>("player/purple/purple-throwing");
            }
            if (MatchGlobals.enemyKit == MatchGlobals.GREEN)
            {
                MatchGlobals.enemyFrames[0].m_pTexture = Content.Load<Texture2D>("player/green/green-standing");
                MatchGlobals.enemyFrames[1].m_pTexture = Content.Load<Texture2D>("player/green/green-running-1");
                MatchGlobals.enemyFrames[2].m_pTexture = Content.Load<Texture2D>("player/green/green-running-2");
                MatchGlobals.enemyFrames[3].m_pTexture = Content.Load<Texture2D>("player/green/green-running-3");
                MatchGlobals.enemyFrames[4].m_pTexture = Content.Load<Texture2D>("player/green/green-running-4");
                MatchGlobals.enemyFrames[5].m_pTexture = Content.Load<Texture2D>("player/green/green-running-5");
                MatchGlobals.enemyFrames[6].m_pTexture = Content.Load<Texture2D>("player/green/green-running-6");
                MatchGlobals.enemyFrames[7].m_pTexture = Content.Load<Texture2D>("player/green/green-sliding");
                MatchGlobals.enemyFrames[8].m_pTexture = Content.Load<Texture2D>("player/green/green-fallen");
                MatchGlobals.enemyThrowIn.m_pTexture = Content.Load<Texture2D>("player/green/green-throwing");
            }
            if (MatchGlobals.enemyKit == MatchGlobals.BLACK)
            {
                MatchGlobals.enemyFrames[0].m_pTexture = Content.Load<Texture2D>("player/black/black-standing");
                MatchGlobals.enemyFrames[1].m_pTexture = Content.Load<Texture2D>("player/black/black-running-1");
                MatchGlobals.enemyFrames[2].m_pTexture = Content.Load<Texture2D>("player/black/black-running-2");
                MatchGlobals.enemyFrames[3].m_pTexture = Content.Load<Texture2D>("player/black/black-running-3");
                MatchGlobals.enemyFrames[4].m_pTexture = Content.Load<Texture2D>("player/black/black-running-4");
                MatchGlobals.enemyFrames[5].m_pTexture = Content.Load<Texture2D>("player/black/black-running-5");
                MatchGlobals.enemyFrames[6].m_pTexture = Content.Load<Texture2D>("player/black/black-running-6");
                MatchGlobals.enemyFrames[7].m_pTexture = Content.Load<Texture2D>("player/black/black-sliding");
                MatchGlobals.enemyFrames[8].m_pTexture = Content.Load<Texture2D>("player/black/black-fallen");
                MatchGlobals.enemyThrowIn.m_pTexture = Content.Load<Texture2D>("player/black/black-throwing");
            }
            // Every outfield player is shown standing in the new kit until the animation code
            // picks another frame.
            for (int c = 0; c < 10; c++)
            {
                MatchGlobals.playerTeam[c].sprite.m_pTexture = MatchGlobals.playerFrames[0].m_pTexture;
                MatchGlobals.enemyTeam[c].sprite.m_pTexture = MatchGlobals.enemyFrames[0].m_pTexture;
            }
            // The RGB values, 0 to 255, of each kit colour, for example SKYBLUE 108, 184, 238; the
            // same table serves both sides.
            switch (MatchGlobals.enemyKit)
            {
                case MatchGlobals.SKYBLUE:
                    MatchGlobals.enemyRed = 108;
                    MatchGlobals.enemyGreen = 184;
                    MatchGlobals.enemyBlue = 238;
                    break;
                case MatchGlobals.RED:
                    MatchGlobals.enemyRed = 232;
                    MatchGlobals.enemyGreen = 0;
                    MatchGlobals.enemyBlue = 25;
                    break;
                case MatchGlobals.BLUE:
                    MatchGlobals.enemyRed = 45;
                    MatchGlobals.enemyGreen = 0;
                    MatchGlobals.enemyBlue = 238;
                    break;
                case MatchGlobals.WHITE:
                    MatchGlobals.enemyRed = 255;
                    MatchGlobals.enemyGreen = 255;
                    MatchGlobals.enemyBlue = 255;
                    break;
                case MatchGlobals.YELLOW:
                    MatchGlobals.enemyRed = 249;
                    MatchGlobals.enemyGreen = 255;
                    MatchGlobals.enemyBlue = 53;
                    break;
                case MatchGlobals.ORANGE:
                    MatchGlobals.enemyRed = 247;
                    MatchGlobals.enemyGreen = 145;
                    MatchGlobals.enemyBlue = 36;
                    break;
                case MatchGlobals.PURPLE:
                    MatchGlobals.enemyRed = 186;
                    MatchGlobals.enemyGreen = 0;
                    MatchGlobals.enemyBlue = 207;
                    break;
                case MatchGlobals.GREEN:
                    MatchGlobals.enemyRed = 100;
                    MatchGlobals.enemyGreen = 255;
                    MatchGlobals.enemyBlue = 100;
                    break;
                case MatchGlobals.BLACK:
                    MatchGlobals.enemyRed = 0;
                    MatchGlobals.enemyGreen = 0;
                    MatchGlobals.enemyBlue = 0;
                    break;
            }
            switch (MatchGlobals.playerKit)
            {
                case MatchGlobals.SKYBLUE:
                    MatchGlobals.playerRed = 108;
                    MatchGlobals.playerGreen = 184;
                    MatchGlobals.playerBlue = 238;
                    break;
                case MatchGlobals.RED:
                    MatchGlobals.playerRed = 232;
                    MatchGlobals.playerGreen = 0;
                    MatchGlobals.playerBlue = 25;
                    break;
                case MatchGlobals.BLUE:
                    MatchGlobals.playerRed = 45;
                    MatchGlobals.playerGreen = 0;
                    MatchGlobals.playerBlue = 238;
                    break;
                case MatchGlobals.WHITE:
                    MatchGlobals.playerRed = 255;
                    MatchGlobals.playerGreen = 255;
                    MatchGlobals.playerBlue = 255;
                    break;
                case MatchGlobals.YELLOW:
                    MatchGlobals.playerRed = 249;
                    MatchGlobals.playerGreen = 255;
                    MatchGlobals.playerBlue = 53;
                    break;
                case MatchGlobals.ORANGE:
                    MatchGlobals.playerRed = 247;
                    MatchGlobals.playerGreen = 145;
                    MatchGlobals.playerBlue = 36;
                    break;
                case MatchGlobals.PURPLE:
                    MatchGlobals.playerRed = 186;
                    MatchGlobals.playerGreen = 0;
                    MatchGlobals.playerBlue = 207;
                    break;
                case MatchGlobals.GREEN:
                    MatchGlobals.playerRed = 100;
                    MatchGlobals.playerGreen = 255;
                    MatchGlobals.playerBlue = 100;
                    break;
                case MatchGlobals.BLACK:
                    MatchGlobals.playerRed = 0;
                    MatchGlobals.playerGreen = 0;
                    MatchGlobals.playerBlue = 0;
                    break;
            }
            // AttachImage runs again on each frame sprite after its texture has changed.
            for (int c = 0; c < 9; c++)
            {
                MatchGlobals.playerFrames[c].AttachImage();
                MatchGlobals.enemyFrames[c].AttachImage();
            }


        }

        /// <summary>
        /// One frame of the game, run from Draw between Begin and End: reads the pads, queues this
        /// frame's text for the menu loop (mainLoopMode 0) or the match (mainLoopMode 1), then
        /// draws it through textDraw, which also runs the splash, the title and doMenu.
        /// </summary>
        void mainLoop()
        {
            // Nothing keeps the last frame's picture: each frame starts from black.
            GraphicsDevice.Clear(Color.Black);
            // Input comes first, so the new A and B presses, menuHit and stick moves of this frame
            // are there for everything after it.
            updateInput();
            // The text queue is emptied each frame and refilled by the loops; the order of the
            // addText calls becomes the line index that doMenu's selectedMenu points at.
            clearText();
            // A counter of its own, run down to 0 here in either loop mode.
            MatchGlobals.sinceLastPadReset = countDown(MatchGlobals.sinceLastPadReset);
            // A match that ends this frame hands over to the menu loop in the same frame.
            if (MatchGlobals.mainLoopMode == 1)
            {
                matchLoop();
            }
            if (MatchGlobals.mainLoopMode == 0)
            {
                menuLoop();
            }
            textDraw();
        }

        /// <summary>
        /// Queues menu line i: lines are 34 units apart below the logo, centred.
        /// </summary>
        void menuLine(int i, float size, string s)
        {
            addText(-1f, 195 + i * 34, size, s);
        }

        /// <summary>
        /// The menu loop: menu music, loading and saving the settings, the logo, and the lines of
        /// the current menu at the indices that doMenu acts on. Sizes 0.1 are labels that the
        /// cursor skips; line 0 of a submenu is its title and must not be a label.
        /// </summary>
        void menuLoop()
        {
            // Music restarts whenever it is off: at start-up, and after each match, which stops
            // it.
            if (!MatchGlobals.musicPlaying)
            {
                // IsRepeating makes the song loop.
                MediaPlayer.IsRepeating = true;
                MediaPlayer.Play(MatchGlobals.music);
                MatchGlobals.musicPlaying = true;
            }
            // Menu 0 is passed through in one frame: coming back to the main menu from anywhere,
            // it sets up the load and moves on to 50.
            if (MatchGlobals.menuMode == 0)
            {
                // The menu pad is known once the title has been left: load what was saved.
                if (MatchGlobals.storage == null && !MatchGlobals.showStorageAfterDelay)
                {
                    // The selector opens 60 frames later, counted only while the Guide is hidden;
                    // once a device is kept in storage this is not asked again.
                    MatchGlobals.showStorageAfterDelay = true;
                    MatchGlobals.storageWaitDelay = 60;
                }
                // 50 draws the main menu; mainMenuInput moves it on to 51 on the next frame's
                // input, and 51 is where doMenu resets the cup and where a waiting save is
                // written.
                MatchGlobals.menuMode = 50;
            }
            if (MatchGlobals.showStorageAfterDelay && !Guide.IsVisible)
            {
                // Frames spent with the Guide open do not count towards the delay.
                MatchGlobals.storageWaitDelay--;
                if (MatchGlobals.storageWaitDelay <= 0)
                {
                    MatchGlobals.showStorageAfterDelay = false;
                    // The selector is asynchronous; getStorageLoad receives the chosen device and
                    // calls loadData.
                    StorageDevice.BeginShowSelector(MatchGlobals.controlPadPlayerIndex, new AsyncCallback(this.getStorageLoad), null);
                }
            }
            else if (MatchGlobals.saveGame && !Guide.IsVisible)
            {
                // saveData needs a device: without one the selector is shown and saves from its
                // callback.
                if (MatchGlobals.storage == null || !MatchGlobals.storage.IsConnected)
                {
                    StorageDevice.BeginShowSelector(MatchGlobals.controlPadPlayerIndex, new AsyncCallback(this.getStorage), null);
                }
                else
                {
                    // saveData writes only on menu 51; from other menus it only raises
                    // isSavingCount, and doMenu writes when the main menu shows.
                    saveData();
                }
                // The request is dropped either way; the save itself is made now by saveData or
                // later by the getStorage callback.
                MatchGlobals.saveGame = false;
            }
            // The logo shows on every menu below 550, so not on the help pages, the splash or the
            // title.
            if (MatchGlobals.menuMode < 550)
            {
                MatchGlobals.logo.Draw();
            }
            // The team being edited, which is also the home team on the Friendly and Cup screens.
            int team = MatchGlobals.currentEditTeam;
            switch (MatchGlobals.menuMode)
            {
                case 50:
                case 51:
                    menuLine(0, 1f, "Friendly");
                    menuLine(1, 1f, "Cup");
                    menuLine(2, 1f, "Edit teams");
                    menuLine(3, 1f, "Settings");
                    menuLine(4, 1f, "Help");
                    if (Guide.IsTrialMode)
                    {
                        menuLine(5, 1f, "Buy the full game");
                        menuLine(6, 1f, "Exit");
                    }
                    else
                    {
                        menuLine(5, 1f, "Exit");
                    }
                    break;
                case 53:
                    menuLine(0, 1f, "Settings");
                    menuLine(1, 0.1f, "Difficulty");
                    menuLine(2, 1f, "Level " + MatchGlobals.difficultyStored);
                    menuLine(3, 0.1f, "Match length");
                    menuLine(4, 1f, MatchGlobals.gameLength + " minutes per half");
                    menuLine(5, 0.1f, "Cup rounds");
                    menuLine(6, 1f, MatchGlobals.cupRounds + " rounds");
                    menuLine(7, 0.1f, "Game speed");
                    // The label follows the stored speed; any value other than the slow and fast
                    // constants reads Normal.
                    if (MatchGlobals.gamePlayeSpeedMultiStored == MatchGlobals.SPEED_SLOW)
                    {
                        menuLine(8, 1f, "Slow");
                    }
                    else if (MatchGlobals.gamePlayeSpeedMultiStored == MatchGlobals.SPEED_FAST)
                    {
                        menuLine(8, 1f, "Fast");
                    }
                    else
                    {
                        menuLine(8, 1f, "Normal");
                    }
                    menuLine(9, 1f, "Back");
                    break;
                case 57:
                    menuLine(0, 1f, "Edit teams");
                    menuLine(1, 0.1f, "Left or right picks a team, A renames it");
                    menuLine(2, 1f, MatchGlobals.teamName[team]);
                    menuLine(3, 0.1f, "");
                    menuLine(4, 1f, "Player names");
                    menuLine(5, 1f, "Kits");
                    menuLine(6, 1f, "Back");
                    break;
                case 500:
                    menuLine(0, 1f, "Player names");
                    menuLine(1, 0.1f, MatchGlobals.teamName[team]);
                    menuLine(2, 1f, MatchGlobals.playerNames[team, MatchGlobals.currentEditPlayerName]);
                    // currentEditPlayerName runs 0 to 10; the label shows it plus one.
                    menuLine(3, 0.1f, "Player " + (MatchGlobals.currentEditPlayerName + 1) + " of 11: left or right picks, A renames");
                    menuLine(4, 1f, "Back");
                    menuLine(5, 1f, "Main menu");
                    break;
                case 501:
                    // The kit pictures are drawn at y 255 and 325, at the right of their lines.
                    menuLine(0, 1f, "Kits");
                    menuLine(1, 0.1f, MatchGlobals.teamName[team]);
                    addText(180, 235, 0.1f, "Home kit");
                    addText(180, 255, 1f, MatchGlobals.kitNames[MatchGlobals.homeKit[team]]);
                    addText(180, 305, 0.1f, "Away kit");
                    addText(180, 325, 1f, MatchGlobals.kitNames[MatchGlobals.awayKit[team]]);
                    menuLine(6, 1f, "Back");
                    menuLine(7, 1f, "Main menu");
                    break;
                case 63:
                    menuLine(0, 1f, "Friendly");
                    menuLine(1, 1f, MatchGlobals.teamName[team]);
                    menuLine(2, 0.1f, "V");
                    menuLine(3, 1f, MatchGlobals.teamName[MatchGlobals.currentEditTeam2]);
                    menuLine(4, 1f, "Play");
                    menuLine(5, 1f, "Back");
                    break;
                case 72:
                    menuLine(0, 1f, "Cup");
                    menuLine(1, 1f, MatchGlobals.teamName[team]);
                    menuLine(2, 1f, "Enter the cup");
                    menuLine(3, 1f, "Back");
                    break;
                case 73:
                case 74:
                    // 73 makes the draw and moves on to 74 at once, so a team is picked once per
                    // visit and the screen then stays on 74; Next round on 80 returns to 73 for
                    // the next draw.
                    if (MatchGlobals.menuMode == 73)
                    {
                        // The draw: an opponent not yet played in this cup, not the player's team.
                        int[] teams = new int[16];
                        int teamCount = 0;
                        // The candidates are every team but the player's own and those already
                        // beaten in this cup.
                        for (int t = 0; t < 16; t++)
                        {
                            if (t != MatchGlobals.playerTeamNumber && !MatchGlobals.playedInCup[t])
                            {
                                teams[teamCount] = t;
                                teamCount++;
                            }
                        }
                        MatchGlobals.enemyTeamNumber = teams[MatchGlobals.RND(0, teamCount)];
                        // Copied into currentEditTeam2 because side select starts the match with
                        // currentEditTeam2 as the opponent.
                        MatchGlobals.currentEditTeam2 = MatchGlobals.enemyTeamNumber;
                        // With 4 rounds, round 4 reads "Final" and round 2 "Round 2 of 4".
                        if (MatchGlobals.cupCurrentRound == MatchGlobals.cupRounds)
                        {
                            MatchGlobals.roundText = "Final";
                        }
                        else
                        {
                            MatchGlobals.roundText = "Round " + MatchGlobals.cupCurrentRound + " of " + MatchGlobals.cupRounds;
                        }
                        MatchGlobals.menuMode = 74;
                    }
                    menuLine(0, 1f, MatchGlobals.roundText);
                    // Size 0.2 lines are drawn large with a bar, but the cursor passes over them
                    // as it does labels.
                    menuLine(1, 0.2f, MatchGlobals.teamName[MatchGlobals.playerTeamNumber]);
                    menuLine(2, 0.1f, "V");
                    menuLine(3, 0.2f, MatchGlobals.teamName[MatchGlobals.enemyTeamNumber]);
                    menuLine(4, 1f, "Play");
                    menuLine(5, 1f, "Back");
                    break;
                case 80:
                case 81:
                case 90:
                    // The result of a cup round (80), of the cup (81) or of a friendly (90).
                    if (MatchGlobals.menuMode == 90)
                    {
                        menuLine(0, 1f, "Full time");
                    }
                    else if (MatchGlobals.menuMode == 80)
                    {
                        menuLine(0, 1f, MatchGlobals.roundText + " won");
                    }
                    else if (MatchGlobals.cupCurrentRound > MatchGlobals.cupRounds)
                    {
                        // 81 follows both a final won and a defeat; endCupMatch moves
                        // cupCurrentRound past cupRounds only by winning the last round, which
                        // tells the two apart.
                        menuLine(0, 1f, "Cup winners");
                    }
                    else
                    {
                        menuLine(0, 1f, "Knocked out");
                    }
                    menuLine(1, 0.2f, MatchGlobals.teamName[MatchGlobals.playerTeamNumber] + " " + MatchGlobals.playerScore);
                    menuLine(2, 0.2f, MatchGlobals.teamName[MatchGlobals.enemyTeamNumber] + " " + MatchGlobals.enemyScore);
                    menuLine(3, 0.1f, "");
                    if (MatchGlobals.menuMode == 80)
                    {
                        menuLine(4, 1f, "Next round");
                        menuLine(5, 1f, "Main menu");
                    }
                    else
                    {
                        menuLine(4, 1f, "Main menu");
                    }
                    break;
                case 502:
                    // Below the pad icons and the kits that doMenu and textDraw draw.
                    addText(-1f, 452, 1f, "Choose sides");
                    addText(-1f, 484, 0.1f, "Push left or right to join a side");
                    addText(-1f, 500, 1f, "Start the match");
                    break;
            }
        }

        /// <summary>
        /// The match loop. Start pauses and resumes. Unpaused, the state of play runs, the counters
        /// tick, and the players, keepers and ball move and are recorded for the replay. Then the
        /// pitch, the players and the ball are drawn, with the score and the time.
        /// </summary>
        void matchLoop()
        {
            // Start on any connected pad pauses; startDown is true if at least one pad holds it
            // this frame.
            bool startDown = false;
            for (int c = 0; c < 4; c++)
            {
                if (MatchGlobals.pads[c].isConnected && MatchGlobals.pads[c].Start_Down)
                {
                    startDown = true;
                }
            }
            // Only a new press toggles: oldStartDown keeps last frame's state, so holding Start
            // does not flip the pause every frame. The help pages, 550 and 551, ignore Start.
            if (startDown && !MatchGlobals.oldStartDown && MatchGlobals.menuMode != 550 && MatchGlobals.menuMode != 551)
            {
                MatchGlobals.gamePaused = !MatchGlobals.gamePaused;
                // A press of A left over from play must not choose a pause entry.
                MatchGlobals.menuHit = false;
                MatchGlobals.selectedMenu = 1;
            }
            // Kept for the next frame's edge test.
            MatchGlobals.oldStartDown = startDown;
            // While paused the buttons work the pause menu only, not the players (onTouch); the
            // stick still moves the cursor (onMove).
            MatchGlobals.noTapping = MatchGlobals.gamePaused;
            if (!MatchGlobals.gamePaused)
            {
                // matchState may end the match through leaveMatch, which sets mainLoopMode to 0;
                // the return below then skips the rest of the match frame.
                matchState();
                if (MatchGlobals.mainLoopMode != 1)
                {
                    return;
                }
                // The counters tick once per unpaused frame, after the state has read them.
                matchCounters();
                // While the goal's replay plays, it alone moves the players and the ball.
                if (MatchGlobals.gameMode != MatchGlobals.MODE_REPLAY || MatchGlobals.scoredDelay > 0)
                {
                    // The replay state with scoredDelay still above 0 is the goal celebration,
                    // during which play keeps updating; once scoredDelay runs out the replay takes
                    // over.
                    matchUpdate();
                }
                else if (MatchGlobals.penaltyShootOut)
                {
                    // In a shoot-out the replay state only ends the kick.
                    endOfShootOutKick();
                }
                else
                {
                    // One step of the replay; replayOn goes false when replayPlay has restored the
                    // live positions.
                    replayPlay();
                    if (!MatchGlobals.replayOn)
                    {
                        MatchGlobals.gameMode = MatchGlobals.MODE_KICK_OFF_POSITION;
                    }
                }
                // The warm-up crowd sings while the teams walk on, the match crowd after.
                if (MatchGlobals.gameMode == MatchGlobals.MODE_RUNNING_OUT_START || MatchGlobals.gameMode == MatchGlobals.MODE_RUNNING_OUT_POSITION)
                {
                    // Only one crowd is heard at a time; both instances keep looping underneath.
                    MatchGlobals.crowdInstance2.Volume = 1f;
                    MatchGlobals.crowdInstance.Volume = 0f;
                }
                else
                {
                    MatchGlobals.crowdInstance2.Volume = 0f;
                    MatchGlobals.crowdInstance.Volume = 1f;
                }
                // Other code raises playKickSound; the sound plays once and the flag is lowered.
                if (MatchGlobals.playKickSound)
                {
                    MatchGlobals.snapSound.Play();
                    MatchGlobals.playKickSound = false;
                }
            }
            // The match is drawn even while paused, with the pause lines over it.
            drawMatch();
            if (MatchGlobals.gamePaused && MatchGlobals.menuMode != 550 && MatchGlobals.menuMode != 551)
            {
                // Line 0 is a title, 1 to 3 the entries that doMenu acts on.
                menuLine(0, 1f, "Paused");
                menuLine(1, 1f, "Resume");
                menuLine(2, 1f, "Help");
                menuLine(3, 1f, "Quit");
            }
            // The clock shows game minutes with 45 added in the second half, so timePassed 30
            // reads 75.
            int minutes = MatchGlobals.timePassed;
            if (!MatchGlobals.isFirstHalf)
            {
                minutes += 45;
            }
            MatchGlobals.scoreText = MatchGlobals.teamName[MatchGlobals.playerTeamNumber] + " " + MatchGlobals.playerScore + " - " + MatchGlobals.enemyScore + " " + MatchGlobals.teamName[MatchGlobals.enemyTeamNumber];
            MatchGlobals.timeText = minutes + " min";
            // The score and the clock on the black box at the top right (x -2 centres a line on
            // it).
            MatchGlobals.blackBox.Draw();
            // x -2 centres the line on the black box; y 22 and 36 are before scaling.
            addText(-2f, 22, 0.1f, MatchGlobals.scoreText);
            addText(-2f, 36, 0.1f, MatchGlobals.timeText);
            // The last kicker's name shows under the goal text during the celebration.
            if (MatchGlobals.gameMode == MatchGlobals.MODE_REPLAY && MatchGlobals.scoredDelay > 0)
            {
                addText(-1f, 400, 0.1f, MatchGlobals.lastPersonToKick);
            }
        }

        /// <summary>
        /// The flow of a match, by gameMode: walk-on (0, 1), kick-off (3, 4), play (5) with the
        /// clock, goal and replay (12), half time (13), full time (14) and quitting (25).
        /// </summary>
        void matchState()
        {
            // modeDelay counts frames in the current state: it is 0 on the frame the state is
            // entered and grows by 1 on each later frame, so a state entered this frame reads 1 on
            // the next.
            if (!enterMatchState())
            {
                MatchGlobals.modeDelay++;
            }
            switch (MatchGlobals.gameMode)
            {
                case MatchGlobals.MODE_RUNNING_OUT_POSITION:
                    // A press of A from the attacking side during the walk-on skips it: everyone
                    // jumps to his target.
                    if (MatchGlobals.skipComingOut)
                    {
                        placePlayersOnTargets();
                    }
                    // The walk-on ends once everyone is still after the state's first 30 frames,
                    // or after 900 frames in any case.
                    if (MatchGlobals.skipComingOut || (MatchGlobals.everyOneIsStill && MatchGlobals.modeDelay > 30) || MatchGlobals.modeDelay > 900)
                    {
                        MatchGlobals.gameMode = MatchGlobals.MODE_KICK_OFF_POSITION;
                    }
                    break;
                case MatchGlobals.MODE_KICK_OFF_POSITION:
                    // resetAllPlayersCount above 0 means players are still going to their places;
                    // a skip puts them there and ends the wait.
                    if (MatchGlobals.skipComingOut && MatchGlobals.resetAllPlayersCount > 0)
                    {
                        placePlayersOnTargets();
                        MatchGlobals.resetAllPlayersCount = 0;
                    }
                    MatchGlobals.skipComingOut = false;
                    // The kicking side's pad takes the kick-off with A or B (onTouch); the
                    // computer takes it after a delay.
                    if (MatchGlobals.modeDelay > MatchGlobals.ai_kick_off_delay)
                    {
                        if (MatchGlobals.playerIsAttacking && MatchGlobals.isPlayerAI)
                        {
                            MatchGlobals.takeKickOff = true;
                        }
                        else if (!MatchGlobals.playerIsAttacking && MatchGlobals.isEnemyAI)
                        {
                            MatchGlobals.takeKickOffEnemy = true;
                        }
                    }
                    // A kick-off request counts only from the attacking side, and both requests
                    // are cleared every frame, so a press made while players still move is lost
                    // and must be made again.
                    cSprite kicker = null;
                    if (MatchGlobals.playerIsAttacking && MatchGlobals.takeKickOff)
                    {
                        kicker = MatchGlobals.currentPlayer;
                    }
                    else if (!MatchGlobals.playerIsAttacking && MatchGlobals.takeKickOffEnemy)
                    {
                        kicker = MatchGlobals.currentEnemyPlayer;
                    }
                    MatchGlobals.takeKickOff = false;
                    MatchGlobals.takeKickOffEnemy = false;
                    // The kick needs everyone still and the reset count at 0.
                    if (kicker != null && MatchGlobals.everyOneIsStill && MatchGlobals.resetAllPlayersCount <= 0)
                    {
                        MatchGlobals.ballAttachedTo = kicker;
                        // ballStuff.kickBall kicks from the sprite in ballAttachedTo, set just
                        // above.
                        ballStuff.kickBall();
                        // The goal that led here has been restarted from: goals count again.
                        MatchGlobals.forcePlayerKickOff = false;
                        MatchGlobals.forceEnemyKickOff = false;
                        MatchGlobals.gameMode = MatchGlobals.MODE_KICK_OFF;
                    }
                    break;
                case MatchGlobals.MODE_KICK_OFF:
                    // kickOffDelayMoving is set elsewhere and counted down by matchCounters; play
                    // starts when it reaches 0.
                    if (MatchGlobals.kickOffDelayMoving <= 0)
                    {
                        MatchGlobals.gameMode = MatchGlobals.MODE_GAMEPLAY;
                    }
                    break;
                case MatchGlobals.MODE_GAMEPLAY:
                    // During a shoot-out the clock does not run and the ball leaving the pitch is
                    // not judged here.
                    if (MatchGlobals.penaltyShootOut)
                    {
                        break;
                    }
                    // timeTick gains timeMulti per frame, which makes a half last gameLength real
                    // minutes at 60 frames a second: with gameLength 2, timeMulti is 45 / 7200,
                    // 0.00625, and 45 is reached after 7200 frames.
                    MatchGlobals.timeTick += MatchGlobals.timeMulti;
                    MatchGlobals.timePassed = (int)MatchGlobals.timeTick;
                    // The clock stops at 45 and the half-time or full-time state follows.
                    if (MatchGlobals.timeTick >= 45)
                    {
                        MatchGlobals.timePassed = 45;
                        if (MatchGlobals.isFirstHalf)
                        {
                            MatchGlobals.gameMode = MatchGlobals.MODE_END_OF_FIRST_HALF;
                        }
                        else
                        {
                            MatchGlobals.gameMode = MatchGlobals.MODE_END_OF_SECOND_HALF;
                        }
                        break;
                    }
                    // The computer's players go in for a tackle on a pad's player with the ball.
                    if (MatchGlobals.isEnemyAI && MatchGlobals.ballAttachedTo != null && MatchGlobals.ballAttachedTo == MatchGlobals.currentPlayer && MatchGlobals.currentEnemyPlayer != null)
                    {
                        ballStuff.checkEnemyHack();
                    }
                    if (MatchGlobals.isPlayerAI && MatchGlobals.ballAttachedTo != null && MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer && MatchGlobals.currentPlayer != null)
                    {
                        ballStuff.checkPlayerHack();
                    }
                    // May change gameMode; the new state's set-up runs at the end of this method,
                    // in the same frame.
                    ballOutOfPlay();
                    break;
                case MatchGlobals.MODE_THROW_IN_POSITION:
                case MatchGlobals.MODE_CORNER_POSITION:
                    // The teams take their places for a throw-in or a corner.
                    if (MatchGlobals.modeDelay > 60)
                    {
                        // Each taking state is the next mode number after its position state,
                        // throw-in 6 to 7 and corner 10 to 11 as the summaries below give them; 60
                        // frames are allowed to line up.
                        MatchGlobals.gameMode++;
                    }
                    break;
                case MatchGlobals.MODE_THROW_IN:
                case MatchGlobals.MODE_CORNER:
                case MatchGlobals.MODE_FREEKICK:
                    takeSetPiece();
                    break;
                case MatchGlobals.MODE_FREEKICK_WAIT:
                    // The whistle has gone and the fouled player is down.
                    if (MatchGlobals.modeDelay > 60)
                    {
                        MatchGlobals.gameMode = MatchGlobals.MODE_FREEKICK_POSITION;
                    }
                    break;
                case MatchGlobals.MODE_FREEKICK_POSITION:
                    // Each frame the free-kick wall is checked and the taker kept on the ball.
                    ballStuff.wallCheckForceDirection();
                    holdTaker();
                    if (MatchGlobals.modeDelay > 90)
                    {
                        MatchGlobals.gameMode = MatchGlobals.MODE_FREEKICK;
                    }
                    break;
                case MatchGlobals.MODE_GOALKICK_NORTH:
                case MatchGlobals.MODE_GOALKICK_SOUTH:
                    // The keeper holds the ball until his own code throws it (count 60).
                    if (MatchGlobals.modeDelay > 1 && MatchGlobals.enemyKeeperGotCount <= 0 && MatchGlobals.playerKeeperGotCount <= 0)
                    {
                        // That end's keeper count is set to 120 on entry; play resumes once both
                        // keepers' counts are 0, after at least two frames.
                        backToPlay();
                    }
                    break;
                case MatchGlobals.MODE_PENALTY_POSITION:
                    // The taker is held on the spot through all three penalty states.
                    holdTaker();
                    if (MatchGlobals.modeDelay > 90)
                    {
                        MatchGlobals.gameMode = MatchGlobals.MODE_PENALTY_WAIT;
                    }
                    break;
                case MatchGlobals.MODE_PENALTY_WAIT:
                    holdTaker();
                    // A pad takes it with A or B (onTouch sets takePenalty); the computer after a
                    // wait.
                    if (MatchGlobals.takePenalty || (computerTakes() && MatchGlobals.modeDelay > 90))
                    {
                        // takePenalty is lowered before the kick so a press does not carry over to
                        // the next penalty.
                        MatchGlobals.takePenalty = false;
                        MatchGlobals.gameMode = MatchGlobals.MODE_PENALTY;
                    }
                    break;
                case MatchGlobals.MODE_PENALTY:
                    takePenalty();
                    break;
                case MatchGlobals.MODE_END_OF_FIRST_HALF:
                    // After 240 frames, or a skip, the second half begins.
                    if (MatchGlobals.skipComingOut || MatchGlobals.modeDelay > 240)
                    {
                        // The second half: ends change and the other side kicks off.
                        MatchGlobals.isFirstHalf = false;
                        MatchGlobals.playingShootingNorth = !MatchGlobals.playingShootingNorth;
                        // The away side kicks off the second half; the walk-on set-up keeps the
                        // score because isFirstHalf is now false.
                        MatchGlobals.playerIsAttacking = false;
                        MatchGlobals.gameMode = MatchGlobals.MODE_RUNNING_OUT_START;
                    }
                    break;
                case MatchGlobals.MODE_END_OF_SECOND_HALF:
                    if (MatchGlobals.skipComingOut || MatchGlobals.modeDelay > 240)
                    {
                        // A friendly ends on the full-time screen, 90.
                        if (!MatchGlobals.cupModeOn)
                        {
                            leaveMatch(90);
                        }
                        else if (MatchGlobals.playerScore == MatchGlobals.enemyScore)
                        {
                            // A drawn cup match is decided by penalties.
                            MatchGlobals.penaltyShootOut = true;
                            // Kick counts start at 0; the PENALTY_SHOOT_OUT set-up uses them to
                            // pick the side for each kick.
                            MatchGlobals.playerPenaltiesTaken = 0;
                            MatchGlobals.enemyPenaltiesTaken = 0;
                            MatchGlobals.gameMode = MatchGlobals.MODE_PENALTY_SHOOT_OUT;
                        }
                        else
                        {
                            endCupMatch();
                        }
                    }
                    break;
                case MatchGlobals.MODE_PENALTY_SHOOT_OUT_PLAY:
                    // The kick plays out until the ball stops (or is held), a goal, or 4 s.
                    if (MatchGlobals.modeDelay > 30 && (MatchGlobals.ballKickPower <= 0 || MatchGlobals.modeDelay > 240))
                    {
                        endOfShootOutKick();
                    }
                    break;
                // Set by Quit on the pause menu; the match ends on menu 0, which leads back to the
                // main menu.
                case MatchGlobals.MODE_EXIT:
                    leaveMatch(0);
                    // Returns without the entry call below, since the match is over.
                    return;
            }
            // Starts a state set by this switch, by ballOutOfPlay or by takeSetPiece in this same
            // frame, so its set-up is done before anything moves.
            enterMatchState();
        }

        /// <summary>
        /// Starts the match state if gameMode has changed since it was last started, here or by
        /// the match code; says whether it did.
        /// </summary>
        bool enterMatchState()
        {
            // Same state as last time: nothing to start.
            if (MatchGlobals.gameMode == MatchGlobals.oldGameMode)
            {
                return false;
            }
            // Stored before the set-up so that a set-up which changes gameMode again can call this
            // method to start the next state, as the shoot-out set-up does; leaveMatch sets it to
            // -1 so the next match's first state always starts.
            MatchGlobals.oldGameMode = MatchGlobals.gameMode;
            // modeDelay starts at 0 in every new state.
            MatchGlobals.modeDelay = 0;
            startMatchState();
            return true;
        }

        /// <summary>
        /// The set-up of a match state on the frame it begins.
        /// </summary>
        void startMatchState()
        {
            // Only the states listed here have a set-up; any other state starts with just the
            // modeDelay reset.
            switch (MatchGlobals.gameMode)
            {
                case MatchGlobals.MODE_RUNNING_OUT_START:
                    // A new match, or the second half: what side select does not reset.
                    if (MatchGlobals.isFirstHalf)
                    {
                        // A new match only: scores to 0, the home side shoots north and kicks off.
                        MatchGlobals.playerScore = 0;
                        MatchGlobals.enemyScore = 0;
                        MatchGlobals.playingShootingNorth = true;
                        MatchGlobals.playerIsAttacking = true;
                    }
                    // Clock rate for 45 game minutes in gameLength real minutes: halves of 1.5
                    // minutes give 45 / 5400, about 0.00833 per frame.
                    MatchGlobals.timeMulti = (float)(45.0 / (3600.0 * MatchGlobals.gameLength));
                    // The stored speed setting is taken for this match.
                    MatchGlobals.gamePlayeSpeedMulti = MatchGlobals.gamePlayeSpeedMultiStored;
                    // A side is computer-played when no playing pad is on it.
                    checkForAIControl();
                    ballStuff.bigReset();
                    ballStuff.gameSetup();
                    // Teams placed off the edge of the pitch to walk on.
                    setComingOutPositions();
                    MatchGlobals.skipComingOut = false;
                    // Goes straight on to the walk-on and marks it as entered, so enterMatchState
                    // does not start it again and modeDelay keeps counting from 0.
                    MatchGlobals.gameMode = MatchGlobals.MODE_RUNNING_OUT_POSITION;
                    MatchGlobals.oldGameMode = MatchGlobals.MODE_RUNNING_OUT_POSITION;
                    break;
                case MatchGlobals.MODE_KICK_OFF_POSITION:
                    // Every kick-off, also straight from a goal's replay: the ball on the spot,
                    // the teams back in position and the goal re-armed.
                    ballStuff.gameSetup();
                    // The replay and goal flags are cleared here because onTouch can skip a goal's
                    // replay straight to this state.
                    MatchGlobals.playingReplay = false;
                    MatchGlobals.videoLinesOn = false;
                    MatchGlobals.goalTextOn = false;
                    MatchGlobals.goalScoredCountDown = 0;
                    MatchGlobals.scoredDelay = 0;
                    MatchGlobals.ballHeight = 0;
                    MatchGlobals.takeKickOff = false;
                    MatchGlobals.takeKickOffEnemy = false;
                    break;
                case MatchGlobals.MODE_THROW_IN_POSITION:
                case MatchGlobals.MODE_CORNER_POSITION:
                    startRestart();
                    break;
                case MatchGlobals.MODE_FREEKICK_POSITION:
                    // The ball on the spot of the foul, the taker at it.
                    stopBall(MatchGlobals.hackedX, MatchGlobals.hackedY);
                    // The taker is the taking side's player nearest the foul, moved onto the ball.
                    setTaker(MatchGlobals.hackedX, MatchGlobals.hackedY);
                    break;
                case MatchGlobals.MODE_PENALTY_SHOOT_OUT:
                    // Each shoot-out kick: the sides take turns, the home side at the north goal
                    // and the away side at the south one, everyone else at the halfway line.
                    MatchGlobals.playingShootingNorth = true;
                    // The home side kicks whenever it has taken no more kicks than the away side:
                    // 0 and 0 gives home, 1 and 0 away, 1 and 1 home.
                    MatchGlobals.playerTakesFreeKick = MatchGlobals.playerPenaltiesTaken <= MatchGlobals.enemyPenaltiesTaken;
                    // The home side shoots at the north goal and the away side at the south.
                    MatchGlobals.penaltyNorth = MatchGlobals.playerTakesFreeKick;
                    ballStuff.gameSetup();
                    MatchGlobals.resetAllPlayersCount = 0;
                    MatchGlobals.lockedAfterGoal = false;
                    MatchGlobals.goalTextOn = false;
                    MatchGlobals.delayAfterPenalty = 0;
                    // Home players stand at x 40 to 400 and away players at x 500 to 860, 40
                    // apart, all at y 570, with targets equal so they stay put.
                    for (int c = 0; c < 10; c++)
                    {
                        MatchGlobals.playerTeam[c].targetX = MatchGlobals.playerTeam[c].sprite.x = 40 + c * 40;
                        MatchGlobals.enemyTeam[c].targetX = MatchGlobals.enemyTeam[c].sprite.x = 500 + c * 40;
                        MatchGlobals.playerTeam[c].targetY = MatchGlobals.playerTeam[c].sprite.y = 570;
                        MatchGlobals.enemyTeam[c].targetY = MatchGlobals.enemyTeam[c].sprite.y = 570;
                    }
                    // Chains to the penalty position and starts it at once, so the ball and taker
                    // are placed in this frame.
                    MatchGlobals.gameMode = MatchGlobals.MODE_PENALTY_POSITION;
                    enterMatchState();
                    break;
                case MatchGlobals.MODE_GOALKICK_NORTH:
                case MatchGlobals.MODE_GOALKICK_SOUTH:
                    // Goal kick: the keeper of that end has the ball.
                    MatchGlobals.normalGoalKick = true;
                    // The ball goes to the goal line of that end, 474, 40 in the north or 474,
                    // 1090 in the south, and that end's keeper count is set to 120.
                    if (MatchGlobals.gameMode == MatchGlobals.MODE_GOALKICK_NORTH)
                    {
                        stopBall(474, 40);
                        MatchGlobals.enemyKeeperGotCount = 120;
                    }
                    else
                    {
                        stopBall(474, 1090);
                        MatchGlobals.playerKeeperGotCount = 120;
                    }
                    break;
                case MatchGlobals.MODE_PENALTY_POSITION:
                    // The ball on the penalty spot, the taker at it.
                    if (MatchGlobals.penaltyNorth)
                    {
                        // The penalty spot before the goal being attacked: y 148 north, y 1016
                        // south.
                        stopBall(469, 148);
                    }
                    else
                    {
                        stopBall(469, 1016);
                    }
                    // The taker stands at the ball, x 469 and the ball's y.
                    setTaker(469, MatchGlobals.ball.y);
                    break;
                case MatchGlobals.MODE_END_OF_FIRST_HALF:
                case MatchGlobals.MODE_END_OF_SECOND_HALF:
                    if (MatchGlobals.gameMode == MatchGlobals.MODE_END_OF_FIRST_HALF)
                    {
                        // The half-time or the full-time whistle.
                        MatchGlobals.sfx[MatchGlobals.SFX_HALF_TIME].Play();
                    }
                    else
                    {
                        MatchGlobals.sfx[MatchGlobals.SFX_FULL_TIME].Play();
                    }
                    MatchGlobals.skipComingOut = false;
                    // The ball leaves play and the teams walk off; the clock stays at 45.
                    ballStuff.bigReset();
                    // The clock is pinned at 45 for the break.
                    MatchGlobals.timePassed = 45;
                    for (int c = 0; c < 10; c++)
                    {
                        // Targets to the left of the pitch: the teams walk off.
                        MatchGlobals.playerTeam[c].targetX = -100;
                        MatchGlobals.enemyTeam[c].targetX = -100;
                    }
                    break;
            }
        }

        /// <summary>
        /// In play, a ball over a touchline gives the other side a throw-in (6); over a goal line,
        /// away from a goal, a corner (10) if the defending side touched it last, else a goal
        /// kick (18 north, 19 south). The lines are x 29 and 919, y 50 and 1126, at the ball's
        /// centre.
        /// </summary>
        void ballOutOfPlay()
        {
            // Tested at x + 5 and y + 5, the ball's centre.
            float x = MatchGlobals.ball.x + 5, y = MatchGlobals.ball.y + 5;
            // True when the home side touched the ball last, as set by other code.
            bool homeTouchedLast = MatchGlobals.hitPlayerTeamForThrowOrCorner;
            if (y < 50 || y > 1126)
            {
                // The home side attacks north while playingShootingNorth.
                bool homeAttacksThisEnd = (y < 50) == MatchGlobals.playingShootingNorth;
                // Example with home shooting north: the ball over the north line makes
                // homeAttacksThisEnd true; if the away side touched it last the two differ and the
                // home side gets a corner, else the away side gets a goal kick at the north end.
                if (homeTouchedLast != homeAttacksThisEnd)
                {
                    // The corner goes to the side attacking that end.
                    MatchGlobals.playerIsAttacking = homeAttacksThisEnd;
                    MatchGlobals.gameMode = MatchGlobals.MODE_CORNER_POSITION;
                }
                else
                {
                    // The goal kick goes to the defending side.
                    MatchGlobals.playerIsAttacking = !homeAttacksThisEnd;
                    if (y < 50)
                    {
                        MatchGlobals.gameMode = MatchGlobals.MODE_GOALKICK_NORTH;
                    }
                    else
                    {
                        MatchGlobals.gameMode = MatchGlobals.MODE_GOALKICK_SOUTH;
                    }
                }
            }
            else if (x < 29 || x > 919)
            {
                // The throw-in goes to the side that did not touch the ball last.
                MatchGlobals.playerIsAttacking = !homeTouchedLast;
                MatchGlobals.gameMode = MatchGlobals.MODE_THROW_IN_POSITION;
            }
            else
            {
                // Still in play: no whistle and no change of state.
                return;
            }
            // Stays raised until backToPlay lowers it when the restart is taken.
            MatchGlobals.ballOutOfPlay = true;
            MatchGlobals.sfx[MatchGlobals.SFX_WHISTLE].Play();
        }

        /// <summary>
        /// Places a throw-in (6) or a corner (10) where the ball went out, for the attacking side,
        /// with the formations drawn to that part of the pitch.
        /// </summary>
        void startRestart()
        {
            // The ball in the thrower's hands, or on the corner spot, inside the lines.
            float ballX;
            // The restart is on the left when the ball's centre is left of x 474, the middle of
            // the pitch.
            MatchGlobals.throwInLeft = MatchGlobals.ball.x + 5 < 474;
            if (MatchGlobals.throwInLeft)
            {
                // Left: thrower at x 29, formation grid column 1, a corner ball at x 40; on the
                // right the thrower is at 899, column 18, ball at 898.
                MatchGlobals.throwInX = 29;
                MatchGlobals.forcedGridX = 1;
                ballX = 40;
            }
            else
            {
                MatchGlobals.throwInX = 899;
                MatchGlobals.forcedGridX = 18;
                ballX = 898;
            }
            if (MatchGlobals.gameMode == MatchGlobals.MODE_THROW_IN_POSITION)
            {
                // The throw is level with where the ball went out, kept between y 60 and 1100; the
                // grid row is y over 48 rounded down, so y 500 gives row 10.
                MatchGlobals.throwInY = Math.Min(Math.Max(MatchGlobals.ball.y, 60), 1100);
                MatchGlobals.forcedGridY = (int)Math.Floor(MatchGlobals.throwInY / 48);
                // The ball sits 4 in from the thrower, at x 33 or 903.
                ballX = MatchGlobals.throwInX + 4;
            }
            else if (MatchGlobals.ball.y + 5 < 587)
            {
                // A corner is at the north end when the ball's centre was above y 587: y 56, grid
                // row 1; else the south end, y 1106, row 23.
                MatchGlobals.throwInY = 56;
                MatchGlobals.forcedGridY = 1;
            }
            else
            {
                MatchGlobals.throwInY = 1106;
                MatchGlobals.forcedGridY = 23;
            }
            stopBall(ballX, MatchGlobals.throwInY);
            // The side given the restart by ballOutOfPlay takes it, and setTaker picks from that
            // side.
            MatchGlobals.playerTakesFreeKick = MatchGlobals.playerIsAttacking;
            setTaker(MatchGlobals.throwInX, MatchGlobals.throwInY);
        }

        /// <summary>
        /// The ball, still, at a spot.
        /// </summary>
        void stopBall(float x, float y)
        {
            // No holder, no speed, no height: the ball lies still at x, y, and callers place the
            // taker after.
            MatchGlobals.ballAttachedTo = null;
            MatchGlobals.ballKickPower = 0;
            MatchGlobals.ballHeight = 0;
            MatchGlobals.ballHeightPower = 0;
            MatchGlobals.ball.x = x;
            MatchGlobals.ball.y = y;
        }

        /// <summary>
        /// The side that takes the set piece (playerTakesFreeKick).
        /// </summary>
        cFootyPlayer[] takingTeam()
        {
            // The home array while playerTakesFreeKick is true, else the away one.
            if (MatchGlobals.playerTakesFreeKick)
            {
                return MatchGlobals.playerTeam;
            }
            return MatchGlobals.enemyTeam;
        }

        /// <summary>
        /// The player who takes the set piece: chosenOneForFreeKickEtc of the taking side.
        /// </summary>
        cSprite taker()
        {
            // The index is the one setTaker chose, into the taking side's array.
            return takingTeam()[MatchGlobals.chosenOneForFreeKickEtc].sprite;
        }

        /// <summary>
        /// Whether the computer plays the side that takes the set piece.
        /// </summary>
        bool computerTakes()
        {
            // Reads the side flags that checkForAIControl set when the match started.
            if (MatchGlobals.playerTakesFreeKick)
            {
                return MatchGlobals.isPlayerAI;
            }
            return MatchGlobals.isEnemyAI;
        }

        /// <summary>
        /// The taker of a set piece: the taking side's player nearest the spot becomes its current
        /// player, and its first pad's, and stands at the spot.
        /// </summary>
        void setTaker(float x, float y)
        {
            cFootyPlayer[] team = takingTeam();
            // Starts with player 0 and keeps any later player strictly nearer the spot, so a tie
            // goes to the lower index.
            MatchGlobals.chosenOneForFreeKickEtc = 0;
            for (int c = 1; c < 10; c++)
            {
                // Only the order of the getDistance2 values matters here.
                if (MatchGlobals.getDistance2(team[c].sprite.x, team[c].sprite.y, x, y) < MatchGlobals.getDistance2(team[MatchGlobals.chosenOneForFreeKickEtc].sprite.x, team[MatchGlobals.chosenOneForFreeKickEtc].sprite.y, x, y))
                {
                    MatchGlobals.chosenOneForFreeKickEtc = c;
                }
            }
            // The chosen taker is moved onto the ball at once.
            holdTaker();
        }

        /// <summary>
        /// Keeps the taker on the ball, as his side's current player and its first pad's: beside
        /// it, or holding it for a throw-in, a corner or a free kick.
        /// </summary>
        void holdTaker()
        {
            cFootyPlayer f = takingTeam()[MatchGlobals.chosenOneForFreeKickEtc];
            // The taker becomes his side's current player every frame, so the normal player pick
            // cannot take him off the ball.
            if (MatchGlobals.playerTakesFreeKick)
            {
                MatchGlobals.currentPlayer = f.sprite;
                // Only the first pad listed for the side steers the taker; other pads on that side
                // keep their own players.
                if (MatchGlobals.playerTeamPadListCount > 0)
                {
                    MatchGlobals.pads[MatchGlobals.playerTeamPadList[0]].currentPlayer = f.sprite;
                }
            }
            else
            {
                MatchGlobals.currentEnemyPlayer = f.sprite;
                if (MatchGlobals.enemyTeamPadListCount > 0)
                {
                    MatchGlobals.pads[MatchGlobals.enemyTeamPadList[0]].currentPlayer = f.sprite;
                }
            }
            // Placed at the ball's x minus 4 and y minus 5 every frame, with his target the same,
            // so he cannot drift while the kick waits.
            f.sprite.x = MatchGlobals.ball.x - 4;
            f.sprite.y = MatchGlobals.ball.y - 5;
            f.targetX = f.sprite.x;
            f.targetY = f.sprite.y;
            // The ball is held only in the taking states; during the position states it lies
            // loose.
            if (MatchGlobals.gameMode == MatchGlobals.MODE_THROW_IN || MatchGlobals.gameMode == MatchGlobals.MODE_CORNER || MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK)
            {
                MatchGlobals.ballAttachedTo = f.sprite;
            }
        }

        /// <summary>
        /// A throw-in (7), corner (11) or free kick (17) is taken: a pad's player with A (or B
        /// to shoot a free kick), read by onTouch; the computer's after a wait, to the nearest
        /// team-mate, or at goal from a free kick near it. Play goes on once the ball is away.
        /// </summary>
        void takeSetPiece()
        {
            bool home = MatchGlobals.playerTakesFreeKick;
            // The wall is checked on every frame of a free kick.
            if (MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK)
            {
                ballStuff.wallCheckForceDirection();
            }
            // No holder and some power means the ball has been kicked: play resumes.
            if (MatchGlobals.ballAttachedTo == null && MatchGlobals.ballKickPower > 0)
            {
                backToPlay();
                return;
            }
            // Until the kick, the taker stays on the ball.
            holdTaker();
            // A pad's side takes the kick through onTouch, so the code here only waits; the
            // computer's side kicks after 90 frames in the state.
            if (!computerTakes() || MatchGlobals.modeDelay < 90)
            {
                return;
            }
            // The goal that the taker's side attacks, and the box in front of it.
            float goalY = 1117, boxY = 1026;
            // The taker's side attacks north when it is the home side shooting north, or the away
            // side while home shoots south.
            if (home == MatchGlobals.playingShootingNorth)
            {
                goalY = 59;
                boxY = 150;
            }
            // The computer's taker is given the ball before the kick.
            MatchGlobals.ballAttachedTo = taker();
            // A computer free kick within 300 of the goal line is a shot: from y 300 with goalY 59
            // the gap is 241, so it shoots.
            if (MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK && Math.Abs(MatchGlobals.ball.y - goalY) < 300)
            {
                if (home)
                {
                    ballStuff.playerShoot();
                }
                else
                {
                    ballStuff.enemyShoot();
                }
            }
            else
            {
                if (MatchGlobals.gameMode == MatchGlobals.MODE_CORNER)
                {
                    // A corner goes into the box.
                    MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, 474, boxY);
                }
                else if (!home && MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK)
                {
                    // The away side's free-kick pass is aimed by ballStuff; a home free kick falls
                    // through to the throw-in search below.
                    ballStuff.findCurrentEnemyToFreeKickTo();
                }
                else
                {
                    // The throw-in search aims from the throw-in spot.
                    MatchGlobals.throwInX = MatchGlobals.ball.x;
                    MatchGlobals.throwInY = MatchGlobals.ball.y;
                    if (home)
                    {
                        ballStuff.findCurrentPlayerToThrowTo();
                    }
                    else
                    {
                        ballStuff.findCurrentEnemyToThrowTo();
                    }
                }
                // The direction set above is used as it is, with power 8.
                MatchGlobals.forceBallKickDirection = true;
                MatchGlobals.ballKickPower = 8;
                ballStuff.kickBall();
            }
        }

        /// <summary>
        /// The penalty kick (22): a pad aims with the stick across the goal; the computer picks a
        /// side. The keepers know it was a penalty (justTakenPenalty).
        /// </summary>
        void takePenalty()
        {
            // The computer's aim across the goal; a pad steering the taker replaces it below.
            float aim = MatchGlobals.RND(-50, 50);
            for (int c = 0; c < 4; c++)
            {
                if (MatchGlobals.pads[c].isPlaying && MatchGlobals.pads[c].currentPlayer == taker())
                {
                    // destX runs 0 to 128 across the stick, so full left aims 50 left of centre,
                    // centre straight, full right 50 right; the D-pad's -64 aims 100 left. If
                    // several pads steer the taker, the last one wins.
                    aim = (MatchGlobals.pads[c].destX - 64) / 64 * 50;
                }
            }
            // The target on the goal line: x 469 plus the aim, y 50 at the north goal or 1126 at
            // the south.
            MatchGlobals.penaltyBallX = 469 + aim;
            if (MatchGlobals.penaltyNorth)
            {
                MatchGlobals.penaltyBallY = 50;
            }
            else
            {
                MatchGlobals.penaltyBallY = 1126;
            }
            MatchGlobals.ballAttachedTo = taker();
            // Direction from the ball's centre to the target's centre, both offset by 5.
            MatchGlobals.ballKickDirection = MatchGlobals.faceAngle(MatchGlobals.ball.x + 5, MatchGlobals.ball.y + 5, MatchGlobals.penaltyBallX + 5, MatchGlobals.penaltyBallY + 5);
            MatchGlobals.forceBallKickDirection = true;
            MatchGlobals.ballKickPower = 8;
            ballStuff.kickBall();
            // Raised after the kick so the keepers' code knows it was a penalty.
            MatchGlobals.justTakenPenalty = true;
            // The kick ends the penalty state; in a shoot-out the state then becomes the kick's
            // play-out, which endOfShootOutKick closes.
            backToPlay();
            if (MatchGlobals.penaltyShootOut)
            {
                MatchGlobals.gameMode = MatchGlobals.MODE_PENALTY_SHOOT_OUT_PLAY;
            }
        }

        /// <summary>
        /// Play goes on after a restart.
        /// </summary>
        void backToPlay()
        {
            MatchGlobals.ballOutOfPlay = false;
            // -1 clears the forced formation grid and the ball's grid column set for the restart.
            MatchGlobals.forcedGridX = -1;
            MatchGlobals.forcedGridY = -1;
            MatchGlobals.ballGridX = -1;
            MatchGlobals.gameMode = MatchGlobals.MODE_GAMEPLAY;
        }

        /// <summary>
        /// A shoot-out kick is over: it is counted, and the shoot-out ends once one side has
        /// scored more than the other can still reach with the kicks it has left, five each and
        /// then one each in turn, so that from five kicks each on a lead after an equal number of
        /// kicks wins; else the next kick.
        /// </summary>
        void endOfShootOutKick()
        {
            // The kick is counted for the side that took it.
            if (MatchGlobals.playerTakesFreeKick)
            {
                MatchGlobals.playerPenaltiesTaken++;
            }
            else
            {
                MatchGlobals.enemyPenaltiesTaken++;
            }
            // Past five each, the side that kicked second in a round still has its kick to answer.
            int kicks = Math.Max(5, Math.Max(MatchGlobals.playerPenaltiesTaken, MatchGlobals.enemyPenaltiesTaken));
            // kicks is how many each side may take so far: 5, or the higher count once past 5.
            // Example: 3 kicks each and a 3 to 0 score: away has 2 left and cannot reach 3, so
            // home wins. In sudden death with home on six kicks and away on five, kicks is 6 and
            // away has 1 left.
            int homeLeft = kicks - MatchGlobals.playerPenaltiesTaken;
            int awayLeft = kicks - MatchGlobals.enemyPenaltiesTaken;
            if (MatchGlobals.playerScore > MatchGlobals.enemyScore + awayLeft || MatchGlobals.enemyScore > MatchGlobals.playerScore + homeLeft)
            {
                // Cleared before endCupMatch, which then ends the match on the score.
                MatchGlobals.penaltyShootOut = false;
                endCupMatch();
            }
            else
            {
                // Back to the shoot-out set-up, which picks the next side and places the ball.
                MatchGlobals.gameMode = MatchGlobals.MODE_PENALTY_SHOOT_OUT;
            }
        }

        /// <summary>
        /// The end of a cup match: a win marks the opponent played and moves on a round, to the
        /// round result (80) or, after the last round, the cup-won screen (81); a defeat ends the
        /// cup on 81.
        /// </summary>
        void endCupMatch()
        {
            if (MatchGlobals.playerScore > MatchGlobals.enemyScore)
            {
                // The beaten team is marked so the next draw skips it.
                MatchGlobals.playedInCup[MatchGlobals.enemyTeamNumber] = true;
                MatchGlobals.cupCurrentRound++;
                // With 3 rounds, winning round 3 makes the round 4, past the last, and the cup-won
                // screen follows.
                if (MatchGlobals.cupCurrentRound <= MatchGlobals.cupRounds)
                {
                    leaveMatch(80);
                }
                else
                {
                    leaveMatch(81);
                }
            }
            else
            {
                leaveMatch(81);
            }
        }

        /// <summary>
        /// Ends the match: back to the menu loop on the given menu.
        /// </summary>
        void leaveMatch(int menu)
        {
            MatchGlobals.gamePaused = false;
            // The next match then starts as a first half and resets the score.
            MatchGlobals.isFirstHalf = true;
            // -1 matches no state, so the next match's first state is always started.
            MatchGlobals.oldGameMode = -1;
            // The menu loop runs from the next frame, on the given menu.
            MatchGlobals.mainLoopMode = 0;
            MatchGlobals.menuMode = menu;
        }

        /// <summary>
        /// Skipping the walk: everyone stands on his target at once.
        /// </summary>
        void placePlayersOnTargets()
        {
            // Each outfield player of both sides is set on his target in one step.
            for (int c = 0; c < 10; c++)
            {
                MatchGlobals.playerTeam[c].sprite.x = MatchGlobals.playerTeam[c].targetX;
                MatchGlobals.playerTeam[c].sprite.y = MatchGlobals.playerTeam[c].targetY;
                MatchGlobals.enemyTeam[c].sprite.x = MatchGlobals.enemyTeam[c].targetX;
                MatchGlobals.enemyTeam[c].sprite.y = MatchGlobals.enemyTeam[c].targetY;
            }
        }

        /// <summary>
        /// The counters that the match code sets and leaves to the loop to count down.
        /// </summary>
        void matchCounters()
        {
            // Each counter drops by one per unpaused frame and stops at 0.
            MatchGlobals.resetAllPlayersCount = countDown(MatchGlobals.resetAllPlayersCount);
            MatchGlobals.kickOffDelayMoving = countDown(MatchGlobals.kickOffDelayMoving);
            MatchGlobals.goalScoredCountDown = countDown(MatchGlobals.goalScoredCountDown);
            MatchGlobals.scoredDelay = countDown(MatchGlobals.scoredDelay);
            MatchGlobals.tacklingImmune = countDown(MatchGlobals.tacklingImmune);
            MatchGlobals.findPlayersCountDown = countDown(MatchGlobals.findPlayersCountDown);
            MatchGlobals.findEnemysCountDown = countDown(MatchGlobals.findEnemysCountDown);
        }

        /// <summary>
        /// Counts a frame counter towards 0: 3 gives 2, 0 stays 0, and a negative count is returned
        /// unchanged.
        /// </summary>
        static int countDown(int count)
        {
            if (count > 0)
            {
                return count - 1;
            }
            return count;
        }

        /// <summary>
        /// One step of play: each side's players are picked (each playing pad keeps its own), the
        /// 20 players walk, the controlled players, the ball and the keepers move, the frame is
        /// recorded for the replay and the camera follows the ball.
        /// </summary>
        void matchUpdate()
        {
            // A side is picked its players when it has none, as after gameSetup (flagFind*) or
            // a reset; after that the match code picks again itself, after kicks and on B.
            bool setPiece = MatchGlobals.gameMode >= MatchGlobals.MODE_FREEKICK_WAIT && MatchGlobals.gameMode <= MatchGlobals.MODE_PENALTY;
            // The range test relies on the numeric order of the mode constants from
            // MODE_FREEKICK_WAIT to MODE_PENALTY; in those states holdTaker chooses the current
            // players instead.
            if (!setPiece && (MatchGlobals.flagFindPlayer || MatchGlobals.currentPlayer == null || MatchGlobals.currentPlayer == MatchGlobals.farAwayDummySprite))
            {
                ballStuff.findCurrentPlayerALL();
                // The flag stays up while the pick found nobody, so the next step tries again.
                MatchGlobals.flagFindPlayer = MatchGlobals.currentPlayer == null || MatchGlobals.currentPlayer == MatchGlobals.farAwayDummySprite;
            }
            if (!setPiece && (MatchGlobals.flagFindEnemy || MatchGlobals.currentEnemyPlayer == null || MatchGlobals.currentEnemyPlayer == MatchGlobals.farAwayDummySprite2))
            {
                ballStuff.findCurrentEnemyPlayerALL();
                MatchGlobals.flagFindEnemy = MatchGlobals.currentEnemyPlayer == null || MatchGlobals.currentEnemyPlayer == MatchGlobals.farAwayDummySprite2;
            }
            // Set before the twenty updates; matchState reads it on the next frame to see whether
            // the teams have stopped.
            MatchGlobals.everyOneIsStill = true;
            for (int c = 0; c < 10; c++)
            {
                MatchGlobals.playerTeam[c].update();
                MatchGlobals.enemyTeam[c].update();
            }
            // Before a kick-off or a restart is taken nobody is steered off his spot.
            if (MatchGlobals.gameMode != MatchGlobals.MODE_KICK_OFF_POSITION && (MatchGlobals.gameMode < MatchGlobals.MODE_THROW_IN_POSITION || MatchGlobals.gameMode > MatchGlobals.MODE_CORNER) && (MatchGlobals.gameMode < MatchGlobals.MODE_PENALTY_POSITION || MatchGlobals.gameMode > MatchGlobals.MODE_PENALTY))
            {
                ballStuff.updatePlayer();
                ballStuff.updateEnemyPlayer();
            }
            // Ball, then keepers, then the replay frame, so the frame records this step's final
            // positions.
            ballStuff.updateBall();
            ballStuff.updatePlayerKeeper();
            ballStuff.updateEnemyKeeper();
            replayAddFrame();
            // The camera follows the ball after it has moved.
            ballStuff.camera();
        }

        /// <summary>
        /// Draws the match in layers: pitch and borders, goals, the ball's shadow, the pads'
        /// circles, the players, the keepers lifted by their jump, the ball at its height (not
        /// while a keeper holds it), then the goal text and the replay's lines.
        /// </summary>
        void drawMatch()
        {
            // Drawn first so everything else lies over the pitch; in the deferred batch the call
            // order is the layer order.
            MatchGlobals.pitch.Draw();
            MatchGlobals.pitch2.Draw();
            MatchGlobals.grassTop.Draw();
            MatchGlobals.grassBottom.Draw();
            MatchGlobals.northGoal.Draw();
            MatchGlobals.southGoal.Draw();
            // The shadow stays at the ball's ground position; the ball itself is drawn lifted by
            // its height further down.
            MatchGlobals.ballShad.x = MatchGlobals.ball.x;
            MatchGlobals.ballShad.y = MatchGlobals.ball.y;
            MatchGlobals.ballShad.Draw();
            for (int c = 0; c < 4; c++)
            {
                // Each connected, playing pad's player gets that pad's circle, centred on him: his
                // x plus half his w, less half the circle's w.
                cSprite steered = MatchGlobals.pads[c].currentPlayer;
                if (MatchGlobals.pads[c].isConnected && MatchGlobals.pads[c].isPlaying && steered != null)
                {
                    MatchGlobals.currentPlayerCircle[c].x = steered.x + steered.w / 2 - MatchGlobals.currentPlayerCircle[c].w / 2;
                    MatchGlobals.currentPlayerCircle[c].y = steered.y + steered.h / 2 - MatchGlobals.currentPlayerCircle[c].h / 2;
                    MatchGlobals.currentPlayerCircle[c].Draw();
                }
            }
            // During a throw-in the taker wears his side's throwing picture; it is set again each
            // frame because other code may change his texture.
            if (MatchGlobals.gameMode == MatchGlobals.MODE_THROW_IN)
            {
                if (MatchGlobals.playerTakesFreeKick)
                {
                    taker().m_pTexture = MatchGlobals.playerThrowIn.m_pTexture;
                }
                else
                {
                    taker().m_pTexture = MatchGlobals.enemyThrowIn.m_pTexture;
                }
            }
            // Each pair of home and away players is drawn in turn.
            for (int c = 0; c < 10; c++)
            {
                MatchGlobals.playerTeam[c].sprite.Draw();
                MatchGlobals.enemyTeam[c].sprite.Draw();
            }
            // Keepers are drawn lifted by their jump height, then put back.
            drawLifted(MatchGlobals.playerKeeper, MatchGlobals.playerKeeperJump);
            drawLifted(MatchGlobals.enemyKeeper, MatchGlobals.enemyKeeperJump);
            // Hidden while dontDrawBall is raised.
            if (!MatchGlobals.dontDrawBall)
            {
                drawLifted(MatchGlobals.ball, MatchGlobals.ballHeight);
            }
            if (MatchGlobals.gameMode == MatchGlobals.MODE_REPLAY && MatchGlobals.goalTextOn && MatchGlobals.scoredDelay > 0)
            {
                // Shown at full alpha during the celebration part of the replay state.
                MatchGlobals.goalText.alpha = 255f;
                MatchGlobals.goalText.Draw();
            }
            if (MatchGlobals.videoLinesOn)
            {
                // Lines roll down the screen while the replay rewinds.
                MatchGlobals.vidOffset = (MatchGlobals.vidOffset + 6) % 180;
                // vidOffset moves 6 per frame and wraps at 180, so the lines, 180 apart, sit at
                // four places on a 720-high screen and roll down.
                for (int y = (int)MatchGlobals.vidOffset; y < 720; y += 180)
                {
                    // The line's top left at (0, y) on the screen, whatever the camera's scroll.
                    MatchGlobals.white.x = MatchGlobals.scrollX;
                    // The white sprite is a pitch sprite: adding the scroll cancels DrawSprite's
                    // subtraction, and dividing by graphicScale cancels its scaling.
                    MatchGlobals.white.y = MatchGlobals.scrollY + y / MatchGlobals.graphicScale;
                    MatchGlobals.white.Draw();
                }
            }
        }

        /// <summary>
        /// Draws s higher by height without moving it for good: y 500 with height 12 is drawn at
        /// 488, then y is put back, so the game position stays on the ground.
        /// </summary>
        void drawLifted(cSprite s, float height)
        {
            float y = s.y;
            s.y -= height;
            s.Draw();
            s.y = y;
        }

        void mainLoopEND()
        {
        }

        /// <summary>
        /// Lines are not freed: the count is reset and the same line objects are reused.
        /// </summary>
        void clearText()
        {
            MatchGlobals.textCount = 0;
        }
        /// <summary>
        /// Queues one text line for textDraw, with x and y in screen units and size 0.1 for small
        /// labels. x -1 centres the line, x -2 centres it on the score box, and any x of 0 or more
        /// is scaled to pixels here.
        /// </summary>
        void addText(float x, float y, float size, string s)
        {
            // Lines past the fortieth of a frame are dropped without notice.
            if (MatchGlobals.textCount > 39)
            {
                return;
            }
            // A null string queues nothing, so later lines of that frame take lower indices than
            // their menuLine numbers.
            if (s == null)
                return;

            // All text is drawn in capitals.
            s = s.ToUpper();

            // Negative x values are position codes, not coordinates, and keep their value.
            if (x >= 0)
                x *= MatchGlobals.graphicScale;

            // y is scaled unless it is -1.
            if (y != -1)
                y *= MatchGlobals.graphicScale;
            MatchGlobals.textLines[MatchGlobals.textCount].x = x;
            MatchGlobals.textLines[MatchGlobals.textCount].y = y;
            MatchGlobals.textLines[MatchGlobals.textCount].size = size;
            MatchGlobals.textLines[MatchGlobals.textCount].text = s;
            // The next call fills the next line; this index is the line number doMenu's cursor
            // uses.
            MatchGlobals.textCount++;
        }
        /// <summary>
        /// Runs doMenu, the splash and the title, then draws each queued line with its menu bar,
        /// and the side-select kits. Each line's bar is drawn before its text, so the text lies
        /// over it.
        /// </summary>
        void textDraw()
        {
            // The menu logic runs after the loops have queued this frame's lines, so doMenu sees
            // the lines of the current menu.
            if (MatchGlobals.mainLoopMode == 0 || MatchGlobals.gamePaused == true)
                doMenu();
            Vector2 FontOrigin = new Vector2(0, 0);
            Vector2 FontPos = new Vector2(0, 0);

            // The splash, menuMode 600: fade in from black, hold, fade out, then the title screen
            // 601.
            if (MatchGlobals.menuMode == 600)
            {
                for (int a = 0; a < 4; a++)
                {
                    // A, Start or B on any pad skips to the end: black fully on and the fade-out
                    // state, which moves on to 601 in this same frame.
                    if (MatchGlobals.pads[a].A_Down || MatchGlobals.pads[a].Start_Down || MatchGlobals.pads[a].B_Down)
                    {
                        ballStuff.resetPads();
                        MatchGlobals.splashMode = 3;
                        MatchGlobals.black.alpha = 255f;
                    }
                }
                switch (MatchGlobals.splashMode)
                {
                    case 0:
                        MatchGlobals.black.alpha = 255f;
                        MatchGlobals.splashMode = 1;
                        break;
                    // Black fades 5 a frame, 51 frames from 255 to 0.
                    case 1:
                        if (MatchGlobals.black.alpha > 0f)
                        {
                            MatchGlobals.black.alpha -= 5f;
                        }
                        if (MatchGlobals.black.alpha <= 0f)
                        {
                            MatchGlobals.black.alpha = 0f;
                            MatchGlobals.splashMode = 2;
                            MatchGlobals.splashCount = 0;
                        }
                        break;
                    // The picture holds for 61 frames.
                    case 2:
                        MatchGlobals.splashCount++;
                        if (MatchGlobals.splashCount > 60)
                        {
                            MatchGlobals.splashMode = 3;
                        }
                        break;
                    // Then it fades back to black, and the title screen follows.
                    case 3:
                        if (MatchGlobals.black.alpha < 255f)
                        {
                            MatchGlobals.black.alpha += 5f;
                        }
                        if (MatchGlobals.black.alpha >= 255f)
                        {
                            MatchGlobals.black.alpha = 255f;
                            MatchGlobals.menuMode = 601;
                        }
                        break;
                }
                // The splash first, the black sprite over it.
                MatchGlobals.splashSprite.Draw();
                MatchGlobals.black.Draw();
            }
            if (MatchGlobals.menuMode == 601)
            {
                // splashCount cycles 0 to 120 on the title; the prompt shows while it is 90 or
                // below, so it blinks, on for 91 frames of 121.
                MatchGlobals.splashCount++;
                if (MatchGlobals.splashCount > 120)
                {
                    MatchGlobals.splashCount = 0;
                }
                MatchGlobals.logo.Draw();
                MatchGlobals.black.alpha = 100f;
                // telratecLogo sits at the middle of the screen, less 32, at y 450.
                MatchGlobals.telratecLogo.x = ((1280 / MatchGlobals.graphicScale) / 2) - 32;
                MatchGlobals.telratecLogo.y = 450;
                MatchGlobals.telratecLogo.Draw();
                addText(0, 0, 0.1f, "");
                if (MatchGlobals.splashCount <= 90)
                {
                    addText(-1f, 270, 1f, "Press the start button");
                }
                MatchGlobals.selectedMenu = 1;
                addText(-1f, 500, 0.1f, "©Copyright 2011 Bluefield Studios");
                addText(-1f, 512, 0.1f, "All Rights Reserved");
                // Start on any pad makes it the menu pad, with the matching PlayerIndex for the
                // Guide and storage calls, and opens the menus; if two pads press together, the
                // higher index wins.
                for (int a = 0; a < 4; a++)
                {
                    if (MatchGlobals.pads[a].Start_Down)
                    {
                        MatchGlobals.controlPad = a;
                        switch (a)
                        {
                            case 0:
                                MatchGlobals.controlPadPlayerIndex = PlayerIndex.One;
                                break;
                            case 1:
                                MatchGlobals.controlPadPlayerIndex = PlayerIndex.Two;
                                break;
                            case 2:
                                MatchGlobals.controlPadPlayerIndex = PlayerIndex.Three;
                                break;
                            case 3:
                                MatchGlobals.controlPadPlayerIndex = PlayerIndex.Four;
                                break;
                        }
                        MatchGlobals.menuMode = 0;
                    }
                }
            }
            // Bars are drawn only on the menus and the pause menu; text is drawn in every mode.
            for (int c = 0; c < MatchGlobals.textCount; c++)
            {
                if (MatchGlobals.mainLoopMode == 0 || (MatchGlobals.gamePaused == true && MatchGlobals.mainLoopMode == 1))
                {
                    // Labels at size 0.1 get no bar; other lines get the plain bar, the locked bar
                    // or, when selected, the highlight.
                    if (MatchGlobals.textLines[c].size != 0.1f)
                    {
                        if (c != MatchGlobals.selectedMenu)
                        {
                            if (Guide.IsTrialMode)
                            {
                                if (MatchGlobals.menuMode == 51)
                                {
                                    if (c > 0 && c < 4)
                                    {
                                        MatchGlobals.colorBar3.x = 160;
                                        // Line y was scaled by addText and DrawSprite scales
                                        // again, so it is divided back to screen units first.
                                        MatchGlobals.colorBar3.y = MatchGlobals.textLines[c].y / MatchGlobals.graphicScale;                                    
                                        MatchGlobals.colorBar3.Draw();
                                    }
                                    else
                                    {
                                        MatchGlobals.colorBar.x = 160;
                                        MatchGlobals.colorBar.y = MatchGlobals.textLines[c].y / MatchGlobals.graphicScale;                                    
                                        MatchGlobals.colorBar.Draw();
                                    }
                                }
                                else
                                {
                                    MatchGlobals.colorBar.x = 160;
                                    MatchGlobals.colorBar.y = MatchGlobals.textLines[c].y / MatchGlobals.graphicScale;                                    
                                    MatchGlobals.colorBar.Draw();
                                }                                
                            }
                            else
                            {
                                MatchGlobals.colorBar.x = 160;
                                MatchGlobals.colorBar.y = MatchGlobals.textLines[c].y / MatchGlobals.graphicScale;                                
                                MatchGlobals.colorBar.Draw();
                            }
                        }
                        else
                        {
                            // The highlight bar sits behind the line the cursor is on.
                            MatchGlobals.colorBar2.x = 160;
                            MatchGlobals.colorBar2.y = MatchGlobals.textLines[c].y / MatchGlobals.graphicScale;                            
                            MatchGlobals.selectedBarWobble += 10;
                            // Wobbles the highlight width: 1.1 + 0.3 * cos(t) ranges 0.8 to 1.4,
                            // times 0.8 gives 0.64 to 1.12. selectedBarWobble moves 10 degrees a frame,
                            // a full cycle every 36 frames.
                            MatchGlobals.colorBar2.scaleX = 1.1f + (float)(Math.Cos(MatchGlobals.selectedBarWobble * DEG) * 0.3f);
                            MatchGlobals.colorBar2.scaleX *= 0.8f;
                            MatchGlobals.colorBar2.Draw();
                        }
                    }
                    if (MatchGlobals.menuMode == 501)
                    {
                        MatchGlobals.kitSprites[MatchGlobals.homeKit[MatchGlobals.currentEditTeam]].x = 471f;
                        MatchGlobals.kitSprites[MatchGlobals.homeKit[MatchGlobals.currentEditTeam]].y = 255f;
                        MatchGlobals.kitSprites[MatchGlobals.homeKit[MatchGlobals.currentEditTeam]].Draw();
                        MatchGlobals.kitSprites[MatchGlobals.awayKit[MatchGlobals.currentEditTeam]].x = 471f;
                        MatchGlobals.kitSprites[MatchGlobals.awayKit[MatchGlobals.currentEditTeam]].y = 325f;
                        MatchGlobals.kitSprites[MatchGlobals.awayKit[MatchGlobals.currentEditTeam]].Draw();
                    }
                }
                Vector2 textSize;

                // Exactly 0.1 selects the small font; 0.2 lines and all others use the large one.
                if (MatchGlobals.textLines[c].size == 0.1f)
                {                    
                    textSize = MatchGlobals.Font2.MeasureString(MatchGlobals.textLines[c].text);                    
                }
                else
                {
                    textSize = MatchGlobals.Font1.MeasureString(MatchGlobals.textLines[c].text);                    
                }
                // -1 centres on the viewport width: a 200-pixel line on a 1280 width starts at
                // 540.
                if (MatchGlobals.textLines[c].x == -1)
                {
                    FontPos.X = graphics.GraphicsDevice.Viewport.Width / 2 - textSize.X / 2;
                }
                else
                {
                    if (MatchGlobals.textLines[c].x == -2)
                    {
                        // -2 centres on x 1132: a 200-pixel line starts at 1032.
                        FontPos.X = 1132 - textSize.X / 2;
                    }
                    else
                    {
                        FontPos.X = MatchGlobals.textLines[c].x;
                    }
                }
                // y was already scaled by addText.
                FontPos.Y = MatchGlobals.textLines[c].y;
                if (MatchGlobals.textLines[c].size == 0.1f)
                {
                    spriteBatch.DrawString(MatchGlobals.Font2, MatchGlobals.textLines[c].text, FontPos, Color.White, 0f /* no rotation */, FontOrigin, 1f/* no scale */, SpriteEffects.None, 0f /* no layer depth */);
                }
                else
                {
                    spriteBatch.DrawString(MatchGlobals.Font1, MatchGlobals.textLines[c].text, FontPos, Color.White, 0f /* no rotation */, FontOrigin, 1f/* no scale */, SpriteEffects.None, 0f /* no layer depth */);
                }
            }
            // Side select: each team's home kit picture twice at y 202, the home team at x 353 and
            // 255 and the away team at 590 and 690, the sprite being moved between its two draws.
            // These are home kits whatever loadPlayerKits later chooses.
            if (MatchGlobals.menuMode == 502)
            {
                MatchGlobals.kitSprites[MatchGlobals.homeKit[MatchGlobals.playerTeamNumber]].x = 353f;
                MatchGlobals.kitSprites[MatchGlobals.homeKit[MatchGlobals.playerTeamNumber]].y = 202f;
                MatchGlobals.kitSprites[MatchGlobals.homeKit[MatchGlobals.playerTeamNumber]].Draw();
                MatchGlobals.kitSprites[MatchGlobals.homeKit[MatchGlobals.playerTeamNumber]].x = 255f;
                MatchGlobals.kitSprites[MatchGlobals.homeKit[MatchGlobals.playerTeamNumber]].Draw();

                MatchGlobals.kitSprites[MatchGlobals.homeKit[MatchGlobals.enemyTeamNumber]].x = 590f;
                MatchGlobals.kitSprites[MatchGlobals.homeKit[MatchGlobals.enemyTeamNumber]].y = 202f;
                MatchGlobals.kitSprites[MatchGlobals.homeKit[MatchGlobals.enemyTeamNumber]].Draw();
                MatchGlobals.kitSprites[MatchGlobals.homeKit[MatchGlobals.enemyTeamNumber]].x = 690f;
                MatchGlobals.kitSprites[MatchGlobals.homeKit[MatchGlobals.enemyTeamNumber]].Draw();

            }
        }

        /// <summary>
        /// Every index counts as unlocked.
        /// </summary>
        bool isUnlocked(int a)
        {
            return true;
        }
        /// <summary>
        /// Recording starts again at the start of the ring and the length from 0, so the next
        /// replay covers only the steps after this reset; replayOn false tells matchLoop the replay
        /// is over.
        /// </summary>
        void replayReset()
        {
            MatchGlobals.replayCurrentFrame = 0;
            MatchGlobals.replayLength = 0;
            MatchGlobals.replaySpeed = 0;
            MatchGlobals.replayDirection = 0;
            MatchGlobals.replayMode = 0;
            MatchGlobals.replayOn = false;
        }

        /// <summary>
        /// Plays a goal's replay in steps through replayMode: 0 keeps a snapshot of the live
        /// positions and starts at the write position, 1 rewinds with the video lines, 2 starts
        /// forward play from where the rewind stopped, 3 plays forward with a slow part, and 10
        /// puts the snapshot back and resets. Each step writes the recorded frame straight into the
        /// live sprites.
        /// </summary>
        void replayPlay()
        {

            // "REPLAY" blinks: shown while the counter is under 60, hidden until past 120, then
            // the count starts again.
            MatchGlobals.replayTextFade++;
            if (MatchGlobals.replayTextFade < 60)
            {
                addText(24, 16, 1f, "REPLAY");
            }
            if (MatchGlobals.replayTextFade > 120)
            {
                MatchGlobals.replayTextFade = 0;
            }
            switch (MatchGlobals.replayMode)
            {
                 case 0:
                    MatchGlobals.playingReplay = true;
                    MatchGlobals.videoLinesOn = true;
                    // The write position is one past the newest recorded step.
                    MatchGlobals.startFrame = MatchGlobals.replayCurrentFrame;
                    if (MatchGlobals.startFrame >= MatchGlobals.MAX_REPLAY)
                    {
                        MatchGlobals.startFrame = 0;
                    }
                    MatchGlobals.replayOn = true;
                    MatchGlobals.replayCurrentFrame = MatchGlobals.startFrame;
                    MatchGlobals.replayMode = 1;
                    MatchGlobals.framesPlayed = 0;
                    // Live positions, angles and textures go into the sprites' old fields for mode
                    // 10 to put back; the ball's oldAngle holds its height.
                    for (int c = 0; c < 10; c++)
                    {
                        MatchGlobals.playerTeam[c].sprite.oldX = MatchGlobals.playerTeam[c].sprite.x;
                        MatchGlobals.playerTeam[c].sprite.oldY = MatchGlobals.playerTeam[c].sprite.y;
                        MatchGlobals.playerTeam[c].sprite.oldAngle = MatchGlobals.playerTeam[c].sprite.angle;
                        MatchGlobals.playerTeam[c].sprite.oldTex = MatchGlobals.playerTeam[c].sprite.m_pTexture;

                        MatchGlobals.enemyTeam[c].sprite.oldX = MatchGlobals.enemyTeam[c].sprite.x;
                        MatchGlobals.enemyTeam[c].sprite.oldY = MatchGlobals.enemyTeam[c].sprite.y;
                        MatchGlobals.enemyTeam[c].sprite.oldAngle = MatchGlobals.enemyTeam[c].sprite.angle;
                        MatchGlobals.enemyTeam[c].sprite.oldTex = MatchGlobals.enemyTeam[c].sprite.m_pTexture;
                    }
                    MatchGlobals.playerKeeper.oldX = MatchGlobals.playerKeeper.x;
                    MatchGlobals.playerKeeper.oldY = MatchGlobals.playerKeeper.y;
                    MatchGlobals.playerKeeper.oldAngle = MatchGlobals.playerKeeper.angle;
                    MatchGlobals.playerKeeper.oldTex = MatchGlobals.playerKeeper.m_pTexture;
                    MatchGlobals.enemyKeeper.oldX = MatchGlobals.enemyKeeper.x;
                    MatchGlobals.enemyKeeper.oldY = MatchGlobals.enemyKeeper.y;
                    MatchGlobals.enemyKeeper.oldAngle = MatchGlobals.enemyKeeper.angle;
                    MatchGlobals.enemyKeeper.oldTex = MatchGlobals.enemyKeeper.m_pTexture;
                    MatchGlobals.ball.oldX = MatchGlobals.ball.x;
                    MatchGlobals.ball.oldY = MatchGlobals.ball.y;
                    MatchGlobals.ball.oldAngle = MatchGlobals.ballHeight;
                    MatchGlobals.ball.oldTex = MatchGlobals.ball.m_pTexture;
                    break;
                    case 1:
                    // playingReplay goes false when a kick-off's set-up runs, and the replay then
                    // jumps to the restore step.
                    if (!MatchGlobals.playingReplay)
                    {
                        MatchGlobals.replayMode = 10;
                    }
                    for (int i = 0; i < 10; i++)
                    {
                        MatchGlobals.playerTeam[i].sprite.x = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerX[i];
                        MatchGlobals.playerTeam[i].sprite.y = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerY[i];
                        MatchGlobals.playerTeam[i].sprite.angle = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerAngle[i];
                        MatchGlobals.playerTeam[i].sprite.m_pTexture = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerTex[i];
                        MatchGlobals.enemyTeam[i].sprite.x = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyX[i];
                        MatchGlobals.enemyTeam[i].sprite.y = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyY[i];
                        MatchGlobals.enemyTeam[i].sprite.angle = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyAngle[i];
                        MatchGlobals.enemyTeam[i].sprite.m_pTexture = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyTex[i];
                    }
                    MatchGlobals.playerKeeper.x = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerX[10];
                    MatchGlobals.playerKeeper.y = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerY[10];
                    MatchGlobals.playerKeeper.angle = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerAngle[10];
                    MatchGlobals.playerKeeperJump = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerKeeperJump;
                    MatchGlobals.playerKeeper.m_pTexture = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerTex[10];
                    MatchGlobals.enemyKeeper.x = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyX[10];
                    MatchGlobals.enemyKeeper.y = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyY[10];
                    MatchGlobals.enemyKeeper.angle = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyAngle[10];
                    MatchGlobals.enemyKeeperJump = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyKeeperJump;
                    MatchGlobals.enemyKeeper.m_pTexture = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyTex[10];
                    MatchGlobals.ball.x = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].ballX;
                    MatchGlobals.ball.y = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].ballY;
                    MatchGlobals.ballHeight = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].ballHeight;
                    MatchGlobals.ball.m_pTexture = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].ballFrame;
                    MatchGlobals.ball.angle = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].ballAngle;
                    // replayDelay is above 0 on every pass here, so each frame goes back 4
                    // recorded steps: 299 steps rewind in 75 frames.
                    MatchGlobals.replayDelay++;
                    if (MatchGlobals.replayDelay > 0)
                    {

                        MatchGlobals.replayCurrentFrame -= 4;
                        MatchGlobals.framesPlayed += 4;
                        if (MatchGlobals.replayCurrentFrame <= 0)
                        {
                            // Going back past the start of the ring wraps to index 299, the most
                            // replayAddFrame lets replayLength reach.
                            MatchGlobals.replayCurrentFrame = 299;
                        }
                        MatchGlobals.replayDelay = 0;
                    }
                    // Rewinding stops once as many steps as were recorded have been passed.
                    if (MatchGlobals.framesPlayed < MatchGlobals.replayLength)
                    {
               

                        break;

                    }
                    else
                    {
                        MatchGlobals.replayMode = 2;
                    }
                    break;
                    case 2:
                    if (!MatchGlobals.playingReplay)
                    {
                        MatchGlobals.replayMode = 10;
                    }
                    // The lines stop, and forward play starts from the step where the rewind
                    // stopped, with a new snapshot taken as in mode 0.
                    MatchGlobals.videoLinesOn = false;
                    MatchGlobals.startFrame = MatchGlobals.replayCurrentFrame;
                    if (MatchGlobals.startFrame >= MatchGlobals.MAX_REPLAY)
                    {
                        MatchGlobals.startFrame = 0;
                    }
                    MatchGlobals.replayOn = true;
                    MatchGlobals.replayCurrentFrame = MatchGlobals.startFrame;
                    MatchGlobals.replayMode = 3;
                    MatchGlobals.framesPlayed = 0;
                    for (int c = 0; c < 10; c++)
                    {
                        MatchGlobals.playerTeam[c].sprite.oldX = MatchGlobals.playerTeam[c].sprite.x;
                        MatchGlobals.playerTeam[c].sprite.oldY = MatchGlobals.playerTeam[c].sprite.y;
                        MatchGlobals.playerTeam[c].sprite.oldAngle = MatchGlobals.playerTeam[c].sprite.angle;
                        MatchGlobals.playerTeam[c].sprite.oldTex = MatchGlobals.playerTeam[c].sprite.m_pTexture;

                        MatchGlobals.enemyTeam[c].sprite.oldX = MatchGlobals.enemyTeam[c].sprite.x;
                        MatchGlobals.enemyTeam[c].sprite.oldY = MatchGlobals.enemyTeam[c].sprite.y;
                        MatchGlobals.enemyTeam[c].sprite.oldAngle = MatchGlobals.enemyTeam[c].sprite.angle;
                        MatchGlobals.enemyTeam[c].sprite.oldTex = MatchGlobals.enemyTeam[c].sprite.m_pTexture;
                    }
                    MatchGlobals.playerKeeper.oldX = MatchGlobals.playerKeeper.x;
                    MatchGlobals.playerKeeper.oldY = MatchGlobals.playerKeeper.y;
                    MatchGlobals.playerKeeper.oldAngle = MatchGlobals.playerKeeper.angle;
                    MatchGlobals.playerKeeper.oldTex = MatchGlobals.playerKeeper.m_pTexture;
                    MatchGlobals.enemyKeeper.oldX = MatchGlobals.enemyKeeper.x;
                    MatchGlobals.enemyKeeper.oldY = MatchGlobals.enemyKeeper.y;
                    MatchGlobals.enemyKeeper.oldAngle = MatchGlobals.enemyKeeper.angle;
                    MatchGlobals.enemyKeeper.oldTex = MatchGlobals.enemyKeeper.m_pTexture;
                    MatchGlobals.ball.oldX = MatchGlobals.ball.x;
                    MatchGlobals.ball.oldY = MatchGlobals.ball.y;
                    MatchGlobals.ball.oldAngle = MatchGlobals.ballHeight;
                    MatchGlobals.ball.oldTex = MatchGlobals.ball.m_pTexture;
                    break;
                    case 3:
                    if (!MatchGlobals.playingReplay)
                    {
                        MatchGlobals.replayMode = 10;
                    }
                    for (int i = 0; i < 10; i++)
                    {
                        MatchGlobals.playerTeam[i].sprite.x = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerX[i];
                        MatchGlobals.playerTeam[i].sprite.y = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerY[i];
                        MatchGlobals.playerTeam[i].sprite.angle = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerAngle[i];
                        MatchGlobals.playerTeam[i].sprite.m_pTexture = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerTex[i];
                        MatchGlobals.enemyTeam[i].sprite.x = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyX[i];
                        MatchGlobals.enemyTeam[i].sprite.y = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyY[i];
                        MatchGlobals.enemyTeam[i].sprite.angle = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyAngle[i];
                        MatchGlobals.enemyTeam[i].sprite.m_pTexture = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyTex[i];
                    }
                    MatchGlobals.playerKeeper.x = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerX[10];
                    MatchGlobals.playerKeeper.y = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerY[10];
                    MatchGlobals.playerKeeper.angle = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerAngle[10];
                    MatchGlobals.playerKeeperJump = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerKeeperJump;
                    MatchGlobals.playerKeeper.m_pTexture = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerTex[10];
                    MatchGlobals.enemyKeeper.x = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyX[10];
                    MatchGlobals.enemyKeeper.y = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyY[10];
                    MatchGlobals.enemyKeeper.angle = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyAngle[10];
                    MatchGlobals.enemyKeeperJump = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyKeeperJump;
                    MatchGlobals.enemyKeeper.m_pTexture = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyTex[10];
                    MatchGlobals.ball.x = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].ballX;
                    MatchGlobals.ball.y = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].ballY;
                    MatchGlobals.ballHeight = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].ballHeight;
                    MatchGlobals.ball.m_pTexture = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].ballFrame;
                    MatchGlobals.ball.angle = MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].ballAngle;
                    // Forward play is one step per frame, except while 120 to 179 steps remain:
                    // then one step every third frame. With 299 steps, steps 120 to 179 play three
                    // times slower.
                    int frameDelay = 0;
                    if ((MatchGlobals.replayLength - MatchGlobals.framesPlayed) < 180)
                    {
                        frameDelay = 2;
                    }
                    if ((MatchGlobals.replayLength - MatchGlobals.framesPlayed) < 120)
                    {
                        frameDelay = 0;
                    }
                    MatchGlobals.replayDelay++;
                    if (MatchGlobals.replayDelay > frameDelay)
                    {

                        // The index wraps to 0 at the end of the ring.
                        MatchGlobals.replayCurrentFrame++;
                        MatchGlobals.framesPlayed++;
                        if (MatchGlobals.replayCurrentFrame >= MatchGlobals.MAX_REPLAY)
                        {
                            MatchGlobals.replayCurrentFrame = 0;
                        }
                        MatchGlobals.replayDelay = 0;
                    }
                    if (MatchGlobals.framesPlayed < MatchGlobals.replayLength)
                    {
                        break;
                    }
                    // All steps played: the live match is put back.
                    MatchGlobals.replayMode = 10;
                    break;
                    case 10:
                    // The snapshot replaces the replayed positions, and replayReset clears the
                    // replay, which sends matchLoop to the kick-off.
                    for (int b = 0; b < 10; b++)
                    {
                        
                            MatchGlobals.playerTeam[b].sprite.x = MatchGlobals.playerTeam[b].sprite.oldX;
                            MatchGlobals.playerTeam[b].sprite.y = MatchGlobals.playerTeam[b].sprite.oldY;
                            MatchGlobals.playerTeam[b].sprite.angle = MatchGlobals.playerTeam[b].sprite.oldAngle;
                            MatchGlobals.playerTeam[b].sprite.m_pTexture = MatchGlobals.playerTeam[b].sprite.oldTex;

                        
                            MatchGlobals.enemyTeam[b].sprite.x = MatchGlobals.enemyTeam[b].sprite.oldX;
                            MatchGlobals.enemyTeam[b].sprite.y = MatchGlobals.enemyTeam[b].sprite.oldY;
                            MatchGlobals.enemyTeam[b].sprite.angle = MatchGlobals.enemyTeam[b].sprite.oldAngle;
                            MatchGlobals.enemyTeam[b].sprite.m_pTexture = MatchGlobals.enemyTeam[b].sprite.oldTex;
                    }
                    MatchGlobals.playerKeeper.x = MatchGlobals.playerKeeper.oldX;
                    MatchGlobals.playerKeeper.y = MatchGlobals.playerKeeper.oldY;
                    MatchGlobals.playerKeeper.angle = MatchGlobals.playerKeeper.oldAngle;
                    MatchGlobals.playerKeeper.m_pTexture = MatchGlobals.playerKeeper.oldTex;
                    MatchGlobals.enemyKeeper.x = MatchGlobals.enemyKeeper.oldX;
                    MatchGlobals.enemyKeeper.y = MatchGlobals.enemyKeeper.oldY;
                    MatchGlobals.enemyKeeper.angle = MatchGlobals.enemyKeeper.oldAngle;
                    MatchGlobals.enemyKeeper.m_pTexture = MatchGlobals.enemyKeeper.oldTex;
                    MatchGlobals.ball.x = MatchGlobals.ball.oldX;
                    MatchGlobals.ball.y = MatchGlobals.ball.oldY;
                    MatchGlobals.ballHeight = MatchGlobals.ball.oldAngle;
                    MatchGlobals.ball.m_pTexture = MatchGlobals.ball.oldTex;
                    replayReset();
                    break;
            }
        }

        /// <summary>
        /// Records this step into the ring at replayCurrentFrame and moves on: the ten players of
        /// each side in slots 0 to 9, the keepers in slot 10 with their jump, and the ball with its
        /// height, frame and angle.
        /// </summary>
        void replayAddFrame()
        {


            // The write index wraps to 0 at the end of the ring.
            if (MatchGlobals.replayCurrentFrame >= MatchGlobals.MAX_REPLAY)
            {
                MatchGlobals.replayCurrentFrame = 0;
            }
            for (int i = 0; i < 10; i++)
            {
                MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerX[i] = MatchGlobals.playerTeam[i].sprite.x;
                MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerY[i] = MatchGlobals.playerTeam[i].sprite.y;
                MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerAngle[i] = MatchGlobals.playerTeam[i].sprite.angle;
                MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerTex[i] = MatchGlobals.playerTeam[i].sprite.m_pTexture;
                MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyX[i] = MatchGlobals.enemyTeam[i].sprite.x;
                MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyY[i] = MatchGlobals.enemyTeam[i].sprite.y;
                MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyAngle[i] = MatchGlobals.enemyTeam[i].sprite.angle;
                MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyTex[i] = MatchGlobals.enemyTeam[i].sprite.m_pTexture;
            }
            MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerX[10] = MatchGlobals.playerKeeper.x;
            MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerY[10] = MatchGlobals.playerKeeper.y;
            MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerAngle[10] = MatchGlobals.playerKeeper.angle;
            MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerKeeperJump = MatchGlobals.playerKeeperJump;
            MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].playerTex[10] = MatchGlobals.playerKeeper.m_pTexture;
            MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyX[10] = MatchGlobals.enemyKeeper.x;
            MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyY[10] = MatchGlobals.enemyKeeper.y;
            MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyAngle[10] = MatchGlobals.enemyKeeper.angle;
            MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyKeeperJump = MatchGlobals.enemyKeeperJump;
            MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].enemyTex[10] = MatchGlobals.enemyKeeper.m_pTexture;
            MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].ballX = MatchGlobals.ball.x;
            MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].ballY = MatchGlobals.ball.y;
            MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].ballHeight = MatchGlobals.ballHeight;
            MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].ballFrame = MatchGlobals.ball.m_pTexture;
            MatchGlobals.replayFrames[MatchGlobals.replayCurrentFrame].ballAngle = MatchGlobals.ball.angle;

            // replayLength counts the steps recorded since the last reset, capped at 299, so a
            // replay covers at most the last 299 steps.
            MatchGlobals.replayCurrentFrame++;
            MatchGlobals.replayLength++;
            if (MatchGlobals.replayLength >= MatchGlobals.MAX_REPLAY)
            {
                MatchGlobals.replayLength = 299;
            }
        }

        /// <summary>
        /// A side is computer-played unless at least one playing pad is on it; pads that are not
        /// playing do not count.
        /// </summary>
        void checkForAIControl()
        {
            MatchGlobals.isPlayerAI = true;
            MatchGlobals.isEnemyAI = true;
            for (int c = 0; c < 4; c++)
            {
                if (MatchGlobals.pads[c].isPlaying == true)
                {
                    if (MatchGlobals.pads[c].isHomeTeam == true)
                    {
                        MatchGlobals.isPlayerAI = false;
                    }
                    else
                    {
                        MatchGlobals.isEnemyAI = false;
                    }
                }
            }
        }

        /// <summary>
        /// The menu logic, run by textDraw after the lines are queued: help pages, the save
        /// indicator, side select, cursor moves over the queued lines, and each menu's action on A
        /// or on left and right. The cursor, selectedMenu, is an index into textLines, so it can
        /// only point at what menuLoop or matchLoop queued this frame. While a match is paused only
        /// the pause entries are acted on.
        /// </summary>
        void doMenu()
        {
            // The splash and the title read their own input in textDraw.
            if (MatchGlobals.menuMode >= 600)
            {
                return;
            }
            if (MatchGlobals.menuMode == 550)
            {
                MatchGlobals.help1.Draw();
            }
            else if (MatchGlobals.menuMode == 551)
            {
                MatchGlobals.help2.Draw();
            }
            if (MatchGlobals.menuMode == 81 && MatchGlobals.cupCurrentRound > MatchGlobals.cupRounds)
            {
                MatchGlobals.cupWinSprite.Draw();
            }
            // On Friendly the home team must differ from the away one: if they match it steps
            // down, wrapping from -1 to 15, and steps again if needed.
            if (MatchGlobals.menuMode == 63)
            {
                if (MatchGlobals.currentEditTeam == MatchGlobals.currentEditTeam2)
                {
                    MatchGlobals.currentEditTeam--;
                }
                if (MatchGlobals.currentEditTeam < 0)
                {
                    MatchGlobals.currentEditTeam = 15;
                }
                if (MatchGlobals.currentEditTeam == MatchGlobals.currentEditTeam2)
                {
                    MatchGlobals.currentEditTeam--;
                }
            }
            // The kit screen's first selectable line is 3, the home kit.
            if (MatchGlobals.menuMode == 501 && MatchGlobals.selectedMenu < 3)
            {
                MatchGlobals.selectedMenu = 3;
            }




            // saveData sets isSavingCount to 180 and writes only on the main menu, so a save asked
            // for elsewhere waits here at 180; on 51 the count of 180 makes the write happen, then
            // the count runs down.
            if (MatchGlobals.isSavingCount > 0)
            {
                if (MatchGlobals.menuMode == 51)
                {
                    if (MatchGlobals.isSavingCount == 180)
                    {
                        saveData();
                    }
                    // On 51 the count drops here and again below, two a frame; elsewhere only
                    // below.
                    MatchGlobals.isSavingCount--;
                }
                // While the count runs, the spinning ball and the warning show at the top right.
                if (MatchGlobals.isSavingCount < 180 && MatchGlobals.isSavingCount > 0)
                {
                    MatchGlobals.isSavingCount--;
                    MatchGlobals.loadingSprite.x = 816f;
                    MatchGlobals.loadingSprite.y = 20f;
                    MatchGlobals.loadingSprite.angle += 10f;
                    MatchGlobals.loadingSprite.Draw();
                    addText(821f, 85f, 0.1f, "Saving");
                    addText(775f, 100f, 0.1f, "Do not switch off");
                    addText(795f, 115f, 0.1f, "your console");
                }
            }
            // B on the menu pad goes back to menu 0, and from there to the main menu, from every
            // menu but the main one.
            if (MatchGlobals.pads[MatchGlobals.controlPad].B_New)
            {
                MatchGlobals.pads[MatchGlobals.controlPad].B_New = false;
                if (MatchGlobals.menuMode != 51)
                {
                    MatchGlobals.menuMode = 0;
                    return;
                }
            }
            if (MatchGlobals.menuMode != 550 && MatchGlobals.menuMode != 551)
            {
                MatchGlobals.telratecLogo.x = ((1280 / MatchGlobals.graphicScale) - 60 - 16);
                MatchGlobals.telratecLogo.y = 464;
                MatchGlobals.telratecLogo.Draw();
            }
            bool moveLeft = false;
            bool moveRight = false;
            if (MatchGlobals.menuMode == 502)
            {
                MatchGlobals.selectedMenu = 2;
                for (int c = 0; c < 4; c++)
                {
                    if (!Guide.IsTrialMode || c == MatchGlobals.controlPad)
                    {
                        // Each pad reacts once per push: its force must reach 64 from below.
                        if (MatchGlobals.pads[c].isConnected && MatchGlobals.pads[c].playerForce == 64f && MatchGlobals.pads[c].oldMenuForce < 64f)
                        {
                            moveLeft = false;
                            moveRight = false;
                            MatchGlobals.menuDir = MatchGlobals.pads[c].playerDir;
                            // The menus read 260 to 280 as left and 80 to 100 as right.
                            if (MatchGlobals.menuDir >= 260f && MatchGlobals.menuDir <= 280f)
                            {
                                moveLeft = true;
                                // Any accepted push starts the icon's wobble.
                                MatchGlobals.pads[c].boingCount = 120f;
                            }
                            if (MatchGlobals.menuDir >= 80f && MatchGlobals.menuDir <= 100f)
                            {
                                moveRight = true;
                                MatchGlobals.pads[c].boingCount = 120f;
                            }
                            if (moveLeft)
                            {
                                // Left from the middle joins the home side; left from the away
                                // side goes back to the middle; left from home does nothing.
                                if (!MatchGlobals.pads[c].isPlaying)
                                {
                                    MatchGlobals.pads[c].isPlaying = true;
                                    MatchGlobals.pads[c].isHomeTeam = true;
                                }
                                else
                                {
                                    if (!MatchGlobals.pads[c].isHomeTeam)
                                    {
                                        MatchGlobals.pads[c].isPlaying = false;
                                    }
                                }
                            }
                            else if (moveRight)
                            {
                                // Right from the middle joins the away side except in a cup, where
                                // only the home side can be joined.
                                if (!MatchGlobals.pads[c].isPlaying && !MatchGlobals.cupModeOn)
                                {
                                    MatchGlobals.pads[c].isPlaying = true;
                                    MatchGlobals.pads[c].isHomeTeam = false;
                                }
                                else
                                {
                                    if (MatchGlobals.pads[c].isHomeTeam)
                                    {
                                        MatchGlobals.pads[c].isPlaying = false;
                                    }
                                }
                            }
                        }
                        MatchGlobals.pads[c].oldMenuForce = MatchGlobals.pads[c].playerForce;
                    }
                }
                for (int c = 0; c < 4; c++)
                {
                    // Icons sit in three columns around the middle of the screen: the middle for
                    // pads not playing, 165 left for home and 170 right for away, one row of 60
                    // per pad from y 220.
                    if (!MatchGlobals.pads[c].isConnected)
                    {
                        MatchGlobals.pads[c].icon.alpha = -255;
                        MatchGlobals.pads[c].icon.scaleX = 0.5f;
                        MatchGlobals.pads[c].icon.x = (1280 / MatchGlobals.graphicScale) / 2 - MatchGlobals.pads[c].icon.w / 2f;
                    }
                    else
                    {
                        MatchGlobals.pads[c].icon.alpha = 255;
                        MatchGlobals.pads[c].icon.scaleX = 1.0f;
                        if (!MatchGlobals.pads[c].isPlaying)
                        {
                            MatchGlobals.pads[c].icon.x = (1280 / MatchGlobals.graphicScale) / 2 - MatchGlobals.pads[c].icon.w / 2f;
                        }
                        else
                        {
                            if (MatchGlobals.pads[c].isHomeTeam)
                            {
                                MatchGlobals.pads[c].icon.x = (1280 / MatchGlobals.graphicScale) / 2 - MatchGlobals.pads[c].icon.w / 2f - 165;
                            }
                            else
                            {
                                MatchGlobals.pads[c].icon.x = (1280 / MatchGlobals.graphicScale) / 2 - MatchGlobals.pads[c].icon.w / 2f + 170;
                            }
                        }
                    }
                    MatchGlobals.pads[c].icon.y = 220 + c * 60;
                    if (MatchGlobals.pads[c].isConnected && (MatchGlobals.pads[c].boingCount > 0f))
                    {
                        MatchGlobals.pads[c].boingAngle += 20f;
                        // The wobble: scaleX is 1 plus the cosine of an angle growing 20 degrees a
                        // frame, times boingCount over 500; boingCount starts at 120, so the swing
                        // starts at 0.24 and dies after 30 frames as boingCount drops by 4.
                        MatchGlobals.pads[c].icon.scaleX = 1f + (float)(Math.Cos(MatchGlobals.pads[c].boingAngle * DEG) * (MatchGlobals.pads[c].boingCount / 500f));
                        MatchGlobals.pads[c].boingCount -= 4f;
                    }
                    MatchGlobals.pads[c].icon.Draw();
                }
            }
            // The first frame of a new menu: the hit is dropped, the bars grow again, and the
            // cursor goes to the first selectable line, from 0 on the main menu, 1 on a submenu, 4
            // on Friendly.
            if (MatchGlobals.oldMenuMode != MatchGlobals.menuMode)
            {
                MatchGlobals.menuHit = false;
                MatchGlobals.oldMenuMode = MatchGlobals.menuMode;
                MatchGlobals.menuBarScale = 0f;
                MatchGlobals.menuBarMode = 0;
                MatchGlobals.selectedMenu = 0;
                if (MatchGlobals.menuMode > 51)
                {
                    MatchGlobals.selectedMenu = 1;
                }
                if (MatchGlobals.menuMode == 63)
                {
                    MatchGlobals.selectedMenu = 4;
                }
                // Lines of size 0.1 and 0.2 are passed over, using the lines the new menu queued
                // this frame.
                while (((MatchGlobals.textLines[MatchGlobals.selectedMenu].size == 0.1f) || (MatchGlobals.textLines[MatchGlobals.selectedMenu].size == 0.2f)))
                {
                    MatchGlobals.selectedMenu++;
                }
                // Coming back to a menu, the cursor goes to the line the last menu stored in
                // prevMenuToSelect and is held there 10 frames.
                if (MatchGlobals.prevMenuToSelect != 0)
                {
                    MatchGlobals.selectedMenu = MatchGlobals.prevMenuToSelect;
                    MatchGlobals.prevMenuToSelectCount = 10;
                }
                // A help page opened from the pause menu returns to the paused match once another
                // menu comes up.
                if (MatchGlobals.backToPauseAfter && MatchGlobals.mainLoopMode == 0 && MatchGlobals.menuMode != 550 && MatchGlobals.menuMode != 551)
                {
                    MatchGlobals.backToPauseAfter = false;
                    MatchGlobals.gamePaused = true;
                    MatchGlobals.mainLoopMode = 1;
                }
            }
            // The bars and the logo grow from 0 to 1.3 by 0.1 a frame, then shrink to 1 by 0.05,
            // then stay.
            switch (MatchGlobals.menuBarMode)
            {
                case 0:
                    if (MatchGlobals.menuBarScale < 1.3f)
                    {
                        MatchGlobals.menuBarScale += 0.1f;
                        MatchGlobals.colorBar.scaleX = MatchGlobals.menuBarScale;
                        MatchGlobals.colorBar3.scaleX = MatchGlobals.menuBarScale;
                        MatchGlobals.colorBar2.scaleX = MatchGlobals.menuBarScale;
                        MatchGlobals.logo.scaleX = MatchGlobals.menuBarScale;
                    }
                    else
                    {
                        MatchGlobals.menuBarMode = 1;
                    }
                    break;
                case 1:
                    if (MatchGlobals.menuBarScale > 1f)
                    {
                        MatchGlobals.menuBarScale -= 0.05f;
                        MatchGlobals.colorBar.scaleX = MatchGlobals.menuBarScale;
                        MatchGlobals.colorBar3.scaleX = MatchGlobals.menuBarScale;
                        MatchGlobals.colorBar2.scaleX = MatchGlobals.menuBarScale;
                        MatchGlobals.logo.scaleX = MatchGlobals.menuBarScale;
                    }
                    else
                    {
                        MatchGlobals.menuBarMode = 2;
                    }
                    break;
            }
            if (MatchGlobals.logo.scaleX < 1)
            {
                MatchGlobals.logo.scaleX = 1;
            }
            moveLeft = false;
            moveRight = false;
            // The menu pad's stick moves the cursor once per push, the force reaching 64 from
            // below.
            if (MatchGlobals.pads[MatchGlobals.controlPad].playerForce == 64f && MatchGlobals.oldMenuForce < 64f)
            {
                MatchGlobals.menuDir = MatchGlobals.pads[MatchGlobals.controlPad].playerDir;
                if (MatchGlobals.menuDir >= 260f && MatchGlobals.menuDir <= 280f)
                {
                    moveLeft = true;
                }
                if (MatchGlobals.menuDir >= 80f && MatchGlobals.menuDir <= 100f)
                {
                    moveRight = true;
                }
                // Up is 0 to 70 or 310 and over; down, below, is 153 to 240.
                if (((MatchGlobals.menuDir >= 0f && MatchGlobals.menuDir <= 70f) || MatchGlobals.menuDir >= 310f))
                {
                    // Up: one line back, over labels.
                    MatchGlobals.selectedMenu--;
                    if (MatchGlobals.selectedMenu > -1)
                    {
                        while ((MatchGlobals.textLines[MatchGlobals.selectedMenu].size == 0.1f) || (MatchGlobals.textLines[MatchGlobals.selectedMenu].size == 0.2f))
                        {
                            MatchGlobals.selectedMenu--;
                        }
                    }
                    if (MatchGlobals.menuMode > 51 && MatchGlobals.selectedMenu == 0)
                    {
                        MatchGlobals.selectedMenu = MatchGlobals.textCount - 1;
                    }
                    if (MatchGlobals.selectedMenu > -1)
                    {
                        while ((MatchGlobals.textLines[MatchGlobals.selectedMenu].size == 0.1f) || (MatchGlobals.textLines[MatchGlobals.selectedMenu].size == 0.2f))
                        {
                            MatchGlobals.selectedMenu--;
                        }
                    }
                    if (Guide.IsTrialMode && MatchGlobals.menuMode == 51 && MatchGlobals.selectedMenu > 0 && MatchGlobals.selectedMenu < 4)
                    {
                        MatchGlobals.selectedMenu = 0;
                    }
                }
                if (MatchGlobals.menuDir >= 180f - 27 && MatchGlobals.menuDir <= 180f + 60)
                {
                    MatchGlobals.selectedMenu++;
                    while ((MatchGlobals.textLines[MatchGlobals.selectedMenu].size == 0.1f) || (MatchGlobals.textLines[MatchGlobals.selectedMenu].size == 0.2f))
                    {
                        MatchGlobals.selectedMenu++;
                    }
                    if (Guide.IsTrialMode && MatchGlobals.menuMode == 51 && MatchGlobals.selectedMenu > 0 && MatchGlobals.selectedMenu < 4)
                    {
                        MatchGlobals.selectedMenu = 4;
                    }
                }
            }
            // Wrap the cursor at both ends of the lines queued for this frame.
            if (MatchGlobals.selectedMenu > MatchGlobals.textCount - 1)
            {
                MatchGlobals.selectedMenu = 0;
            }
            // Below 0, the cursor wraps to the last selectable line.
            if (MatchGlobals.selectedMenu < 0 && MatchGlobals.textCount > 0)
            {
                MatchGlobals.selectedMenu = MatchGlobals.textCount - 1;
                while ((MatchGlobals.textLines[MatchGlobals.selectedMenu].size == 0.1f) || (MatchGlobals.textLines[MatchGlobals.selectedMenu].size == 0.2f))
                {
                    MatchGlobals.selectedMenu--;
                }
            }
            // A submenu's title is never selected; the cursor moves on to the first selectable
            // line after it.
            if (MatchGlobals.menuMode > 51 && MatchGlobals.selectedMenu == 0)
            {
                MatchGlobals.selectedMenu = 1;
                while ((MatchGlobals.textLines[MatchGlobals.selectedMenu].size == 0.1f) || (MatchGlobals.textLines[MatchGlobals.selectedMenu].size == 0.2f))
                {
                    MatchGlobals.selectedMenu++;
                }
            }
            // Kept for the next frame's push test.
            MatchGlobals.oldMenuForce = MatchGlobals.pads[MatchGlobals.controlPad].playerForce;
            // Paused match: the lines are matchLoop's Paused, Resume, Help and Quit, so the cursor
            // stays on 1 or more and A acts on 1 to 3; nothing after this block runs.
            if (MatchGlobals.gamePaused && MatchGlobals.mainLoopMode == 1 && MatchGlobals.menuMode != 550 && MatchGlobals.menuMode != 551)
            {
                if (MatchGlobals.selectedMenu <= 0)
                {
                    MatchGlobals.selectedMenu = 1;
                }
                if (MatchGlobals.menuHit)
                {
                    switch (MatchGlobals.selectedMenu)
                    {
                        case 0:
                            MatchGlobals.selectedMenu = 1;
                            return;
                        case 1:
                            MatchGlobals.gamePaused = false;
                            return;
                        // Help opens on page 550 and, with backToPauseAfter raised, comes back to
                        // the paused match.
                        case 2:
                            MatchGlobals.backToPauseAfter = true;
                            MatchGlobals.menuMode = 550;
                            return;
                        // Quit unpauses so that matchState runs and ends the match through
                        // MODE_EXIT.
                        case 3:
                            MatchGlobals.gamePaused = false;
                            MatchGlobals.gameMode = MatchGlobals.MODE_EXIT;
                            return;
                        default:
                            return;
                    }
                }
                return;
            }
            // While the held cursor counts down it stays on the remembered line and no menu stores
            // a new one; at 0 the memory is cleared.
            if (MatchGlobals.prevMenuToSelectCount > 0)
            {
                MatchGlobals.selectedMenu = MatchGlobals.prevMenuToSelect;
                MatchGlobals.prevMenuToSelectCount--;
                if (MatchGlobals.prevMenuToSelectCount <= 0)
                {
                    MatchGlobals.prevMenuToSelectCount = 0;
                    MatchGlobals.prevMenuToSelect = 0;
                }
            }
            else
            {
                // Each menu stores which main-menu line to land on when going back: Settings 3,
                // Edit teams 2, Cup 1, Help 4. These are line numbers of menu 51.
                switch (MatchGlobals.menuMode)
                {
                    
                 // The main menu clears the memory, stops any return to the pause, and lets the
                 // next side select reset the sides.
                 case 51:
                    MatchGlobals.prevMenuToSelect = 0;
                    MatchGlobals.backToPauseAfter = false;
                    MatchGlobals.resetWhichSidePeopleAreOn = true;
                    break;
                    case 52:
                    break;
                    
                    case 53:
                    MatchGlobals.prevMenuToSelect = 3;
                    break;
                    case 57:
                    MatchGlobals.prevMenuToSelect = 2;
                    break;
                    case 63:
                    break;
                    case 72:
                    MatchGlobals.prevMenuToSelect = 1;
                    break;
                    case 73:
                    break;
                    case 74:
                    MatchGlobals.prevMenuToSelect = 1;
                    break;
                    case 80:
                    break;
                    case 81:
                    break;
                    case 90:
                    break;
                    case 110:
                    break;
                    case 500:
                    break;
                    case 501:
                    break;
                    case 502:
                    break;
                    case 550:
                    MatchGlobals.prevMenuToSelect = 4;
                    break;
                    case 551:
                    MatchGlobals.prevMenuToSelect = 4;
                    break;
                }
            }
            if (MatchGlobals.menuMode == 74 && MatchGlobals.selectedMenu < 4)
            {
                MatchGlobals.selectedMenu = 4;
            }
            if (MatchGlobals.menuMode == 80 && MatchGlobals.selectedMenu < 4)
            {
                MatchGlobals.selectedMenu = 4;
            }
            // On 81 a hit or push made while the cursor was pulled down is dropped as well.
            if (MatchGlobals.menuMode == 81 && MatchGlobals.selectedMenu < 4)
            {
                MatchGlobals.selectedMenu = 4;
                MatchGlobals.menuHit = false;
                moveLeft = false;
                moveRight = false;
            }
            if (MatchGlobals.menuMode == 90 && MatchGlobals.selectedMenu < 4)
            {
                MatchGlobals.selectedMenu = 4;
            }
            // Showing the main menu clears the cup: no team beaten, round 1, cup mode off.
            if (MatchGlobals.menuMode == 51)
            {
                for (int c = 0; c < 16; c++)
                {
                    MatchGlobals.playedInCup[c] = false;
                }
                MatchGlobals.cupCurrentRound = 1;
                MatchGlobals.cupModeOn = false;
            }
            // The menus act on A and also on a push left or right, so on screens whose cases do
            // not test menuHit, such as the main menu, a push on a line selects it too.
            if (MatchGlobals.menuHit || moveLeft || moveRight)
            {
                switch (MatchGlobals.menuMode)
                {

                    case 51:
                        if (Guide.IsTrialMode)
                        {
                            switch (MatchGlobals.selectedMenu)
                            {
                                case 0:
                                    MatchGlobals.menuMode = 63;
                                    MatchGlobals.cupModeOn = false;
                                    break;
                                case 1:
                                    break;
                                case 2:
                                    break;
                                case 3:
                                    break;
                                case 4:
                                    clearText();
                                    MatchGlobals.menuMode = 550;
                                    break;
                                case 5:
                                    // buyGame makes hasSignedInGamer require a gamer who may buy
                                    // content; the marketplace opens for the menu pad's player.
                                    if (Guide.IsTrialMode && !Guide.IsVisible)
                                    {
                                        MatchGlobals.buyGame = true;
                                        if (hasSignedInGamer())
                                        {
                                            Guide.ShowMarketplace(MatchGlobals.controlPadPlayerIndex);
                                        }
                                        MatchGlobals.buyGame = false;
                                    }
                                    break;
                                case 6:
                                    exitGame();
                                    break;
                            }
                        }
                        else
                        {
                            switch (MatchGlobals.selectedMenu)
                            {
                                case 0:
                                    MatchGlobals.menuMode = 63;
                                    MatchGlobals.cupModeOn = false;
                                    break;
                                case 1:
                                    MatchGlobals.menuMode = 72;
                                    MatchGlobals.cupModeOn = true;
                                    break;
                                case 2:
                                    MatchGlobals.menuMode = 57;
                                    break;
                                case 3:
                                    MatchGlobals.menuMode = 53;
                                    break;
                                case 4:
                                    clearText();
                                    MatchGlobals.menuMode = 550;
                                    break;
                                case 5:
                                    exitGame();
                                    break;
                            }
                        }
                        break;

                        // Settings: left and right change the value on the cursor's line, wrapping
                        // at both ends; every action here, Back included, asks for a save.
                        case 53:
                        if (moveLeft)
                        {
                            // Difficulty wraps from 1 to 5.
                            if (MatchGlobals.selectedMenu == 2)
                            {
                                MatchGlobals.difficultyStored--;
                                if (MatchGlobals.difficultyStored < 1)
                                {
                                    MatchGlobals.difficultyStored = 5;
                                }
                            }
                            else
                            {
                                if (MatchGlobals.selectedMenu == 4)
                                {
                                    // The length is read in tenths, 2.5 becoming 25; left steps
                                    // 10, 5, 2.5, 2, 1.5, 1 and back to 10. A length not in the
                                    // list is left as it is.
                                    switch ((int)(MatchGlobals.gameLength * 10f))
                                    {
                                        case 10:
                                            MatchGlobals.gameLength = 10f;
                                            break;
                                        case 15:
                                            MatchGlobals.gameLength = 1f;
                                            break;
                                        case 20:
                                            MatchGlobals.gameLength = 1.5f;
                                            break;
                                        case 25:
                                            MatchGlobals.gameLength = 2f;
                                            break;
                                        case 50:
                                            MatchGlobals.gameLength = 2.5f;
                                            break;
                                        case 100:
                                            MatchGlobals.gameLength = 5f;
                                            break;
                                    }
                                }
                                else
                                {
                                    if (MatchGlobals.selectedMenu == 6)
                                    {
                                        // Rounds wrap from 3 to 10.
                                        MatchGlobals.cupRounds--;
                                        if (MatchGlobals.cupRounds < 3)
                                        {
                                            MatchGlobals.cupRounds = 10;
                                        }
                                    }
                                    else if (MatchGlobals.selectedMenu == 8)
                                    {
                                        // Speed cycles three ways with a sound: going left, fast
                                        // to normal to slow to fast. The tests treat values above
                                        // SPEED_NORMAL as fast and below it as slow.
                                        MatchGlobals.sfx[MatchGlobals.SFX_POST].Play();
                                        if (MatchGlobals.gamePlayeSpeedMultiStored > MatchGlobals.SPEED_NORMAL)
                                        {
                                            MatchGlobals.gamePlayeSpeedMultiStored = MatchGlobals.SPEED_NORMAL;
                                        }
                                        else if (MatchGlobals.gamePlayeSpeedMultiStored == MatchGlobals.SPEED_NORMAL)
                                        {
                                            MatchGlobals.gamePlayeSpeedMultiStored = MatchGlobals.SPEED_SLOW;
                                        }
                                        else if (MatchGlobals.gamePlayeSpeedMultiStored < MatchGlobals.SPEED_NORMAL)
                                        {
                                            MatchGlobals.gamePlayeSpeedMultiStored = MatchGlobals.SPEED_FAST;
                                        }
                                    }
                                }
                            }
                            MatchGlobals.saveGame = true;
                        }
                        else if (moveRight)
                        {
                            if (MatchGlobals.selectedMenu == 2)
                            {
                                MatchGlobals.difficultyStored++;
                                if (MatchGlobals.difficultyStored > 5)
                                {
                                    MatchGlobals.difficultyStored = 1;
                                }
                            }
                            else
                            {
                                if (MatchGlobals.selectedMenu == 4)
                                {
                                    // Right steps 1, 1.5, 2, 2.5, 5, 10 and back to 1.
                                    switch ((int)(MatchGlobals.gameLength * 10f))
                                    {
                                        case 10:
                                            MatchGlobals.gameLength = 1.5f;
                                            break;
                                        case 15:
                                            MatchGlobals.gameLength = 2f;
                                            break;
                                        case 20:
                                            MatchGlobals.gameLength = 2.5f;
                                            break;
                                        case 25:
                                            MatchGlobals.gameLength = 5f;
                                            break;
                                        case 50:
                                            MatchGlobals.gameLength = 10f;
                                            break;
                                        case 100:
                                            MatchGlobals.gameLength = 1f;
                                            break;
                                    }
                                }
                                else
                                {
                                    if (MatchGlobals.selectedMenu == 6)
                                    {
                                        MatchGlobals.cupRounds++;
                                        if (MatchGlobals.cupRounds > 10)
                                        {
                                            MatchGlobals.cupRounds = 3;
                                        }
                                    }
                                    else if (MatchGlobals.selectedMenu == 8)
                                    {
                                        MatchGlobals.sfx[MatchGlobals.SFX_POST].Play();
                                        if (MatchGlobals.gamePlayeSpeedMultiStored > MatchGlobals.SPEED_NORMAL)
                                        {
                                            MatchGlobals.gamePlayeSpeedMultiStored = MatchGlobals.SPEED_SLOW;
                                        }
                                        else if (MatchGlobals.gamePlayeSpeedMultiStored == MatchGlobals.SPEED_NORMAL)
                                        {
                                            MatchGlobals.gamePlayeSpeedMultiStored = MatchGlobals.SPEED_FAST;
                                        }
                                        else if (MatchGlobals.gamePlayeSpeedMultiStored < MatchGlobals.SPEED_NORMAL)
                                        {
                                            MatchGlobals.gamePlayeSpeedMultiStored = MatchGlobals.SPEED_NORMAL;
                                        }
                                    }
                                }
                            }
                        }
                        else if (MatchGlobals.selectedMenu == 9)
                        {
                            MatchGlobals.menuMode = 0;
                        }
                        // saveGame is served by menuLoop, and the write itself waits for the main
                        // menu.
                        MatchGlobals.saveGame = true;

                        break;






                   case 57:
                        if (MatchGlobals.selectedMenu == 2)
                        {
                            if (moveLeft)
                            {
                                MatchGlobals.currentEditTeam--;
                                if (MatchGlobals.currentEditTeam < 0)
                                {
                                    MatchGlobals.currentEditTeam = 15;
                                }
                            }
                            else if (moveRight)
                            {
                                MatchGlobals.currentEditTeam++;
                                if (MatchGlobals.currentEditTeam > 15)
                                {
                                    MatchGlobals.currentEditTeam = 0;
                                }
                            }
                            else
                            {
                                if (MatchGlobals.menuHit)
                                {
                                    // Tells finishedText that the text is a team name.
                                    MatchGlobals.editTeamNameOn = true;
                                    // The keyboard answers through finishedText, which keeps the
                                    // old name when nothing usable comes back.
                                    Guide.BeginShowKeyboardInput(MatchGlobals.controlPadPlayerIndex, "Edit Team Name", "Enter the new team name", MatchGlobals.teamName[MatchGlobals.currentEditTeam], new AsyncCallback(this.finishedText), null);                                    
                                }
                            }
                        }
                        else if (MatchGlobals.selectedMenu == 4)
                        {
                            // Player names open on the first player.
                            MatchGlobals.currentEditPlayerName = 0;
                            MatchGlobals.menuMode = 500;
                        }
                        else if (MatchGlobals.selectedMenu == 5)
                        {
                            MatchGlobals.menuMode = 501;
                        }
                        else if (MatchGlobals.selectedMenu == 6)
                        {
                            MatchGlobals.menuMode = 0;
                        }
                        break;
                   case 63:
                        // A friendly is never in cup mode.
                        MatchGlobals.cupModeOn = false;
                        if (moveLeft)
                        {
                            // Left on the home team steps down and over the away team: with home 4
                            // and away 3 it goes to 2; 0 wraps to 15, and if the away team is 15
                            // it goes on to 14.
                            if (MatchGlobals.selectedMenu == 1)
                            {
                                MatchGlobals.currentEditTeam--;
                                if (MatchGlobals.currentEditTeam == MatchGlobals.currentEditTeam2)
                                {
                                    MatchGlobals.currentEditTeam--;
                                }
                                if (MatchGlobals.currentEditTeam < 0)
                                {
                                    MatchGlobals.currentEditTeam = 15;
                                }
                                if (MatchGlobals.currentEditTeam == MatchGlobals.currentEditTeam2)
                                {
                                    MatchGlobals.currentEditTeam--;
                                }
                            }
                            if (MatchGlobals.selectedMenu == 3)
                            {
                                MatchGlobals.currentEditTeam2--;
                                if (MatchGlobals.currentEditTeam2 == MatchGlobals.currentEditTeam)
                                {
                                    MatchGlobals.currentEditTeam2--;
                                }
                                if (MatchGlobals.currentEditTeam2 < 0)
                                {
                                    MatchGlobals.currentEditTeam2 = 15;
                                }
                                if (MatchGlobals.currentEditTeam2 == MatchGlobals.currentEditTeam)
                                {
                                    MatchGlobals.currentEditTeam2--;
                                }
                            }
                        }
                        else if (moveRight)
                        {
                            if (MatchGlobals.selectedMenu == 1)
                            {
                                MatchGlobals.currentEditTeam++;
                                if (MatchGlobals.currentEditTeam == MatchGlobals.currentEditTeam2)
                                {
                                    MatchGlobals.currentEditTeam++;
                                }
                                if (MatchGlobals.currentEditTeam > 15)
                                {
                                    MatchGlobals.currentEditTeam = 0;
                                }
                                if (MatchGlobals.currentEditTeam == MatchGlobals.currentEditTeam2)
                                {
                                    MatchGlobals.currentEditTeam++;
                                }
                            }
                            if (MatchGlobals.selectedMenu == 3)
                            {
                                MatchGlobals.currentEditTeam2++;
                                if (MatchGlobals.currentEditTeam2 == MatchGlobals.currentEditTeam)
                                {
                                    MatchGlobals.currentEditTeam2++;
                                }
                                if (MatchGlobals.currentEditTeam2 > 15)
                                {
                                    MatchGlobals.currentEditTeam2 = 0;
                                }
                                if (MatchGlobals.currentEditTeam2 == MatchGlobals.currentEditTeam)
                                {
                                    MatchGlobals.currentEditTeam2++;
                                }
                            }
                        }
                        else if (MatchGlobals.selectedMenu == 4)
                        {
                            MatchGlobals.menuMode = 502;
                            // Side select previews the kits of the two chosen teams.
                            MatchGlobals.playerTeamNumber = MatchGlobals.currentEditTeam;
                            // Side select starts the match from these two edit teams.
                            MatchGlobals.enemyTeamNumber = MatchGlobals.currentEditTeam2;
                            // Only the first side select after the main menu puts the menu pad
                            // alone on the home side; later ones keep the sides as they were left.
                            if (MatchGlobals.resetWhichSidePeopleAreOn)
                            {
                                for (int c = 0; c < 4; c++)
                                {
                                    MatchGlobals.pads[c].isPlaying = false;
                                }
                                MatchGlobals.pads[MatchGlobals.controlPad].isPlaying = true;
                                MatchGlobals.pads[MatchGlobals.controlPad].isHomeTeam = true;
                            }
                            MatchGlobals.resetWhichSidePeopleAreOn = false;
                        }
                        else if (MatchGlobals.selectedMenu == 5)
                        {
                            MatchGlobals.menuMode = 0;
                            clearText();
                        }
                        break;
                   case 72:
                        if (moveLeft)
                        {
                            if (MatchGlobals.selectedMenu == 1)
                            {
                                MatchGlobals.currentEditTeam--;
                                if (MatchGlobals.currentEditTeam == MatchGlobals.currentEditTeam2)
                                {
                                    MatchGlobals.currentEditTeam2--;
                                    if (MatchGlobals.currentEditTeam2 < 0)
                                    {
                                        MatchGlobals.currentEditTeam2 = 15;
                                    }
                                }
                                if (MatchGlobals.currentEditTeam < 0)
                                {
                                    MatchGlobals.currentEditTeam = 15;
                                }
                            }
                        }
                        else if (moveRight)
                        {
                            if (MatchGlobals.selectedMenu == 1)
                            {
                                MatchGlobals.currentEditTeam++;
                                if (MatchGlobals.currentEditTeam == MatchGlobals.currentEditTeam2)
                                {
                                    MatchGlobals.currentEditTeam2++;
                                    if (MatchGlobals.currentEditTeam2 > 15)
                                    {
                                        MatchGlobals.currentEditTeam2 = 0;
                                    }
                                }
                                if (MatchGlobals.currentEditTeam > 15)
                                {
                                    MatchGlobals.currentEditTeam = 0;
                                }
                            }
                        }
                        else if (MatchGlobals.selectedMenu == 2)
                        {
                            MatchGlobals.menuMode = 73;
                            // Both numbers hold the player's team until menuLoop's draw on 73
                            // picks the opponent.
                            MatchGlobals.playerTeamNumber = MatchGlobals.currentEditTeam;
                            MatchGlobals.enemyTeamNumber = MatchGlobals.currentEditTeam;
                            if (MatchGlobals.resetWhichSidePeopleAreOn)
                            {
                                for (int c = 0; c < 4; c++)
                                {
                                    MatchGlobals.pads[c].isPlaying = false;
                                }
                                MatchGlobals.pads[MatchGlobals.controlPad].isPlaying = true;
                                MatchGlobals.pads[MatchGlobals.controlPad].isHomeTeam = true;
                            }
                            MatchGlobals.resetWhichSidePeopleAreOn = false;
                        }
                        else if (MatchGlobals.selectedMenu == 3)
                        {
                            MatchGlobals.menuMode = 0;
                            clearText();
                        }
                        break;

                    case 74:
                        // Every draw screen sets cup mode, which matchState reads when a drawn
                        // match at full time must go to penalties.
                        MatchGlobals.cupModeOn = true;
                        // Play opens side select, which starts the match.
                        if (MatchGlobals.selectedMenu == 4)
                        {
                            MatchGlobals.menuMode = 502;
                            if (MatchGlobals.resetWhichSidePeopleAreOn)
                            {
                                for (int c = 0; c < 4; c++)
                                {
                                    MatchGlobals.pads[c].isPlaying = false;
                                }
                                MatchGlobals.pads[MatchGlobals.controlPad].isPlaying = true;
                                MatchGlobals.pads[MatchGlobals.controlPad].isHomeTeam = true;
                            }
                            MatchGlobals.resetWhichSidePeopleAreOn = false;
                            break;
                        }
                        if (MatchGlobals.selectedMenu == 5)
                        {
                            MatchGlobals.menuMode = 0;
                            clearText();
                            break;
                        }
                        break;
                    case 80:
                        // Next round makes a new draw, endCupMatch having already moved the round
                        // on.
                        if (MatchGlobals.selectedMenu == 4 && MatchGlobals.menuHit)
                        {
                            if (MatchGlobals.cupCurrentRound <= MatchGlobals.cupRounds)
                            {
                                MatchGlobals.menuMode = 73;
                                clearText();
                            }
                        }
                        if (MatchGlobals.selectedMenu == 5 && MatchGlobals.menuHit)
                        {
                            MatchGlobals.menuMode = 0;
                            clearText();
                        }
                        break;
                    case 81:
                        if (MatchGlobals.selectedMenu == 4 && MatchGlobals.menuHit)
                        {
                            MatchGlobals.menuMode = 0;
                            clearText();
                        }
                        break;
                    case 90:
                        if (MatchGlobals.selectedMenu == 4 && MatchGlobals.menuHit)
                        {
                            MatchGlobals.menuMode = 0;
                            clearText();
                        }
                        break;
                    // Preset sides for one, two or four players: the listed pads play, the others
                    // watch.
                    case 110:
                        if (MatchGlobals.selectedMenu == 1)
                        {
                            MatchGlobals.pads[0].isHomeTeam = false;
                            MatchGlobals.pads[0].isPlaying = false;
                            MatchGlobals.pads[1].isHomeTeam = false;
                            MatchGlobals.pads[1].isPlaying = false;
                            MatchGlobals.pads[2].isPlaying = false;
                            MatchGlobals.pads[3].isPlaying = false;
                            MatchGlobals.pads[MatchGlobals.controlPad].isHomeTeam = true;
                            MatchGlobals.pads[MatchGlobals.controlPad].isPlaying = true;
                            MatchGlobals.playerCount = 1;
							MatchGlobals.menuMode = 63;
                        }
                        if (MatchGlobals.selectedMenu == 2)
                        {
                            MatchGlobals.pads[0].isHomeTeam = true;
                            MatchGlobals.pads[0].isPlaying = true;
                            MatchGlobals.pads[1].isHomeTeam = false;
                            MatchGlobals.pads[1].isPlaying = true;
                            MatchGlobals.pads[2].isPlaying = false;
                            MatchGlobals.pads[3].isPlaying = false;
                            MatchGlobals.playerCount = 2;
							MatchGlobals.menuMode = 63;
                        }
                        if (MatchGlobals.selectedMenu == 3)
                        {
                            MatchGlobals.pads[0].isHomeTeam = true;
                            MatchGlobals.pads[0].isPlaying = true;
                            MatchGlobals.pads[1].isHomeTeam = false;
                            MatchGlobals.pads[1].isPlaying = true;
                            MatchGlobals.pads[2].isHomeTeam = true;
                            MatchGlobals.pads[2].isPlaying = true;
                            MatchGlobals.pads[3].isHomeTeam = false;
                            MatchGlobals.pads[3].isPlaying = true;
                            MatchGlobals.playerCount = 4;
							MatchGlobals.menuMode = 63;
                        }
                        if (MatchGlobals.selectedMenu == 4)
                        {
                            MatchGlobals.menuMode = 0;
                            clearText();
                        }
                        break;
                    // First help page; in a paused match the pause stays on.
                    case 550:
                        if (MatchGlobals.mainLoopMode == 1)
                        {
                            MatchGlobals.gamePaused = true;
                        }
                        MatchGlobals.help1.Draw();
                        // A turns to the second page.
                        if (MatchGlobals.menuHit)
                        {
                            MatchGlobals.menuMode = 551;
                        }
                        // The cursor memory is dropped on the help pages.
                        MatchGlobals.prevMenuToSelectCount = 0;
                        break;
                    case 551:
                        MatchGlobals.help2.Draw();
                        // A on the second page goes back to menu 0.
                        if (MatchGlobals.menuHit)
                        {
                            MatchGlobals.menuMode = 0;
                        }
                        // Help opened from the pause returns to the paused match, with every
                        // connected pad's buttons cleared so that the press which closed help does
                        // not act in the match.
                        if (MatchGlobals.backToPauseAfter)
                        {
                            MatchGlobals.backToPauseAfter = false;
                            if (MatchGlobals.mainLoopMode == 1)
                            {
                                MatchGlobals.gamePaused = true;
                            }
                            MatchGlobals.mainLoopMode = 1;
                            for (int c = 0; c < 4; c++)
                            {
                                // Reads the pads directly to know which are connected.
                                GamePadState pad = GamePad.GetState((PlayerIndex)c);
                                if (pad.IsConnected)
                                {
                                    MatchGlobals.pads[c].isConnected = true;
                                    MatchGlobals.pads[c].Start_Down = false;
                                    MatchGlobals.pads[c].A_Down = false;
                                    MatchGlobals.pads[c].B_Down = false;
                                    MatchGlobals.pads[c].X_Down = false;
                                    MatchGlobals.pads[c].Y_Down = false;
                                }
                            }
                        }
                        break;
                    case 500:
                        // Player names: left and right pick among the 11 players, wrapping 0 to
                        // 10; A opens the keyboard.
                        if (MatchGlobals.selectedMenu == 2)
                        {
                            if (moveLeft)
                            {
                                MatchGlobals.currentEditPlayerName--;
                                if (MatchGlobals.currentEditPlayerName < 0)
                                {
                                    MatchGlobals.currentEditPlayerName = 10;
                                }
                            }
                            else if (moveRight)
                            {
                                MatchGlobals.currentEditPlayerName++;
                                if (MatchGlobals.currentEditPlayerName > 10)
                                {
                                    MatchGlobals.currentEditPlayerName = 0;
                                }
                            }
                            else
                            {
                                if (MatchGlobals.menuHit)
                                {
                                    // Tells finishedText that the text is a player name.
                                    MatchGlobals.editTeamNameOn = false;
                                    Guide.BeginShowKeyboardInput(MatchGlobals.controlPadPlayerIndex, "Edit Player Name", "Enter the new team name", MatchGlobals.playerNames[MatchGlobals.currentEditTeam, MatchGlobals.currentEditPlayerName], new AsyncCallback(this.finishedText), null);
                                }
                            }
                        }
                        else if (MatchGlobals.selectedMenu == 4)
                        {
                            MatchGlobals.menuMode = 57;
                        }
                        else if (MatchGlobals.selectedMenu == 5)
                        {
                            MatchGlobals.menuMode = 0;
                        }
                        break;
                    case 501:
                        // Kits: left and right change the kit on the cursor's line, 3 home or 5
                        // away, stepping from SKYBLUE to BLACK and wrapping, which needs the kit
                        // constants to run in one block from SKYBLUE to BLACK.
                        if (moveLeft)
                        {
                            if (MatchGlobals.selectedMenu == 3)
                            {
                                MatchGlobals.homeKit[MatchGlobals.currentEditTeam]--;
                                if (MatchGlobals.homeKit[MatchGlobals.currentEditTeam] < MatchGlobals.SKYBLUE)
                                {
                                    MatchGlobals.homeKit[MatchGlobals.currentEditTeam] = MatchGlobals.BLACK;
                                }
                            }
                            else if (MatchGlobals.selectedMenu == 5)
                            {
                                MatchGlobals.awayKit[MatchGlobals.currentEditTeam]--;
                                if (MatchGlobals.awayKit[MatchGlobals.currentEditTeam] < MatchGlobals.SKYBLUE)
                                {
                                    MatchGlobals.awayKit[MatchGlobals.currentEditTeam] = MatchGlobals.BLACK;
                                }
                            }
                        }
                        else if (moveRight)
                        {
                            if (MatchGlobals.selectedMenu == 3)
                            {
                                MatchGlobals.homeKit[MatchGlobals.currentEditTeam]++;
                                if (MatchGlobals.homeKit[MatchGlobals.currentEditTeam] > MatchGlobals.BLACK)
                                {
                                    MatchGlobals.homeKit[MatchGlobals.currentEditTeam] = MatchGlobals.SKYBLUE;
                                }
                            }
                            else if (MatchGlobals.selectedMenu == 5)
                            {
                                MatchGlobals.awayKit[MatchGlobals.currentEditTeam]++;
                                if (MatchGlobals.awayKit[MatchGlobals.currentEditTeam] > MatchGlobals.BLACK)
                                {
                                    MatchGlobals.awayKit[MatchGlobals.currentEditTeam] = MatchGlobals.SKYBLUE;
                                }
                            }
                        }
                        if (MatchGlobals.homeKit[MatchGlobals.currentEditTeam] == MatchGlobals.SKYBLUE && (MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.SKYBLUE || MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.BLUE || MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.PURPLE))
                        {
                            MatchGlobals.awayKit[MatchGlobals.currentEditTeam] = MatchGlobals.WHITE;
                        }
                        if (MatchGlobals.homeKit[MatchGlobals.currentEditTeam] == MatchGlobals.RED && (MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.RED || MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.ORANGE || MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.PURPLE))
                        {
                            MatchGlobals.awayKit[MatchGlobals.currentEditTeam] = MatchGlobals.BLACK;
                        }
                        if (MatchGlobals.homeKit[MatchGlobals.currentEditTeam] == MatchGlobals.BLUE && (MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.BLUE || MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.SKYBLUE))
                        {
                            MatchGlobals.awayKit[MatchGlobals.currentEditTeam] = MatchGlobals.YELLOW;
                        }
                        if (MatchGlobals.homeKit[MatchGlobals.currentEditTeam] == MatchGlobals.WHITE && (MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.WHITE || MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.YELLOW))
                        {
                            MatchGlobals.awayKit[MatchGlobals.currentEditTeam] = MatchGlobals.PURPLE;
                        }
                        if (MatchGlobals.homeKit[MatchGlobals.currentEditTeam] == MatchGlobals.YELLOW && (MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.YELLOW || MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.WHITE || MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.ORANGE))
                        {
                            MatchGlobals.awayKit[MatchGlobals.currentEditTeam] = MatchGlobals.BLACK;
                        }
                        if (MatchGlobals.homeKit[MatchGlobals.currentEditTeam] == MatchGlobals.ORANGE && (MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.ORANGE || MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.YELLOW || MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.RED || MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.PURPLE))
                        {
                            MatchGlobals.awayKit[MatchGlobals.currentEditTeam] = MatchGlobals.SKYBLUE;
                        }
                        if (MatchGlobals.homeKit[MatchGlobals.currentEditTeam] == MatchGlobals.PURPLE && (MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.PURPLE || MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.RED || MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.SKYBLUE))
                        {
                            MatchGlobals.awayKit[MatchGlobals.currentEditTeam] = MatchGlobals.WHITE;
                        }
                        if (MatchGlobals.homeKit[MatchGlobals.currentEditTeam] == MatchGlobals.GREEN && MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.GREEN)
                        {
                            MatchGlobals.awayKit[MatchGlobals.currentEditTeam] = MatchGlobals.WHITE;
                        }
                        if (MatchGlobals.homeKit[MatchGlobals.currentEditTeam] == MatchGlobals.BLACK && MatchGlobals.awayKit[MatchGlobals.currentEditTeam] == MatchGlobals.BLACK)
                        {
                            MatchGlobals.awayKit[MatchGlobals.currentEditTeam] = MatchGlobals.YELLOW;
                        }
                        if (MatchGlobals.selectedMenu == 6)
                        {
                            MatchGlobals.menuMode = 57;
                        }
                        else if (MatchGlobals.selectedMenu == 7)
                        {
                            MatchGlobals.menuMode = 0;
                        }
                        break;
                   case 502:
                        if (MatchGlobals.selectedMenu == 2 && MatchGlobals.menuHit)
                        {
                            MatchGlobals.playerTeamPadListCount = 0;
                            MatchGlobals.enemyTeamPadListCount = 0;
                            for (int c = 0; c < 4; c++)
                            {
                                if (MatchGlobals.pads[c].isPlaying)
                                {
                                    if (MatchGlobals.pads[c].isHomeTeam)
                                    {
                                        MatchGlobals.playerTeamPadList[MatchGlobals.playerTeamPadListCount] = c;
                                        MatchGlobals.playerTeamPadListCount++;
                                    }
                                    else
                                    {
                                        MatchGlobals.enemyTeamPadList[MatchGlobals.enemyTeamPadListCount] = c;
                                        MatchGlobals.enemyTeamPadListCount++;
                                    }
                                }
                            }
                            MatchGlobals.playerTeamNumber = MatchGlobals.currentEditTeam;
                            MatchGlobals.enemyTeamNumber = MatchGlobals.currentEditTeam2;
                            MatchGlobals.menuMode = 51;
                            MatchGlobals.menuMode = 0;
                            MatchGlobals.mainLoopMode = 1;
                            loadPlayerKits();
                            MatchGlobals.menuTextAlpha = 0f;
                            MatchGlobals.skipComingOut = false;
                            MatchGlobals.modeDelay = 0;
                            MatchGlobals.gameMode = MatchGlobals.MODE_RUNNING_OUT_START;
                            MatchGlobals.waitedForStill = 0;
                            MatchGlobals.subMode = 0;
                            MatchGlobals.ballAttachedTo = null;
                            MatchGlobals.currentPlayer = null;
                            MatchGlobals.currentEnemyPlayer = null;
                            MatchGlobals.difficulty = MatchGlobals.difficultyStored;
                            MatchGlobals.menuTextAlpha = 255f;
                            clearText();
                            MediaPlayer.Stop();
                            MatchGlobals.musicPlaying = false;
                        }
                        break;
                }
                MatchGlobals.menuHit = false;

            }
        }

        void updateInput()
        {
            for (int c = 0; c < 4; c++)
            {
                GamePadState pad = GamePad.GetState((PlayerIndex)c);
                if (pad.IsConnected)
                {
                    MatchGlobals.pads[c].isConnected = true;
                    if (pad.Buttons.Start == ButtonState.Pressed)
                    {
                        MatchGlobals.pads[c].Start_Down = true;
                    }
                    else
                    {
                        MatchGlobals.pads[c].Start_Down = false;
                    }
                    if (pad.Buttons.A == ButtonState.Pressed)
                    {
                        if (!MatchGlobals.pads[c].A_Down && !MatchGlobals.pads[c].A_oldDown)
                        {
                            if (MatchGlobals.mainLoopMode == 1 && MatchGlobals.okToSkip)
                            {
                                if ((((MatchGlobals.gameMode == MatchGlobals.MODE_RUNNING_OUT_START || MatchGlobals.gameMode == MatchGlobals.MODE_RUNNING_OUT_POSITION) || (MatchGlobals.gameMode == MatchGlobals.MODE_KICK_OFF_POSITION || MatchGlobals.gameMode == MatchGlobals.MODE_KICK_OFF_POSITION)) || MatchGlobals.gameMode == MatchGlobals.MODE_END_OF_FIRST_HALF) || MatchGlobals.gameMode == MatchGlobals.MODE_END_OF_SECOND_HALF)
                                {
                                    if ((MatchGlobals.playerIsAttacking && MatchGlobals.pads[c].isHomeTeam) || (!MatchGlobals.playerIsAttacking && !MatchGlobals.pads[c].isHomeTeam))
                                    {
                                        MatchGlobals.skipComingOut = true;
                                    }
                                }
                            }
                            MatchGlobals.pads[c].A_New = true;
                            MatchGlobals.pads[c].A_Down = true;
                            if (c == MatchGlobals.controlPad && MatchGlobals.menuMode < 600)
                            {
                                MatchGlobals.menuHit = true;
                            }
                        }
                        MatchGlobals.pads[c].A_oldDown = true;
                    }
                    else
                    {
                        MatchGlobals.pads[c].A_oldDown = false;
                        MatchGlobals.pads[c].A_Down = false;
                    }
                    if (!(pad.Buttons.B == ButtonState.Pressed) && !(pad.Triggers.Left == 1f) && !(pad.Triggers.Right == 1f))
                    {
                        MatchGlobals.pads[c].B_oldDown = false;
                        MatchGlobals.pads[c].B_Down = false;
                    }
                    else
                    {
                        if (!MatchGlobals.pads[c].B_Down && !MatchGlobals.pads[c].B_oldDown)
                        {
                            MatchGlobals.pads[c].B_New = true;
                            MatchGlobals.pads[c].B_Down = true;
                        }
                        MatchGlobals.pads[c].B_oldDown = true;
                    }
                    if (pad.Buttons.X == ButtonState.Pressed)
                    {
                        if (!MatchGlobals.pads[c].X_Down && !MatchGlobals.pads[c].X_oldDown)
                        {
                            MatchGlobals.pads[c].X_New = true;
                            MatchGlobals.pads[c].X_Down = true;
                        }
                        MatchGlobals.pads[c].X_oldDown = true;
                    }
                    else
                    {
                        MatchGlobals.pads[c].X_oldDown = false;
                        MatchGlobals.pads[c].X_Down = false;
                    }
                    if (pad.Buttons.Y == ButtonState.Pressed)
                    {
                        if (!MatchGlobals.pads[c].Y_Down && !MatchGlobals.pads[c].Y_oldDown)
                        {
                            MatchGlobals.pads[c].Y_New = true;
                            MatchGlobals.pads[c].Y_Down = true;
                        }
                        MatchGlobals.pads[c].Y_oldDown = true;
                    }
                    else
                    {
                        MatchGlobals.pads[c].Y_oldDown = false;
                        MatchGlobals.pads[c].Y_Down = false;
                    }
                    if (pad.Buttons.RightShoulder == ButtonState.Pressed)
                    {
                        if (!MatchGlobals.pads[c].RBumper_Down)
                        {
                            MatchGlobals.pads[c].RBumper_New = true;

                            MatchGlobals.pads[c].RBumper_Down = true;
                        }
                    }
                    else
                    {
                        MatchGlobals.pads[c].RBumper_Down = false;
                    }
                    MatchGlobals.pads[c].destX = (int)(64f + pad.ThumbSticks.Left.X * 64f);
                    MatchGlobals.pads[c].destY = (int)(416f - pad.ThumbSticks.Left.Y * 64f);
                    if (pad.DPad.Left == ButtonState.Pressed)
                    {
                        MatchGlobals.pads[c].destX = -64f;
                    }
                    if (pad.DPad.Right == ButtonState.Pressed)
                    {
                        MatchGlobals.pads[c].destX = 128f;
                    }
                    if (pad.DPad.Up == ButtonState.Pressed)
                    {
                        MatchGlobals.pads[c].destY = -64f;
                    }
                    if (pad.DPad.Down == ButtonState.Pressed)
                    {
                        MatchGlobals.pads[c].destY = 480f;
                    }
                }
                else
                {
                    MatchGlobals.pads[c].isConnected = false;
                }
            }
            onTouch();
            onMove();
            onRelease();
        }

        void onTouch()
        {
            if (MatchGlobals.menuMode == 502)
            {
                return;
            }
            if (MatchGlobals.gameMode == MatchGlobals.MODE_REPLAY)
            {
                for (int c = 0; c < 4; c++)
                {
                    if (MatchGlobals.pads[c].isConnected && MatchGlobals.pads[c].isPlaying)
                    {
                        if (MatchGlobals.pads[c].A_New || MatchGlobals.pads[c].B_New)
                        {
                            MatchGlobals.replayMode = 0;
                            MatchGlobals.replayOn = false;
                            MatchGlobals.scoredDelay = 0;
                            MatchGlobals.gameMode = MatchGlobals.MODE_KICK_OFF_POSITION;
                            for (int b = 0; b < 4; b++)
                            {
                                MatchGlobals.pads[b].A_New = false;
                                MatchGlobals.pads[b].B_New = false;
                            }
                        }
                    }
                }
                return;
            }
            if (MatchGlobals.noTapping)
            {
                return;
            }
            mainMenuInput();
            // The buttons act on players only in a match; in the menus doMenu reads them.
            if (MatchGlobals.mainLoopMode == 0)
            {
                return;
            }
            for (int i = 0; i < 4; i++)
            {
                if (MatchGlobals.pads[i].isConnected && MatchGlobals.pads[i].isPlaying && MatchGlobals.pads[i].isHomeTeam)
                {
                    if (MatchGlobals.gameMode != MatchGlobals.MODE_PENALTY_WAIT || MatchGlobals.playerTakesFreeKick)
                    {
                        if (MatchGlobals.pads[i].Y_New)
                        {
                            MatchGlobals.pads[i].Y_New = false;
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_GAMEPLAY && MatchGlobals.ballAttachedTo == MatchGlobals.pads[i].currentPlayer)
                            {
                                MatchGlobals.ballKickPower = 8f;
                                MatchGlobals.playerSwerveCount = 120;
                                MatchGlobals.playerSwerveAmount = 0f;
                                MatchGlobals.force = 0f;
                                MatchGlobals.forceAngle = 0f;
                                MatchGlobals.backPassOn = true;
                                ballStuff.kickBall();
                            }
                        }
                        if (MatchGlobals.pads[i].X_New)
                        {
                            MatchGlobals.pads[i].X_New = false;
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_GAMEPLAY && MatchGlobals.ballAttachedTo == MatchGlobals.pads[i].currentPlayer)
                            {
                                MatchGlobals.ballKickPower = 10f;
                                MatchGlobals.playerSwerveCount = 120;
                                MatchGlobals.playerSwerveAmount = 0f;
                                MatchGlobals.force = 0f;
                                MatchGlobals.forceAngle = 0f;
                                MatchGlobals.lobOn = true;
                                ballStuff.kickBall();
                            }
                        }
                        if (MatchGlobals.pads[i].A_New)
                        {
                            MatchGlobals.pads[i].A_New = false;
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_THROW_IN && MatchGlobals.currentPlayer == MatchGlobals.pads[i].currentPlayer)
                            {
                                MatchGlobals.playerGoingForTackle = true;
                            }
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_KICK_OFF_POSITION && MatchGlobals.currentPlayer == MatchGlobals.pads[i].currentPlayer)
                            {
                                MatchGlobals.takeKickOff = true;
                                return;
                            }
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK && MatchGlobals.playerTakesFreeKick && MatchGlobals.currentPlayer == MatchGlobals.pads[i].currentPlayer)
                            {
                                MatchGlobals.ballKickPower = 8f;
                                MatchGlobals.playerSwerveCount = 120;
                                MatchGlobals.playerSwerveAmount = 0f;
                                MatchGlobals.force = 0f;
                                MatchGlobals.forceAngle = 0f;
                                ballStuff.kickBall();
                                MatchGlobals.gameMode = MatchGlobals.MODE_GAMEPLAY;
                            }
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_PENALTY_WAIT && MatchGlobals.playerTakesFreeKick && MatchGlobals.currentPlayer == MatchGlobals.pads[i].currentPlayer)
                            {
                                MatchGlobals.takePenalty = true;
                            }
                            if (MatchGlobals.ballAttachedTo == MatchGlobals.pads[i].currentPlayer)
                            {
                                MatchGlobals.ballKickPower = 8f;
                                MatchGlobals.playerSwerveCount = 120;
                                MatchGlobals.playerSwerveAmount = 0f;
                                MatchGlobals.force = 0f;
                                MatchGlobals.forceAngle = 0f;
                                ballStuff.kickBall();
                            }
                            else
                            {
                                MatchGlobals.pads[i].playerGoingForTackle = true;
                                MatchGlobals.playerGoingForTackle = true;
                                MatchGlobals.playerGoingForTacklePressed = true;
                            }
                        }
                        if (MatchGlobals.pads[i].B_New)
                        {
                            MatchGlobals.pads[i].B_New = false;
                            MatchGlobals.playerPickedLastCount = 0;
                            MatchGlobals.prevPlayer = MatchGlobals.currentPlayer;
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_THROW_IN || MatchGlobals.gameMode == MatchGlobals.MODE_CORNER)
                            {
                                if (MatchGlobals.currentPlayer == MatchGlobals.pads[i].currentPlayer)
                                {
                                    MatchGlobals.playerGoingForTackle = true;
                                }
                            }
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_KICK_OFF_POSITION && MatchGlobals.currentPlayer == MatchGlobals.pads[i].currentPlayer)
                            {
                                MatchGlobals.takeKickOff = true;
                                return;
                            }
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_CORNER && MatchGlobals.currentPlayer == MatchGlobals.pads[i].currentPlayer)
                            {
                                MatchGlobals.playerGoingForTacklePressed = true;
                            }
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK && MatchGlobals.playerTakesFreeKick && MatchGlobals.currentPlayer == MatchGlobals.pads[i].currentPlayer)
                            {
                                MatchGlobals.ballKickPower = 250f;
                                MatchGlobals.playerSwerveCount = 120;
                                MatchGlobals.playerSwerveAmount = 0f;
                                MatchGlobals.force = 0f;
                                MatchGlobals.forceAngle = 0f;
                                ballStuff.kickBall();
                                MatchGlobals.gameMode = MatchGlobals.MODE_GAMEPLAY;
                            }
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_PENALTY_WAIT && MatchGlobals.currentPlayer == MatchGlobals.pads[i].currentPlayer)
                            {
                                MatchGlobals.takePenalty = true;
                            }
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_GAMEPLAY)
                            {
                                if (MatchGlobals.ballAttachedTo == MatchGlobals.currentPlayer && MatchGlobals.currentPlayer == MatchGlobals.pads[i].currentPlayer)
                                {
                                    MatchGlobals.ballKickPower = 60f;
                                    MatchGlobals.playerSwerveCount = 120;
                                    MatchGlobals.playerSwerveAmount = 0f;
                                    MatchGlobals.force = 0f;
                                    MatchGlobals.forceAngle = 0f;
                                    ballStuff.kickBall();
                                }
                                else
                                {
                                    MatchGlobals.notSamePlayerFlag = true;
                                    if (MatchGlobals.currentEnemyPlayer != null)
                                    {
                                        cSprite oldPlayer = MatchGlobals.pads[i].currentPlayer;
                                        if (MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer)
                                        {
                                            ballStuff.findCurrentPlayerInfront(i);
                                        }
                                        else
                                        {
                                            ballStuff.findCurrentPlayer(i);
                                        }
                                        if (oldPlayer == MatchGlobals.pads[i].currentPlayer)
                                        {
                                            ballStuff.findCurrentPlayer(i);
                                        }
                                    }
                                    else
                                    {
                                        ballStuff.findCurrentPlayer(i);
                                    }
                                }
                            }
                        }
                    }
                }
                if (MatchGlobals.pads[i].isConnected && MatchGlobals.pads[i].isPlaying && !MatchGlobals.pads[i].isHomeTeam)
                {
                    if (MatchGlobals.gameMode != MatchGlobals.MODE_PENALTY_WAIT || !MatchGlobals.playerTakesFreeKick)
                    {
                        if (MatchGlobals.pads[i].Y_New)
                        {
                            MatchGlobals.pads[i].Y_New = false;
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_GAMEPLAY && MatchGlobals.ballAttachedTo == MatchGlobals.pads[i].currentPlayer)
                            {
                                MatchGlobals.ballKickPower = 8f;
                                MatchGlobals.playerSwerveCount = 120;
                                MatchGlobals.playerSwerveAmount = 0f;
                                MatchGlobals.force = 0f;
                                MatchGlobals.forceAngle = 0f;
                                MatchGlobals.backPassOn = true;
                                ballStuff.kickBall();
                            }
                        }
                        if (MatchGlobals.pads[i].X_New)
                        {
                            MatchGlobals.pads[i].X_New = false;
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_GAMEPLAY && MatchGlobals.ballAttachedTo == MatchGlobals.pads[i].currentPlayer)
                            {
                                MatchGlobals.ballKickPower = 10f;
                                MatchGlobals.playerSwerveCount = 120;
                                MatchGlobals.playerSwerveAmount = 0f;
                                MatchGlobals.force = 0f;
                                MatchGlobals.forceAngle = 0f;
                                MatchGlobals.lobOn = true;
                                ballStuff.kickBall();
                            }
                        }
                        if (MatchGlobals.pads[i].A_New)
                        {
                            MatchGlobals.pads[i].A_New = false;
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_THROW_IN && MatchGlobals.currentEnemyPlayer == MatchGlobals.pads[i].currentPlayer)
                            {
                                MatchGlobals.enemyGoingForTackle = true;
                            }
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_KICK_OFF_POSITION && MatchGlobals.currentEnemyPlayer == MatchGlobals.pads[i].currentPlayer)
                            {
                                MatchGlobals.takeKickOffEnemy = true;
                                return;
                            }
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK && MatchGlobals.currentEnemyPlayer == MatchGlobals.pads[i].currentPlayer && !MatchGlobals.playerTakesFreeKick)
                            {
                                MatchGlobals.ballKickPower = 8f;
                                MatchGlobals.playerSwerveCount = 120;
                                MatchGlobals.playerSwerveAmount = 0f;
                                MatchGlobals.force = 0f;
                                MatchGlobals.forceAngle = 0f;
                                ballStuff.kickBall();
                                MatchGlobals.gameMode = MatchGlobals.MODE_GAMEPLAY;
                            }
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_PENALTY_WAIT && !MatchGlobals.playerTakesFreeKick && MatchGlobals.currentEnemyPlayer == MatchGlobals.pads[i].currentPlayer)
                            {
                                MatchGlobals.takePenalty = true;
                            }
                            if (MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer && MatchGlobals.currentEnemyPlayer == MatchGlobals.pads[i].currentPlayer)
                            {
                                MatchGlobals.ballKickPower = 8f;
                                MatchGlobals.playerSwerveCount = 120;
                                MatchGlobals.playerSwerveAmount = 0f;
                                MatchGlobals.force = 0f;
                                MatchGlobals.forceAngle = 0f;
                                ballStuff.kickBall();
                            }
                            else
                            {
                                MatchGlobals.pads[i].playerGoingForTackle = true;
                                MatchGlobals.enemyGoingForTackle = true;
                                MatchGlobals.enemyGoingForTacklePressed = true;
                            }
                        }
                        if (MatchGlobals.pads[i].B_New)
                        {
                            MatchGlobals.pads[i].B_New = false;
                            MatchGlobals.enemyPickedLastCount = 0;
                            MatchGlobals.prevEnemyPlayer = MatchGlobals.currentEnemyPlayer;
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_THROW_IN || MatchGlobals.gameMode == MatchGlobals.MODE_CORNER)
                            {
                                if (MatchGlobals.currentEnemyPlayer == MatchGlobals.pads[i].currentPlayer)
                                {
                                    MatchGlobals.enemyGoingForTackle = true;
                                }
                            }
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_KICK_OFF_POSITION && !MatchGlobals.playerTakesFreeKick && MatchGlobals.currentEnemyPlayer == MatchGlobals.pads[i].currentPlayer)
                            {
                                MatchGlobals.takeKickOffEnemy = true;
                                return;
                            }
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_CORNER && MatchGlobals.currentEnemyPlayer == MatchGlobals.pads[i].currentPlayer)
                            {
                                MatchGlobals.enemyGoingForTacklePressed = true;
                            }
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_FREEKICK && MatchGlobals.currentEnemyPlayer == MatchGlobals.pads[i].currentPlayer && !MatchGlobals.playerTakesFreeKick)
                            {
                                MatchGlobals.ballKickPower = 250f;
                                MatchGlobals.playerSwerveCount = 120;
                                MatchGlobals.playerSwerveAmount = 0f;
                                MatchGlobals.force = 0f;
                                MatchGlobals.forceAngle = 0f;
                                ballStuff.kickBall();
                                MatchGlobals.gameMode = MatchGlobals.MODE_GAMEPLAY;
                            }
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_PENALTY_WAIT && !MatchGlobals.playerTakesFreeKick && MatchGlobals.currentEnemyPlayer == MatchGlobals.pads[i].currentPlayer)
                            {
                                MatchGlobals.takePenalty = true;
                            }
                            if (MatchGlobals.gameMode == MatchGlobals.MODE_GAMEPLAY)
                            {
                                if (MatchGlobals.ballAttachedTo == MatchGlobals.currentEnemyPlayer && MatchGlobals.currentEnemyPlayer == MatchGlobals.pads[i].currentPlayer)
                                {
                                    MatchGlobals.ballKickPower = 60f;
                                    MatchGlobals.playerSwerveCount = 120;
                                    MatchGlobals.playerSwerveAmount = 0f;
                                    MatchGlobals.force = 0f;
                                    MatchGlobals.forceAngle = 0f;
                                    ballStuff.kickBall();
                                }
                                else
                                {
                                    MatchGlobals.notSameEnemyPlayerFlag = true;
                                    if (MatchGlobals.currentPlayer != null)
                                    {
                                        cSprite oldPlayer = MatchGlobals.pads[i].currentPlayer;
                                        if (MatchGlobals.ballAttachedTo == MatchGlobals.currentPlayer)
                                        {
                                            ballStuff.findCurrentEnemyPlayerInfront(i);
                                        }
                                        else
                                        {
                                            ballStuff.findCurrentEnemyPlayer(i);
                                        }
                                        if (oldPlayer == MatchGlobals.pads[i].currentPlayer)
                                        {
                                            ballStuff.findCurrentEnemyPlayer(i);
                                        }
                                    }
                                    else
                                    {
                                        ballStuff.findCurrentEnemyPlayer(i);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        void onMove()
        {
            if (MatchGlobals.noTapping && !MatchGlobals.gamePaused)
            {

                return;
            }
            for (int c = 0; c < 4; c++)
            {
                if (MatchGlobals.mainLoopMode == 1 && !MatchGlobals.gamePaused)
                {
                    if (!MatchGlobals.pads[c].isConnected || !MatchGlobals.pads[c].isPlaying)
                    {
                        continue;
                    }
                    if (MatchGlobals.pads[c].currentPlayer == null)
                    {
                        continue;
                    }

                }
                else
                {
                    if (MatchGlobals.pads[c].currentPlayer == null)
                    {
                        MatchGlobals.pads[c].currentPlayer = MatchGlobals.farAwayDummySprite;
                    }
                }
                MatchGlobals.pads[c].playerForce = MatchGlobals.getDistance2(64f, 416f, MatchGlobals.pads[c].destX, MatchGlobals.pads[c].destY) * 2f;
                // Direction is kept while sliding or centred, so a slide keeps its heading and a
                // released stick keeps the last direction; the pause menu follows the stick.
                if ((!MatchGlobals.pads[c].currentPlayer.slidingOn || MatchGlobals.gamePaused) && MatchGlobals.pads[c].playerForce > 0f)
                {
                    MatchGlobals.pads[c].playerDir = MatchGlobals.faceAngle(64f, 416f, MatchGlobals.pads[c].destX, MatchGlobals.pads[c].destY);
                }
                if (MatchGlobals.pads[c].playerForce > 32f)
                {
                    MatchGlobals.pads[c].playerForce = 64f;
                }
                if (MatchGlobals.ballAttachedTo == null && MatchGlobals.padWhoAddsSwerve == c)
                {
                    if (MatchGlobals.pads[c].destX < MatchGlobals.pads[c].oldDestX)
                    {
                        MatchGlobals.force = 10f;
                        MatchGlobals.forceAngle = -1f;
                    }
                    else if (MatchGlobals.pads[c].destX > MatchGlobals.pads[c].oldDestX)
                    {
                        MatchGlobals.force = 10f;
                        MatchGlobals.forceAngle = 1f;
                    }
                }
                MatchGlobals.pads[c].oldDestX = MatchGlobals.pads[c].destX;
                MatchGlobals.pads[c].oldDestY = MatchGlobals.pads[c].destY;
                MatchGlobals.pads[c].oldForce = MatchGlobals.pads[c].playerForce;
                MatchGlobals.pads[c].oldDir = MatchGlobals.pads[c].playerDir;
            }
        }

        void onRelease()
        {
        }

        void mainMenuInput()
        {
            if (MatchGlobals.mainLoopMode == 0 && MatchGlobals.menuMode == 50)
            {
                MatchGlobals.menuMode = 51;
            }
        }

        void finishedText(IAsyncResult r)
        {
            if (r != null)
            {
                if (MatchGlobals.editTeamNameOn)
                {
                    MatchGlobals.editTeamNameOn = false;
                    string previousName = MatchGlobals.teamName[MatchGlobals.currentEditTeam];
                    MatchGlobals.teamName[MatchGlobals.currentEditTeam] = Guide.EndShowKeyboardInput(r);
                    if (MatchGlobals.teamName[MatchGlobals.currentEditTeam] == null)
                    {
                        MatchGlobals.teamName[MatchGlobals.currentEditTeam] = previousName;
                    }
                    else if (MatchGlobals.teamName[MatchGlobals.currentEditTeam].Length == 0)
                    {
                        MatchGlobals.teamName[MatchGlobals.currentEditTeam] = previousName;
                    }
                }
                else
                {
                    MatchGlobals.editTeamNameOn = false;
                    string previousName = MatchGlobals.playerNames[MatchGlobals.currentEditTeam, MatchGlobals.currentEditPlayerName];
                    MatchGlobals.playerNames[MatchGlobals.currentEditTeam, MatchGlobals.currentEditPlayerName] = Guide.EndShowKeyboardInput(r);
                    if (MatchGlobals.playerNames[MatchGlobals.currentEditTeam, MatchGlobals.currentEditPlayerName] == null)
                    {
                        MatchGlobals.playerNames[MatchGlobals.currentEditTeam, MatchGlobals.currentEditPlayerName] = previousName;
                    }
                    else if (MatchGlobals.playerNames[MatchGlobals.currentEditTeam, MatchGlobals.currentEditPlayerName].Length == 0)
                    {
                        MatchGlobals.playerNames[MatchGlobals.currentEditTeam, MatchGlobals.currentEditPlayerName] = previousName;
                    }
                }

            }
            MatchGlobals.saveGame = true;
        }

        void getStorage(IAsyncResult r)
        {
            MatchGlobals.storage = StorageDevice.EndShowSelector(r);
            if (MatchGlobals.storage != null && MatchGlobals.storage.IsConnected)
            {
                saveData();
            }

        }

        void getStorageLoad(IAsyncResult r)
        {
            MatchGlobals.storage = StorageDevice.EndShowSelector(r);
            if (MatchGlobals.storage != null && MatchGlobals.storage.IsConnected)
            {
                loadData();
            }
        }

        static void saveData()
        {
            if (!hasSignedInGamer())
            {
                return;
            }
            if (MatchGlobals.isSavingCount < 170)
            {
                MatchGlobals.isSavingCount = 180;
            }



            if (MatchGlobals.menuMode != 51)
            {
                return;
            }
            else
            {
                SaveGameData save = new SaveGameData();
                save.cupRounds = MatchGlobals.cupRounds;
                save.gameLength = MatchGlobals.gameLength;
                save.difficulty = MatchGlobals.difficultyStored;
                save.gamePlayeSpeedMultiStored = MatchGlobals.gamePlayeSpeedMultiStored;
                for (int c = 0; c < 16; c++)
                {
                    save.teamName[c] = MatchGlobals.teamName[c];
                }
                for (int c = 0; c < 11; c++)
                {
                    save.playerNames0[c] = MatchGlobals.playerNames[0, c];
                    save.playerNames1[c] = MatchGlobals.playerNames[1, c];
                    save.playerNames2[c] = MatchGlobals.playerNames[2, c];
                    save.playerNames3[c] = MatchGlobals.playerNames[3, c];
                    save.playerNames4[c] = MatchGlobals.playerNames[4, c];
                    save.playerNames5[c] = MatchGlobals.playerNames[5, c];
                    save.playerNames6[c] = MatchGlobals.playerNames[6, c];
                    save.playerNames7[c] = MatchGlobals.playerNames[7, c];
                    save.playerNames8[c] = MatchGlobals.playerNames[8, c];
                    save.playerNames9[c] = MatchGlobals.playerNames[9, c];
                    save.playerNames10[c] = MatchGlobals.playerNames[10, c];
                    save.playerNames11[c] = MatchGlobals.playerNames[11, c];
                    save.playerNames12[c] = MatchGlobals.playerNames[12, c];
                    save.playerNames13[c] = MatchGlobals.playerNames[13, c];
                    save.playerNames14[c] = MatchGlobals.playerNames[14, c];
                    save.playerNames15[c] = MatchGlobals.playerNames[15, c];
                }

                IAsyncResult containerResult = MatchGlobals.storage.BeginOpenContainer("Goals", null, null);
                containerResult.AsyncWaitHandle.WaitOne();
                StorageContainer storagecontainer = MatchGlobals.storage.EndOpenContainer(containerResult);
                // Close the wait handle.
                containerResult.AsyncWaitHandle.Close();

                // Look for an existing user settings file
                string fileName = "goalsData1.sav";

                // If there is an existing file, delete it.
                // This check is necessary because deleting a nonexistent file  throws an exception.
                if (storagecontainer.FileExists(fileName))
                    storagecontainer.DeleteFile(fileName);

                // Create a new file.
                Stream stream = storagecontainer.CreateFile(fileName);

                // Convert the object to XML data and put it in the stream.
                XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));
                serializer.Serialize(stream, save);

                // Close the file.
                stream.Close();

                // Dispose the container, to write data to the device.
                storagecontainer.Dispose();
            }
        }
        static void loadData()
        {
            if (!hasSignedInGamer())
            {
                return;
            }
            IAsyncResult containerResult = MatchGlobals.storage.BeginOpenContainer("Goals", null, null);
            containerResult.AsyncWaitHandle.WaitOne();
            StorageContainer storagecontainer = MatchGlobals.storage.EndOpenContainer(containerResult);
            // Close the wait handle.
            containerResult.AsyncWaitHandle.Close();

            // Look for an existing user settings file
            string fileName = "goalsData1.sav";

            if (!storagecontainer.FileExists(fileName))
            {
                storagecontainer.Dispose();
                return;
            }

            Stream stream = storagecontainer.OpenFile(fileName, FileMode.Open);

            // Read the object back from the XML data in the stream.
            XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));
            SaveGameData save = (SaveGameData)serializer.Deserialize(stream);

            // Close the file.
            stream.Close();

            // Dispose the container.
            storagecontainer.Dispose();

            MatchGlobals.cupRounds = save.cupRounds;
            MatchGlobals.gameLength = save.gameLength;
            MatchGlobals.difficultyStored = save.difficulty;
            MatchGlobals.gamePlayeSpeedMultiStored = save.gamePlayeSpeedMultiStored;

            for (int c = 0; c < 16; c++)
            {
                MatchGlobals.teamName[c] = save.teamName[c];
            }
            for (int c = 0; c < 11; c++)
            {
                MatchGlobals.playerNames[0, c] = save.playerNames0[c];
                MatchGlobals.playerNames[1, c] = save.playerNames1[c];
                MatchGlobals.playerNames[2, c] = save.playerNames2[c];
                MatchGlobals.playerNames[3, c] = save.playerNames3[c];
                MatchGlobals.playerNames[4, c] = save.playerNames4[c];
                MatchGlobals.playerNames[5, c] = save.playerNames5[c];
                MatchGlobals.playerNames[6, c] = save.playerNames6[c];
                MatchGlobals.playerNames[7, c] = save.playerNames7[c];
                MatchGlobals.playerNames[8, c] = save.playerNames8[c];
                MatchGlobals.playerNames[9, c] = save.playerNames9[c];
                MatchGlobals.playerNames[10, c] = save.playerNames10[c];
                MatchGlobals.playerNames[11, c] = save.playerNames11[c];
                MatchGlobals.playerNames[12, c] = save.playerNames12[c];
                MatchGlobals.playerNames[13, c] = save.playerNames13[c];
                MatchGlobals.playerNames[14, c] = save.playerNames14[c];
                MatchGlobals.playerNames[15, c] = save.playerNames15[c];
            }
        }

        private void exitGame()
        {
            Exit();
        }

        static bool hasSignedInGamer()
        {
            while (Guide.IsVisible)
            {
                MatchGlobals.isSavingCount = 0;
                return false;
            }
            for (int c = 0; c < Gamer.SignedInGamers.Count; c++)
            {
                SignedInGamer temp = Gamer.SignedInGamers[c];
                if (temp != null)
                {
                    if (MatchGlobals.buyGame)
                    {
                        if (!temp.IsGuest && temp.Privileges.AllowPurchaseContent && temp.PlayerIndex == MatchGlobals.controlPadPlayerIndex)
                        {
                            return true;
                        }
                    }
                    else if (MatchGlobals.saveGame)
                    {
                        if (!temp.IsGuest && temp.PlayerIndex == MatchGlobals.controlPadPlayerIndex)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (!temp.IsGuest && temp.PlayerIndex == MatchGlobals.controlPadPlayerIndex)
                        {
                            return true;
                        }
                    }
                }
            }
            while (Guide.IsVisible)
            {
                MatchGlobals.isSavingCount = 0;
                return false;
            }
            Guide.ShowSignIn(1, true);
            for (int c = 0; c < Gamer.SignedInGamers.Count; c++)
            {
                SignedInGamer temp = Gamer.SignedInGamers[c];
                if (MatchGlobals.buyGame)
                {
                    if (!temp.IsGuest && temp.Privileges.AllowPurchaseContent && temp.PlayerIndex == MatchGlobals.controlPadPlayerIndex)
                    {
                        return true;
                    }
                }
                else if (MatchGlobals.saveGame)
                {
                    if (!temp.IsGuest && temp.PlayerIndex == MatchGlobals.controlPadPlayerIndex)
                    {
                        return true;
                    }
                }
                else
                {
                    if (!temp.IsGuest && temp.PlayerIndex == MatchGlobals.controlPadPlayerIndex)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
