/*
 * Advances three kinds of level object, each stored in a slot of the shared enemy array and
 * updated one step per call by index: a crumbling block, a multi-phase boss and a large bouncing
 * ball. The block and the ball read tile codes from the mapcharobj grid, whose cells are 50 wide
 * and 40 tall, to pick up direction, speed, wall and floor behaviour. The boss runs as a state
 * machine in which onblock is the phase and hit count and fire is the step counter within a phase.
 * All three read the player globals (playerposition, crouching, pausingallowed) and end the
 * player's run by setting deathpause and freezed. The block and the boss knock out other enemies
 * through crushedup.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;

namespace MyFirstGameTutorialSample
{
    /// <summary>
    /// This is the main class for the game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Steps a crumbling block: it moves by the velocity left from the last step, steers on the
        /// tiles under its corners, crushes enemies it strikes from below while solid, and runs a
        /// timer that makes it vanish and then return.
        /// </summary>
        public void obj12(int i, System.Random rand)
        {

            // Moves first with last step's acc, so tile effects read below only change the motion
            // on the next call.
            enemy[i].position = enemy[i].position + enemy[i].acc;


            // Samples the four corners of a 50 by 40 box. For example, at position (120, 85) x1
            // reads cell [2,2] and x4 reads cell [170/50, 125/40] = [3,3].
            int x1 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
            int x2 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
            int x3 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];
            int x4 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];

            // Codes 38 to 45 are direction tiles.
            if (((x1 >= 38 && x1 <= 45) || (x2 >= 38 && x2 <= 45) || (x3 >= 38 && x3 <= 45) || (x4 >= 38 && x4 <= 45)) == true)
            {
                bool checksonblock = false;
                // When fire holds a value from 20 to 34, a direction tile only counts if one
                // corner equals fire. With any other fire value, any direction tile counts.
                if (enemy[i].fire >= 20 && enemy[i].fire <= 34)
                {
                    if (x1 == enemy[i].fire || x2 == enemy[i].fire || x3 == enemy[i].fire || x4 == enemy[i].fire)
                        checksonblock = true;

                }
                else
                    checksonblock = true;

                if (checksonblock)
                {
                    // These are separate ifs, so when corners touch several direction codes the
                    // highest one wins. 38 is up, 39 down, 40 left and 41 right. Codes 42 to 45
                    // are diagonals whose vertical part is 0.8 times speed.
                    if (x1 == 38 || x2 == 38 || x3 == 38 || x4 == 38)
                        enemy[i].speed2 = new Microsoft.Xna.Framework.Vector2(0, -enemy[i].speed);
                    if (x1 == 39 || x2 == 39 || x3 == 39 || x4 == 39)
                        enemy[i].speed2 = new Microsoft.Xna.Framework.Vector2(0, enemy[i].speed);
                    if (x1 == 40 || x2 == 40 || x3 == 40 || x4 == 40)
                        enemy[i].speed2 = new Microsoft.Xna.Framework.Vector2(-enemy[i].speed, 0);
                    if (x1 == 41 || x2 == 41 || x3 == 41 || x4 == 41)
                        enemy[i].speed2 = new Microsoft.Xna.Framework.Vector2(enemy[i].speed, 0);
                    if (x1 == 42 || x2 == 42 || x3 == 42 || x4 == 42)
                        enemy[i].speed2 = new Microsoft.Xna.Framework.Vector2(enemy[i].speed, -0.8f * enemy[i].speed);
                    if (x1 == 43 || x2 == 43 || x3 == 43 || x4 == 43)
                        enemy[i].speed2 = new Microsoft.Xna.Framework.Vector2(enemy[i].speed, 0.8f * enemy[i].speed);
                    if (x1 == 44 || x2 == 44 || x3 == 44 || x4 == 44)
                        enemy[i].speed2 = new Microsoft.Xna.Framework.Vector2(-enemy[i].speed, 0.8f * enemy[i].speed);
                    if (x1 == 45 || x2 == 45 || x3 == 45 || x4 == 45)
                        enemy[i].speed2 = new Microsoft.Xna.Framework.Vector2(-enemy[i].speed, -0.8f * enemy[i].speed);
                }
            }


            // Speed tiles form an else-if chain, so the first match in this order wins. A new
            // speed only reaches the motion when the next direction tile rebuilds speed2.
            if (x1 == 46 || x2 == 46 || x3 == 46 || x4 == 46) enemy[i].speed = 1f;
            else if (x1 == 47 || x2 == 47 || x3 == 47 || x4 == 47) enemy[i].speed = 2f;
            else if (x1 == 48 || x2 == 48 || x3 == 48 || x4 == 48) enemy[i].speed = 3f;
            else if (x1 == 49 || x2 == 49 || x3 == 49 || x4 == 49) enemy[i].speed = 4f;
            else if (x1 == 55 || x2 == 55 || x3 == 55 || x4 == 55) enemy[i].speed = 5f;
            else if (x1 == 56 || x2 == 56 || x3 == 56 || x4 == 56) enemy[i].speed = 6f;
            else if (x1 == 50 || x2 == 50 || x3 == 50 || x4 == 50) enemy[i].speed = 0f;

            // acc is rebuilt from speed2 every step, so the block keeps its last direction until
            // another direction tile changes it.
            enemy[i].acc = enemy[i].speed2;

            // While moving, tile 51 scales the velocity to length 1 and tile 52 to length 2. For
            // example, the diagonal (3, 2.4) has length about 3.84 and becomes length 1 or 2. The
            // else-if belongs to the tile-51 test, not to the nonzero check.
            if (enemy[i].acc.X != 0 || enemy[i].acc.Y != 0)
            if (x1 == 51 || x2 == 51 || x3 == 51 || x4 == 51)
                enemy[i].acc.Normalize();
            else if (x1 == 52 || x2 == 52 || x3 == 52 || x4 == 52)
            {
                enemy[i].acc.Normalize();
                enemy[i].acc = enemy[i].acc * 2;
            }


            // Below a timer value of 100 the block is solid and can crush. The loop covers slots 1
            // through freq plus objectno and skips slot 0.
            if (enemy[i].timer < 100)
            {
                enemy[i].isalive = true;

                for (int j = 1; j <= enemy[0].freq + objectno; j++)
                {
                    if (enemy[j].isalive == true)
                    {
                        if (enemy[j].type <= 12)
                        {
                            if (i != j)
                            {
                                // Hits when the two boxes overlap horizontally and the block's top
                                // edge lies within the bottom 15 pixels of enemy j's box.
                                if (enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.Y < enemy[j].position.Y + enemy[j].height && enemy[i].position.Y > enemy[j].position.Y + enemy[j].height - 15)
                                {
                                    // Only enemies flagged hithead are knocked out. They become
                                    // type 13 and go through crushedup.
                                    if (enemy[j].hithead == true)
                                    {
                                        enemy[j].type = 13;
                                        enemy[j].thrown = false;
                                        crushedup(j);
                                    }

                                }
                            }
                        }
                    }
                }
            }
            else
            {

                // At 100 or more the block counts as gone and crushes nothing.
                enemy[i].isalive = false;
            }

            if (enemy[i].isalive == true)
            {
                // Every second step the frame moves by one. It counts down to 0 while solid and up
                // to 8 while gone.
                enemy[i].animdelay++;
                if (enemy[i].animdelay >= 2)
                {
                    enemy[i].animdelay = 0;
                    enemy[i].animframe--;
                    if (enemy[i].animframe < 0)
                        enemy[i].animframe = 0;
                }
            }
            else
            {
                enemy[i].animdelay++;
                if (enemy[i].animdelay >= 2)
                {
                    enemy[i].animdelay = 0;
                    enemy[i].animframe++;
                    if (enemy[i].animframe > 8)
                        enemy[i].animframe = 8;
                }
            }




            // A timer of 0 is idle and stays there. Once the timer is positive it counts up by one
            // each step.
            if (enemy[i].timer > 0)
                enemy[i].timer = enemy[i].timer + 1;

            // Trace: at 50 the block is still solid, the timer becomes 51, the sound plays and the
            // timer jumps to 1001. From the next step the block is gone. It counts up to 1160,
            // then resets to 0 and is solid again.
            if (enemy[i].timer > 50 && enemy[i].timer < 1000)
            {
                // rand.Next(-10, 0) gives -10 to -1, so the pitch falls between -0.5 and -0.05.
                soundcrumble.Play(0.5f, rand.Next(-10, 0) / 20f, 0);
                enemy[i].timer = 1001;
            }
            else if (enemy[i].timer >= 1160)
                enemy[i].timer = 0;

        }


        /// <summary>
        /// Steps the boss. onblock 0 is the entry descent. Values 2 to 9 repeat a hover-and-slam
        /// cycle, and each projectile hit raises onblock by one. Values 10 to 12 are the defeat
        /// sequence: jitter and swell, then shrink while flying around. The contact and projectile
        /// checks at the end run in every phase.
        /// </summary>
        public void obj13(int i, System.Random rand)
        {

            // gochange is where fire restarts when the cycle wraps: 40 + 30 * (onblock - 2). For
            // example, onblock 5 gives 130. The cycle runs from gochange to 500, so it lasts 460
            // steps at onblock 2 and 250 at onblock 9.
            int gochange = 0;

            if (enemy[i].onblock == 2)
            {
                gochange = 40;
            }
            if (enemy[i].onblock == 3)
            {
                gochange = 70;
            }
            if (enemy[i].onblock == 4)
            {
                gochange = 100;
            }
            if (enemy[i].onblock == 5)
            {
                gochange = 130;
            }
            if (enemy[i].onblock == 6)
            {
                gochange = 160;
            }
            if (enemy[i].onblock == 7)
            {
                gochange = 190;
            }
            if (enemy[i].onblock == 8)
            {
                gochange = 220;
            }
            if (enemy[i].onblock == 9)
            {
                gochange = 250;
            }




            // During entry, fire counts down and sets the fall speed. For example, fire 800 gives
            // acc.Y = 2, and the descent slows as fire shrinks.
            if (enemy[i].onblock == 0)
            {
                enemy[i].fire = enemy[i].fire - 1;
                enemy[i].acc.Y = enemy[i].fire / 400f;

                // While fire is 300 or more, the boss steers toward x = 780 with 0.1 acceleration,
                // capped at 3.
                if (enemy[i].fire >= 300)
                {
                    if (enemy[i].position.X > 780f)
                    {
                        enemy[i].acc.X -= 0.1f;
                    }
                    else
                    {
                        enemy[i].acc.X += 0.1f;
                    }
                }

                // rot moves 1/20 of the way toward the angle of the player offset each step, with
                // the horizontal offset passed to Atan2 first. The sprite uses the negated value.
                rot += (Math.Atan2(playerposition.X - enemy[i].position.X, playerposition.Y - enemy[i].position.Y) - rot) / 20;
                enemy[i].rotate = Convert.ToSingle(-rot);

                // Below 300, the boss chases the player's X with 0.4 acceleration, capped at 10.
                if (enemy[i].fire < 300)
                {
                    if (enemy[i].position.X > playerposition.X - 5)
                    {
                        enemy[i].acc.X -= 0.4f;
                    }
                    else
                    {
                        enemy[i].acc.X += 0.4f;
                    }
                }
                enemy[i].acc.Y = MathHelper.Clamp(enemy[i].acc.Y, 0, 5);
                if (enemy[i].fire >= 300)
                    enemy[i].acc.X = MathHelper.Clamp(enemy[i].acc.X, -3, 3);
                else
                    enemy[i].acc.X = MathHelper.Clamp(enemy[i].acc.X, -10, 10);

                enemy[i].position.X += enemy[i].acc.X;
                enemy[i].position.Y += enemy[i].acc.Y;
                enemy[i].position.X = MathHelper.Clamp(enemy[i].position.X, 310f, mapdimx * 50 - 310);

                // After the clamp to 0..5, acc.Y can only be 0 or less once fire has reached 0 or
                // below. The boss then stores its position in speed2 and starts the cycle at
                // onblock 2.
                if (enemy[i].acc.Y <= 0f)
                {
                    enemy[i].speed2.X = enemy[i].position.X;
                    enemy[i].speed2.Y = enemy[i].position.Y;
                    enemy[i].onblock = 2;
                    enemy[i].fire = 0;
                    enemy[i].angleacc = 60f;
                }

            }
            else if (enemy[i].onblock >= 2 && enemy[i].onblock <= 9)
            {
                enemy[i].fire = enemy[i].fire + 1;
                // Past 500 the cycle restarts at gochange, so higher hit counts skip more of the
                // hover time.
                if (enemy[i].fire > 500)
                {
                    enemy[i].fire = gochange;
                    enemy[i].acc.Y = 0f;
                }
                if (enemy[i].fire < 435)
                {
                    if (enemy[i].fire < 375)
                    {
                        // For the first 10 steps after a restart, the boss climbs hard at 3 per
                        // step while below the level 500 pixels above the player.
                        if (enemy[i].fire < gochange + 10)
                        {
                            if (enemy[i].position.Y > playerposition.Y - 500)
                            {
                                enemy[i].acc.Y -= 3;
                            }
                            else
                            {
                                enemy[i].acc.Y += 0.3f;
                            }
                        }
                        else
                        {
                            // Otherwise it eases toward 500 pixels above the player with 0.3
                            // acceleration.
                            if (enemy[i].position.Y > playerposition.Y - 500)
                            {
                                enemy[i].acc.Y -= 0.3f;
                            }
                            else
                            {
                                enemy[i].acc.Y += 0.3f;
                            }
                        }
                        // Horizontal chase gets stronger with hits. For example, onblock 5 gives
                        // 0.1 + 5/60 ≈ 0.183 per step, and the speed cap is ±(2 + onblock), here
                        // ±7.
                        if (enemy[i].position.X > playerposition.X - 5)
                        {
                            enemy[i].acc.X -= (0.1f + enemy[i].onblock / 60f);
                        }
                        else
                        {
                            enemy[i].acc.X += (0.1f + enemy[i].onblock / 60f);
                        }
                        enemy[i].acc.Y = MathHelper.Clamp(enemy[i].acc.Y, -7, 7);
                        enemy[i].acc.X = MathHelper.Clamp(enemy[i].acc.X, -2 - enemy[i].onblock, 2 + enemy[i].onblock);

                        // At step 374 the boss records its slam target: its current X, and Y plus
                        // 500.
                        if (enemy[i].fire == 374)
                        {
                            enemy[i].speed2.X = enemy[i].position.X;
                            enemy[i].speed2.Y = enemy[i].position.Y + 500;
                        }

                        rot += (Math.Atan2(playerposition.X - enemy[i].position.X, playerposition.Y - enemy[i].position.Y) - rot) / 20;

                    }
                    else
                    {
                        // Windup from 375 to 434: the target height speed2.Y - 600 is 100 pixels
                        // above where the boss was at step 374, and speed2.X keeps it over that X.
                        // Damping and the ±4 caps keep this motion slow.
                        if (enemy[i].position.Y > enemy[i].speed2.Y - 600)
                        {
                            enemy[i].acc.Y -= 0.5f;
                        }
                        else
                        {
                            enemy[i].acc.Y += 0.5f;
                        }

                        if (enemy[i].position.X > enemy[i].speed2.X - 5)
                        {
                            enemy[i].acc.X -= 0.3f;
                        }
                        else
                        {
                            enemy[i].acc.X += 0.3f;
                        }
                        enemy[i].acc.X *= 0.95f;
                        enemy[i].acc.Y *= 0.99f;

                        enemy[i].acc.Y = MathHelper.Clamp(enemy[i].acc.Y, -4, 4);
                        enemy[i].acc.X = MathHelper.Clamp(enemy[i].acc.X, -4, 4);

                        // rot decays toward 0, so the boss turns upright before slamming.
                        rot *= 0.93f;

                    }


                    // Wobble: squashyacc sweeps one sine period and wraps at 6.28, and squishx
                    // eases 1/8 of the way toward its sine each step.
                    enemy[i].squishx *= 0.8f;
                    enemy[i].squashyacc += 0.1f;
                    if (enemy[i].squashyacc > 6.28f)
                        enemy[i].squashyacc = 0f;

                    enemy[i].squishx += (Convert.ToSingle(Math.Sin(enemy[i].squashyacc)) - enemy[i].squishx) / 8;



                }
                else
                {

                    // Slam from 435 to 500. onblock / 2 is integer division, so onblock 5 adds 2 +
                    // 2 = 4 per step, capped at 35.
                    if (enemy[i].position.Y > enemy[i].speed2.Y)
                    {
                        enemy[i].acc.Y -= 0.5f;
                    }
                    else
                    {
                        enemy[i].acc.Y += (2 + enemy[i].onblock / 2);
                    }
                    enemy[i].acc.X *= 0.9f;

                    enemy[i].acc.Y = MathHelper.Clamp(enemy[i].acc.Y, -7, 30 + enemy[i].onblock);


                }
                enemy[i].rotate = Convert.ToSingle(-rot);
                enemy[i].position.X += enemy[i].acc.X;
                enemy[i].position.Y += enemy[i].acc.Y;


                // A landing counts as an impact only when the boss falls faster than 10 past the
                // floor line at mapdimy * 40 - 340.
                if (enemy[i].position.Y > mapdimy * 40 - 340 && enemy[i].acc.Y > 10f)
                {


                    if (vibesonoff == true)
                        isvibrating = 20;
                    iscamerashaking = 20;
                    shakeamount = 1f;

                    soundpandasteps.Play(0.7f, 0.5f, 0);

                    enemy[i].squishx = 3f;
                    enemy[i].acc.Y = 0f;

                    // The player is paralysed only when not jumping and not riding.
                    if (jump == false)
                        if (riding == 0)
                            paralized = true;

                    // Spawns 100 dust particles along the boss's lower edge. Their X spread is
                    // -130 to 129, and they rise at 0.8 to 2.2 with horizontal drift from -1 to
                    // 0.9.
                    for (int k = 1; k <= 100; k++)
                    {
                        ParticleData temppart = new ParticleData();
                        temppart.position.X = enemy[i].position.X + rand.Next(-130, 130);
                        temppart.position.Y = enemy[i].position.Y + 280;
                        temppart.acc = new Vector2(rand.Next(-10, 10) / 10f, -(rand.Next(4, 12) / 5f));
                        temppart.scale = 1f;
                        temppart.fade = 0.4f;
                        particleList.Add(temppart);
                    }
                }

                // Stops the fall at the floor line whether or not the landing counted as an
                // impact.
                if (enemy[i].position.Y >= mapdimy * 40 - 340)
                    enemy[i].acc.Y = 0f;

                enemy[i].position.X = MathHelper.Clamp(enemy[i].position.X, 310f, mapdimx * 50 - 310);
                enemy[i].position.Y = MathHelper.Clamp(enemy[i].position.Y, 310f, mapdimy * 40 - 320);

                // A death pause always clears paralysis.
                if (deathpause == 1)
                    paralized = false;
                // While paralysed, the player is stepped back by its current velocity and that
                // velocity is zeroed. Paralysis ends once fire drops below gochange + 100, which
                // first happens after fire wraps past 500.
                if (paralized == true)
                {

                    playerposition.X -= playeraccx;
                    playerposition.Y -= playeraccy;
                    playeraccx = 0f;
                    playeraccy = 0f;
                    jump = false;

                    if (enemy[i].fire < gochange + 100)
                        paralized = false;
                }
            }
            else if (enemy[i].onblock == 10)
            {
                // Phase 10 lasts exactly one step before the defeat sequence.
                enemy[i].onblock = 11;
            }
            else if (enemy[i].onblock == 11)
            {
                // A hit sets fire to 300 on entering phase 10, so fire reaches 500 after 200 steps
                // of phase 11. Every enemy with extype 7 is then knocked out and launched upward
                // at 9.
                if (enemy[i].fire == 500)
                {
                    for (int j = 1; j <= enemy[0].freq; j++)
                    {

                        if (enemy[j].extype == 7)
                        {
                            multimer = 0;
                            enemy[j].type = 13;
                            enemy[j].thrown = false;
                            crushedup(j);
                            enemy[j].acc.Y = -9;
                            enemy[j].acc.X = 0;
                        }
                    }
                }


                enemy[i].fire += 1;
                // fire / 50 is integer division, so the jitter amplitude starts at 3 + 6 = 9
                // pixels when fire is 300 and grows with time.
                enemy[i].position.X += (3 + enemy[i].fire / 50) * Convert.ToSingle(Math.Sin(enemy[i].fire * 1));
                enemy[i].position.Y += (3 + enemy[i].fire / 50) * Convert.ToSingle(Math.Cos(enemy[i].fire * 2));
                enemy[i].squishx *= 0.98f;
                // radius grows by 1 per step. The sound repeats every 40 from 600 to 1000, with
                // pitch rising from 0 to about 0.89.
                enemy[i].radius += 1;

                if (enemy[i].radius == 600 || enemy[i].radius == 640 || enemy[i].radius == 680 ||
                    enemy[i].radius == 720 || enemy[i].radius == 760 || enemy[i].radius == 800 ||
                    enemy[i].radius == 840 || enemy[i].radius == 880 || enemy[i].radius == 920 ||
                    enemy[i].radius == 960 || enemy[i].radius == 1000)

                    eyegrow.Play(0.2f, 0f + (enemy[i].radius - 600) / 450f, 0f);

                // At 1040 the boss bursts and moves to phase 12.
                if (enemy[i].radius >= 1040)
                {
                    enemy[i].onblock = 12;
                    enemy[i].fire = 0;
                    balloonfart.Play(0.9f, 0f, 0f);
                }

            }
            else if (enemy[i].onblock == 12)
            {
                // radius shrinks by 10 per step. Once it is below 0 the boss enters phase 13,
                // which nothing in this method moves.
                enemy[i].radius -= 10;
                if (enemy[i].radius < 0)
                {
                    enemy[i].onblock = 13;
                    enemy[i].fire = 0;
                }
                enemy[i].squishx = -4f;

                // The heading drifts randomly by -0.233 to 0.4 per step. Speed is 40 plus the
                // accumulated heading, along sin for X and cos for Y.
                enemy[i].rotate += (0.1f + (rand.Next(-10, 10)) / 30f);

                enemy[i].acc.X = (40 + enemy[i].rotate) * Convert.ToSingle(Math.Sin(enemy[i].rotate));
                enemy[i].acc.Y = (40 + enemy[i].rotate) * Convert.ToSingle(Math.Cos(enemy[i].rotate));
                enemy[i].position.X += enemy[i].acc.X;
                enemy[i].position.Y += enemy[i].acc.Y;

                // When outside the bounds, this step's move is undone and the heading turns by
                // about half a turn.
                if (enemy[i].position.X < 200 || enemy[i].position.Y < 200 || enemy[i].position.X > mapdimx * 50 + 410 || enemy[i].position.Y > mapdimy * 40 + 410)
                {

                    enemy[i].position.X -= enemy[i].acc.X;
                    enemy[i].position.Y -= enemy[i].acc.Y;
                    enemy[i].rotate += 3.14f;





                }

            }

            // Contact is lethal only before defeat. Standing samples 6 player points, offsets (10
            // or 40, 5/40/75). Crouching samples 4 points with k at 45 or 75. Each point is tested
            // against the boss position with half the radius as reach.
            if (enemy[i].onblock < 10)
            {
                if (crouching == false)
                {
                    for (int j = 10; j <= 40; j += 30)
                    {
                        for (int k = 5; k <= 75; k += 35)
                        {
                            Vector2 tempvec = new Vector2(playerposition.X + j - enemy[i].position.X, playerposition.Y + k - enemy[i].position.Y);
                            if (tempvec.Length() < enemy[i].radius / 2)
                            {
                                if (pausingallowed == true)
                                {
                                    deathpause = 1;
                                    freezed = 2;
                                }
                            }
                        }
                    }
                }
                else if (crouching == true)
                {
                    for (int j = 10; j <= 40; j += 30)
                    {
                        for (int k = 45; k <= 75; k += 30)
                        {
                            Vector2 tempvec = new Vector2(playerposition.X + j - enemy[i].position.X, playerposition.Y + k - enemy[i].position.Y);
                            if (tempvec.Length() < enemy[i].radius / 2)
                            {
                                if (pausingallowed == true)
                                {
                                    deathpause = 1;
                                    freezed = 2;
                                }
                            }
                        }
                    }
                }
            }



            // Only slots 1 to freq are checked, centred 30 pixels in, within half the radius plus
            // 40.
            for (int j = 1; j <= enemy[0].freq; j++)
            {
                Vector2 tempvec = new Vector2((enemy[j].position.X + 30) - enemy[i].position.X, (enemy[j].position.Y + 30) - enemy[i].position.Y);
                if (tempvec.Length() < enemy[i].radius / 2 + 40)
                {
                    if (enemy[j].type == 9)
                    {
                        // Only live type 9 objects moving faster than 2 hurt the boss, and only
                        // after its entry (onblock of 2 or more).
                        if (enemy[j].acc.Length() > 2 && enemy[j].isalive == true && enemy[i].onblock >= 2)
                        {
                            enemy[j].type = 13;
                            enemy[j].thrown = false;
                            crushedup(j);
                            tempvec.Normalize();

                            // The projectile keeps its speed but flies directly away from the
                            // boss. The boss recoils the opposite way at twice its own speed.
                            enemy[j].acc = enemy[j].acc.Length() * tempvec;
                            enemy[i].acc = -tempvec * enemy[i].acc.Length() * 2;


                            // Each hit advances the phase and so gochange. Starting from 2, the
                            // eighth hit reaches 10, which starts the defeat sequence from fire
                            // 300.
                            enemy[i].onblock++;

                            if (enemy[i].onblock == 10)
                            {
                                enemy[i].fire = 300;
                                rot = 0;
                            }
                            
                            // animdelay counts down once per step below, so 25 gives a hit state
                            // lasting 25 steps. The hit sound pitch is onblock / 15, for example
                            // 0.2 at 3.
                            enemy[i].animdelay = 25;
                            eyehit.Play(0.4f, enemy[i].onblock / 15f, 0);
                        }
                    }
                }
            }

            if (enemy[i].animdelay > 0)
                enemy[i].animdelay--;



        }

        /// <summary>
        /// Steps a large rolling ball about 650 pixels across. It reacts to speed and fade tiles,
        /// rolls with a table-driven squash, bounces off wall and floor tiles coded 57, and kills
        /// the player on contact. It does nothing on level 62.
        /// </summary>
        public void obj14(int i, System.Random rand)
        {
            if (level != 62)
            {

                int x1 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
                int x2 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
                int x3 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];
                int x4 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];


                // Codes 46 to 56 enter this block. Codes 50 to 54 change nothing in the chain but
                // still reach the direction-sign step.
                if (((x1 >= 46 && x1 <= 56) || (x2 >= 46 && x2 <= 56) ||
                    (x3 >= 46 && x3 <= 56) || (x4 >= 46 && x4 <= 56)) == true)
                {
                    // Tile 46 starts the fade. The others set a target speed from 4 up to 10.
                    if (x1 == 46 || x2 == 46 || x3 == 46 || x4 == 46) enemy[i].transparent = 1f;

                    else if (x1 == 47 || x2 == 47 || x3 == 47 || x4 == 47) enemy[i].speed = 4f;
                    else if (x1 == 48 || x2 == 48 || x3 == 48 || x4 == 48) enemy[i].speed = 5f;
                    else if (x1 == 49 || x2 == 49 || x3 == 49 || x4 == 49) enemy[i].speed = 6f;
                    else if (x1 == 55 || x2 == 55 || x3 == 55 || x4 == 55) enemy[i].speed = 7f;
                    else if (x1 == 56 || x2 == 56 || x3 == 56 || x4 == 56) enemy[i].speed = 10f;


                    // The target speed takes the sign of the current motion, because acc.X eases
                    // toward speed below.
                    if (enemy[i].acc.X < 0)
                    {
                        enemy[i].speed = -Math.Abs(enemy[i].speed);
                    }


                }

                // Once started, transparent counts up by one each step. After 120 steps the target
                // speed becomes 0 and the ball eases to a halt.
                if (enemy[i].transparent > 0f)

                {
                    enemy[i].transparent += 1f;
                    if (enemy[i].transparent > 120f) enemy[i].speed = 0f;

                }
                enemy[i].fire += 1;
                // Plays only when fire equals 701 right after this step's increment.
                if (enemy[i].fire > 700 && enemy[i].fire < 702) soundmenuyes.Play(0.5f, 0f, 0);

                // The rolling angle advances by acc.X / 220 and is wrapped into 0 to 6.28.
                enemy[i].angleacc = enemy[i].acc.X / 220f;
                enemy[i].angle += enemy[i].angleacc;
                if (enemy[i].angle > 6.28f) enemy[i].angle = enemy[i].angle - 6.28f;
                if (enemy[i].angle < 0f) enemy[i].angle = enemy[i].angle + 6.28f;
                // Looks up appheight on 36 steps per turn. Convert.ToInt32 rounds, so for angle
                // 1.0, 5.73 gives index 6 and ccvar ≈ -0.27, and the result is appheight[6] - 0.27
                // * (appheight[7] - appheight[6]).
                int loww = Convert.ToInt32((float)(enemy[i].angle / Math.PI) * 18);
                if (loww < 0) loww = 0;
                if (loww > 35) loww = 35;
                int locsin = loww;
                int hicsin = locsin + 1;
                float ccvar = ((enemy[i].angle / 3.1415f) * 18) - locsin;
                float lerpvar = appheight[hicsin] - appheight[locsin];
                int sinangle = Convert.ToInt32(appheight[locsin] + ccvar * lerpvar);
                enemy[i].squishx = sinangle;




                // Probe columns sit at X, X+150, X+500 and X+650. Probe rows sit at Y+600 for
                // walls and Y+650 for the floor.
                int ball1x = Convert.ToInt32(enemy[i].position.X) / 50;
                int ball2x = (Convert.ToInt32(enemy[i].position.X) + 150) / 50;
                int ball1xr = (Convert.ToInt32(enemy[i].position.X) + 500) / 50;
                int ball2xr = (Convert.ToInt32(enemy[i].position.X) + 650) / 50;
                int ballg = (Convert.ToInt32(enemy[i].position.Y) + 50) / 40;
                int ballgy = (Convert.ToInt32(enemy[i].position.Y) + 600) / 40;
                int ballgyr = (Convert.ToInt32(enemy[i].position.Y) + 650) / 40;

                // On hitting a wall while moving right, the ball's right edge (X+650) is snapped
                // to the wall cell's left edge and the target speed is reversed.
                if (enemy[i].acc.X > 0 && mapcharobj[ball2xr, ballgy] == 57)
                {
                    enemy[i].position.X = ball2xr * 50 - 650;
                    enemy[i].speed = -Math.Abs(enemy[i].speed);
                    enemy[i].acc.X = enemy[i].speed;
                }
                else if (enemy[i].acc.X < 0 && mapcharobj[ball1x, ballgy] == 57)
                {
                    // Moving left, the ball's left edge is placed just right of the wall cell.
                    enemy[i].position.X = ball1x * 50 + 50;
                    enemy[i].speed = Math.Abs(enemy[i].speed);
                    enemy[i].acc.X = enemy[i].speed;
                }

                // The floor is hit if either lower probe finds tile 57.
                if (mapcharobj[ball2x, ballgyr] == 57 || mapcharobj[ball1xr, ballgyr] == 57)
                {
                    if (enemy[i].acc.Y > 1)
                    {

                        if (vibesonoff == true)
                            isvibrating = 20;
                        iscamerashaking = 20;
                        // Shake strength is the fall speed / 20, capped at 1, so landing at 10
                        // gives 0.5. Above 3 a thud plays, with volume fall/15 and pitch capped at
                        // 0.5.
                        shakeamount = MathHelper.Clamp(enemy[i].acc.Y / 20, 0, 1);
                        if (enemy[i].acc.Y > 3)
                            soundpandasteps.Play(MathHelper.Clamp(enemy[i].acc.Y / 15, -0.9f, 1), MathHelper.Clamp(enemy[i].acc.Y / 15, 0f, 0.5f), 0);
                    }

                    // Snaps the bottom (Y+650) onto the cell top. The bounce keeps 70% of the
                    // speed, so a landing at 10 rebounds at 7 and then 4.9.
                    enemy[i].position.Y = ballgyr * 40 - 650;

                    enemy[i].acc.Y *= -0.7f;
                    enemy[i].fire += 1;
                }
                else
                {
                    // In the air, gravity adds 0.6 per step up to 15.
                    enemy[i].acc.Y += 0.6f;
                    if (enemy[i].acc.Y > 15) enemy[i].acc.Y = 15;
                }
                // Horizontal speed eases toward the target by 0.1 per step.
                if (enemy[i].acc.X > enemy[i].speed)
                {
                    enemy[i].acc.X -= 0.1f;
                }
                if (enemy[i].acc.X < enemy[i].speed)
                {
                    enemy[i].acc.X += 0.1f;
                }
                enemy[i].position.X += enemy[i].acc.X;
                enemy[i].position.Y += enemy[i].acc.Y;

                // Contact is lethal only before the fade starts. It uses the same sample points,
                // measured from the ball centre at position + 335, with the full radius as reach.
                if (enemy[i].transparent < 1f)
                {

                    if (crouching == false)
                    {
                        for (int j = 10; j <= 40; j += 30)
                        {
                            for (int k = 5; k <= 75; k += 35)
                            {
                                Vector2 tempvec = new Vector2(playerposition.X + j - (enemy[i].position.X + 335), playerposition.Y + k - (enemy[i].position.Y + 335));
                                if (tempvec.Length() < enemy[i].radius)
                                {
                                    if (pausingallowed == true)
                                    {
                                        deathpause = 1;
                                        freezed = 2;
                                    }
                                }
                            }
                        }
                    }
                    else if (crouching == true)
                    {
                        for (int j = 10; j <= 40; j += 30)
                        {
                            for (int k = 45; k <= 75; k += 30)
                            {
                                Vector2 tempvec = new Vector2(playerposition.X + j - (enemy[i].position.X + 335), playerposition.Y + k - (enemy[i].position.Y + 335));
                                if (tempvec.Length() < enemy[i].radius)
                                {
                                    if (pausingallowed == true)
                                    {
                                        deathpause = 1;
                                        freezed = 2;
                                    }
                                }
                            }
                        }
                    }
                }

            }
        }
    }
}
