/*
 * Per-frame movement for two kinds of enemy, each called with an index i into the shared enemy
 * array. Both read the tile grid mapchar, the player position and the shared enemyfall* scratch
 * fields. updateenemy4 moves a floating enemy that bounces off tiles and other enemies, flips freq
 * on each hit to choose its spin direction, and advances its rotation and animation. updateenemy5
 * moves an enemy under gravity that lands on tiles and on other enemies, is carried sideways by
 * moving enemies beneath it, and fires a horizontal bullet toward the player into bulletList. In
 * both, collisions are resolved against the previous position before acc is added, so the order of
 * the checks decides which correction wins.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Advances floating enemy i by one frame. Tile cells are 50 pixels wide and 40 tall, so X
        /// is divided by 50 and Y by 40; mapchar values below 91 block walls and ceilings.
        /// </summary>
        public void updateenemy4(int i)
        {
            // Convert.ToInt32 rounds the float to the nearest integer before the integer division.
            enemyfallxleft = (Convert.ToInt32(enemy[i].position.X)) / 50;
            enemyfallxright = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width) / 50;
            // enemyfallx is the row at the top edge, enemyfallx2 the row 15 px lower (used for
            // walls), enemyfallx3 the column 10 px inside the left edge (used for ceiling and
            // floor), and enemyfally the row just below the bottom. Example: Y 95 and height 30
            // give rows 2, 2 and 3.
            int enemyfallx = (Convert.ToInt32(enemy[i].position.Y)) / 40;
            int enemyfallx2 = Convert.ToInt32(enemy[i].position.Y + 15) / 40;
            int enemyfallx3 = Convert.ToInt32(enemy[i].position.X + 10) / 50;
            enemyfally = Convert.ToInt32(enemy[i].position.Y + enemy[i].height) / 40;

            //left wall collision
            if (enemy[i].acc.X > 0 && (mapchar[enemyfallxright, enemyfallx2] < 91 || mapchar[enemyfallxright, enemyfallx2 + 1] < 91))
            {
                // Moving right into a solid tile beside the right edge (at the wall row or the one
                // below): snap to 33 px into the left-edge column and reverse at a tenth of the
                // speed. For example, 2.5 becomes -0.25, and the 3% growth further down rebuilds
                // it.
                enemy[i].position.X = enemyfallxleft * 50 + 33;
                enemy[i].acc.X *= -0.1f;
                enemyfallxright = (Convert.ToInt32(enemy[i].position.X)) / 50;

                // freq sets the spin direction in the rotate step. This wall maps downward motion
                // to 1, and the opposite wall uses the reverse mapping, so the spin follows the
                // bounce.
                if (enemy[i].acc.Y > 0)
                    enemy[i].freq = 1;
                else
                    enemy[i].freq = 0;
            }

            //right wall collision
            else if (enemy[i].acc.X < 0 && (mapchar[enemyfallxleft, enemyfallx2] < 91 || mapchar[enemyfallxleft, enemyfallx2 + 1] < 91))
            {
                // Moving left into a solid tile in the left-edge column: snap to that column's
                // right border. For example, column 3 gives X 200.
                enemy[i].position.X = (enemyfallxleft + 1) * 50;
                enemy[i].acc.X *= -0.1f;
                enemyfallxleft = (Convert.ToInt32(enemy[i].position.X)) / 50;

                if (enemy[i].acc.Y > 0)
                    enemy[i].freq = 0;
                else
                    enemy[i].freq = 1;
            }

            // Scans objectno entries of enemy, starting just after index enemy[0].freq. Only live
            // enemies of types 21, 23, 24 and 26 act as solid blocks here.
            for (int e = enemy[0].freq + 1; e <= enemy[0].freq + objectno; e++)
            {
                if (enemy[e].isalive == true)
                {
                    // A side hit needs the edge within 20 px inside the block and vertical overlap
                    // trimmed by 10 px at top and bottom, so touching a block's top or bottom does
                    // not count as a wall.
                    if (enemy[e].type == 21 || enemy[e].type == 23 || enemy[e].type == 24 || enemy[e].type == 26)
                    {
                        //left wall collision
                        if (enemy[i].position.X + enemy[i].width > enemy[e].position.X && enemy[i].position.X + enemy[i].width < enemy[e].position.X + 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[e].position.Y && enemy[i].position.Y + 10 < enemy[e].position.Y + enemy[e].height)
                        {
                            // Flush with the block's left side, bounced the same way as off a tile
                            // wall.
                            enemy[i].position.X = enemy[e].position.X - enemy[i].width;
                            enemy[i].acc.X *= -0.1f;

                            if (enemy[i].acc.Y > 0)
                                enemy[i].freq = 1;
                            else
                                enemy[i].freq = 0;
                        }

                        //right wall collision
                        if (enemy[i].position.X < enemy[e].position.X + enemy[e].width && enemy[i].position.X > enemy[e].position.X + enemy[e].width - 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[e].position.Y && enemy[i].position.Y + 10 < enemy[e].position.Y + enemy[e].height)
                        {
                            // The extra pixel puts X outside the right-side test's strict bound,
                            // so the same block does not trigger it again next frame.
                            enemy[i].position.X = enemy[e].position.X + enemy[e].width + 1;
                            enemy[i].acc.X *= -0.1f;

                            if (enemy[i].acc.Y > 0)
                                enemy[i].freq = 0;
                            else
                                enemy[i].freq = 1;
                        }
                    }
                }
            }

            //ceiling collision
            if (mapchar[enemyfallx3, enemyfallx] < 91 || mapchar[enemyfallx3 + 1, enemyfallx] < 91)
            {
                // A solid tile above the top row at column enemyfallx3 or the next one damps and
                // reverses acc.Y and puts the top at that row's bottom edge. enemyfally is
                // recomputed because the floor test below uses it.
                enemy[i].acc.Y *= -0.1f;
                enemy[i].position.Y = (enemyfallx + 1) * 40;
                enemyfally = Convert.ToInt32(enemy[i].position.Y + enemy[i].height) / 40;
                enemy[i].jump = false;

                if (enemy[i].acc.X > 0)
                    enemy[i].freq = 1;
                else
                    enemy[i].freq = 0;

                enemy[i].hithead = true;
            }

            // Block ceiling pass: the top must be within 15 px above the block's bottom, with
            // horizontal overlap trimmed 5 px on each side; acc.Y is forced to 1 so the enemy
            // moves down.
            for (int e = enemy[0].freq + 1; e <= enemy[0].freq + objectno; e++)
            {
                if (enemy[e].isalive == true)
                {
                    if ((enemy[e].type == 21 || enemy[e].type == 23 || enemy[e].type == 24 || enemy[e].type == 26) && i != e)
                    {
                        //ceiling collision
                        if (enemy[i].position.X + enemy[i].width - 5 > enemy[e].position.X && enemy[i].position.X + 5 < enemy[e].position.X + enemy[e].width && enemy[i].position.Y < enemy[e].position.Y + enemy[e].height && enemy[i].position.Y > enemy[e].position.Y + enemy[e].height - 15)
                        {
                            enemy[i].position.Y = enemy[e].position.Y + enemy[e].height;
                            enemy[i].acc.Y = 1;
                            enemy[i].jump = false;

                            if (enemy[i].acc.X > 0)
                                enemy[i].freq = 1;
                            else
                                enemy[i].freq = 0;

                            enemy[i].hithead = true;
                        }
                    }
                }
            }

            //fly hit head on each other
            if (enemy[i].ridden == true && flyhithead == true)
            {
                // When the ridden enemy and its rider hit a ceiling, acc.Y ends at 1 downward and
                // is copied to playeraccy so both move together. The enemy's top is placed 3 px
                // above the player's bottom.
                enemy[i].acc.Y *= -0.1f;
                enemy[i].acc.Y = 1;
                playeraccy = enemy[i].acc.Y;
                enemy[i].position.Y = playerposition.Y + playerheight - 3;

                enemy[i].jump = false;
            }

            //ceiling
            if (enemy[i].position.Y <= 40)
            {
                // Row 0 is kept out of reach: the top is held at 40 and the enemy is sent
                // downward.
                enemy[i].position.Y = 40;

                enemy[i].acc.Y = 1;

                enemyfally = Convert.ToInt32(enemy[i].position.Y + enemy[i].height) / 40;
                enemy[i].jump = false;

                if (enemy[i].acc.X > 0)
                    enemy[i].freq = 1;
                else
                    enemy[i].freq = 0;
            }

            //floor
            if (mapchar[enemyfallx3, enemyfally] < 91 || mapchar[enemyfallx3, enemyfally] > 160 || mapchar[enemyfallx3 + 1, enemyfally] < 91 || mapchar[enemyfallx3 + 1, enemyfally] > 160)
            {
                //check if enemy will fall into a platform this turn
                if (enemy[i].position.Y + enemy[i].height - enemy[i].acc.Y < enemyfally * 40)
                {
                    // A floor tile (value below 91 or above 160) under column enemyfallx3 or the
                    // next one only snaps the enemy if its bottom, minus this frame's acc.Y, was
                    // above that row. The last assignment decides the result: enemyfally 5 gives Y
                    // 133. Lowering acc.Y by 0.4 and setting jump starts the upward push.
                    enemy[i].position.Y -= enemy[i].acc.Y;
                    enemy[i].acc.Y -= 0.4f;
                    enemy[i].position.Y = (enemyfally - 1) * 40 - 27;
                    enemy[i].jump = true;

                    if (enemy[i].acc.X > 0)
                        enemy[i].freq = 0;
                    else
                        enemy[i].freq = 1;

                    enemy[i].landed = true;
                }
            }

            // Block floor pass. Types 28, 29 and 32 only catch the enemy when it moves down at
            // least as fast as they do.
            for (int e = enemy[0].freq + 1; e <= enemy[0].freq + objectno; e++)
            {
                if (enemy[e].isalive == true)
                {
                    if ((enemy[e].type == 21 || enemy[e].type == 23 || enemy[e].type == 24 || enemy[e].type == 26) && i != e)
                    {
                        //floor
                        if (enemy[i].position.X + enemy[i].width > enemy[e].position.X && enemy[i].position.X < enemy[e].position.X + enemy[e].width && enemy[i].position.Y + enemy[i].height > enemy[e].position.Y && enemy[i].position.Y + enemy[i].height < enemy[e].position.Y + 20)
                        {
                            enemy[i].position.Y = enemy[e].position.Y - enemy[i].height;
                            enemy[i].acc.Y -= 0.4f;
                            enemy[i].jump = true;

                            if (enemy[i].acc.X > 0)
                                enemy[i].freq = 0;
                            else
                                enemy[i].freq = 1;

                            enemy[i].landed = true;
                        }
                    }

                    else if ((enemy[e].type == 28 || enemy[e].type == 29 || enemy[e].type == 32) && i != e)
                    {
                        //floor
                        if (enemy[i].acc.Y >= enemy[e].acc.Y && enemy[i].position.X + enemy[i].width > enemy[e].position.X && enemy[i].position.X < enemy[e].position.X + enemy[e].width && enemy[i].position.Y + enemy[i].height > enemy[e].position.Y && enemy[i].position.Y + enemy[i].height < enemy[e].position.Y + 20)
                        {
                            enemy[i].position.Y = enemy[e].position.Y - enemy[i].height;
                            enemy[i].acc.Y -= 0.4f;
                            enemy[i].jump = true;

                            if (enemy[i].acc.X > 0)
                                enemy[i].freq = 0;
                            else
                                enemy[i].freq = 1;

                            enemy[i].landed = true;
                        }
                    }
                }
            }

            //check for off limits
            if (enemy[i].position.Y > mapdimy * 40 + 40)
            {
                // Falling more than one row past the map's bottom wraps the enemy to the top.
                enemy[i].position.Y = 0;
            }

            //x friction
            enemy[i].acc.X *= 1.03f;
            // acc.X grows 3% per frame, then is clamped to ±3. A bounce speed of -0.25 takes about
            // 84 frames to reach -3.
            enemy[i].acc.X = MathHelper.Clamp(enemy[i].acc.X, -3, 3);

            // A ridden enemy with carrying 0 may rise at up to 2 px per frame. Any other carrying
            // value keeps acc.Y at 0.1 or more, so it cannot rise. An unridden enemy may rise at
            // up to 3.
            if (enemy[i].ridden == true)
            {
                //wingless
                if (carrying == 0)
                    enemy[i].acc.Y = MathHelper.Clamp(enemy[i].acc.Y, -2, 8);
                //iswinged
                else
                    enemy[i].acc.Y = MathHelper.Clamp(enemy[i].acc.Y, 0.1f, 8);
            }
            else
            {
                enemy[i].acc.Y = MathHelper.Clamp(enemy[i].acc.Y, -3, 8);
            }

            //jump
            if (enemy[i].jump == true)
            {
                // While jump is set, acc.Y falls 0.1 per frame, steering upward until a ceiling
                // clears jump.
                enemy[i].acc.Y -= 0.1f;
            }
            //glide
            else
            {
                // Without jump, downward speeds above 3 lose 0.2 per frame. Smaller values grow by
                // 3% in magnitude, including upward ones, until the clamp next frame.
                if (enemy[i].acc.Y > 3)
                {
                    enemy[i].acc.Y -= 0.2f;
                }
                else
                {
                    //y friction
                    enemy[i].acc.Y *= 1.03f;
                }
            }

            //apply acceleration to position vectors
            enemy[i].position.X += enemy[i].acc.X;
            // The move comes after all collision fixes, so this frame's displacement is only
            // checked on the next call.
            enemy[i].position.Y += enemy[i].acc.Y;

            //squishy effect
            if (enemy[i].squishy > 0)
            {
                // squashyacc drops 0.01 per frame, so squishx and squishy rise, then shrink. Once
                // squishy is no longer positive, it is pinned at 0 while squishx keeps its value.
                enemy[i].squishx += enemy[i].squashyacc;
                enemy[i].squishy += enemy[i].squashyacc;
                enemy[i].squashyacc -= 0.01f;
            }
            else
                enemy[i].squishy = 0;

            //rotate
            if (enemy[i].ridden == false)
            {
                // Only an unridden enemy spins: freq 0 adds 0.02 per frame, freq 1 subtracts it.
                if (enemy[i].freq == 0)
                {
                    enemy[i].rotate += 0.02f;
                }
                else
                {
                    enemy[i].rotate -= 0.02f;
                }
            }

            //prevent rotate exceeding values
            if (enemy[i].rotate > 6.3)
                enemy[i].rotate = 0;
            else if (enemy[i].rotate < 0)
                enemy[i].rotate = 6.3f;

            //animation
            enemy[i].animdelay++;

            // The frame advances every 8 updates and cycles 0 to 13, a full loop of 112 updates.
            if (enemy[i].animdelay >= 8)
            {
                enemy[i].animdelay = 0;
                enemy[i].animframe++;
                if (enemy[i].animframe >= 14)
                    enemy[i].animframe = 0;
            }
        }

        /// <summary>
        /// Advances gravity-bound enemy i by one frame: ceiling flags, gravity, landing on tiles
        /// and blocks, wall stops, the move, then animation and shooting.
        /// </summary>
        public void updateenemy5(int i, Random rand)
        {
            enemyfallxleft = (Convert.ToInt32(enemy[i].position.X)) / 50;
            enemyfallxright = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width) / 50;
            enemyfally = Convert.ToInt32(enemy[i].position.Y + enemy[i].height) / 40;
            // enemyfallx is the row 15 px below the top (walls) and enemyfallx2 the top row
            // (ceiling). enemyfalld and enemyfalld2 are the columns 15 px inside each side, so a
            // ceiling touch needs a solid tile above one of them.
            int enemyfallx = Convert.ToInt32(enemy[i].position.Y + 15) / 40;
            int enemyfallx2 = (Convert.ToInt32(enemy[i].position.Y)) / 40;
            int enemyfalld = (Convert.ToInt32(enemy[i].position.X) + 15) / 50;
            int enemyfalld2 = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width - 15) / 50;

            //ceiling collision with blocks and monsters
            if (mapchar[enemyfalld, enemyfallx2] < 91 || mapchar[enemyfalld2, enemyfallx2] < 91)
            {
                // hithead is only set in this method.
                enemy[i].hithead = true;
            }

            //monster
            for (int e = enemy[0].freq + 1; e <= enemy[0].freq + objectno; e++)
            {
                //check if enemy is alive
                if (enemy[e].isalive == true)
                {
                    // Block ceiling test, with the horizontal overlap trimmed by 15 px on each
                    // side.
                    if ((enemy[e].type == 21 || enemy[e].type == 23 || enemy[e].type == 24 || enemy[e].type == 26) && i != e)
                    {
                        //ceiling collision
                        if (enemy[i].position.X + enemy[i].width - 15 > enemy[e].position.X && enemy[i].position.X + 15 < enemy[e].position.X + enemy[e].width && enemy[i].position.Y < enemy[e].position.Y + enemy[e].height && enemy[i].position.Y > enemy[e].position.Y + enemy[e].height - 15)
                        {
                            enemy[i].hithead = true;
                        }
                    }
                }
            }

            //gravity acceleration
            if (enemy[i].acc.Y < 0 || (mapchar[enemyfallxleft, enemyfally] > 90 && mapchar[enemyfallxleft, enemyfally] < 161 && mapchar[enemyfallxright, enemyfally] > 90 && mapchar[enemyfallxright, enemyfally] < 161))
            {
                // Gravity applies while rising, or when both bottom corners are over tiles from 91
                // to 160. acc.Y gains 0.6 per frame up to 15, so from rest it reaches the cap in
                // 25 frames.
                enemy[i].acc.Y += 0.6f;

                if (enemy[i].acc.Y > 15)
                {
                    enemy[i].acc.Y = 15;
                }
            }

            //floor collision
            if (mapchar[enemyfallxleft, enemyfally] < 91 || mapchar[enemyfallxleft, enemyfally] > 160 || mapchar[enemyfallxright, enemyfally] < 91 || mapchar[enemyfallxright, enemyfally] > 160)
            {
                // The landing sound scales with impact, and only plays when the enemy is on
                // screen. acc.Y 6 gives volume 0.2 and pitch -0.4; 18 or more gives volume 0.6 and
                // pitch 0.
                if (enemy[i].onscreen == true)
                    soundlandgrass.Play(MathHelper.Clamp(enemy[i].acc.Y / 30, 0.0f, 0.6f), MathHelper.Clamp(enemy[i].acc.Y / 10f - 1, -0.9f, 0.0f), 0f);
                // The bottom rests on the row's top edge, and acc.Y reverses at 40%, e.g. 5
                // becomes -2. When no floor tile is found, acc.X halves each frame instead.
                enemy[i].position.Y = enemyfally * 40 - enemy[i].height;
                enemy[i].acc.Y *= -0.4f;
                enemy[i].landed = true;
            }

            //friction
            else
                enemy[i].acc.X *= 0.5f;

            //monster
            for (int e = enemy[0].freq + 1; e <= enemy[0].freq + objectno; e++)
            {
                //check if enemy is alive
                if (enemy[e].isalive == true)
                {
                    //type with floor collision
                    if ((enemy[e].type == 21 || enemy[e].type == 23 || enemy[e].type == 24 || enemy[e].type == 26) && i != e)
                    {
                        //floor collision
                        if (enemy[i].position.X + enemy[i].width > enemy[e].position.X && enemy[i].position.X < enemy[e].position.X + enemy[e].width && enemy[i].position.Y + enemy[i].height > enemy[e].position.Y && enemy[i].position.Y + enemy[i].height < enemy[e].position.Y + 25)
                        {
                            // Lands 2 px into the block's top and takes 80% of the block's
                            // vertical speed. Results within ±0.25 are zeroed.
                            enemy[i].position.Y = enemy[e].position.Y - enemy[i].height + 2;
                            enemy[i].acc.Y = enemy[e].acc.Y * 0.8f;
                            enemy[i].landed = true;

                            //stop monster from bouncing
                            if (enemy[i].acc.Y > -0.25 && enemy[i].acc.Y < 0.25)
                                enemy[i].acc.Y = 0;

                            // The block carries the enemy sideways only when it moves faster than
                            // 0.1 px per frame.
                            if (enemy[e].acc.X < -0.1 || enemy[e].acc.X > 0.1)
                            {
                                //gwendwyn attack
                                if (enemy[e].type == 24 && enemy[e].animdelay > 0)
                                {
                                    //if woran is being attacked, drag at full force (compensate wind velocity)
                                    if (enemy[enemy[e].animdelay].acc.X == 0)
                                        enemy[i].acc.X = enemy[e].acc.X * 1;
                                    else
                                        enemy[i].acc.X = enemy[e].acc.X * 0.8f;
                                }
                                else if (enemy[e].animdelay > 0)
                                    enemy[i].acc.X = enemy[e].acc.X;
                                //gloop, frail, metal, guard, sparky, king
                                else if (enemy[e].type == 21 || enemy[e].type == 23 || enemy[e].type == 26 || enemy[e].type == 28 || enemy[e].type == 29 || enemy[e].type == 32)
                                    enemy[i].acc.X = enemy[e].acc.X;
                                else
                                {
                                    //if enemy is pushed by player, drag at full force
                                    if (blockbeingpushed == e)
                                        enemy[i].acc.X = enemy[e].acc.X;
                                    else
                                        enemy[i].acc.X = enemy[e].acc.X * 0.8f;
                                }
                            }
                        }
                    }

                    //type with physics
                    else if ((enemy[e].type == 28 || enemy[e].type == 29 || enemy[e].type == 32) && i != e)
                    {
                        //floor collision
                        if (enemy[i].acc.Y >= enemy[e].acc.Y && enemy[i].position.X + enemy[i].width > enemy[e].position.X && enemy[i].position.X < enemy[e].position.X + enemy[e].width && enemy[i].position.Y + enemy[i].height > enemy[e].position.Y && enemy[i].position.Y + enemy[i].height < enemy[e].position.Y + 25)
                        {
                            // Moving blocks of types 28, 29 and 32 only support the enemy when it
                            // moves down at least as fast as they do. They then carry it by the
                            // same rules as above.
                            enemy[i].position.Y = enemy[e].position.Y - enemy[i].height + 2;
                            enemy[i].acc.Y = enemy[e].acc.Y * 0.8f;
                            enemy[i].landed = true;

                            //stop monster from bouncing
                            if (enemy[i].acc.Y > -0.25 && enemy[i].acc.Y < 0.25)
                                enemy[i].acc.Y = 0;

                            if (enemy[e].acc.X < -0.1 || enemy[e].acc.X > 0.1)
                            {
                                //gwendwyn attack
                                if (enemy[e].type == 24 && enemy[e].animdelay > 0)
                                {
                                    // For a type 24 block, its animdelay is used as an index into
                                    // enemy. If that enemy's acc.X is 0, the block's full speed is
                                    // passed on; otherwise 80% is.
                                    if (enemy[enemy[e].animdelay].acc.X == 0)
                                        enemy[i].acc.X = enemy[e].acc.X * 1;
                                    else
                                        enemy[i].acc.X = enemy[e].acc.X * 0.8f;
                                }
                                else if (enemy[e].animdelay > 0)
                                    enemy[i].acc.X = enemy[e].acc.X;
                                //gloop, frail, metal, guard, sparky, king
                                else if (enemy[e].type == 21 || enemy[e].type == 23 || enemy[e].type == 26 || enemy[e].type == 28 || enemy[e].type == 29 || enemy[e].type == 32)
                                    enemy[i].acc.X = enemy[e].acc.X;
                                else
                                {
                                    // A block the player is pushing passes on its full speed. Any
                                    // other block passes on 80%.
                                    if (blockbeingpushed == e)
                                        enemy[i].acc.X = enemy[e].acc.X;
                                    else
                                        enemy[i].acc.X = enemy[e].acc.X * 0.8f;
                                }
                            }
                        }
                    }
                }
            }

            //stop enemy from bouncing
            if (enemy[i].acc.Y > -0.25 && enemy[i].acc.Y < 0.25)
            {
                // Small vertical speeds count as resting. A floor bounce of 0.5 becomes -0.2 and
                // is zeroed here.
                enemy[i].acc.Y = 0;
                enemy[i].landed = true;
            }

            //check for off limits
            if (enemy[i].position.Y > mapdimy * 40 + 40)
            {
                enemy[i].position.Y = 0;
            }

            //monster x wall collision
            if (enemy[i].acc.X <= 0 && (mapchar[enemyfallxleft, enemyfallx] < 91 || mapchar[enemyfallxleft, enemyfallx + 1] < 91))
            {
                // Not moving right and a solid tile in the left column at the wall row or the one
                // below: stop, and put X at that column's right border. With acc.X exactly 0, both
                // wall tests run.
                enemy[i].acc.X = 0;
                enemy[i].position.X = (enemyfallxleft + 1) * 50;
            }

            if (enemy[i].acc.X >= 0 && (mapchar[enemyfallxright, enemyfallx] < 91 || mapchar[enemyfallxright, enemyfallx + 1] < 91))
            {
                enemy[i].acc.X = 0;
                // Place the right edge one pixel left of the tile column that was hit.
                enemy[i].position.X = enemyfallxright * 50 - enemy[i].width - 1;
            }

            //monster
            for (int e = enemy[0].freq + 1; e <= enemy[0].freq + objectno; e++)
            {
                //check if enemy is alive
                if (enemy[e].isalive == true)
                {
                    //type with floor collision
                    if ((enemy[e].type == 21 || enemy[e].type == 23 || enemy[e].type == 24 || enemy[e].type == 26) && i != e)
                    {
                        //left wall collision
                        if (enemy[i].position.X + enemy[i].width > enemy[e].position.X && enemy[i].position.X + enemy[i].width < enemy[e].position.X + 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[e].position.Y && enemy[i].position.Y + 10 < enemy[e].position.Y + enemy[e].height)
                        {
                            // Block side pushes correct only the position; acc.X is kept and still
                            // added below.
                            enemy[i].position.X = enemy[e].position.X - enemy[i].width;
                        }

                        //right wall collision
                        if (enemy[i].position.X < enemy[e].position.X + enemy[e].width && enemy[i].position.X > enemy[e].position.X + enemy[e].width - 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[e].position.Y && enemy[i].position.Y + 10 < enemy[e].position.Y + enemy[e].height)
                        {
                            enemy[i].position.X = enemy[e].position.X + enemy[e].width;
                        }
                    }
                }
            }

            //apply acceleration to position vectors
            enemy[i].position.X += enemy[i].acc.X;
            // The move comes after every correction, so it is checked on the next call.
            enemy[i].position.Y += enemy[i].acc.Y;

            //squishy effect
            if (enemy[i].squishy > 0)
            {
                // Same squash cycle as the floating enemy: squishx and squishy rise, then shrink
                // until squishy is pinned at 0.
                enemy[i].squishx += enemy[i].squashyacc;
                enemy[i].squishy += enemy[i].squashyacc;
                enemy[i].squashyacc -= 0.01f;
            }
            else
                enemy[i].squishy = 0;

            //guard and king
            if (enemy[i].fire > enemy[i].radius)
            {
                // fire counts frames. Past radius, animframe steps each frame toward 0 when the
                // player is more than 50 px to the left, and toward 18 when more than 50 px to the
                // right. Inside that band, fire is reset to 50 once it passes radius + 25, which
                // skips the shot below.
                enemy[i].fire++;
                enemy[i].animdelay++;

                if (enemy[i].animdelay >= 1)
                {
                    enemy[i].animdelay = 0;

                    if (playerposition.X < enemy[i].position.X - 50)
                    {
                        enemy[i].animframe--;
                        if (enemy[i].animframe < 0)
                            enemy[i].animframe = 0;
                    }
                    else if (playerposition.X > enemy[i].position.X + 50)
                    {
                        enemy[i].animframe++;
                        if (enemy[i].animframe > 18)
                            enemy[i].animframe = 18;
                    }
                    else if (enemy[i].fire > enemy[i].radius + 25)
                        enemy[i].fire = 50;
                }
            }
            else
            {
                // While fire has not passed radius, animframe steps one per frame toward 9 from
                // either side.
                enemy[i].fire++;
                enemy[i].animdelay++;

                if (enemy[i].animdelay > 0)
                {
                    enemy[i].animdelay = 0;
                    if (enemy[i].animframe > 9)
                        enemy[i].animframe--;
                    if (enemy[i].animframe < 9)
                        enemy[i].animframe++;
                }
            }

            // A shot fires when fire passes radius + 25 and restarts from 50. With radius 100,
            // fire goes from 50 to 126, one shot every 76 frames.
            if (enemy[i].fire > enemy[i].radius + 25)
            {
                // The laser is louder and lower pitched on screen, and quiet at normal pitch off
                // screen.
                enemy[i].fire = 50;

                //sound effect
                if (enemy[i].onscreen == true)
                    soundlaser.Play(0.4f, -0.5f, 0);
                else
                    soundlaser.Play(0.1f, 0, 0);

                // The bullet travels 10 px per frame toward the player's side, is 58 by 9 px, and
                // starts 9 px below the enemy's top. initialposition uses different offsets for
                // each direction.
                bulletData mybullet = new bulletData();

                //shoot to left
                if (enemy[i].position.X > playerposition.X)
                {
                    mybullet.position.X = enemy[i].position.X - 30;
                    mybullet.acc.X = -10;
                    mybullet.initialposition.X = enemy[i].position.X - 8;
                }
                //right
                else
                {
                    mybullet.position.X = enemy[i].position.X + 24;
                    mybullet.acc.X = 10;
                    mybullet.initialposition.X = enemy[i].position.X + 54;
                }
                mybullet.freq = 0;
                mybullet.type = 5;
                mybullet.width = 58;
                mybullet.height = 9;
                mybullet.acc.Y = 0;
                mybullet.position.Y = enemy[i].position.Y + 9;
                mybullet.initialposition.Y = enemy[i].position.Y + 12;

                //add to proper bulletList
                bulletList.Add(mybullet);
            }
        }
    }
}
