/*
 * Loads each of the 62 levels with changelevel and checks its start tile, its end condition and
 * its hint count, then plays it for 200 frames; two more tests finish a clear-all level by
 * crushing its enemies and an exit level by running to its exit.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace MyFirstGameTutorialSample.Tests
{
    public class LevelTests
    {
        // how many hint bulbs (not checkpoints) Matrixmap names for each level
        static readonly Dictionary<int, int> hints = new Dictionary<int, int> {
            { 1, 7 }, { 2, 4 }, { 3, 2 }, { 4, 3 }, { 6, 1 }, { 9, 1 }, { 11, 3 }, { 13, 1 }, { 15, 1 }, { 17, 1 },
            { 18, 1 }, { 20, 2 }, { 21, 1 }, { 26, 3 }, { 27, 1 }, { 31, 2 }, { 35, 1 }, { 36, 1 }, { 37, 1 }, { 38, 3 },
            { 39, 1 }, { 41, 3 }, { 43, 1 }, { 47, 3 }, { 49, 1 }, { 58, 2 }, { 61, 3 }, { 62, 6 } };

        // loads level n the way the game does once the chapter card is past
        static void Load(Harness h, int n)
        {
            h.Set("level", n);
            // No frames run here, so checks read the state exactly as changelevel leaves it.
            h.Call("changelevel");
        }

        static int Enemies(Harness h)
        {
            // The sum of the five colour counters is the number of enemies still to beat.
            return h.Get<int>("red") + h.Get<int>("blue") + h.Get<int>("green") + h.Get<int>("yellow") + h.Get<int>("nocolour");
        }

        [Fact]
        public void EveryLevelLoadsWithThePlayerOnGroundSomethingToFinishAndItsHints()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                for (int n = 1; n <= 62; n++)
                {
                    Load(h, n);
                    short[,] map = h.Get<short[,]>("mapchar");
                    // The start x is rounded to the nearest 50-wide column, and the feet are two
                    // 40-high rows below the start y; for example, a start of 100, 200 gives
                    // column 2 and row 7.
                    int x = (h.Get<int>("pstartx") + 25) / 50, feet = h.Get<int>("pstarty") / 40 + 2;
                    // Tiles from 91 to 160 count as air here, and anything else under the feet
                    // counts as ground.
                    Assert.True(map[x, feet] < 91 || map[x, feet] > 160, "level " + n + " starts in the air");
                    Assert.True(h.Get<int>("exitpos") > 0 || Enemies(h) > 0, "level " + n + " has no end");
                    int found;
                    // TryGetValue leaves found at 0 for levels missing from the table, which must
                    // then have no hints.
                    hints.TryGetValue(n, out found);
                    Assert.Equal(found, h.Get<List<infoData>>("infoList").FindAll(i => i.infob != "Checkpoint!").Count);
                    // frames of play catch faults in the object, enemy and bullet code near the map edges
                    h.Frames(200);
                    Assert.Equal(n, h.Get<int>("level"));
                }
            }
        }

        [Fact]
        public void ClearAllLevelEndsWithItsLastEnemyAndMovesOn()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                Load(h, 5);
                h.Frames(5);
                // An exitpos of 0 marks level 5 as a level won by clearing its enemies.
                Assert.Equal(0, h.Get<int>("exitpos"));
                enemydata[] enemy = h.Get<enemydata[]>("enemy");
                int count = enemy[0].freq;
                for (int i = 1; i <= count; i++)
                {
                    // as a landed thrown enemy is crushed (Game1.PushBlocksAndSwitches.cs:200)
                    enemy[i].type = 13;
                    enemy[i].thrown = false;
                    h.Call("crushedup", i);
                    // Each crush takes exactly one off the colour counters.
                    if (i < count) Assert.Equal(count - i, Enemies(h));
                }
                Assert.Equal(0, Enemies(h));
                h.Until(() => h.Get<int>("level") == 6, 1500);
            }
        }

        [Fact]
        public void ExitLevelEndsWhenThePlayerRunsAcrossItsExit()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                Load(h, 58);
                h.Frames(5);
                Assert.True(h.Get<int>("exitpos") > 0);
                Harness.Press(Keys.D);
                h.Frames(60);
                // Sixty frames are not enough to reach level 58's exit, so crossing it is checked
                // to come later.
                Assert.False(h.Get<bool>("crossedline"));
                h.Until(() => h.Get<bool>("crossedline"), 600);
                Harness.Release();
                h.Until(() => h.Get<int>("level") == 59, 1500);
            }
        }
    }
}
