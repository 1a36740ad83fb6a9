using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace MyFirstGameTutorialSample.Tests
{
    public class CoinHudTests
    {
        /// <summary>
        /// Loads level n the way the game does once the chapter card is past; two frames let it
        /// settle.
        /// </summary>
        static void Load(Harness h, int n)
        {
            h.Set("level", n);
            h.Call("changelevel");
            h.Frames(2);
        }

        [Fact]
        public void CoinsAndFruitScoreByDifficulty()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                for (int d = 0; d <= 2; d++)
                {
                    h.Set("difflevel", d);
                    // level 32: three coins on the floor just right of the start
                    Load(h, 32);
                    int s0 = h.Get<int>("score");
                    Harness.Press(Keys.D);
                    h.Frames(40);
                    Harness.Release();
                    // Three coins at 50 points each, times difficulty plus one: on hard (d = 2), 3
                    // * 50 * 3 = 450.
                    Assert.Equal(3 * 50 * (d + 1), h.Get<int>("score") - s0);
                    // a panda burst beside the player drops as many fruit as the multiplier, into the player's hands
                    enemydata[] enemy = h.Get<enemydata[]>("enemy");
                    enemy[1].position = h.Get<Vector2>("playerposition");
                    enemy[1].type = 13;
                    h.Call("crushedup", 1);
                    int fruit = h.Get<int>("multiplyer");
                    // Three frames let the fruit land; each scores 10 times difficulty plus one,
                    // so multiplier 4 on normal adds 4 * 10 * 2 = 80.
                    h.Frames(3);
                    Assert.Equal(3 * 50 * (d + 1) + fruit * 10 * (d + 1), h.Get<int>("score") - s0);
                }
            }
        }

        [Fact]
        public void HudDrawsEveryKindOfLevelDialAndCombo()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                // clear-all levels with each gauge, an exit level and level 40, each with the rewind dial and every combo text
                foreach (int n in new int[] { 6, 5, 13, 58, 40 })
                {
                    Load(h, n);
                    // the gauge shows the four colour counts on level 6 and normal vs Shadow Kin on level 13
                    if (n == 6) Assert.Equal("True2222", h.Get<bool>("gaugetype") + "" + h.Get<int>("red") + h.Get<int>("blue") + h.Get<int>("green") + h.Get<int>("yellow"));
                    // Three normal enemies and four Shadow Kin.
                    if (n == 13) Assert.Equal("False34", h.Get<bool>("gaugetype") + "" + (h.Get<int>("nocolour") - h.Get<int>("shadowkin")) + h.Get<int>("shadowkin"));
                    h.Set("flashbacksleft", 1);
                    h.Set("multimer", 300);
                    // Each power of two up to 1024 and one that is not, one frame each, so every
                    // combo text is drawn.
                    foreach (int m in new int[] { 2, 4, 8, 16, 32, 64, 128, 256, 512, 1024, 9 })
                    {
                        h.Set("multiplyer", m);
                        h.Frames(1);
                    }
                    Assert.Equal(n, h.Get<int>("level"));
                }
            }
        }
    }
}
