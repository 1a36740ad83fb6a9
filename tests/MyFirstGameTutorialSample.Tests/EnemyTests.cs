/*
 * xUnit tests that load a level through Harness, change entries of the game's enemy array, bullet
 * list or map layers in place, run frames and check the result. Objects sit in the same array
 * after the enemies, and Object finds one by type. The cases cover an enemy off and in view, a
 * bullet inside two overlapping rocks, a still object on a diagonal tile, a leftward enemy against
 * a wall and the eye boss struck before it lands.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Xunit;

namespace MyFirstGameTutorialSample.Tests
{
    public class EnemyTests
    {
        // the first live object of this type
        static int Object(Harness h, enemydata[] e, int type)
        {
            // object slots run from e[0].freq + 1 for objectno entries: with freq 5 and objectno 3
            // it checks 6, 7 and 8
            for (int k = e[0].freq + 1; k <= e[0].freq + h.Get<int>("objectno"); k++)
                if (e[k].isalive && e[k].type == type) return k;
            // a missing object fails the test here instead of yielding a wrong slot
            throw new System.ArgumentException("no object of type " + type);
        }

        [Fact]
        public void OnlyAnEnemyInViewIsOnScreenAndASeenFireGhostWakes()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                enemydata[] enemy = h.Get<enemydata[]>("enemy");
                Vector2 camera = h.Get<Vector2>("camera");
                // the level's first enemy, made a sleeping fire ghost far off to the right
                enemy[1].type = 8;
                enemy[1].extype = 8;
                enemy[1].isalive = true;
                enemy[1].facing = false;
                enemy[1].acc = Vector2.Zero;
                enemy[1].width = 67;
                enemy[1].height = 62;
                enemy[1].position = new Vector2(camera.X + 2000, camera.Y + 100);
                h.Frames(5);
                // after five frames out of view it is not onscreen, has not turned and has not
                // moved
                Assert.False(enemy[1].onscreen);
                Assert.False(enemy[1].facing);
                Assert.Equal(new Vector2(camera.X + 2000, camera.Y + 100), enemy[1].position);

                // Vector2 is a value type, so the camera is read again after the frames
                camera = h.Get<Vector2>("camera");
                Vector2 seen = new Vector2(camera.X + 200, camera.Y + 100);
                enemy[1].position = seen;
                h.Frames(10);
                // after ten frames in view it is onscreen, turned round and has moved
                Assert.True(enemy[1].onscreen);
                Assert.True(enemy[1].facing);
                Assert.NotEqual(seen, enemy[1].position);
                // drawn with its own offsets: camxint is still the camera for what comes after
                Assert.Equal(System.Convert.ToInt32(h.Get<Vector2>("camera").X), h.Get<int>("camxint"));
            }
        }

        [Fact]
        public void ABulletInTwoOverlappingRocksGoesOnceAndTheNextBulletStillMoves()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                enemydata[] e = ThrowTests.Load(h, 11);
                // its two rocks, one moved onto the other
                int rock = Object(h, e, 21), other = rock + 1;
                while (e[other].type != 21) other++;
                e[other].position = e[rock].position;
                List<bulletData> bullets = h.Get<List<bulletData>>("bulletList");
                // an ordinary bullet (hit point +5) and a type 5 one (hit point +30), each with a bullet behind it in the air
                foreach (int type in new int[] { 0, 5 })
                {
                    // each round starts from an empty list, so the two bullets added are the only
                    // ones
                    bullets.Clear();
                    bulletData hit = new bulletData();
                    hit.type = type;
                    // the hitting bullet sits inside both rocks, 10 down and 20 left for type 5 or
                    // 5 right for the ordinary one
                    hit.position = e[rock].position + new Vector2(type == 5 ? -20 : 5, 10);
                    bullets.Add(hit);
                    bulletData next = new bulletData();
                    // the second bullet is 120 above the rock, away from both, moving right
                    next.position = e[rock].position + new Vector2(0, -120);
                    next.acc = new Vector2(1, 0);
                    bullets.Add(next);
                    h.Frames(1);
                    // one bullet left shows the hit bullet went once and the one behind it was
                    // kept, and that one's freq must be 1
                    Assert.Single(bullets);
                    Assert.Equal(1, bullets[0].freq);
                }
            }
        }

        [Fact]
        public void AStillObjectOnADiagonalTileStaysWhereItIs()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                // falling fire (level 3) and falling clash fire (level 19) with no direction, on the same-speed diagonal tile
                foreach (int[] levelandtype in new int[][] { new int[] { 3, 27 }, new int[] { 19, 28 } })
                {
                    enemydata[] e = ThrowTests.Load(h, levelandtype[0]);
                    int k = Object(h, e, levelandtype[1]);
                    // with no speed and no direction the object must not move at all
                    e[k].speed2 = Vector2.Zero;
                    e[k].acc = Vector2.Zero;
                    Vector2 at = e[k].position;
                    short[,] objects = h.Get<short[,]>("mapcharobj");
                    // marks a 2 by 2 block of object cells indexed x / 50 then y / 40: at (120,
                    // 85) these are (2,2), (2,3), (3,2), (3,3)
                    for (int x = 0; x <= 50; x += 50)
                        for (int y = 0; y <= 40; y += 40)
                            objects[((int)at.X + x) / 50, ((int)at.Y + y) / 40] = 51;
                    h.Frames(2);
                    Assert.Equal(at, e[k].position);
                }
            }
        }

        [Fact]
        public void ABouncingEnemyMovingLeftIntoAWallIsPushedOutToItsRightEdge()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                enemydata[] e = ThrowTests.Load(h, 44);
                int k = 1;
                while (e[k].type != 4) k++;
                // a wall tile two rows high with open cells to its right
                short[,] map = h.Get<short[,]>("mapchar");
                int c = 0, r = 2;
                // cells below 91 in column c at rows r and r + 1; the two columns to the right and
                // the cell above c + 1 must be 91 or more
                while (!(map[c, r] < 91 && map[c, r + 1] < 91 && map[c + 1, r] >= 91 && map[c + 1, r + 1] >= 91 && map[c + 2, r] >= 91 && map[c + 2, r + 1] >= 91 && map[c + 1, r - 1] >= 91))
                {
                    c++;
                    // searches row by row from r = 2, so r - 1 stays inside the map
                    if (c > map.GetLength(0) - 4) { c = 0; r++; }
                }
                // one pixel right of the wall's edge: with c = 3 the wall ends at 200 and x starts
                // at 201
                e[k].position = new Vector2((c + 1) * 50 + 1, r * 40 - 15);
                // one step of 3 to the left would already put x at 198, inside the wall
                e[k].acc = new Vector2(-3, 0);
                h.Frames(2);
                Assert.True(e[k].position.X >= (c + 1) * 50, "left edge " + e[k].position.X + " inside the wall ending at " + (c + 1) * 50);
            }
        }

        [Fact]
        public void TheEyeBossHitWhileStillComingDownFightsOnOnceItLands()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                enemydata[] e = ThrowTests.Load(h, 40);
                int boss = Object(h, e, 33);
                // onblock 0: the boss has not landed yet
                Assert.Equal(0, e[boss].onblock);
                // a thrown panda flies into it
                e[1].type = 9;
                e[1].isalive = true;
                // placed above and beside the boss and moving right 8, so it reaches the boss in
                // the first frame
                e[1].position = e[boss].position + new Vector2(20, -30);
                e[1].acc = new Vector2(8, 0);
                h.Frames(1);
                // the panda is stopped and moved 2000 away so it cannot hit a second time
                e[1].acc = Vector2.Zero;
                e[1].position = e[boss].position + new Vector2(2000, 0);
                e[boss].fire = 2;
                // waits up to 60 frames for onblock to reach 2 once the boss has been hit
                h.Until(() => e[boss].onblock == 2, 60);
            }
        }
    }
}
