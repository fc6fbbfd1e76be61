using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using FarseerPhysics.SamplesFramework;
using Microsoft.Xna.Framework;
using SampleV1;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SampleV1.Tests
{
    /// <summary>
    /// Starts Game1 once, as Program.Main does, and keeps it running on its own thread (MonoGame
    /// starts its audio once per process). The first 70 frames are recorded for the start test;
    /// after that each test's script is called once a frame, after the screens have updated, on a
    /// fresh title menu and level screen, one update of 1/60 s a frame. Input goes through the X
    /// server with xdotool, so tests need a display.
    /// </summary>
    public static class GameRunner
    {
        public const int StartFrames = 70;
        public static readonly List<string> StartScreens = new List<string>();
        public static bool StartPointerHidden;
        public static bool StartCuePlaying;

        private static readonly object Gate = new object();
        private static Func<Game1, int, bool> _script;
        private static int _frame;
        private static Exception _failure;
        private static bool _exitRequested;

        static GameRunner()
        {
            Thread thread = new Thread(() =>
            {
                Game1 game = new Game1();
                game.Components.Add(new Driver(game));
                game.Run();
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Runs the script until it returns false; returns whether the game asked to exit
        /// meanwhile (the request is cancelled, so the game goes on for the next test).
        /// </summary>
        public static bool Run(Func<Game1, int, bool> script, int maxFrames = 1200)
        {
            lock (Gate)
            {
                _failure = null;
                _exitRequested = false;
                _frame = 0;
                _script = (game, frame) => frame < maxFrames && script(game, frame);
                while (_script != null)
                    Monitor.Wait(Gate);
            }
            Release();
            if (_failure != null)
                throw new Exception("The game failed", _failure);
            return _exitRequested;
        }

        private class Driver : GameComponent
        {
            private int _started;

            public Driver(Game1 game)
                : base(game)
            {
            }

            public override void Update(GameTime gameTime)
            {
                Game1 game = (Game1)Game;
                if (_started < StartFrames)
                {
                    Record(game, ++_started);
                    return;
                }
                lock (Gate)
                {
                    FieldInfo shouldExit = typeof(Game).GetField("_shouldExit", BindingFlags.Instance | BindingFlags.NonPublic);
                    _exitRequested |= (bool)shouldExit.GetValue(game);
                    shouldExit.SetValue(game, false);
                    if (_script == null)
                        return;
                    try
                    {
                        if (_frame == 0)
                        {
                            foreach (GameScreen screen in Screens(game).ToArray())
                                game.ScreenManager.RemoveScreen(screen);
                            game.screen01 = new Screen01();
                            game.ScreenManager.AddScreen(new BackgroundScreen());
                        }
                        // Forgetting the time the script took keeps one update a tick, each of 1/60 s,
                        // so that every update sees the input sent before it.
                        bool more = _script(game, ++_frame);
                        game.ResetElapsedTime();
                        if (more)
                            return;
                    }
                    catch (Exception e)
                    {
                        _failure = e;
                    }
                    _script = null;
                    Monitor.PulseAll(Gate);
                }
            }
        }

        private static void Record(Game1 game, int frame)
        {
            StartScreens.Add(string.Join(",", Screens(game).Select(s => s.GetType().Name)));
            if (frame == 2)
                StartPointerHidden = !game.IsMouseVisible && Screens(game)[0].HasCursor;
            if (frame == StartFrames)
                StartCuePlaying = game.audio.cue.IsPlaying;
        }

        public static void Xdo(string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false }))
                process.WaitForExit();
            // xdotool does not wait for the X server: give the input time to reach the game's queue.
            Thread.Sleep(50);
        }

        public static void Press(int x, int y)
        {
            Xdo("mousemove " + x + " " + y + " mousedown 1");
        }

        public static void Release()
        {
            Xdo("mouseup 1");
        }

        /// <summary>
        /// Moves the pointer while the button is held. SDL reads the pointer again only after a
        /// relative move, and the server accelerates those, so the last pixel is a relative one.
        /// </summary>
        public static void DragTo(int x, int y)
        {
            Xdo("mousemove " + (x - 1) + " " + y + " mousemove_relative -- 1 0");
        }

        public static void Key(string key, bool down)
        {
            Xdo((down ? "keydown " : "keyup ") + key);
        }

        public static List<GameScreen> Screens(Game1 game)
        {
            return Field<List<GameScreen>>(game.ScreenManager, "_screens");
        }

        public static GameScreen Top(Game1 game)
        {
            List<GameScreen> screens = Screens(game);
            return screens[screens.Count - 1];
        }

        public static T Field<T>(object owner, string name)
        {
            Type type = owner.GetType();
            FieldInfo field = null;
            while (field == null && type != null)
            {
                field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                type = type.BaseType;
            }
            return (T)field.GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] arguments)
        {
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, arguments);
        }
    }
}
