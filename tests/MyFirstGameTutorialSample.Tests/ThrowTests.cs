using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace MyFirstGameTutorialSample.Tests
{
    public class ThrowTests
    {
        internal static enemydata[] Load(Harness h, int n)
        {
            h.Set("level", n);
            h.Call("changelevel");
            // Three frames let the new level's enemies settle before their slots are read.
            h.Frames(3);
            return h.Get<enemydata[]>("enemy");
        }

        // drops the player onto enemy i, lets him ride it, lifts it with the throw key and lands
        static void Lift(Harness h, enemydata[] e, int i)
        {
            // The player is dropped 120 px above the enemy so he falls onto it and rides it.
            h.Set("playerposition", new Vector2(e[i].position.X, e[i].position.Y - 120));
            h.Until(() => h.Get<int>("riding") == i, 30);
            h.Tap(Keys.E);
            Assert.Equal(i, h.Get<int>("carrying"));
            // This waits until the player has landed, so the next throw starts from the ground.
            h.Until(() => !h.Get<bool>("jump"), 60);
        }

        // puts enemy j on the ground a little ahead of the way the player faces
        static void Ahead(Harness h, enemydata[] e, int j)
        {
            // facing true is facing left, so the enemy goes 150 px to the left.
            e[j].position = new Vector2(h.Get<Vector2>("playerposition").X + (h.Get<bool>("facing") ? -150 : 150), e[j].position.Y);
        }

        [Fact]
        public void RideLiftThrowAimByKeyAndMouseAndLookAround()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                enemydata[] e = Load(h, 6);
                Lift(h, e, 1);
                Assert.True(e[1].carrying);
                // A lifted enemy is type 9 while carried.
                Assert.Equal(9, e[1].type);
                h.Tap(Keys.E);
                Assert.Equal(0, h.Get<int>("carrying"));
                Assert.True(e[1].thrown);
                // The throw goes the way the player faces: left gives negative x.
                Assert.Equal(h.Get<bool>("facing") ? -1 : 1, Math.Sign(e[1].acc.X));

                // aim key (held first: up pressed with it would jump, Game1.UpdateSprite.cs:515), up and left, then throw
                Lift(h, e, 3);
                Harness.Press(Keys.LeftShift);
                // The aim key gets one frame on its own before W is added.
                h.Frames(1);
                Harness.Press(Keys.LeftShift, Keys.W, Keys.A);
                h.Frames(20);
                Assert.True(h.Get<bool>("aiming"));
                Harness.Press(Keys.LeftShift, Keys.W, Keys.A, Keys.E);
                h.Frames(1);
                Harness.Release();
                Assert.True(e[3].thrown);
                // Both speeds must pass 10 toward the left and up.
                Assert.True(e[3].acc.X < -10 && e[3].acc.Y < -10, "aimed throw " + e[3].acc);

                // the mouse steers the aim: the real pointer moves up and right of the centre each frame;
                // a held right button can't be given, so its release is the state a long hold leaves
                Lift(h, e, 5);
                Harness.Press(Keys.LeftShift);
                // This is the middle of the back buffer, from which the pointer is offset each
                // frame.
                int cx = h.Game.GraphicsDevice.PresentationParameters.BackBufferWidth / 2, cy = h.Game.GraphicsDevice.PresentationParameters.BackBufferHeight / 2;
                for (int f = 0; f < 12; f++)
                {
                    Mouse.SetPosition(cx + 20, cy - 20);
                    h.Frames(1);
                }
                // The aim offset builds up past 150 right and 150 up, since y is negative upward.
                Assert.True(h.Get<int>("mousepx") > 150 && h.Get<int>("mousepy") < -150);
                h.Set("chuckycounter", 11);
                h.Set("havepickedup", false);
                Harness.Release();
                h.Frames(1);
                Assert.True(e[5].thrown);
                Assert.True(e[5].acc.X > 10 && e[5].acc.Y < -10, "mouse throw " + e[5].acc);

                // aiming with nothing carried pans the camera (away from the walking pandas)
                h.Set("playerposition", new Vector2(4000, 600));
                h.Frames(40);
                float x = h.Get<Vector2>("camera").X;
                Harness.Press(Keys.LeftShift, Keys.D);
                h.Frames(50);
                Harness.Release();
                // Aiming to the right with empty hands moves the camera more than 150 px right.
                Assert.True(h.Get<Vector2>("camera").X - x > 150, "camera " + x + " to " + h.Get<Vector2>("camera").X);
                Assert.Equal(0, h.Get<int>("deathpause"));
            }
        }

        [Fact]
        public void ThrownEnemyBurstsItsOwnColourBouncesOffOthersAndCrushesDoubleTheCombo()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                enemydata[] e = Load(h, 6);
                // red 1 thrown at red 5
                Lift(h, e, 1);
                Ahead(h, e, 5);
                h.Tap(Keys.E);
                // Type 13 marks a crushed enemy, so thrower and target both burst.
                h.Until(() => e[1].type == 13, 40);
                Assert.Equal(13, e[5].type);
                Assert.Equal(0, h.Get<int>("red"));
                // Two bursts together double the combo to 2.
                Assert.Equal(2, h.Get<int>("multiplyer"));
                h.Frames(1);
                Assert.True(h.Get<int>("multimer") > 0);
                // blue 2 thrown at green 3
                Lift(h, e, 2);
                Ahead(h, e, 3);
                h.Tap(Keys.E);
                h.Until(() => e[3].thrown, 40);
                // Different colours only bounce: no count drops and the green one is knocked away
                // as type 9.
                Assert.Equal(2, h.Get<int>("blue"));
                Assert.Equal(2, h.Get<int>("green"));
                Assert.Equal(9, e[3].type);

                // a falling rock crushes a panda; a second one within the timer doubles the combo
                e = Load(h, 30);
                // The rock sits in the first slot after the enemies.
                int rock = e[0].freq + 1;
                Assert.Equal(24, e[rock].type);
                for (int i = 1; i <= 2; i++)
                {
                    // The rock is dropped from 200 px above the panda.
                    e[rock].position = new Vector2(e[i].position.X, e[i].position.Y - 200);
                    h.Until(() => e[i].type == 13, 40);
                    Assert.Equal(3 - i, h.Get<int>("nocolour"));
                    // The second crush within the timer takes the combo from 2 to 4.
                    Assert.Equal(2 * i, h.Get<int>("multiplyer"));
                }
            }
        }

        [Fact]
        public void CrushingTheLastEnemyOfAnExitLevelLeavesPlayAsItWas()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                enemydata[] e = Load(h, 11);
                Assert.True(h.Get<int>("exitpos") > 0);
                // each stone block of the level set right on top of a panda
                for (int i = 1; i <= 2; i++)
                {
                    // The stone blocks are the second and third slots after the enemies.
                    int block = e[0].freq + 1 + i;
                    Assert.Equal(21, e[block].type);
                    // Each block is set 1 px above the panda and 50 px to its left.
                    e[block].position = new Vector2(e[i].position.X - 50, e[i].position.Y - e[block].height - 1);
                    h.Until(() => e[i].type == 13, 10);
                }
                Assert.Equal(0, h.Get<int>("nocolour"));
                h.Frames(2);
                // the level still ends only at its exit, so play goes on: it can be paused and the player hurt
                Assert.True(h.Get<bool>("pausingallowed"));
                // victorymessage stays at 180, so the clear-all ending does not start.
                Assert.Equal(180, h.Get<int>("victorymessage"));
            }
        }
    }
}
