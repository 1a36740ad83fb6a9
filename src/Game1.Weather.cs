/*
 * Animates and draws ambient weather particles and per-tile effects in world space, drawn offset
 * by the camera. updaterain moves every entry of weatherList by its acc velocity and draws it. The
 * raining flag and world choose whether the entries behave as rain, as world 1 drifting sprites or
 * as world 2 leaves. When isrewinding is set, the same motion runs backward and non-zero freezed
 * halts forward motion but still draws. updateweather2 keeps weather2List at one entry per
 * qualifying visible tile and culls off-screen entries, and drawweather2 renders that list.
 * updaterain and drawweather2 call spriteBatch.Draw, so they must run inside an open SpriteBatch
 * Begin/End pair.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MyFirstGameTutorialSample
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Each entry is read into a local, changed and stored back into weatherList at the end of
        /// its loop body; without that store the change is lost. r3, g3 and b3 tint only the world
        /// 1 sprites.
        /// </summary>
        public void updaterain(Random rand, float r3, float g3, float b3)
        {
            float r2 = (180 - flashback) / 180.0f;
            if (raining)
            {
                //rain animation
                if (!isrewinding)
                {
                    // Camera position rounded to whole units so it can bound the integer rand.Next
                    // ranges below.
                    int ccx = Convert.ToInt32(camera.X);
                    int ccy = Convert.ToInt32(camera.Y);
                    for (int rain = 0; rain < weatherList.Count; rain++)
                    {
                        weatherData weather = weatherList[rain];
                        // While freezed is non-zero the drop keeps its position but is still
                        // drawn.
                        if (freezed == 0)
                        {
                            weather.position.X = weather.position.X + weather.acc.X;
                            weather.position.Y = weather.position.Y + weather.acc.Y;
                            // A drop more than 900 below the camera top respawns 200 above it, at
                            // an X from 600 left of the camera to just under 1880 right; its drift
                            // is leftward, so the wide right margin feeds drops in from beyond the
                            // edge.
                            if (weather.position.Y > ccy + 900)
                            {
                                weather.position.Y = ccy - 200;
                                weather.position.X = rand.Next(ccx - 600, ccx + 1880);
                                // rand.Next with equal bounds returns that bound, so scale is
                                // always 10 here.
                                weather.scale = rand.Next(10, 10);
                                // Fall speed is 10 to 44 per frame and the sideways drift is a
                                // tenth of it toward negative X: for acc.Y 30, acc.X is -3.
                                weather.acc.Y = rand.Next(10, 45);
                                weather.acc.X = -weather.acc.Y / 10;
                            }
                        }
                        Vector2 position2 = new Vector2(weather.position.X - camera.X, weather.position.Y - camera.Y);
                        // Draw scale is acc.Y / 45, so faster drops draw larger; rotation is fixed
                        // at .1 radians.
                        spriteBatch.Draw(raindrop, position2, null, new Color((255 / 255f), (255 / 255f), (255 / 255f), (255 / 255f)), .1f, new Vector2(0, 0), weather.acc.Y / 45, SpriteEffects.None, 1);
                        weatherList[rain] = weather;
                    }
                }
                else
                {
                    int ccx = Convert.ToInt32(camera.X);
                    int ccy = Convert.ToInt32(camera.Y);
                    // Two reverse steps per call make rewind play at twice the normal speed; only
                    // the second pass draws, so each drop appears once per call.
                    for (int repeat = 0; repeat <= 1; repeat++)
                    {
                        for (int rain = 0; rain < weatherList.Count; rain++)
                        {
                            weatherData weather = weatherList[rain];
                            weather.position.X = weather.position.X - weather.acc.X;
                            weather.position.Y = weather.position.Y - weather.acc.Y;
                            // Mirror of the forward wrap: a drop rising past 200 above the camera
                            // reappears 900 below it, with drift set to -2 instead of being
                            // derived from its speed.
                            if (weather.position.Y < ccy - 200)
                            {
                                weather.position.Y = ccy + 900;
                                weather.position.X = rand.Next(ccx - 600, ccx + 1880);
                                weather.scale = rand.Next(10, 10);
                                weather.acc.Y = rand.Next(10, 45);
                                weather.acc.X = -2;
                            }
                            Vector2 position2 = new Vector2(weather.position.X - camera.X, weather.position.Y - camera.Y);
                            if (repeat == 1)
                                spriteBatch.Draw(raindrop, position2, null, new Color((255 / 255f), (255 / 255f), (255 / 255f), (255 / 255f)), .1f, new Vector2(0, 0), weather.acc.Y / 45, SpriteEffects.None, 1);
                            weatherList[rain] = weather;
                        }
                    }
                }
            }
            else
            {
                //normal animation
                if (world == 1)
                {
                    if (!isrewinding)
                    {
                        int ccx = Convert.ToInt32(camera.X);
                        int ccy = Convert.ToInt32(camera.Y);
                        for (int rain = 0; rain < weatherList.Count; rain++)
                        {
                            weatherData weather = weatherList[rain];
                            if (freezed == 0)
                            {
                                // Each frame the X drift grows by .008 and scale by .05; scale
                                // also sets the wobble phase and the alpha below.
                                weather.acc.X = weather.acc.X + .008f;
                                weather.position.X = weather.position.X + weather.acc.X;
                                weather.position.Y = weather.position.Y + weather.acc.Y;
                                weather.scale = weather.scale + .05f;
                                // Recycled when scale passes 10 or the sprite leaves the box from
                                // 600 left of and above the camera to 1800 right and 1300 below
                                // it.
                                if (weather.scale > 10 || weather.position.X < ccx - 600 || weather.position.X > ccx + 1800 || weather.position.Y < ccy - 600 || weather.position.Y > ccy + 1300)
                                {
                                    weather.position.X = rand.Next(ccx - 600, ccx + 1800);
                                    weather.position.Y = rand.Next(ccy - 600, ccy + 1300);
                                    // A respawn inside the 1280 by 720 visible area starts at
                                    // scale -20 to -16, so alpha 1/|scale| begins near .05 and
                                    // climbs as scale rises by .05 a frame (from -20 it takes 380
                                    // frames to reach -1), fading in instead of popping. acc.X is
                                    // then always -1 and acc.Y -1 or 0.
                                    if (weather.position.X > ccx && weather.position.X < ccx + 1280 && weather.position.Y > ccy && weather.position.Y < ccy + 720)
                                    {
                                        weather.scale = rand.Next(-20, -15);
                                        weather.acc.Y = rand.Next(-1, 1);
                                        weather.acc.X = rand.Next(-1, 0);
                                    }
                                    else
                                    {
                                        // rand.Next excludes its upper bound, so off-screen
                                        // respawns get acc.X exactly 1, scale -2 to 1 and acc.Y -2
                                        // to 1.
                                        weather.scale = rand.Next(-2, 2);
                                        weather.acc.Y = rand.Next(-2, 2);
                                        weather.acc.X = rand.Next(1, 2);
                                    }
                                }
                            }
                            // The origin circles on a radius of 10 as scale changes, so the sprite
                            // wobbles around its position.
                            Vector2 wigglingwiwwies = new Vector2(10 * Convert.ToSingle(Math.Sin(weather.scale)), 10 * Convert.ToSingle(Math.Cos(weather.scale)));
                            Vector2 position2 = new Vector2(weather.position.X - camera.X, weather.position.Y - camera.Y);
                            // Rotation follows acc.X - 1, turning the sprite as its drift builds.
                            spriteBatch.Draw(spritew, position2, null, new Color(r3, g3, b3, 1 / Math.Abs(weather.scale)), weather.acc.X - 1, wigglingwiwwies, .8f, SpriteEffects.None, 1);
                            weatherList[rain] = weather;
                        }
                    }
                    else
                    {
                        for (int repeat = 0; repeat < 2; repeat++)
                        {
                            int ccx = Convert.ToInt32(camera.X);
                            int ccy = Convert.ToInt32(camera.Y);
                            for (int rain = 0; rain < weatherList.Count; rain++)
                            {
                                weatherData weather = weatherList[rain];
                                // Undoes one forward step: drift, position and scale each step
                                // back by the same amounts the forward branch adds.
                                weather.acc.X = weather.acc.X - .008f;
                                weather.position.X = weather.position.X - weather.acc.X;
                                weather.position.Y = weather.position.Y - weather.acc.Y;
                                weather.scale = weather.scale - .05f;
                                // Rewind recycles below scale -15 and restarts at 9.8, just under
                                // the forward limit of 10, with acc.X 4 to 7 and acc.Y -1 or 0.
                                if (weather.scale < -15 || weather.position.X < ccx - 600 || weather.position.X > ccx + 1800 || weather.position.Y < ccy - 600 || weather.position.Y > ccy + 1300)
                                {
                                    weather.position.X = rand.Next(ccx - 600, ccx + 1800);
                                    weather.position.Y = rand.Next(ccy - 600, ccy + 1300);
                                    weather.scale = 9.8f;
                                    weather.acc.Y = rand.Next(-1, 1);
                                    weather.acc.X = rand.Next(4, 8);
                                }
                                Vector2 wigglingwiwwies = new Vector2(10 * Convert.ToSingle(Math.Sin(weather.scale)), 10 * Convert.ToSingle(Math.Cos(weather.scale)));
                                Vector2 position2 = new Vector2(weather.position.X - camera.X, weather.position.Y - camera.Y);
                                if (repeat == 1)
                                    spriteBatch.Draw(spritew, position2, null, new Color(r3, g3, b3, 1 / Math.Abs(weather.scale)), weather.acc.X - 1, wigglingwiwwies, .8f, SpriteEffects.None, 1);
                                weatherList[rain] = weather;
                            }
                        }
                    }
                }
                else if (world == 2)
                {
                    if (!isrewinding)
                    {
                        int ccx = Convert.ToInt32(camera.X);
                        int ccy = Convert.ToInt32(camera.Y);
                        for (int leafm = 0; leafm < weatherList.Count; leafm++)
                        {
                            weatherData leafm2 = weatherList[leafm];
                            if (freezed == 0)
                            {
                                leafm2.position.X = leafm2.position.X + leafm2.acc.X;
                                leafm2.position.Y = leafm2.position.Y + leafm2.acc.Y;
                                // Leaves live in a 2300-unit band ending at the map bottom,
                                // mapdimy * 40; leaving the band on either side respawns the leaf.
                                if (leafm2.position.Y > mapdimy * 40 || leafm2.position.Y < mapdimy * 40 - 2300)
                                {
                                    leafm2.position.X = rand.Next(ccx - 600, ccx + 1800);
                                    // A leaf respawned over the visible columns starts in the top
                                    // 200 units of the band, so it falls into view instead of
                                    // appearing on screen; elsewhere it may start anywhere in the
                                    // lower 2200.
                                    if (leafm2.position.X > ccx && leafm2.position.X < ccx + 1280)
                                    {
                                        leafm2.position.Y = (mapdimy * 40 - 2300) + rand.Next(0, 200);
                                        // scale 0 to 4 picks the 30-pixel frame column in the leaf
                                        // sheet; acc.Y is 1.0 to 2.9 and acc.X about -1.33 to
                                        // 1.27.
                                        leafm2.scale = rand.Next(0, 5);
                                        leafm2.acc.Y = rand.Next(10, 30) / 10f;
                                        leafm2.acc.X = rand.Next(-20, 20) / 15f;
                                    }
                                    else
                                    {
                                        leafm2.position.Y = (mapdimy * 40) - rand.Next(0, 2200);
                                        leafm2.scale = rand.Next(0, 5);
                                        leafm2.acc.Y = rand.Next(10, 30) / 10f;
                                        leafm2.acc.X = rand.Next(-20, 20) / 15f;
                                    }
                                }
                            }
                            Vector2 position2 = new Vector2(leafm2.position.X - camera.X, leafm2.position.Y - camera.Y);
                            // Rotation Y / 20 spins the leaf as it falls; origin 15,15 is the
                            // frame centre and alpha 204/255 is about .8.
                            spriteBatch.Draw(leaf, position2, new Rectangle(Convert.ToInt32(leafm2.scale) * 30, 0, 30, 30), new Color(255 / 255f, 255 / 255f, 255 / 255f, 204 / 255f), Convert.ToInt32(leafm2.position.Y) / 20f, new Vector2(15, 15), 1, SpriteEffects.None, 1);
                            weatherList[leafm] = leafm2;
                        }
                    }
                    else
                    {
                        for (int repeat = 0; repeat < 2; repeat++)
                        {
                            int ccx = Convert.ToInt32(camera.X);
                            int ccy = Convert.ToInt32(camera.Y);
                            for (int leafm = 0; leafm < weatherList.Count; leafm++)
                            {
                                weatherData leafm2 = weatherList[leafm];
                                leafm2.position.X = leafm2.position.X - leafm2.acc.X;
                                leafm2.position.Y = leafm2.position.Y - leafm2.acc.Y;
                                // Rewind checks only the upper edge: a leaf rising more than 2000
                                // above the map bottom reappears at the bottom.
                                if (leafm2.position.Y < mapdimy * 40 - 2000)
                                {
                                    leafm2.position.X = rand.Next(ccx - 600, ccx + 1800);
                                    leafm2.position.Y = (mapdimy * 40);
                                    leafm2.scale = rand.Next(0, 5);
                                    leafm2.acc.Y = rand.Next(10, 30) / 10f;
                                    leafm2.acc.X = rand.Next(-20, 20) / 15f;
                                }
                                Vector2 position2 = new Vector2(leafm2.position.X - camera.X, leafm2.position.Y - camera.Y);
                                if (repeat == 1)
                                    spriteBatch.Draw(leaf, position2, new Rectangle(Convert.ToInt32(leafm2.scale) * 30, 0, 30, 30), new Color(255 / 255f, 255 / 255f, 255 / 255f, 204 / 255f), Convert.ToInt32(leafm2.position.Y) / 20f, new Vector2(15, 15), 1, SpriteEffects.None, 1);
                                weatherList[leafm] = leafm2;
                            }
                        }
                    }
                }
            }
        }

        public void updateweather2(Random rand)
        {
            // Scans the 27 by 19 tile window from cameramapx, cameramapy; tiles are 50 wide and 40
            // tall. mapchar is read at x, y and y - 1, so the window and the row above it must lie
            // inside the array.
            for (int y = cameramapy; y < cameramapy + 19; y++)
            {
                for (int x = cameramapx; x < cameramapx + 27; x++)
                {
                    // Only a tile whose code is outside 91..160 and whose upper neighbour is at
                    // least 91 gets an effect.
                    if (mapchar[x, y] < 91 || mapchar[x, y] > 160)
                    {
                        // Tile corner in world units, shifted 3 up and left.
                        Vector2 tilep = new Vector2((x * 50) - 3, (y * 40) - 3);
                        if (mapchar[x, y - 1] >= 91)
                        {
                            bool tilefound = false;
                            // The search does not stop at the first match, so every entry for this
                            // tile advances; a new entry is added only when none exists.
                            for (int i = 0; i < weather2List.Count; i++)
                            {
                                weather2Data tileweather = weather2List[i];
                                if (x == tileweather.tileposition.X && y == tileweather.tileposition.Y)
                                {
                                    tilefound = true;
                                    tileweather.frame = tileweather.frame + 1;
                                    // frame counts calls: from 0 it rises to 5, and on the sixth
                                    // call it resets and the effect jumps to a new point X -5 to
                                    // 39 and Y 0 to 9 from the corner.
                                    if (tileweather.frame > 5)
                                    {
                                        tileweather.frame = 0;
                                        tileweather.position.X = tilep.X + rand.Next(-5, 40);
                                        tileweather.position.Y = tilep.Y + rand.Next(0, 10);
                                    }
                                    weather2List[i] = tileweather;
                                }
                            }
                            if (!tilefound)
                            {
                                weather2Data tileweather = new weather2Data();
                                tileweather.tileposition.X = x;
                                tileweather.tileposition.Y = y;
                                tileweather.position.X = tilep.X + rand.Next(-5, 40);
                                tileweather.position.Y = tilep.Y + rand.Next(0, 10);
                                tileweather.frame = 0;
                                weather2List.Add(tileweather);
                            }
                        }
                    }
                }
            }
            // Culls entries more than 50 past the left or right edge or 40 past the top or bottom
            // of a 1280 by 720 screen; i-- keeps the entry shifted down by RemoveAt from being
            // skipped.
            for (int i = 0; i < weather2List.Count; i++)
            {
                weather2Data tileweather = weather2List[i];
                Vector2 temppos = new Vector2(tileweather.position.X - camera.X, tileweather.position.Y - camera.Y);
                if (temppos.X < -50 || temppos.X > 1280 + 50 || temppos.Y < -40 || temppos.Y > 720 + 40)
                {
                    weather2List.RemoveAt(i);
                    i--;
                }
            }
        }
        /// <summary>
        /// Draws each weather2List entry at its camera-relative position as the 14 by 7 region at
        /// 436,393 of pausemenuw, with .9 alpha.
        /// </summary>
        public void drawweather2()
        {
            for (int i = 0; i < weather2List.Count; i++)
            {
                weather2Data tileweather = weather2List[i];
                Vector2 temppos = new Vector2(tileweather.position.X - camera.X, tileweather.position.Y - camera.Y);
                spriteBatch.Draw(pausemenuw, temppos, new Rectangle(436, 393, 14, 7), new Color((255 / 255f), (255 / 255f), (255 / 255f), .9f), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            }
        }
    }
}
