/*
 * Drives the title menu and the in-game pause menu with Tap, which holds keys for one frame and
 * releases them for one, so each tap is a single press. The tests cover new game with a
 * difficulty, held keys, Continue, options and their saving, Quit, Resume, Restart with its yes
 * and no, quitting to the title and rebinding the jump key.
 */
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace MyFirstGameTutorialSample.Tests
{
    public class MenuTests
    {
        // "press start" at the title, then waits until the menu takes input
        static void OpenMainMenu(Harness h)
        {
            h.PastSplash();
            // Enter is only taken once the title has faded in to 0.3 or less.
            h.Until(() => h.Get<float>("titlescreenfadein") <= 0.3f);
            h.Tap(Keys.Enter);
            h.Until(() => h.Get<int>("applemenumode") == 1);
        }

        static void Pause(Harness h)
        {
            h.Tap(Keys.Escape);
            // Menu mode 1 means the pause menu accepts input.
            h.Until(() => h.Get<int>("applemenumode") == 1);
        }

        static void Taps(Harness h, Keys key, int count)
        {
            for (int i = 0; i < count; i++) h.Tap(key);
        }

        [Fact]
        public void NewGameWithAChosenDifficultySetsItAndStartsTheIntro()
        {
            using (Harness h = new Harness())
            {
                OpenMainMenu(h);
                h.Tap(Keys.Down);
                h.Tap(Keys.Enter);
                // Two steps down from the top of the difficulty list reach difficulty 2, hard,
                // which starts with no rewind.
                Taps(h, Keys.Down, 2);
                // The difficulty list alone does not start the intro; only confirming it does.
                Assert.False(h.Get<bool>("showintro"));
                h.Tap(Keys.Enter);
                Assert.True(h.Get<bool>("showintro"));
                Assert.Equal(2, h.Get<int>("difflevel"));
                Assert.Equal(0, h.Get<int>("flashbacksleft"));
                h.Frames(5);
                Assert.True(h.Get<int>("introtimer") > 0);
            }
        }

        [Fact]
        public void AHeldKeyMovesTheCursorOnceAndEscLeavesTheMenuForPressStart()
        {
            using (Harness h = new Harness())
            {
                OpenMainMenu(h);
                Harness.Press(Keys.Down);
                // Ten frames of a held Down move the cursor only once, to entry 1.
                h.Frames(10);
                Harness.Release();
                h.Frames(1);
                Assert.Equal(1, h.Get<int>("applemenusetting"));
                Harness.Press(Keys.Escape);
                h.Until(() => !h.Get<bool>("showmainmenu"));
                // Esc still held keeps the menu closed, and only a fresh Enter opens it again.
                h.Frames(10);
                Assert.False(h.Get<bool>("showmainmenu"));
                Harness.Release();
                h.Frames(1);
                h.Tap(Keys.Enter);
                Assert.True(h.Get<bool>("showmainmenu"));
            }
        }

        [Fact]
        public void ContinueStartsTheLevelAfterTheSavePoint()
        {
            using (Harness h = new Harness())
            {
                OpenMainMenu(h);
                h.Set("savepointlevel", 3);
                // With the cursor at the top, Enter takes Continue, which starts the level after
                // the save point.
                h.Tap(Keys.Enter);
                Assert.False(h.Get<bool>("titlescreenon"));
                h.Until(() => h.Get<int>("changinglevel") == 0 && h.Get<int>("freezed") == 0, 1500);
                Assert.Equal(4, h.Get<int>("level"));
                Assert.False(h.Get<bool>("showmainmenu"));
            }
        }

        [Fact]
        public void AChangedOptionTakesEffectAndIsSavedOnLeavingTheOptions()
        {
            using (Harness h = new Harness())
            {
                OpenMainMenu(h);
                // Entry 3 opens the options, and Left lowers the first option, music volume, from
                // 1 to 0.9.
                Taps(h, Keys.Down, 3);
                h.Tap(Keys.Enter);
                h.Tap(Keys.Left);
                Assert.Equal(0.9f, MediaPlayer.Volume, 3);
                h.Tap(Keys.Escape);
                Assert.Equal(1, h.Get<int>("applemenumode"));
                using (BinaryReader r = new BinaryReader(File.OpenRead(h.SaveFile)))
                {
                    // The first Int32 of the sixth 62-value block, at byte 1240, reads 9 after the
                    // volume step to 0.9.
                    r.BaseStream.Seek(5 * 62 * 4, SeekOrigin.Begin);
                    Assert.Equal(9, r.ReadInt32());
                }
            }
        }

        [Fact]
        public void QuitEndsTheGame()
        {
            using (Harness h = new Harness())
            {
                bool exiting = false;
                // The handler is attached before any input, so the quit cannot go unseen.
                h.Game.Exiting += (s, e) => exiting = true;
                OpenMainMenu(h);
                // Up from the top entry and then Enter chooses Quit.
                h.Tap(Keys.Up);
                h.Tap(Keys.Enter);
                Assert.True(exiting);
            }
        }

        [Fact]
        public void EscThenResumeGoesOnInTheSameLevelAndPlace()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                Pause(h);
                Vector2 position = h.Get<Vector2>("playerposition");
                h.Frames(20);
                Assert.True(h.Get<bool>("paused"));
                h.Tap(Keys.Enter);
                h.Until(() => !h.Get<bool>("paused"));
                Assert.Equal(0, h.Get<int>("freezed"));
                Assert.Equal(1, h.Get<int>("level"));
                // Twenty frames in the pause menu leave the player exactly where they were.
                Assert.Equal(position, h.Get<Vector2>("playerposition"));
            }
        }

        [Fact]
        public void RestartAfterAYesPutsThePlayerAndTheEnemiesBackAtTheStart()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                float startx = h.Get<Vector2>("playerposition").X;
                Harness.Press(Keys.Right);
                h.Frames(20);
                Harness.Release();
                // Killing enemy 1 through the live array lets the test see the restart bring it
                // back.
                h.Get<enemydata[]>("enemy")[1].isalive = false;
                Assert.NotEqual(startx, h.Get<Vector2>("playerposition").X);
                Pause(h);
                h.Tap(Keys.Down);
                h.Tap(Keys.Enter);
                h.Tap(Keys.Escape); // "no" keeps the level
                Assert.True(h.Get<bool>("paused"));
                Assert.Equal(0, h.Get<int>("resetlevel"));
                // Enter opens the restart question again, and the second Enter answers yes.
                h.Tap(Keys.Enter);
                h.Tap(Keys.Enter);
                Assert.False(h.Get<bool>("paused"));
                // By the time resetlevel reaches 60, the player and the enemies are back at the
                // start.
                h.Until(() => h.Get<int>("resetlevel") >= 60);
                Assert.Equal(1, h.Get<int>("level"));
                Assert.Equal(startx, h.Get<Vector2>("playerposition").X);
                Assert.True(h.Get<enemydata[]>("enemy")[1].isalive);
                h.Until(() => h.Get<int>("resetlevel") == 0);
                Assert.Equal(1f, MediaPlayer.Volume); // the music comes back (Game1.LevelResetAndChange.cs:49)
            }
        }

        [Fact]
        public void QuitToTitleShowsTheTitleAndItsMenuAgain()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                Pause(h);
                // Up from Resume and then Enter ask to quit to the title, and the second Enter
                // confirms.
                h.Tap(Keys.Up);
                h.Tap(Keys.Enter);
                h.Tap(Keys.Enter);
                Assert.True(h.Get<bool>("titlescreenon"));
                Assert.False(h.Get<bool>("paused"));
                Assert.Equal(MediaState.Stopped, MediaPlayer.State);
                h.Until(() => h.Get<float>("titlescreenfadein") <= 0.3f);
                h.Tap(Keys.Enter);
                h.Until(() => h.Get<int>("applemenumode") == 1);
                Assert.True(h.Get<bool>("showmainmenu"));
                // Freezed is 3 while the title menu is open.
                Assert.Equal(3, h.Get<int>("freezed"));
            }
        }

        [Fact]
        public void AReboundJumpKeyMakesThePlayerJump()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                Pause(h);
                Taps(h, Keys.Down, 2);
                h.Tap(Keys.Enter);
                // Ten steps down in the options reach the jump binding, and Enter waits for a new
                // key.
                Taps(h, Keys.Down, 10);
                h.Tap(Keys.Enter);
                h.Tap(Keys.Escape); // Esc keeps the key
                Assert.Equal("Space", h.Get<string>("jumpchar"));
                h.Tap(Keys.Enter);
                // K becomes the new jump key.
                h.Tap(Keys.K);
                Assert.Equal("K", h.Get<string>("jumpchar"));
                h.Tap(Keys.Escape);
                // The first Esc leaves the options and the second leaves the pause menu.
                h.Tap(Keys.Escape);
                h.Until(() => !h.Get<bool>("paused"));
                h.Frames(1);
                float y = h.Get<Vector2>("playerposition").Y;
                Harness.Press(Keys.K);
                h.Frames(8);
                // Y grows downward, so eight frames of K must lift the player by more than 20.
                Assert.True(h.Get<Vector2>("playerposition").Y < y - 20);
            }
        }
    }
}
