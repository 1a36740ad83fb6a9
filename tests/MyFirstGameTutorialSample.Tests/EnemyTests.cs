using Microsoft.Xna.Framework;
using Xunit;

namespace MyFirstGameTutorialSample.Tests
{
    public class EnemyTests
    {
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
                Assert.False(enemy[1].onscreen);
                Assert.False(enemy[1].facing);
                Assert.Equal(new Vector2(camera.X + 2000, camera.Y + 100), enemy[1].position);

                camera = h.Get<Vector2>("camera");
                Vector2 seen = new Vector2(camera.X + 200, camera.Y + 100);
                enemy[1].position = seen;
                h.Frames(10);
                Assert.True(enemy[1].onscreen);
                Assert.True(enemy[1].facing);
                Assert.NotEqual(seen, enemy[1].position);
                // drawn with its own offsets: camxint is still the camera for what comes after
                Assert.Equal(System.Convert.ToInt32(h.Get<Vector2>("camera").X), h.Get<int>("camxint"));
            }
        }
    }
}
