/*
 * Runs one frame of movement, collision and animation for two kinds of enemy, each chosen by index
 * i into the shared enemy table. updateenemy6 is a ground walker: it eases its horizontal speed
 * toward the player, resolves wall and object contacts, hops when nothing is under it, and applies
 * gravity, landing and a squash effect. updateenemy7 steers both axes toward points set by the
 * player's position and switches between a hover phase and a faster attack phase on its fire
 * counter. Both read the tile grid mapchar, whose cells are 50 pixels wide and 40 tall, and scan
 * object slots enemy[0].freq + 1 through enemy[0].freq + objectno. They overwrite the shared probe
 * fields enemyfallxleft, enemyfallxright and enemyfally, and a ridden enemy trades values with the
 * player through playeraccy, ridingxfudge and flyhithead.
 */
#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace MyFirstGameTutorialSample
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        public void updateenemy6(int i, System.Random rand)
        {
            // Target speed is half the horizontal gap to the player, so the enemy slows as it
            // closes in; for example, with the player 200 px to the right the target is 100, and
            // acc.X climbs by 0.2 per frame until the clamp of 5 stops it after 25 frames.
            float distancetotarg;

            //MOVE LEFT OR RIGHT

            distancetotarg = (playerposition.X - enemy[i].position.X) / 2;

            if (enemy[i].acc.X > distancetotarg)
                enemy[i].acc.X -= (0.2f);
            else
                enemy[i].acc.X += (0.2f);

            // Facing is right only when the player is more than 0.2 px to the right; an exact tie
            // faces left.
            if (distancetotarg > 0.1f)
                enemy[i].facing = true;
            else
                enemy[i].facing = false;

            enemy[i].acc.X = MathHelper.Clamp(enemy[i].acc.X, -5f, 5f);

            // Horizontal movement is applied here, before the wall checks, so those checks see
            // this frame's new position.
            enemy[i].position.X += enemy[i].acc.X;

            //COLLISION WITH LEVEL
            enemyfallxleft = (Convert.ToInt32(enemy[i].position.X) - 6) / 50;
            // Wall probe columns sit 6 px outside the left edge and 4 px inside the right edge.
            enemyfallxright = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width - 4) / 50;

            // enemyyy is the row 20 px below the top, used for wall checks; enemyfally is the row
            // just under the feet, used for floor checks.
            int enemyyy = Convert.ToInt32(enemy[i].position.Y + 20) / 40;
            enemyfally = Convert.ToInt32(enemy[i].position.Y + enemy[i].height) / 40;

            // Head probes use the top row with columns inset 15 px from each side, so a ceiling
            // tile only touching a corner does not count.
            int enemyfallyhit = (Convert.ToInt32(enemy[i].position.Y)) / 40;
            int enemyfallxlefthit = (Convert.ToInt32(enemy[i].position.X) + 15) / 50;
            int enemyfallxrighthit = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width - 15) / 50;

            // Tile codes below 91 block movement throughout this file; hithead is only set here,
            // never cleared in this method.
            if (mapchar[enemyfallxlefthit, enemyfallyhit] < 91 || mapchar[enemyfallxrighthit, enemyfallyhit] < 91)
            {
                enemy[i].hithead = true;
            }

            //updating this enemies collisions with other objects
            for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; j++)
            {
                // Only live slots of types 21, 23, 24 or 26 count as solid, and i != j keeps the
                // enemy from testing itself.
                if (enemy[j].isalive)
                {
                    if ((enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26) && i != j)
                    {
                        // Counts as a head hit when the enemy's top lies within the 15 px band
                        // just above the object's bottom, with 15 px horizontal inset.
                        if (enemy[i].position.X + enemy[i].width - 15 > enemy[j].position.X && enemy[i].position.X + 15 < enemy[j].position.X + enemy[j].width && enemy[i].position.Y < enemy[j].position.Y + enemy[j].height && enemy[i].position.Y > enemy[j].position.Y + enemy[j].height - 15)
                        {
                            //top collision
                            enemy[i].hithead = true;
                        }
                    }
                }
            }

            // The right check also runs at zero speed and wins over the left check because of the
            // else-if.
            if (enemy[i].acc.X >= 0 && (mapchar[enemyfallxright, enemyyy] < 91 || mapchar[enemyfallxright, enemyyy + 1] < 91))
            {
                //RIGHT COLLIDE - SET TO LEFT TO ALLOW FOR UP HILLS
                enemy[i].position.X = enemyfallxleft * 50 + 5;
                // Zeroing speed stops the enemy pressing into the wall again next frame.
                enemy[i].acc.X = 0;
                // Recomputing the column keeps the later floor probes in step with the snapped
                // position; for example, X 123 gives left column 2, snaps to 105, and (105 + 6) /
                // 50 puts both probe columns in column 2.
                enemyfallxright = (Convert.ToInt32(enemy[i].position.X) + 6) / 50;
            }
            else if (enemy[i].acc.X <= 0 && (mapchar[enemyfallxleft, enemyyy] < 91 || mapchar[enemyfallxleft, enemyyy + 1] < 91))
            {
                //LEFT COLLIDE - SET TO RIGHT TO ALLOW FOR UP HILLS
                enemy[i].position.X = (enemyfallxright * 50) + 6;
                // Zeroing speed stops the enemy pressing into the wall next frame; with right
                // column 3 the enemy snaps to 156 and the left probe becomes column (156 + 4) / 50
                // = 3.
                enemy[i].acc.X = 0;
                enemyfallxleft = (Convert.ToInt32(enemy[i].position.X) + 4) / 50;
            }

            //updating this enemies collisions with other objects
            for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; j++)
            {
                if (enemy[j].isalive)
                {
                    if (enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26)
                    {
                        // Right-side contact means the enemy's right edge lies in the first 20 px
                        // of the object, with 10 px trimmed off each end of the vertical overlap;
                        // the enemy is then placed flush against the object's left side.
                        if (enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X + enemy[i].width < enemy[j].position.X + 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[j].position.Y && enemy[i].position.Y + 10 < enemy[j].position.Y + enemy[j].height)
                        {
                            //object colliding on right side
                            enemy[i].position.X = enemy[j].position.X - enemy[i].width;
                            enemy[i].acc.X = 0;
                        }
                        // Left-side contact uses the last 20 px of the object and places the enemy
                        // flush against its right side.
                        if (enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.X > enemy[j].position.X + enemy[j].width - 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[j].position.Y && enemy[i].position.Y + 10 < enemy[j].position.Y + enemy[j].height)
                        {
                            //object colliding on left side
                            enemy[i].position.X = enemy[j].position.X + enemy[j].width;
                            enemy[i].acc.X = 0;
                        }
                    }
                }
            }

            //UP OR DOWN
            bool collideobject = false;

            // Codes below 91 or above 160 under either foot count as floor, so only 91 to 160 is
            // open; collideobject records whether anything supports the enemy this frame.
            if (mapchar[enemyfallxleft, enemyfally] < 91 || mapchar[enemyfallxleft, enemyfally] > 160 || mapchar[enemyfallxright, enemyfally] < 91 || mapchar[enemyfallxright, enemyfally] > 160)
            {
                //NORMAL FALL
                collideobject = true;
            }
            //updating this enemies collisions with other objects
            for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; j++)
            {
                if (enemy[j].isalive)
                {
                    if ((enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26) && i != j)
                    {
                        // Standing contact needs the feet within the top 12 px of the object.
                        if (enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.Y + enemy[i].height > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 12)
                        {
                            // An enemy still rising from a jump passes through from below instead
                            // of snapping on top.
                            if (enemy[i].jump == false || (enemy[i].jump == true && enemy[i].acc.Y >= 0))
                            {
                                // Feet are placed 2 px into the object so the overlap test still
                                // succeeds next frame.
                                enemy[i].position.Y = enemy[j].position.Y - enemy[i].height + 2;
                                // The enemy inherits 70% of the carrier's vertical speed and all
                                // of its horizontal speed.
                                enemy[i].acc.Y = enemy[j].acc.Y * .7f;
                                enemy[i].position.X += enemy[j].acc.X;
                                // When ridden, the carrier's horizontal speed is also exported
                                // through ridingxfudge.
                                if (enemy[i].ridden) ridingxfudge = enemy[j].acc.X;
                                collideobject = true;
                                enemy[i].jump = false;
                                enemy[i].landed = true;
                            }
                        }
                    }
                    else if ((enemy[j].type == 28 || enemy[j].type == 29 || enemy[j].type == 32) && i != j)
                    {
                        // These types also require the enemy not to be rising relative to the
                        // object, so an object climbing faster does not catch it from below.
                        if (enemy[i].acc.Y >= enemy[j].acc.Y && enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.Y + enemy[i].height > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 12)
                        {
                            if (enemy[i].jump == false || (enemy[i].jump == true && enemy[i].acc.Y >= 0))
                            {
                                enemy[i].position.Y = enemy[j].position.Y - enemy[i].height + 2;
                                enemy[i].acc.Y = enemy[j].acc.Y * .7f;
                                enemy[i].position.X += enemy[j].acc.X;
                                if (enemy[i].ridden) ridingxfudge = enemy[j].acc.X;
                                collideobject = true;
                                enemy[i].jump = false;
                                enemy[i].landed = true;
                            }
                        }
                    }
                }
            }

            // Zero vertical speed marks the enemy as landed.
            if (enemy[i].acc.Y == 0)
            {
                enemy[i].acc.Y = 0;
                enemy[i].landed = true;
            }

            //jump from wall
            if (collideobject == false)
            {
                // With no floor or object under it the enemy hops, but not while changinglevel is
                // nonzero; the sound plays only on screen.
                if (enemy[i].jump == false && changinglevel == 0)
                {
                    enemy[i].jump = true;
                    // If nothing interrupts, gravity in this same frame makes the first step -6.6,
                    // and steps of -6.6 down to -0.2 over 17 frames lift it about 58 px, more than
                    // one 40 px row.
                    enemy[i].acc.Y = -7;
                    if (enemy[i].onscreen) soundpigjump.Play(0.6f, 0, 0);
                }
            }

            // Gravity only acts while jump is set, adding 0.4 per frame up to a fall speed of 8.
            if (enemy[i].jump == true)
            {
                enemy[i].acc.Y += 0.4f;
                if (enemy[i].acc.Y > 8)
                {
                    enemy[i].acc.Y = 8;
                }
            }

            // Upward collisions are checked only while rising.
            if (enemy[i].acc.Y < 0)
            {
                //TOP COLLIDE - at WATER LEVEL or on hot air balloon
                if (mapchar[enemyfallxleft, enemyfallyhit] < 91 || mapchar[enemyfallxright, enemyfallyhit] < 91)
                {
                    // Volume grows with impact speed, capped at 0.6; a speed of -5 plays at 0.5.
                    if (enemy[i].onscreen) soundhithead1.Play(MathHelper.Clamp(-enemy[i].acc.Y / 10f, 0f, 0.6f), 0, 0);
                    // Subtracting the negative speed pushes the enemy back down by its speed, and
                    // the speed turns into a downward 20% rebound; -5 becomes +1.
                    enemy[i].position.Y -= (enemy[i].acc.Y);
                    enemy[i].acc.Y *= -0.2f;
                    enemyfally = Convert.ToInt32(enemy[i].position.Y + enemy[i].height) / 40;
                    // Restarting squishy at 0.01 with growth 0.045 replays the squash pulse below.
                    enemy[i].squishx = 0.01f;
                    enemy[i].squishy = 0.01f;
                    enemy[i].squashyacc = 0.045f;
                }

                //updating this enemies top collisions with other objects
                for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; j++)
                {
                    if (enemy[j].isalive)
                    {
                        if ((enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26) && i != j)
                        {
                            // Hitting an object from below puts the enemy's top against the
                            // object's bottom and rebounds at 20%.
                            if (enemy[i].position.X + enemy[i].width - 5 > enemy[j].position.X && enemy[i].position.X + 5 < enemy[j].position.X + enemy[j].width && enemy[i].position.Y < enemy[j].position.Y + enemy[j].height && enemy[i].position.Y > enemy[j].position.Y + enemy[j].height - 10)
                            {
                                //top collision
                                enemy[i].position.Y = enemy[j].position.Y + enemy[j].height;
                                enemy[i].acc.Y *= -0.2f;
                                enemy[i].squishx = 0.01f;
                                enemy[i].squishy = 0.01f;
                                enemy[i].squashyacc = 0.045f;
                            }
                        }
                    }
                }

                //hitting head on fly with carrier
                if (enemy[i].ridden && flyhithead == true)
                {
                    // While ridden and flyhithead is set, vertical speed is zeroed, shared with
                    // the player through playeraccy, and the enemy's top is placed 3 px above the
                    // player's bottom.
                    enemy[i].acc.Y *= 0;
                    playeraccy = enemy[i].acc.Y;
                    enemy[i].position.Y = playerposition.Y + playerheight - 3;
                }

                //updating top collision with the cieling
                if (enemy[i].position.Y <= 80)
                {
                    // This ceiling bounce has a volume cap of 1 rather than 0.6.
                    if (enemy[i].onscreen) soundhithead1.Play(MathHelper.Clamp(-enemy[i].acc.Y / 10f, 0f, 1f), 0, 0);
                    enemy[i].position.Y -= (enemy[i].acc.Y);
                    enemy[i].acc.Y *= -0.2f;
                    enemyfally = Convert.ToInt32(enemy[i].position.Y + enemy[i].height) / 40;
                }
            }

            // Landing is checked only while falling.
            if (enemy[i].acc.Y > 0)
            {
                //LANDED ON FLOOR - WATER LEVEL OR ON HOT AIR BALLOON
                if (mapchar[enemyfallxleft, enemyfally] < 91 || mapchar[enemyfallxleft, enemyfally] > 160 || mapchar[enemyfallxright, enemyfally] < 91 || mapchar[enemyfallxright, enemyfally] > 160)
                {
                    // Landing is accepted only if the feet, before this frame's fall and less 2
                    // px, were above the floor row's top; with feet at 362, speed 4 and row 9 (top
                    // 360), 356 < 360 lands it with feet at 360, while feet at 370 give 364 and no
                    // landing.
                    if (enemy[i].position.Y + enemy[i].height - enemy[i].acc.Y - 2 < enemyfally * 40)
                    {
                        if (enemy[i].onscreen) soundlandgrass.Play(MathHelper.Clamp(enemy[i].acc.Y / 30f, 0f, 0.6f), 0, 0);
                        enemy[i].position.Y = ((enemyfally) * 40) - enemy[i].height;
                        enemy[i].acc.Y = 0;
                        enemy[i].landed = true;
                        // Landing also spawns dust, cuts horizontal speed to 40% and restarts the
                        // squash pulse.
                        landingdust(i, rand);
                        enemy[i].acc.X *= 0.4f;
                        enemy[i].jump = false;
                        enemy[i].squishx = 0.01f;
                        enemy[i].squishy = 0.01f;
                        enemy[i].squashyacc = 0.045f;
                    }
                    else
                    {
                        // When the landing test fails over a floor tile, downward speed grows by a
                        // further 0.6.
                        enemy[i].acc.Y += 0.6f;
                    }
                }

                // Falling more than one row below the map bottom wraps the enemy to Y 0.
                if (enemy[i].position.Y > mapdimy * 40 + 40)
                    enemy[i].position.Y = 0;
            }

            // Vertical movement is applied last, after every collision has adjusted the speed.
            enemy[i].position.Y += enemy[i].acc.Y;

            // Each frame squashyacc drops by 0.01, so from a restart squishy goes 0.055, 0.09 … up
            // to 0.135 and back down, passing zero after about 11 frames, when it is pinned at 0.
            if (enemy[i].squishy > 0)
            {
                enemy[i].squishx += enemy[i].squashyacc;
                enemy[i].squishy += enemy[i].squashyacc;
                enemy[i].squashyacc -= 0.01f;
            }
            else
                enemy[i].squishy = 0;

            // At fall speeds of 5 or less the walk cycle uses frames 0 to 6.
            if (enemy[i].acc.Y <= 5)
            {
                // The delay gathers the rounded horizontal speed, so faster movement flips frames
                // sooner and leftward movement runs them backward; at speed 3 the delay passes 8
                // on the third frame, while speeds rounding to 0 freeze the cycle.
                enemy[i].animdelay += Convert.ToInt32(enemy[i].acc.X);

                if (enemy[i].animdelay > 8)
                {
                    enemy[i].animdelay = 0;
                    enemy[i].animframe += 1;
                    if (enemy[i].animframe >= 7)
                        enemy[i].animframe = 0;
                }
                else if (enemy[i].animdelay < -8)
                {
                    enemy[i].animdelay = 0;
                    enemy[i].animframe -= 1;
                    if (enemy[i].animframe < 0)
                        enemy[i].animframe = 6;
                }
            }
            else
            {
                // Falling faster than 5 uses frames 0 to 3, so a walk frame outside that range
                // restarts at 0.
                if (enemy[i].animframe < 0)
                    enemy[i].animframe = 0;
                if (enemy[i].animframe > 3)
                    enemy[i].animframe = 0;

                // Here the frame steps forward every 6 frames whatever the direction.
                enemy[i].animdelay += 1;

                if (enemy[i].animdelay > 5)
                {
                    enemy[i].animdelay = 0;
                    enemy[i].animframe += 1;
                    if (enemy[i].animframe > 3)
                        enemy[i].animframe = 0;
                }
            }
        }

        public void updateenemy7(int i, System.Random rand)
        {
            // Side probes use the left and right edges; the top probes use the top row, the row 10
            // px lower and the column 5 px in from the left.
            enemyfallxleft = Convert.ToInt32(enemy[i].position.X) / 50;
            enemyfallxright = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width) / 50;

            int enemyfallytop = Convert.ToInt32(enemy[i].position.Y) / 40;
            int enemyfallytop2 = Convert.ToInt32(enemy[i].position.Y + 10) / 40;
            int enemyfallxtop = Convert.ToInt32(enemy[i].position.X + 5) / 50;

            enemyfally = Convert.ToInt32(enemy[i].position.Y + enemy[i].height) / 40;

            // fire counts up each frame and restarts at a random 0 to 89 once past 280, so the
            // phase lengths vary; a restart at 30 reaches 191 after 161 frames and 215 after 185.
            enemy[i].fire++;

            if (enemy[i].fire > 280)
            {
                enemy[i].fire = rand.Next(0, 90);
            }

            // Atan2 is given the horizontal gap first, so the angle is measured from straight
            // down, aimed at a point 6 px right and 10 px below the player's position; a player
            // directly below gives 0 and one directly right gives -π/2.
            double atanvalue = System.Math.Atan2(playerposition.X + 6 - enemy[i].position.X, playerposition.Y + 10 - enemy[i].position.Y);
            enemy[i].rotate = Convert.ToSingle(-atanvalue);

            enemy[i].animdelay++;

            // Past 190, and not ridden, animframe steps up every 4 frames and holds at 5;
            // otherwise it steps back down to 0.
            if (enemy[i].fire > 190 && !enemy[i].ridden)
            {
                if (enemy[i].animdelay >= 4)
                {
                    enemy[i].animdelay = 0;
                    enemy[i].animframe += 1;

                    if (enemy[i].animframe > 5)
                        enemy[i].animframe = 5;
                }
            }
            else
            {
                if (enemy[i].animdelay >= 4)
                {
                    enemy[i].animdelay = 0;
                    enemy[i].animframe -= 1;
                    if (enemy[i].animframe < 0)
                        enemy[i].animframe = 0;
                }
            }

            // Below 215, or while ridden, the enemy hovers; pinning fire at 60 while ridden keeps
            // it out of the attack phase.
            if (enemy[i].fire < 215 || enemy[i].ridden)
            {
                if (enemy[i].ridden) enemy[i].fire = 60;

                // Hover aims 250 px above the player vertically with 0.2 per frame, and 5 px left
                // of the player horizontally with 0.06 per frame.
                if (enemy[i].position.Y > playerposition.Y - 250)
                    enemy[i].acc.Y -= (0.2f);
                else
                    enemy[i].acc.Y += (0.2f);

                if (enemy[i].position.X > playerposition.X - 5)
                    enemy[i].acc.X -= (0.06f);
                else
                    enemy[i].acc.X += (0.06f);
            }
            else
            {
                // The attack phase aims straight at the player's height, speeding downward at 0.8
                // and upward at only 0.2, with 0.8 horizontally.
                if (enemy[i].position.Y > playerposition.Y)
                    enemy[i].acc.Y -= (0.2f);
                else
                    enemy[i].acc.Y += (0.8f);

                if (enemy[i].position.X > playerposition.X - 5)
                    enemy[i].acc.X -= (0.8f);
                else
                    enemy[i].acc.X += (0.8f);
            }

            // Downward speed above 4 is damped by 0.5 each frame before the clamp.
            if (enemy[i].acc.Y > 4)
                enemy[i].acc.Y -= .5f;

            // Horizontal speed is held to ±3.
            enemy[i].acc.X = MathHelper.Clamp(enemy[i].acc.X, -3, 3);
            if (enemy[i].ridden)
            {
                // A ridden enemy may rise at up to 2 when carrying is 0, but otherwise is held to
                // at least 1 downward and cannot climb.
                if (carrying == 0)
                    enemy[i].acc.Y = MathHelper.Clamp(enemy[i].acc.Y, -2, 8);
                else
                    enemy[i].acc.Y = MathHelper.Clamp(enemy[i].acc.Y, 1, 8);
            }
            else
                enemy[i].acc.Y = MathHelper.Clamp(enemy[i].acc.Y, -3, 8);

            // Unlike updateenemy6, wall checks run only while actually moving in that direction.
            if (enemy[i].acc.X > 0 && (mapchar[enemyfallxright, enemyfallytop2] < 91 || mapchar[enemyfallxright, enemyfallytop2 + 1] < 91))
            {
                //RIGHT COLLIDE
                enemy[i].position.X = (enemyfallxleft) * 50 + 40;
                enemy[i].acc.X = 0;
                enemyfallxright = Convert.ToInt32(enemy[i].position.X) / 50;
            }
            else if (enemy[i].acc.X < 0 && (mapchar[enemyfallxleft, enemyfallytop2] < 91 || mapchar[enemyfallxleft, enemyfallytop2 + 1] < 91))
            {
                //LEFT COLLIDE
                enemy[i].position.X = ((enemyfallxright - 1) * 50) - 1;
                enemy[i].acc.X = 0;
                enemyfallxleft = Convert.ToInt32(enemy[i].position.X) / 50;
            }

            //updating this enemies collisions with other objects
            for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; j++)
            {
                if (enemy[j].isalive)
                {
                    if (enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26)
                    {
                        // Same side bands as updateenemy6, but left contact leaves a 1 px gap.
                        if (enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X + enemy[i].width < enemy[j].position.X + 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[j].position.Y && enemy[i].position.Y + 10 < enemy[j].position.Y + enemy[j].height)
                        {
                            //object colliding on right side
                            enemy[i].position.X = enemy[j].position.X - enemy[i].width;
                            enemy[i].acc.X = 0;
                        }
                        if (enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.X > enemy[j].position.X + enemy[j].width - 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[j].position.Y && enemy[i].position.Y + 10 < enemy[j].position.Y + enemy[j].height)
                        {
                            //object colliding on left side
                            enemy[i].position.X = enemy[j].position.X + enemy[j].width + 1;
                            enemy[i].acc.X = 0;
                        }
                    }
                }
            }

            if (enemy[i].acc.Y < 0)
            {
                // A ceiling tile above the top column or the one to its right undoes this frame's
                // rise and stops vertical motion.
                if (mapchar[enemyfallxtop, enemyfallytop] < 91 || mapchar[enemyfallxtop + 1, enemyfallytop] < 91)
                {
                    enemy[i].position.Y -= (enemy[i].acc.Y);
                    enemy[i].acc.Y = 0;
                    enemyfally = Convert.ToInt32(enemy[i].position.Y + enemy[i].height) / 40;
                    enemy[i].jump = false;
                }

                //updating this enemies top collisions with other objects
                for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; j++)
                {
                    if (enemy[j].isalive)
                    {
                        if ((enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26) && i != j)
                        {
                            if (enemy[i].position.X + enemy[i].width - 5 > enemy[j].position.X && enemy[i].position.X + 5 < enemy[j].position.X + enemy[j].width && enemy[i].position.Y < enemy[j].position.Y + enemy[j].height && enemy[i].position.Y > enemy[j].position.Y + enemy[j].height - 10)
                            {
                                //top collision
                                enemy[i].position.Y = enemy[j].position.Y + enemy[j].height;
                                // Hitting an object from below copies its vertical speed, but
                                // never a downward one, so the enemy rises only as fast as the
                                // object.
                                enemy[i].acc.Y = enemy[j].acc.Y;
                                if (enemy[i].acc.Y > 0) enemy[i].acc.Y = 0;
                                enemy[i].jump = false;
                            }
                        }
                    }
                }

                //hitting head on fly with carrier
                if (enemy[i].ridden && flyhithead == true)
                {
                    // While ridden and flyhithead is set, the enemy is pushed down at 3, that
                    // speed is shared through playeraccy, and its top is placed 3 px above the
                    // player's bottom.
                    enemy[i].acc.Y = 3;
                    playeraccy = enemy[i].acc.Y;
                    enemy[i].position.Y = playerposition.Y + playerheight - 3;
                }

                //updating top collision with the cieling
                if (enemy[i].position.Y <= 80)
                {
                    // Ceiling contact at Y 80 rebounds at 30%.
                    enemy[i].position.Y -= (enemy[i].acc.Y);
                    enemy[i].acc.Y *= -0.3f;
                    enemyfally = Convert.ToInt32(enemy[i].position.Y + enemy[i].height) / 40;
                    enemy[i].jump = false;
                }
            }

            // This floor check runs whatever the direction of motion, using the top column and the
            // one to its right.
            if (mapchar[enemyfallxtop, enemyfally] < 91 || mapchar[enemyfallxtop, enemyfally] > 160 || mapchar[enemyfallxtop + 1, enemyfally] < 91 || mapchar[enemyfallxtop + 1, enemyfally] > 160)
            {
                // On contact the enemy stops and rests with its top 21 px above the row over the
                // floor row; with enemyfally 9 its Y becomes 299.
                if (enemy[i].position.Y + enemy[i].height - enemy[i].acc.Y < enemyfally * 40)
                {
                    enemy[i].acc.Y = 0;
                    enemy[i].position.Y = ((enemyfally - 1) * 40) - 21;
                    enemy[i].jump = true;
                    enemy[i].landed = true;
                }
            }

            //updating this enemies collisions with other objects
            for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; j++)
            {
                if (enemy[j].isalive)
                {
                    if ((enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26) && i != j)
                    {
                        // Objects under the enemy hold it exactly on top, with no overlap, moving
                        // at the object's full vertical speed.
                        if (enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.Y + enemy[i].height > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 12)
                        {
                            enemy[i].position.Y = enemy[j].position.Y - enemy[i].height;
                            enemy[i].acc.Y = enemy[j].acc.Y;
                            enemy[i].jump = true;
                            enemy[i].landed = true;
                        }
                    }
                    else if ((enemy[j].type == 28 || enemy[j].type == 29 || enemy[j].type == 32) && i != j)
                    {
                        if (enemy[i].acc.Y >= enemy[j].acc.Y && enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.Y + enemy[i].height > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 12)
                        {
                            enemy[i].position.Y = enemy[j].position.Y - enemy[i].height;
                            enemy[i].acc.Y = enemy[j].acc.Y;
                            enemy[i].jump = true;
                            enemy[i].landed = true;
                        }
                    }
                }
            }

            // Falling more than one row below the map bottom wraps the enemy to Y 0.
            if (enemy[i].position.Y > mapdimy * 40 + 40)
                enemy[i].position.Y = 0;

            // Both axes move only now, after all collision adjustments to position and speed.
            enemy[i].position.X += enemy[i].acc.X;
            enemy[i].position.Y += enemy[i].acc.Y;

            // Same squash pulse as updateenemy6; nothing in this method restarts it.
            if (enemy[i].squishy > 0)
            {
                enemy[i].squishx += enemy[i].squashyacc;
                enemy[i].squishy += enemy[i].squashyacc;
                enemy[i].squashyacc -= 0.01f;
            }
            else
                enemy[i].squishy = 0;
        }
    }
}
