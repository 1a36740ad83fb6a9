using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace MyFirstGameTutorialSample.Tests
{
    public class MoveTests
    {
        // loads level n and stands the player at tile column x with the feet on the top of row feet
        static void Place(Harness h, int n, int x, int feet)
        {
            h.Set("level", n);
            h.Call("changelevel");
            // Two frames let the new level settle before the move. Two more let the player settle
            // where he was put.
            h.Frames(2);
            h.Set("playerposition", new Vector2(x * 50, feet * 40 - 80));
            h.Frames(2);
        }

        static float X(Harness h) { return h.Get<Vector2>("playerposition").X; }
        static float Y(Harness h) { return h.Get<Vector2>("playerposition").Y; }

        [Fact]
        public void WalksJumpsAndRollsUnderTheLowGapToTheExit()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                float x0 = X(h), y0 = Y(h);
                Harness.Press(Keys.D);
                h.Frames(20);
                Assert.True(X(h) > x0 + 40);
                Harness.Press(Keys.Space);
                h.Frames(10);
                Assert.True(Y(h) < y0 - 80);
                Harness.Release();
                h.Until(() => !h.Get<bool>("jump"), 120);
                // The player lands back at the height he started from.
                Assert.Equal(y0, Y(h));
                // level 1 ends behind a wall with a one-tile gap under it (columns 146-147, row 50)
                Place(h, 1, 144, 51);
                Harness.Press(Keys.D);
                h.Frames(40);
                // Standing up, the wall holds the player short of x 7260.
                Assert.True(X(h) < 7260);
                Harness.Press(Keys.S, Keys.D);
                // The wall's gap starts at column 146, x 7300. Passing 7320 is only possible
                // crouched.
                h.Until(() => X(h) > 7320, 120);
                Assert.True(h.Get<bool>("crouching"));
                // letting go of down under the wall keeps the player crouched until there is headroom
                Harness.Press(Keys.D);
                h.Frames(3);
                Assert.True(h.Get<bool>("crouching"));
                h.Until(() => h.Get<bool>("crossedline"), 200);
            }
        }

        [Fact]
        public void SlidesDownAWallJumpsOffItAndLandsOnAJumpThroughPlatform()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                // level 32's left wall is column 0
                Place(h, 32, 2, 20);
                Harness.Press(Keys.A, Keys.Space);
                // walljump becomes 1 once the player is in the air touching the wall.
                h.Until(() => h.Get<int>("walljump") == 1, 60);
                // held against the wall the fall is slowed to a slide (free fall reaches 11 a frame)
                Harness.Press(Keys.A);
                h.Frames(30);
                Assert.True(h.Get<bool>("jump"));
                // playeraccy is the fall speed. Sliding keeps it between 0.5 and 3.
                Assert.InRange(h.Get<float>("playeraccy"), 0.5f, 3f);
                float x0 = X(h);
                Harness.Press(Keys.A, Keys.Space);
                h.Frames(6);
                Assert.True(X(h) > x0 + 20);
                // facing false is facing right, away from the left wall.
                Assert.False(h.Get<bool>("facing"));
                // level 19: platform 161 on row 17 over the floor (row 20)
                Harness.Release();
                Place(h, 19, 38, 20);
                Harness.Press(Keys.Space);
                h.Frames(15);
                Harness.Release();
                h.Until(() => !h.Get<bool>("jump"), 120);
                // Landing on row 17's top gives y = 17 × 40 − 80 = 600.
                Assert.Equal(17 * 40 - 80, Y(h));
            }
        }

        [Fact]
        public void PushesARockSwitchesColourBlocksAndDiesOnSpikes()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                // level 30: a rock at column 14
                Place(h, 30, 12, 20);
                enemydata[] enemy = h.Get<enemydata[]>("enemy");
                // The rock is found by type, not by slot.
                int rock = System.Array.FindIndex(enemy, e => e.type == 24);
                float r0 = enemy[rock].position.X;
                Harness.Press(Keys.D);
                h.Frames(30);
                Assert.Equal(2, h.Get<int>("ispushing"));
                Assert.True(enemy[rock].position.X > r0 + 30);
                // The pushed rock moves more than 30 px. The player's right edge stays within 3 px
                // of the rock's left edge.
                Assert.True(X(h) + 50 <= enemy[rock].position.X + 3);
                // level 32: the red floor switch (column 12) turns on the red block only while pressed,
                // the green wall switch (column 20) the green one
                Place(h, 32, 9, 20);
                enemy = h.Get<enemydata[]>("enemy");
                // The coloured blocks sit in slots after the freq enemies.
                int f = enemy[0].freq;
                Harness.Press(Keys.D);
                h.Until(() => enemy[f + 3].isalive, 60);
                Assert.False(enemy[f + 4].isalive);
                // The red block goes off once the player has walked off the switch.
                h.Until(() => !enemy[f + 3].isalive, 60);
                h.Until(() => enemy[f + 5].isalive, 100);
                Harness.Release();
                // level 7: spikes from column 20 on the floor
                Place(h, 7, 17, 18);
                Harness.Press(Keys.D);
                h.Until(() => h.Get<int>("deathpause") > 0, 100);
                // Column of the player's x + 22 must be one of the spike columns.
                Assert.InRange((X(h) + 22) / 50, 19, 21);
                h.Until(() => h.Get<int>("isdead") != 0, 100);
                // after the restart, rolling crouched into them kills too
                Harness.Release();
                // This waits until the death restart has fully finished before placing the player
                // again.
                h.Until(() => h.Get<int>("isdead") == 0 && h.Get<int>("resetlevel") == 0 && h.Get<int>("freezed") == 0, 1000);
                // Only the position is set here, so the level isn't loaded again.
                h.Set("playerposition", new Vector2(17 * 50, 18 * 40 - 80));
                Harness.Press(Keys.S, Keys.D);
                h.Until(() => h.Get<int>("deathpause") > 0, 100);
                Assert.True(h.Get<bool>("crouching"));
            }
        }
    }
}
