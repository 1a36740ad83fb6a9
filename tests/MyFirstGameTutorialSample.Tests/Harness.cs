using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework.Input;
using MyFirstGameTutorialSample;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyFirstGameTutorialSample.Tests
{
    // Runs the real Game1 a frame at a time (under Xvfb, no sound card), with its
    // save folder in a fresh temporary folder unless one is given.
    public sealed class Harness : IDisposable
    {
        /// <summary>
        /// Game1 is built once per harness and thrown away in Dispose, so each test starts from a
        /// new splash screen.
        /// </summary>
        public readonly Game1 Game;
        public readonly string DataFolder;

        public Harness(string dataFolder = null)
        {
            // Each harness gets its own folder unless one is passed in. A second harness can then
            // reopen the save an earlier one wrote.
            DataFolder = dataFolder ?? Path.Combine(Path.GetTempPath(), "aj2test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataFolder);
            // This must be set before Game1 is built, because SaveFile expects the game's save
            // folder under this path.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataFolder);
            // Keyboard state is static and shared by every game in the process, so keys a previous
            // test left held are cleared first.
            Release();
            Game = new Game1();
            // With the fixed step and vsync off, RunOneFrame runs back to back instead of being
            // paced to real time.
            Game.IsFixedTimeStep = false;
            Get<Microsoft.Xna.Framework.GraphicsDeviceManager>("graphics").SynchronizeWithVerticalRetrace = false;
            // the first frame starts the game; a small window then keeps software drawing quick
            Game.RunOneFrame();
            Set("resolutionx", 320);
            Set("resolutiony", 180);
            Set("toggleres", true);
        }

        public string SaveFile
        {
            get { return Path.Combine(DataFolder, "AppleJack2Save", "aj2save4.dat"); }
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++) Game.RunOneFrame();
        }

        // Runs frames until the condition holds; fails after the limit.
        public void Until(Func<bool> condition, int limit = 2000)
        {
            for (int i = 0; i < limit; i++)
            {
                // The condition is checked before each frame, so one that already holds costs no
                // frames.
                if (condition()) return;
                Game.RunOneFrame();
            }
            // This checks once more after the last frame, so a condition reached on that frame
            // still passes.
            Assert.True(condition(), "condition not reached in " + limit + " frames");
        }

        public void PastSplash()
        {
            Until(() => Get<int>("splashscreen") == 0);
        }

        // Hands over from the title to level n the way the intro's end does, and plays
        // through the chapter card until the level runs.
        public void StartLevel(int n)
        {
            PastSplash();
            // These values stand in for the intro's final shot, so the next frame hands over to a
            // level as the intro's end does.
            Set("showintro", true);
            Set("introshot", 130);
            Frames(1);
            // Level is set one below n because the handover steps it up by one, which the Assert
            // below checks.
            Set("level", n - 1);
            Until(() => Get<int>("changinglevel") == 0 && Get<int>("freezed") == 0, 1500);
            Assert.Equal(n, Get<int>("level"));
        }

        public T Get<T>(string name)
        {
            // Arrays come back by reference, so tests can change elements such as enemy in place.
            // A struct such as Vector2 comes back as a copy.
            return (T)Field(name).GetValue(Game);
        }

        public void Set(string name, object value)
        {
            Field(name).SetValue(Game, value);
        }

        public object Call(string name, params object[] args)
        {
            // An unknown or overloaded name fails inside reflection rather than here.
            return typeof(Game1).GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(Game, args);
        }

        // Holds these keys down, as SDL's key events would, until the next Press or Release.
        public static void Press(params Keys[] keys)
        {
            // SetKeys replaces the whole held set. An empty list lets go of everything, which is
            // what Release relies on.
            typeof(Keyboard).GetMethod("SetKeys", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { new List<Keys>(keys) });
        }

        public static void Release()
        {
            Press();
        }

        // Presses the keys for one frame, then lets go for one frame.
        public void Tap(params Keys[] keys)
        {
            Press(keys);
            Frames(1);
            Release();
            Frames(1);
        }

        static FieldInfo Field(string name)
        {
            FieldInfo f = typeof(Game1).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // This names the field, so a rename in Game1 shows up as a clear failure.
            if (f == null) throw new ArgumentException("no field " + name);
            return f;
        }

        public void Dispose()
        {
            // Keys are let go before disposing so the next harness doesn't inherit them.
            Release();
            Game.Dispose();
        }
    }
}
