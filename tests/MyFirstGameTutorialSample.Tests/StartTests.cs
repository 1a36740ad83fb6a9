/*
 * Drives the game through a Harness from a fresh start to the title screen and checks the save
 * file round trip: the first start writes default values, a saved change is read back by a second
 * Harness opened on the same data folder, and a save cut short still loads and is then rewritten
 * at full length. The folder path is kept after the first Harness is disposed so the later one
 * reads what the earlier one wrote.
 */
using System.IO;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace MyFirstGameTutorialSample.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartsThroughTheSplashToTheTitleAndStaysThere()
        {
            using (Harness h = new Harness())
            {
                h.Frames(200);
                // After 200 frames the splash counter is past 150 and a sound cue already exists.
                Assert.True(h.Get<int>("splashscreen") > 150);
                Assert.NotNull(h.Get<Microsoft.Xna.Framework.Audio.Cue>("cue"));
                h.PastSplash();
                Assert.True(h.Get<bool>("hasloaded"));
                h.Frames(600);
                Assert.True(h.Get<bool>("titlescreenon"));
                Assert.False(h.Get<bool>("showmainmenu"));
                Assert.Equal(0, h.Get<int>("changinglevel"));
                Assert.True(File.Exists(h.SaveFile));
            }
        }

        [Fact]
        public void FirstStartWritesDefaultsAndALaterStartReadsThemBack()
        {
            string folder;
            using (Harness h = new Harness())
            {
                folder = h.DataFolder;
                h.PastSplash();
                using (BinaryReader r = new BinaryReader(File.OpenRead(h.SaveFile)))
                {
                    // The default save holds five blocks of 62 ints (zeros, zeros, 999s, zeros,
                    // 999s) and then the ints 10, 10, 10 and 5, read in this order so that any
                    // shifted field fails the match.
                    for (int i = 0; i < 62; i++) Assert.Equal(0, r.ReadInt32());
                    for (int i = 0; i < 62; i++) Assert.Equal(0, r.ReadInt32());
                    for (int i = 0; i < 62; i++) Assert.Equal(999, r.ReadInt32());
                    for (int i = 0; i < 62; i++) Assert.Equal(0, r.ReadInt32());
                    for (int i = 0; i < 62; i++) Assert.Equal(999, r.ReadInt32());
                    Assert.Equal(10, r.ReadInt32());
                    Assert.Equal(10, r.ReadInt32());
                    Assert.Equal(10, r.ReadInt32());
                    Assert.Equal(5, r.ReadInt32());
                }
                // a changed setting and a finished level, saved the way the game saves
                h.Set("brightness", 7);
                h.Set("jumpchar", "K");
                h.Set("soundvol", 4);
                int[] scores = h.Get<int[]>("scores100");
                scores[3] = 1200;
                // With a null argument this writes the save the way the game does, so the next
                // start has these values to read.
                h.Call("StorageDeviceSelected", new object[] { null });
            }
            using (Harness h = new Harness(folder))
            {
                h.PastSplash();
                Assert.Equal(7, h.Get<int>("brightness"));
                Assert.Equal("K", h.Get<string>("jumpchar"));
                // A score of 1200 at index 3 is expected to come back as the high score and to set
                // the level to 3.
                Assert.Equal(1200, h.Get<int>("hiscore"));
                Assert.Equal(3, h.Get<int>("level"));
                // the sound volume holds once the main menu is open
                h.Until(() => h.Get<float>("titlescreenfadein") <= 0.3f);
                h.Tap(Keys.Enter);
                // A soundvol of 4 is expected to give a master volume of 0.4 once Enter opens the
                // main menu.
                Assert.Equal(0.4f, Microsoft.Xna.Framework.Audio.SoundEffect.MasterVolume);
            }
        }

        [Fact]
        public void ACutShortSaveStillStartsAndTheNextSaveWritesItWhole()
        {
            string folder = Path.Combine(Path.GetTempPath(), "aj2test-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "AppleJack2Save"));
            // These 500 zero bytes are shorter than a full save, yet the game is expected to reach
            // hasloaded, and the next save must write all 1299 bytes.
            File.WriteAllBytes(Path.Combine(folder, "AppleJack2Save", "aj2save4.dat"), new byte[500]);
            using (Harness h = new Harness(folder))
            {
                h.Until(() => h.Get<bool>("hasloaded"));
                h.Call("StorageDeviceSelected", new object[] { null });
                Assert.Equal(1299, new FileInfo(h.SaveFile).Length);
                h.PastSplash();
            }
        }
    }
}
