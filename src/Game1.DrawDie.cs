/*
 * Plays the player's death sequence one frame per call, counting frames in isdead. The first call
 * mutes the looping sounds, stops any running timer sound, freezes the player and records where
 * they died. On the third frame the body bursts into six pieces with particles and sparks; the
 * pieces then fall, bounce off map tiles and some object types, and are drawn. From frame 81 a
 * two-band black wipe closes in, and when it covers the screen the menus and title screen are
 * reset and the level is reloaded. It draws with spriteBatch, so it must be called between Begin
 * and End.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        // rotation origins of the six pieces in the fall-apart sheet
        private static readonly Vector2[] fallapartorigins =
        {
            new Vector2(27f, 24f),
            new Vector2(31f, 66f),
            new Vector2(26f, 95f),
            new Vector2(38f, 94f),
            new Vector2(11f, 40f),
            new Vector2(33f, 39f)
        };

        public void drawdie(Random rand)
        {
            if (isdead == 1)
            {
                // isdead == 1 marks the first frame, so this setup runs once per death; the loops
                // are muted through Volume and keep playing.
                throwfudge = true;
                wmloop.Volume = 0f;
                bushloop.Volume = 0f;
                smloop.Volume = 0f;
                pickupframe = -1;
                menufadeinout = 0;
                // A playing timer sound is stopped, disposed and replaced by a new instance from
                // soundtimer, and the multiplier timer state is cleared with it.
                if (timerstop.State == SoundState.Playing)
                {
                    timerstop.Stop();
                    timerstop.Dispose();
                    timerstop = soundtimer.CreateInstance();
                    multimer = 0;
                    multimerrecharge = false;
                    multstartend = 0;
                }
                // The wipe starts at 2740 moving 20 per frame; from frame 81 its speed grows by 2
                // per frame, so after n wipe frames screenwipe = 2740 - 20n - n(n+1), which is
                // 1290 at n = 29 and 1210 at n = 30 (isdead 110).
                screenwipe = 2740;
                screenwipeacc = 20;
            }

            if (isdead < 2)
            {
                // On the first two calls the player is frozen in place, the death position is
                // saved and jumping and vertical speed are cancelled.
                freezed = 2;
                deathposition = playerposition;
                jump = false;
                playeraccy = 0f;
            }
            else
            {
                // Later calls unfreeze the player but put them back at the death position every
                // frame, so the player stays put.
                freezed = 0;
                playerposition = deathposition;
            }

            // The counter goes up after the checks above, so a call that starts with isdead == 1
            // ends with isdead == 2.
            isdead++;

            if (isdead > 2 && isdead <= 150)
            {
                // The burst fires once, on frame 3, with a sound, vibration (when enabled) and
                // screen shake.
                if (isdead == 3)
                {
                    soundpop1.Play(0.9f, 0f, 0f);
                    if (vibesonoff) isvibrating = 20;
                    shakeamount = 0.9f;
                    walljump = 0;

                    for (int i = 0; i < 6; i++)
                    {
                        // Pieces start offset (+30, +50) from the player; rand.Next excludes its
                        // upper bound, so X speed is -15 to 14.9 and Y speed -20 to 19.9, and the
                        // spin follows the sign of the X speed.
                        bodypart[i].X = playerposition.X + 30f;
                        bodypart[i].Y = playerposition.Y + 50f;
                        bodypartacc[i].X = rand.Next(-150, 150) / 10f;
                        bodypartacc[i].Y = rand.Next(-200, 200) / 10f;
                        bodypartrotate[i] = bodypartacc[i].X >= 0f ? 0.2f : -0.2f;

                        // Each piece adds 100 particles (600 in all); the angle from 0 to about
                        // 6.66 radians covers just over a full turn, and speed / 7 runs from about
                        // 2.9 to 7.
                        for (int p = 1; p <= 100; p++)
                        {
                            ParticleData particle = new ParticleData();
                            particle.position.X = playerposition.X;
                            particle.position.Y = playerposition.Y;
                            int speed = rand.Next(20, 50);
                            float angle = rand.Next(0, 600) / 90f;
                            particle.acc.X = speed / 7f * (float)Math.Cos(angle);
                            particle.acc.Y = speed / 7f * (float)Math.Sin(angle);
                            particle.scale = 0.8f;
                            particle.fade = 0.4f;
                            particleList.Add(particle);
                        }

                        for (int s = 1; s <= 4; s++)
                        {
                            // Each piece also adds four sparks (24 in all) with speed 1 to 3 along
                            // their rotation, each hotspot starting at its spark's position.
                            sparkData spark = new sparkData();
                            spark.rotate = rand.Next(0, 600) / 90f;
                            spark.position.X = playerposition.X;
                            spark.position.Y = playerposition.Y;
                            spark.hotspot.X = spark.position.X;
                            spark.hotspot.Y = spark.position.Y;
                            int speed = rand.Next(1, 4);
                            spark.acc.X = speed * (float)Math.Cos(spark.rotate);
                            spark.acc.Y = speed * (float)Math.Sin(spark.rotate);
                            spark.fade = 3f;
                            sparkList.Add(spark);
                        }
                    }
                }

                for (int i = 0; i < 6; i++)
                {
                    // One step of motion, then gravity adds 1 to vertical speed per frame; after
                    // the edge checks it is capped at 18.
                    bodypart[i].X += bodypartacc[i].X;
                    bodypart[i].Y += bodypartacc[i].Y;
                    bodypartacc[i].Y += 1f;

                    // A piece falling past the bottom of the map reappears at the top; one above
                    // the top is held at 0 and sent down at 5.
                    if (bodypart[i].Y > mapdimy * 40 + 40)
                    {
                        bodypart[i].Y = 0f;
                    }
                    else if (bodypart[i].Y < 0f)
                    {
                        bodypart[i].Y = 0f;
                        bodypartacc[i].Y = 5f;
                    }

                    if (bodypart[i].X < 30f)
                    {
                        bodypart[i].X = 70f;
                    }
                    else if (bodypart[i].X > mapdimx * 50)
                    {
                        bodypart[i].X = mapdimx * 50;
                    }

                    if (bodypartacc[i].Y > 18f) bodypartacc[i].Y = 18f;

                    // Tiles are 50 wide and 40 tall, and a 20x20 box around the piece picks the
                    // cells, e.g. X = 125 gives left 115/50 = 2, mid 2, right 135/50 = 2.
                    int tileleft = Convert.ToInt32(bodypart[i].X - 10f) / 50;
                    int tilemid = Convert.ToInt32(bodypart[i].X + 0f) / 50;
                    int tileright = Convert.ToInt32(bodypart[i].X + 10f) / 50;
                    int tiletop = Convert.ToInt32(bodypart[i].Y - 10f) / 40;
                    int tilebottom = Convert.ToInt32(bodypart[i].Y + 10f) / 40;

                    // walls
                    if (bodypartacc[i].X >= 0f && mapchar[tileright, tiletop] < 91)
                    {
                        // Tile codes below 91 are solid: the step is undone, X speed reversed with
                        // 0.8 damping and the spin flipped; only the top row of the box is tested
                        // for walls.
                        bodypart[i].X -= bodypartacc[i].X;
                        bodypartacc[i].X = -bodypartacc[i].X * 0.8f;
                        bodypartrotate[i] = -0.2f;
                    }
                    else if (bodypartacc[i].X <= 0f && mapchar[tileleft, tiletop] < 91)
                    {
                        bodypart[i].X -= bodypartacc[i].X;
                        bodypartacc[i].X = -bodypartacc[i].X * 0.8f;
                        bodypartrotate[i] = 0.2f;
                    }

                    // ceiling and floor
                    if (bodypartacc[i].Y <= 0f && mapchar[tilemid, tiletop] < 91)
                    {
                        // Ceiling and floor hits reverse vertical speed with 0.7 damping; a floor
                        // hit also cuts X speed by 0.8, like friction.
                        bodypart[i].Y -= bodypartacc[i].Y;
                        bodypartacc[i].Y = -bodypartacc[i].Y * 0.7f;
                    }
                    else if (bodypartacc[i].Y >= 0f)
                    {
                        if (mapchar[tilemid, tilebottom] < 91)
                        {
                            bodypart[i].Y -= bodypartacc[i].Y;
                            bodypartacc[i].Y = -bodypartacc[i].Y * 0.7f;
                            bodypartacc[i].X *= 0.8f;
                        }
                        else if (mapchar[tilemid, tilebottom] > 160)
                        {
                            // one-way platform: only bounce when coming from above
                            if (bodypart[i].Y - bodypartacc[i].Y < tilebottom * 40 - 10)
                            {
                                // Codes above 160 are one-way: the piece bounces only if its
                                // previous Y was above tilebottom * 40 - 10, i.e. it came down
                                // from above; codes 91 to 160 block nothing here.
                                bodypart[i].Y -= bodypartacc[i].Y;
                                bodypartacc[i].Y = -bodypartacc[i].Y * 0.7f;
                                bodypartacc[i].X *= 0.8f;
                            }
                        }
                    }

                    // solid objects
                    for (int e = enemy[0].freq + 1; e <= enemy[0].freq + objectno; e++)
                    {
                        // Only live objects in the objectno slots after enemy[0].freq, and only
                        // the listed types, act as solid.
                        if (!enemy[e].isalive) continue;

                        int type = enemy[e].type;
                        if (type != 21 && type != 23 && type != 24 && type != 26 && type != 28 && type != 29 && type != 32) continue;

                        float left = enemy[e].position.X;
                        float top = enemy[e].position.Y;
                        float right = left + enemy[e].width;
                        float bottom = top + enemy[e].height;

                        // A piece whose bottom is in the top 25 px band of an object lands on it,
                        // moves with the object's vertical motion, and takes its X speed once its
                        // bounce speed is within 0.5 of the object's.
                        if (bodypart[i].X + 10f > left && bodypart[i].X - 10f < right && bodypart[i].Y + 10f > top && bodypart[i].Y + 10f < top + 25f)
                        {
                            bodypart[i].Y = top - 10f;
                            bodypartacc[i].Y = -bodypartacc[i].Y * 0.7f;
                            bodypartacc[i].X *= 0.8f;
                            bodypart[i].Y += enemy[e].acc.Y;
                            if (bodypartacc[i].Y > enemy[e].acc.Y - 0.5f && bodypartacc[i].Y < enemy[e].acc.Y + 0.5f)
                            {
                                bodypartacc[i].X = enemy[e].acc.X;
                            }
                        }

                        // Types 28, 29 and 32 only catch pieces from above; the others also block
                        // from below and from the sides.
                        if (type == 28 || type == 29 || type == 32) continue;

                        if (bodypart[i].X + 10f > left && bodypart[i].X - 10f < right && bodypart[i].Y - 10f < bottom && bodypart[i].Y - 10f > bottom - 25f)
                        {
                            bodypart[i].Y = bottom + 10f;
                            bodypartacc[i].Y = -bodypartacc[i].Y * 0.7f;
                        }

                        if (bodypart[i].X + 10f > left && bodypart[i].X + 10f < left + 25f && bodypart[i].Y + 10f > top && bodypart[i].Y - 10f < bottom)
                        {
                            bodypart[i].X = left - 10f;
                            bodypartacc[i].X = -bodypartacc[i].X * 0.8f;
                            bodypartrotate[i] = 0.2f;
                        }
                        else if (bodypart[i].X - 10f < right && bodypart[i].X - 10f > right - 25f && bodypart[i].Y + 10f > top && bodypart[i].Y - 10f < bottom)
                        {
                            bodypart[i].X = right + 10f;
                            bodypartacc[i].X = -bodypartacc[i].X * 0.8f;
                            bodypartrotate[i] = -0.2f;
                        }
                    }

                    // Drawing is offset by the camera and by enemy[riding].squishx * 70
                    // vertically; rotation grows with isdead, e.g. at isdead 50 it is 50/5 * 0.2 =
                    // 2 radians.
                    Vector2 drawposition = new Vector2(bodypart[i].X - camxint, bodypart[i].Y + enemy[riding].squishx * 70f - camyint);
                    spriteBatch.Draw(fallapart, drawposition, new Rectangle(i * 60, 0, 60, 105), Color.White, isdead / 5f * bodypartrotate[i], fallapartorigins[i], 1f, SpriteEffects.None, 1f);
                }
            }

            // Particles update on every call, even before the burst; fade starts at 0.4 and drops
            // 0.02 per frame, so each is removed after about 21 frames, and i-- keeps the loop
            // from skipping the next one.
            for (int i = 0; i < particleList.Count; i++)
            {
                ParticleData particle = particleList[i];
                particle.position.X += particle.acc.X;
                particle.position.Y += particle.acc.Y;
                particle.fade -= 0.02f;
                particle.scale += 0.02f;
                particleList[i] = particle;
                if (particle.fade < 0f) { particleList.RemoveAt(i); i--; }
            }

            // Plays once, on the first wipe frame.
            if (isdead == 81) soundscreenwipe.Play(0.4f, 0.8f, 0f);

            if (isdead > 80)
            {
                menufadeinout++;
                screenwipeacc += 2;
                screenwipe -= screenwipeacc;

                if (screenwipe > 1280)
                {
                    // The top band's left edge sits at screenwipe - 1280 and the bottom band's
                    // right edge at 2560 - screenwipe, so both span the full 1280 width when
                    // screenwipe reaches 1280; a thatsallfolks sprite rides each leading edge, the
                    // top one turned by about pi.
                    spriteBatch.Draw(fadetowhite, new Rectangle(screenwipe - 1280, 0, 2560 - screenwipe, 360), Color.Black);
                    spriteBatch.Draw(thatsallfolks, new Vector2(screenwipe - 1280, 180f), new Rectangle(0, 0, 180, 360), Color.Black, 3.1415f, new Vector2(0f, 180f), 1f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(fadetowhite, new Rectangle(0, 360, 2560 - screenwipe, 360), Color.Black);
                    spriteBatch.Draw(thatsallfolks, new Vector2(2560 - screenwipe, 360f), new Rectangle(0, 0, 180, 360), Color.Black, 0f, Vector2.Zero, 1f, SpriteEffects.None, 1f);
                }
                else
                {
                    // Once the bands have met, the whole 1280x720 screen is filled black.
                    spriteBatch.Draw(fadetowhite, new Rectangle(0, 0, 1280, 720), Color.Black);
                }

                if (screenwipe < 1280)
                {
                    // The reset happens on the first frame with screenwipe below 1280, isdead 110
                    // by the numbers above, so frames up to 150 never run; isdead = 0 ends the
                    // sequence, and screenwipe is left at 1279.
                    paused = false;
                    IsMouseVisible = false;
                    freezed = 0;
                    fadetoblackamount = 0f;
                    jumpfudge = true;
                    applemenumode = 0;
                    applemenuy = -370f;
                    applemenuvelocity = 0f;
                    applemenuvelocitx = 0f;
                    menulean = 0;
                    menulean2 = 0;
                    confirmmenuvelocity = 0f;
                    confirmmenuy = 360f;
                    confirmmenux = 640f;
                    confirmmenuvelocitx = 0f;
                    thinksinky = 0f;
                    confirmmenusize = 1f;
                    titlescreen = 1;
                    titlescreenaccx = 4f;
                    titlescreenaccy = 0f;
                    applemenufudgea = true;
                    menufadeinout = 1;
                    resetlevel = 1;
                    isdead = 0;
                    screenwipe = 1279;
                    confirmmenuacc = 0f;
                    level--;
                }
            }
        }
    }
}
