using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Goals.Tests
{
    /// <summary>
    /// Runs the game as Program does, with virtual SDL gamepads, and plays a script against it
    /// frame by frame: each step the script yields is a condition that the frames are run until.
    /// </summary>
    internal sealed class Play : DrawableGameComponent
    {
        public enum Button { A = 0, B = 1, X = 2, Y = 3, Back = 4, Start = 6, Up = 11, Down = 12, Left = 13, Right = 14 }

        const int MaxFramesPerStep = 6000;
        readonly int padCount;
        readonly Stack<IEnumerator<object>> script = new Stack<IEnumerator<object>>();
        readonly List<IntPtr> pads = new List<IntPtr>();
        Func<bool> waiting;
        int frames;
        Exception failure;
        bool finished;
        int lastMode;
        string modes = "";

        public Game1 Game1 { get; }

        Play(Game1 game, int padCount, Func<Play, IEnumerable<object>> script) : base(game)
        {
            Game1 = game;
            this.padCount = padCount;
            this.script.Push(script(this).GetEnumerator());
        }

        /// <summary>
        /// Starts the game with padCount pads, with the game's state as at a new start, and runs
        /// the script to its end; what the script throws fails the test. A script yields
        /// conditions to run the frames until, or further scripts to run in turn. Saves go to a
        /// fresh folder unless keepSaves is set.
        /// </summary>
        public static void Run(int padCount, Func<Play, IEnumerable<object>> script, bool keepSaves = false)
        {
            if (!keepSaves)
            {
                NewSaves();
            }
            string child = Environment.GetEnvironmentVariable("GOALS_PLAY_RUN");
            if (child == null)
            {
                // Each game runs in a process of its own, as at a new start of the program.
                MethodBase test = new StackFrame(1).GetMethod();
                runs = test == lastTest ? runs + 1 : 1;
                lastTest = test;
                RunChild(test.DeclaringType.FullName, test.Name, runs);
                return;
            }
            if (child != (++runs).ToString())
            {
                return;
            }
            played = true;
            Play play;
            using (Game1 game = new Game1())
            {
                MatchGlobals.game = game;
                game.IsFixedTimeStep = false;
                play = new Play(game, padCount, script);
                game.Components.Add(play);
                game.Run();
            }
            if (play.failure != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(play.failure).Throw();
            }
            if (!play.finished)
            {
                throw new Exception("the game ended before the script");
            }
        }

        /// <summary>
        /// Points the games' saves at a new folder (a game's process keeps its test's folder) and
        /// returns it.
        /// </summary>
        public static string NewSaves()
        {
            if (Environment.GetEnvironmentVariable("GOALS_PLAY_RUN") == null)
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "goals-tests-" + Guid.NewGuid()));
            }
            return Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        }

        static int runs;
        static MethodBase lastTest;
        static bool played;

        static void RunChild(string type, string method, int run)
        {
            var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
            foreach (string arg in new[] { "exec", typeof(Play).Assembly.Location, type, method, run.ToString() })
                start.ArgumentList.Add(arg);
            using (Process process = Process.Start(start))
            {
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, output + error.Result);
            }
        }

        /// <summary>
        /// The entry of a test's game process: runs the test method, which plays its run'th game.
        /// </summary>
        public static int Main(string[] args)
        {
            Environment.SetEnvironmentVariable("GOALS_PLAY_RUN", args[2]);
            Type type = typeof(Play).Assembly.GetType(args[0]);
            try
            {
                type.GetMethod(args[1]).Invoke(Activator.CreateInstance(type), null);
                return played ? 0 : 2;
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return 1;
            }
        }

        public override void Update(GameTime gameTime)
        {
            try
            {
                if (pads.Count < padCount)
                {
                    AttachPads();
                }
                else if (GamePad.GetState(PlayerIndex.One).IsConnected || padCount == 0)
                {
                    Step();
                }
            }
            catch (Exception e)
            {
                failure = e;
                Game.Exit();
            }
        }

        bool grab;

        /// <summary>The last picture that Grab took, as drawn to the back buffer.</summary>
        public Color[] Screen { get; private set; }

        /// <summary>Takes the next frame's picture into Screen, once the game has drawn it.</summary>
        public Func<bool> Grab()
        {
            grab = true;
            return () => !grab;
        }

        public override void Draw(GameTime gameTime)
        {
            if (grab)
            {
                Screen = new Color[GraphicsDevice.PresentationParameters.BackBufferWidth * GraphicsDevice.PresentationParameters.BackBufferHeight];
                GraphicsDevice.GetBackBufferData(Screen);
                grab = false;
            }
        }

        void Step()
        {
            frames++;
            if (MatchGlobals.gameMode != lastMode)
            {
                lastMode = MatchGlobals.gameMode;
                modes += " " + lastMode;
            }
            while (waiting == null || waiting())
            {
                frames = 0;
                waiting = null;
                while (waiting == null)
                {
                    if (script.Count == 0)
                    {
                        finished = true;
                        Game.Exit();
                        return;
                    }
                    if (!script.Peek().MoveNext())
                    {
                        script.Pop();
                    }
                    else if (script.Peek().Current is IEnumerable<object> inner)
                    {
                        script.Push(inner.GetEnumerator());
                    }
                    else
                    {
                        waiting = (Func<bool>)script.Peek().Current;
                    }
                }
            }
            if (frames > MaxFramesPerStep)
            {
                throw new TimeoutException("a step did not come about in " + MaxFramesPerStep + " frames, on menu " + MatchGlobals.menuMode + " at line " + MatchGlobals.selectedMenu + ", match states" + modes);
            }
        }

        /// <summary>Runs the frames until the condition holds.</summary>
        public Func<bool> Until(Func<bool> condition) => condition;

        /// <summary>Runs the given number of frames.</summary>
        public Func<bool> Frames(int count)
        {
            int left = count;
            return () => left-- <= 0;
        }

        public void Press(int pad, Button button) => SDL_JoystickSetVirtualButton(pads[pad], (int)button, 1);

        public void Release(int pad, Button button) => SDL_JoystickSetVirtualButton(pads[pad], (int)button, 0);

        /// <summary>Holds a button for a few frames and lets it go for a few more.</summary>
        public IEnumerable<object> Tap(int pad, Button button)
        {
            Press(pad, button);
            yield return Frames(4);
            Release(pad, button);
            yield return Frames(4);
        }

        /// <summary>Pushes the stick fully one way for a few frames, then centres it.</summary>
        public IEnumerable<object> Flick(int pad, float x, float y)
        {
            Stick(pad, x, y);
            yield return Frames(4);
            Stick(pad, 0, 0);
            yield return Frames(4);
        }

        public IEnumerable<object> Down(int count = 1)
        {
            for (int i = 0; i < count; i++)
                yield return Flick(0, 0, -1);
        }

        /// <summary>From the start to the main menu, with pad 1 as the menu pad.</summary>
        public IEnumerable<object> ToMainMenu()
        {
            yield return Until(() => MatchGlobals.menuMode == 601);
            yield return Tap(0, Button.Start);
            yield return Until(() => MatchGlobals.menuMode == 51);
        }

        /// <summary>Moves the cursor down to a main menu entry and chooses it.</summary>
        public IEnumerable<object> Choose(int entry)
        {
            yield return Down(entry - MatchGlobals.selectedMenu);
            Assert.Equal(entry, MatchGlobals.selectedMenu);
            yield return Tap(0, Button.A);
        }

        /// <summary>The text lines queued for this frame.</summary>
        public static List<string> Lines()
        {
            var lines = new List<string>();
            for (int c = 0; c < MatchGlobals.textCount; c++)
                lines.Add(MatchGlobals.textLines[c].text);
            return lines;
        }

        /// <summary>Sets the left stick, x and y in -1..1 with +y up.</summary>
        public void Stick(int pad, float x, float y)
        {
            SDL_JoystickSetVirtualAxis(pads[pad], 0, (short)(x * 32767));
            SDL_JoystickSetVirtualAxis(pads[pad], 1, (short)(-y * 32767));
        }

        /// <summary>Types text into the game window, as a keyboard's text events; '\r' is Enter.</summary>
        public void Type(string text)
        {
            foreach (char c in text)
            {
                byte[] e = new byte[56];
                if (c == '\r' || c == '\u001b' || c == '\b')
                {
                    foreach (uint type in new uint[] { 0x300, 0x301 })
                    {
                        e = new byte[56];
                        BitConverter.TryWriteBytes(e.AsSpan(0), type);
                        e[12] = (byte)(type == 0x300 ? 1 : 0);
                        BitConverter.TryWriteBytes(e.AsSpan(16), c == '\r' ? 40 : c == '\b' ? 42 : 41);
                        BitConverter.TryWriteBytes(e.AsSpan(20), (int)c);
                        SDL_PushEvent(e);
                    }
                    continue;
                }
                BitConverter.TryWriteBytes(e.AsSpan(0), 0x303u);
                Encoding.UTF8.GetBytes(c.ToString(), e.AsSpan(12, 31));
                SDL_PushEvent(e);
            }
        }

        void AttachPads()
        {
            if (!resolverSet)
            {
                IntPtr sdl = (IntPtr)typeof(Game).Assembly.GetType("Sdl").GetField("NativeLibrary", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                NativeLibrary.SetDllImportResolver(typeof(Play).Assembly, (name, _, _) => name == "SDL2" ? sdl : IntPtr.Zero);
                resolverSet = true;
            }
            while (pads.Count < padCount)
            {
                IntPtr pad = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0));
                SDL_JoystickSetVirtualAxis(pad, 4, short.MinValue);
                SDL_JoystickSetVirtualAxis(pad, 5, short.MinValue);
                pads.Add(pad);
            }
        }

        static bool resolverSet;

        [DllImport("SDL2")] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport("SDL2")] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport("SDL2")] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);
        [DllImport("SDL2")] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport("SDL2")] static extern int SDL_PushEvent(byte[] sdlEvent);
    }
}
