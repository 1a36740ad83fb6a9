/*
 * Per-frame behaviour and drawing for three kinds of moving map objects, each stored as one entry
 * of the shared enemy array. obj1 and obj3 drive blocks and obj2 drives a spinning round object.
 * All three steer by reading tile codes from mapcharobj under the object's four corners: arrow
 * codes set the direction, speed codes set the magnitude, and codes 51/52 cap the step length.
 * Each frame they also test the object against the player box and against other enemy entries; a
 * hit on the player sets deathpause = 1 and freezed = 2 only while pausingallowed is true. obj3
 * adds a timer that runs a solid, vanished and reformed cycle with a sound, and drawobj14 renders
 * one enemy entry relative to the camera.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Graphics;

namespace MyFirstGameTutorialSample
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Draws enemy i with appleboss2, rotated by its angle about the texture point (335, 340),
        /// and faded by transparent on a 0..120 scale: alpha = 1 - transparent / 120, so 0 is
        /// opaque, 60 gives 0.5 and 120 is fully clear. squishx is subtracted from the screen Y, so
        /// a larger squish lifts the sprite. Level 62 uses its own offsets, a 1.4 scale and no
        /// shine layer.
        /// </summary>
        public void drawobj14(int i)
        {
            Vector2 output;

            if (level != 62)
            {
                // The +335 cancels the horizontal origin, so position.X is the sprite's left edge
                // on screen. Vertically the +995 minus the 340 origin shifts the art 655 pixels
                // below position.Y.
                output = new Vector2(enemy[i].position.X - camera.X + 335, enemy[i].position.Y - camera.Y + 995 - enemy[i].squishx);

                spriteBatch.Draw(appleboss2, output, null, new Color(1, 1, 1, 1 - enemy[i].transparent / 120f), enemy[i].angle, new Vector2(335, 340), 1, SpriteEffects.None, 1.0f);
                // The shine is drawn unrotated at a fixed (+90, -160) from the rotated body's
                // anchor, so it keeps its place when the body tilts. It uses the same alpha so
                // both layers fade together.
                spriteBatch.Draw(applebossshine, new Vector2(output.X + 90, output.Y - 160), null, new Color(1, 1, 1, 1 - enemy[i].transparent / 120f), 0f, new Vector2(0, 0), 1, SpriteEffects.None, 1.0f);
            }
            else
            {
                // At 1.4 scale the origin (335, 340) still marks the pivot, but the art around it
                // grows. These offsets (+140, -180) replace the normal-level ones, so they have to
                // be changed together with the scale.
                output = new Vector2(enemy[i].position.X - camera.X + 140, enemy[i].position.Y - camera.Y - 180 - enemy[i].squishx);

                spriteBatch.Draw(appleboss2, output, null, new Color(1, 1, 1, 1 - enemy[i].transparent / 120f), enemy[i].angle, new Vector2(335, 340), 1.4f, SpriteEffects.None, 1.0f);
            }
        }

        /// <summary>
        /// Updates a moving block for one frame: player hit tests against the pre-move position,
        /// then the move by acc, then re-steering from the tiles, then crushing and pushing of
        /// other entries. Because the move happens before acc is recomputed, a tile the block
        /// reaches only changes its motion on the next call.
        /// </summary>
        public void obj1(int i)
        {
            // All hit tests are skipped while pausingallowed is false, so the block can overlap
            // the player then without setting deathpause or freezed.
            if (pausingallowed == true)
            {
                // The player box is treated as about 50 wide and 70 tall from playerposition. The
                // crouching branch below repeats the same four tests but moves the box top down by
                // 40, so the block has to reach lower to hit a crouching player.
                if (crouching == false)
                {
                    // Each flag arms one deadly face. With carrying, the left face is deadly: the
                    // player's right edge (X+50) has to be within the 31-pixel strip from
                    // position.X-30 to position.X+1, and the vertical overlap is trimmed by 10
                    // pixels at each end.
                    if (enemy[i].carrying == true)
                    {
                        if (playerposition.X + 50 > enemy[i].position.X - 30 && playerposition.X + 50 < enemy[i].position.X + 1 && playerposition.Y + 70 > enemy[i].position.Y + 10 && playerposition.Y < enemy[i].position.Y + enemy[i].height - 10)
                        {
                            deathpause = 1;
                            freezed = 2;
                        }
                    }

                    // With jump, the top face is deadly: the player's feet (Y+70) have to lie
                    // between 30 pixels above the block top and 3 pixels below it, with the
                    // player's X span (X+5 to X+45) overlapping the block width.
                    if (enemy[i].jump == true)
                    {
                        if (playerposition.X + 45 > enemy[i].position.X && playerposition.X + 5 < enemy[i].position.X + enemy[i].width && playerposition.Y + 70 > enemy[i].position.Y - 30 && playerposition.Y + 70 < enemy[i].position.Y + 3)
                        {
                            deathpause = 1;
                            freezed = 2;
                        }
                    }

                    // With ridden, the right face is deadly: the player's left edge has to fall in
                    // the strip from the block's right edge minus 1 to 30 pixels beyond it.
                    if (enemy[i].ridden == true)
                    {
                        if (playerposition.X < enemy[i].position.X + enemy[i].width + 30 && playerposition.X > enemy[i].position.X + enemy[i].width - 1 && playerposition.Y + 70 > enemy[i].position.Y + 10 && playerposition.Y < enemy[i].position.Y + enemy[i].height - 10)
                        {
                            deathpause = 1;
                            freezed = 2;
                        }
                    }

                    // With thrown, the bottom face is deadly: the player's top (Y) has to be
                    // within 30 pixels below the block's lower edge (position.Y + height).
                    if (enemy[i].thrown == true)
                    {
                        if (playerposition.X + 45 > enemy[i].position.X && playerposition.X + 5 < enemy[i].position.X + enemy[i].width && playerposition.Y < enemy[i].position.Y + enemy[i].height + 30 && playerposition.Y > enemy[i].position.Y + enemy[i].height)
                        {
                            deathpause = 1;
                            freezed = 2;
                        }
                    }
                }
                else
                {
                    // Same four faces as the standing case. Each test that used the player top (Y)
                    // now uses Y+40, while the feet stay at Y+70, so a crouching player is only 30
                    // pixels tall here.
                    if (enemy[i].carrying == true)
                    {
                        if (playerposition.X + 50 > enemy[i].position.X - 30 && playerposition.X + 50 < enemy[i].position.X + 1 && playerposition.Y + 70 > enemy[i].position.Y + 10 && playerposition.Y + 40 < enemy[i].position.Y + enemy[i].height - 10)
                        {
                            deathpause = 1;
                            freezed = 2;
                        }
                    }

                    if (enemy[i].jump == true)
                    {
                        if (playerposition.X + 45 > enemy[i].position.X && playerposition.X + 5 < enemy[i].position.X + enemy[i].width && playerposition.Y + 70 > enemy[i].position.Y - 30 && playerposition.Y + 70 < enemy[i].position.Y + 3)
                        {
                            deathpause = 1;
                            freezed = 2;
                        }
                    }

                    if (enemy[i].ridden == true)
                    {
                        if (playerposition.X < enemy[i].position.X + enemy[i].width + 30 && playerposition.X > enemy[i].position.X + enemy[i].width - 1 && playerposition.Y + 70 > enemy[i].position.Y + 10 && playerposition.Y + 40 < enemy[i].position.Y + enemy[i].height - 10)
                        {
                            deathpause = 1;
                            freezed = 2;
                        }
                    }

                    if (enemy[i].thrown == true)
                    {
                        if (playerposition.X + 45 > enemy[i].position.X && playerposition.X + 5 < enemy[i].position.X + enemy[i].width && playerposition.Y + 40 < enemy[i].position.Y + enemy[i].height + 30 && playerposition.Y + 40 > enemy[i].position.Y + enemy[i].height)
                        {
                            deathpause = 1;
                            freezed = 2;
                        }
                    }
                }
            }

            // The move uses the acc left over from the previous call. In obj2 the order is the
            // other way round.
            enemy[i].position = enemy[i].position + enemy[i].acc;

            // The four samples are a fixed 50x40 box, one tile, whatever width and height hold.
            // Each coordinate is rounded by Convert.ToInt32 and then divided with truncation. For
            // example, position (124.6, 79.5) rounds to (125, 80) and samples column 2, row 2 for
            // com1, and column 3, row 4 for com4.
            int com1 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
            int com2 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
            int com3 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];
            int com4 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];

            // Codes 38 to 45 are direction arrows. Any one of the four corners touching an arrow
            // is enough to start re-steering.
            if (
            (com1 >= 38 && com1 <= 45) ||
            (com2 >= 38 && com2 <= 45) ||
            (com3 >= 38 && com3 <= 45) ||
            (com4 >= 38 && com4 <= 45))
            {
                bool check = false;

                // When fire is between 20 and 34, arrows only steer this block if one of the same
                // four corners also holds that exact fire value. Otherwise, any arrow applies.
                if (enemy[i].fire >= 20 && enemy[i].fire <= 34)
                {
                    if (com1 == enemy[i].fire || com2 == enemy[i].fire || com3 == enemy[i].fire || com4 == enemy[i].fire)
                    {
                        check = true;
                    }
                }
                else
                {
                    check = true;
                }

                if (check == true)
                {
                    // These tests are independent ifs, not else-ifs, so if the corners touch
                    // several arrows the highest code wins. For example, touching 38 and 41
                    // together leaves speed2 at (speed, 0). speed is read only here, so a speed
                    // tile changes motion only at the next arrow.
                    if (com1 == 38 || com2 == 38 || com3 == 38 || com4 == 38)
                    {
                        enemy[i].speed2 = new Vector2(0, -enemy[i].speed);
                    }

                    if (com1 == 39 || com2 == 39 || com3 == 39 || com4 == 39)
                    {
                        enemy[i].speed2 = new Vector2(0, enemy[i].speed);
                    }

                    if (com1 == 40 || com2 == 40 || com3 == 40 || com4 == 40)
                    {
                        enemy[i].speed2 = new Vector2(-enemy[i].speed, 0);
                    }

                    if (com1 == 41 || com2 == 41 || com3 == 41 || com4 == 41)
                    {
                        enemy[i].speed2 = new Vector2(enemy[i].speed, 0);
                    }

                    if (com1 == 42 || com2 == 42 || com3 == 42 || com4 == 42)
                    {
                        // Codes 42 to 45 are diagonals. The vertical part is 0.8 times speed, so
                        // with speed 3 code 42 gives (3, -2.4).
                        enemy[i].speed2 = new Vector2(enemy[i].speed, -0.8f * enemy[i].speed);
                    }

                    if (com1 == 43 || com2 == 43 || com3 == 43 || com4 == 43)
                    {
                        enemy[i].speed2 = new Vector2(enemy[i].speed, 0.8f * enemy[i].speed);
                    }

                    if (com1 == 44 || com2 == 44 || com3 == 44 || com4 == 44)
                    {
                        enemy[i].speed2 = new Vector2(-enemy[i].speed, 0.8f * enemy[i].speed);
                    }

                    if (com1 == 45 || com2 == 45 || com3 == 45 || com4 == 45)
                    {
                        enemy[i].speed2 = new Vector2(-enemy[i].speed, -0.8f * enemy[i].speed);
                    }
                }
            }

            // This is an else-if chain, so when several speed tiles touch the block the first
            // match in the order 46, 47, 48, 49, 55, 56, 50 wins. The value is stored but has no
            // effect until an arrow rebuilds speed2.
            if (com1 == 46 || com2 == 46 || com3 == 46 || com4 == 46)
            {
                enemy[i].speed = 1;
            }
            else if (com1 == 47 || com2 == 47 || com3 == 47 || com4 == 47)
            {
                enemy[i].speed = 2;
            }
            else if (com1 == 48 || com2 == 48 || com3 == 48 || com4 == 48)
            {
                enemy[i].speed = 3;
            }
            else if (com1 == 49 || com2 == 49 || com3 == 49 || com4 == 49)
            {
                enemy[i].speed = 4;
            }

            else if (com1 == 55 || com2 == 55 || com3 == 55 || com4 == 55)
            {
                enemy[i].speed = 5;
            }

            else if (com1 == 56 || com2 == 56 || com3 == 56 || com4 == 56)
            {
                enemy[i].speed = 6;
            }

            else if (com1 == 50 || com2 == 50 || com3 == 50 || com4 == 50)
            {
                // Code 50 sets speed 0, so the next arrow produces a zero speed2 and the block
                // stops there.
                enemy[i].speed = 0;
            }

            // acc is rebuilt from speed2 every call, so the scaling from 51 or 52 lasts only while
            // the block is on that tile. Once it leaves, acc returns to the full speed2.
            enemy[i].acc = enemy[i].speed2;

            // This unbraced if guards the whole 51/52 else-if chain below it. The guard keeps
            // Normalize away from a zero vector, which would divide by a zero length.
            if (enemy[i].acc.X != 0 || enemy[i].acc.Y != 0)
            if (com1 == 51 || com2 == 51 || com3 == 51 || com4 == 51)
            {
                enemy[i].acc.Normalize();
            }
            else if (com1 == 52 || com2 == 52 || com3 == 52 || com4 == 52)
            {
                enemy[i].acc.Normalize();
                // Code 52 keeps the direction and fixes the step at 2 pixels. For example, speed2
                // (3, -2.4) has length about 3.84, so it becomes about (1.56, -1.25). Code 51
                // makes it about (0.78, -0.62).
                enemy[i].acc = enemy[i].acc * 2;
            }

            // The scan covers entries 1 to enemy[0].freq + objectno. Entry 0 is never tested, and
            // i is skipped inside, so the block can't crush itself. Only live entries of type 12
            // or lower can be crushed.
            for (int k = 1; k <= enemy[0].freq + objectno; k = k + 1)
            {
                if (enemy[k].isalive == true)
                {
                    if (enemy[k].type <= 12 && i != k)
                    {
                        // This is the landing test: the block's bottom edge plus 2 pixels has to
                        // fall within the top 15 pixels of entry k. The horizontal overlap is
                        // trimmed 15 pixels on each side of k, so a block only grazing k's edge
                        // doesn't count.
                        if (enemy[i].position.X + enemy[i].width > enemy[k].position.X + 15 && enemy[i].position.X < enemy[k].position.X + enemy[k].width - 15 && enemy[i].position.Y + enemy[i].height + 2 > enemy[k].position.Y && enemy[i].position.Y + enemy[i].height + 2 < enemy[k].position.Y + 15)
                        {
                            if (enemy[k].landed == true)
                            {
                                // k becomes type 13 and its thrown flag is cleared before
                                // crushedup(k) runs, so crushedup sees the new type. Landing only
                                // counts when k is standing (landed).
                                enemy[k].type = 13;
                                enemy[k].thrown = false;
                                crushedup(k);
                            }
                        }
                        else if (enemy[i].position.X + enemy[i].width > enemy[k].position.X && enemy[i].position.X < enemy[k].position.X + enemy[k].width && enemy[i].position.Y < enemy[k].position.Y + enemy[k].height && enemy[i].position.Y > enemy[k].position.Y + enemy[k].height - 15)
                        {
                            // This is the rising test, reached only when the landing test fails:
                            // the block's top has to be inside the bottom 15 pixels of k. It
                            // counts only when k's hithead flag is set.
                            if (enemy[k].hithead == true)
                            {
                                enemy[k].type = 13;
                                enemy[k].thrown = false;
                                crushedup(k);
                            }
                        }
                    }
                }
            }

            // Pushing runs after all crushing, and only for live entries of type 24 or 12. A
            // type-12 entry crushed above is already type 13 and is skipped here.
            for (int k = 1; k <= enemy[0].freq + objectno; k = k + 1)
            {
                if (enemy[k].isalive == true)
                {
                    if ((enemy[k].type == 24 || enemy[k].type == 12) && i != k)
                    {
                        if (enemy[i].acc.X > 0)
                        {
                            // The block's right edge has to be inside the first 20 pixels of k's
                            // left side, with the vertical overlap trimmed 10 pixels at each end.
                            // A block with zero horizontal acc never pushes.
                            if (enemy[i].position.X + enemy[i].width > enemy[k].position.X && enemy[i].position.X + enemy[i].width < enemy[k].position.X + 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[k].position.Y && enemy[i].position.Y + 10 < enemy[k].position.Y + enemy[k].height)
                            {
                                enemy[k].acc.X = enemy[i].acc.X;
                                // Only k's acc.X is overwritten, but k moves by its whole acc,
                                // including whatever acc.Y it already had.
                                enemy[k].position = enemy[k].position + enemy[k].acc;
                            }
                        }
                        else if (enemy[i].acc.X < 0)
                        {
                            // This mirrors the rightward case: the block's left edge has to be
                            // inside the last 20 pixels of k's right side.
                            if (enemy[i].position.X < enemy[k].position.X + enemy[k].width && enemy[i].position.X > enemy[k].position.X + enemy[k].width - 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[k].position.Y && enemy[i].position.Y + 10 < enemy[k].position.Y + enemy[k].height)
                            {
                                enemy[k].acc.X = enemy[i].acc.X;
                                enemy[k].position = enemy[k].position + enemy[k].acc;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates a spinning round object for one frame: re-steer from the tiles, move, rotate,
        /// test the player with circle checks, then fade transparent while the centre of another
        /// entry lies inside its radius. Here position is the circle's centre and radius is its
        /// size. transparent is used on a 0..1 scale.
        /// </summary>
        public void obj2(int i)
        {
            // The tiles are sampled at the current position before the move, and the move below
            // uses the freshly computed acc. So unlike obj1 and obj3, a tile change affects this
            // object on the same call.
            int com1 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
            int com2 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
            int com3 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];
            int com4 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];

            if (
            (com1 >= 38 && com1 <= 45) ||
            (com2 >= 38 && com2 <= 45) ||
            (com3 >= 38 && com3 <= 45) ||
            (com4 >= 38 && com4 <= 45))
            {
                bool check = false;

                if (enemy[i].fire >= 20 && enemy[i].fire <= 34)
                {
                    if (com1 == enemy[i].fire || com2 == enemy[i].fire || com3 == enemy[i].fire || com4 == enemy[i].fire)
                    {
                        check = true;
                    }
                }
                else
                {
                    check = true;
                }

                if (check == true)
                {
                    if (com1 == 38 || com2 == 38 || com3 == 38 || com4 == 38)
                    {
                        enemy[i].speed2 = new Vector2(0, -enemy[i].speed);
                    }

                    if (com1 == 39 || com2 == 39 || com3 == 39 || com4 == 39)
                    {
                        enemy[i].speed2 = new Vector2(0, enemy[i].speed);
                    }

                    if (com1 == 40 || com2 == 40 || com3 == 40 || com4 == 40)
                    {
                        enemy[i].speed2 = new Vector2(-enemy[i].speed, 0);
                    }

                    if (com1 == 41 || com2 == 41 || com3 == 41 || com4 == 41)
                    {
                        enemy[i].speed2 = new Vector2(enemy[i].speed, 0);
                    }

                    if (com1 == 42 || com2 == 42 || com3 == 42 || com4 == 42)
                    {
                        enemy[i].speed2 = new Vector2(enemy[i].speed, -0.8f * enemy[i].speed);
                    }

                    if (com1 == 43 || com2 == 43 || com3 == 43 || com4 == 43)
                    {
                        enemy[i].speed2 = new Vector2(enemy[i].speed, 0.8f * enemy[i].speed);
                    }

                    if (com1 == 44 || com2 == 44 || com3 == 44 || com4 == 44)
                    {
                        enemy[i].speed2 = new Vector2(-enemy[i].speed, 0.8f * enemy[i].speed);
                    }

                    if (com1 == 45 || com2 == 45 || com3 == 45 || com4 == 45)
                    {
                        enemy[i].speed2 = new Vector2(-enemy[i].speed, -0.8f * enemy[i].speed);
                    }
                }
            }

            if (com1 == 46 || com2 == 46 || com3 == 46 || com4 == 46)
            {
                enemy[i].speed = 1;
            }
            else if (com1 == 47 || com2 == 47 || com3 == 47 || com4 == 47)
            {
                enemy[i].speed = 2;
            }
            else if (com1 == 48 || com2 == 48 || com3 == 48 || com4 == 48)
            {
                enemy[i].speed = 3;
            }
            else if (com1 == 49 || com2 == 49 || com3 == 49 || com4 == 49)
            {
                enemy[i].speed = 4;
            }

            else if (com1 == 55 || com2 == 55 || com3 == 55 || com4 == 55)
            {
                enemy[i].speed = 5;
            }

            else if (com1 == 56 || com2 == 56 || com3 == 56 || com4 == 56)
            {
                enemy[i].speed = 6;
            }

            else if (com1 == 50 || com2 == 50 || com3 == 50 || com4 == 50)
            {
                enemy[i].speed = 0;
            }

            enemy[i].acc = enemy[i].speed2;

            if (enemy[i].acc.X != 0 || enemy[i].acc.Y != 0)
            if (com1 == 51 || com2 == 51 || com3 == 51 || com4 == 51)
            {
                enemy[i].acc.Normalize();
            }
            else if (com1 == 52 || com2 == 52 || com3 == 52 || com4 == 52)
            {
                enemy[i].acc.Normalize();
                enemy[i].acc = enemy[i].acc * 2;
            }

            // The steering logic above is identical to obj1's, so a change to tile codes has to be
            // made in all three copies.
            enemy[i].position = enemy[i].position + enemy[i].acc;
            // The angle goes down by 0.3 radians per call and is pulled back into about [0, 2π).
            // For example, 0.1 becomes -0.2 and then 6.08. Using 6.28 instead of exact 2π adds a
            // tiny drift per wrap.
            enemy[i].angle = enemy[i].angle - 0.3f;
            if (enemy[i].angle < 0)
            {
                enemy[i].angle = enemy[i].angle + 6.28f;
            }

            Vector2 difference;

            // The player is sampled at a grid of points rather than as a box. Standing, X offsets
            // 10 and 40 are combined with Y offsets 5, 40 and 75, giving 6 points. Crouching drops
            // the upper row to Y 45 and 75, giving 4 points, so the crouched body starts lower.
            if (crouching == false)
            {
                for (int k = 10; k <= 40; k = k + 30)
                {
                    for (int k2 = 5; k2 <= 75; k2 = k2 + 35)
                    {
                        difference = new Vector2(playerposition.X + k - enemy[i].position.X, playerposition.Y + k2 - enemy[i].position.Y);

                        // The test uses radius - 8, so a point has to be 8 pixels inside the
                        // circle's edge before it counts. Every point that qualifies repeats the
                        // same two assignments, with the same result as one.
                        if (difference.Length() < enemy[i].radius - 8)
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
            else
            {
                for (int k = 10; k <= 40; k = k + 30)
                {
                    for (int k2 = 45; k2 <= 75; k2 = k2 + 30)
                    {
                        difference = new Vector2(playerposition.X + k - enemy[i].position.X, playerposition.Y + k2 - enemy[i].position.Y);

                        if (difference.Length() < enemy[i].radius - 8)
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

            // This scan stops at enemy[0].freq, without objectno, so it only reacts to the first
            // group of entries. It exits at the first live one whose centre is within radius.
            for (int k = 1; k <= enemy[0].freq; k = k + 1)
            {
                bool brk = false;

                if (enemy[k].isalive == true)
                {
                    // The distance is measured from the other entry's centre (position plus half
                    // its width and height) to this object's centre.
                    difference = new Vector2(enemy[k].position.X + enemy[k].width / 2 - enemy[i].position.X, enemy[k].position.Y + enemy[k].height / 2 - enemy[i].position.Y);

                    if (difference.Length() < enemy[i].radius)
                    {
                        brk = true;
                    }
                }

                // The 0.02 drop is applied once per call at most, thanks to the break. It stops
                // once transparent is 0.75 or less.
                if (brk == true && enemy[i].transparent > 0.75f)
                {
                    enemy[i].transparent = enemy[i].transparent - 0.02f;
                }

                if (brk == true)
                {
                    break;
                }
            }

            // The rise applies every call, so while covering an entry the net change is -0.02 +
            // 0.01 = -0.01 per call. For example, 1.0 goes to 0.99, 0.98 and so on, settling near
            // 0.75. When clear it climbs 0.01 per call back to about 1.
            if (enemy[i].transparent < 1f)
            {
                enemy[i].transparent = enemy[i].transparent + 0.01f;
            }
        }

        /// <summary>
        /// Updates a block that can vanish and reform. It moves and steers like obj1, and it is
        /// solid and dangerous only while timer &lt; 100. Once timer is positive it counts up, and
        /// at 51 it plays the crumble sound and jumps to 1001, beginning the vanished phase. At
        /// 1160 it returns to 0, which makes the block solid again. rand supplies only the sound's
        /// pitch.
        /// </summary>
        public void obj3(int i, Random rand)
        {
            // Movement uses the previous acc before re-steering, as in obj1, so new tiles take
            // effect on the next call.
            enemy[i].position = enemy[i].position + enemy[i].acc;

            int com1 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
            int com2 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
            int com3 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];
            int com4 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];

            if (
            (com1 >= 38 && com1 <= 45) ||
            (com2 >= 38 && com2 <= 45) ||
            (com3 >= 38 && com3 <= 45) ||
            (com4 >= 38 && com4 <= 45))
            {
                bool check = false;

                if (enemy[i].fire >= 20 && enemy[i].fire <= 34)
                {
                    if (com1 == enemy[i].fire || com2 == enemy[i].fire || com3 == enemy[i].fire || com4 == enemy[i].fire)
                    {
                        check = true;
                    }
                }
                else
                {
                    check = true;
                }

                if (check == true)
                {
                    if (com1 == 38 || com2 == 38 || com3 == 38 || com4 == 38)
                    {
                        enemy[i].speed2 = new Vector2(0, -enemy[i].speed);
                    }

                    if (com1 == 39 || com2 == 39 || com3 == 39 || com4 == 39)
                    {
                        enemy[i].speed2 = new Vector2(0, enemy[i].speed);
                    }

                    if (com1 == 40 || com2 == 40 || com3 == 40 || com4 == 40)
                    {
                        enemy[i].speed2 = new Vector2(-enemy[i].speed, 0);
                    }

                    if (com1 == 41 || com2 == 41 || com3 == 41 || com4 == 41)
                    {
                        enemy[i].speed2 = new Vector2(enemy[i].speed, 0);
                    }

                    if (com1 == 42 || com2 == 42 || com3 == 42 || com4 == 42)
                    {
                        enemy[i].speed2 = new Vector2(enemy[i].speed, -0.8f * enemy[i].speed);
                    }

                    if (com1 == 43 || com2 == 43 || com3 == 43 || com4 == 43)
                    {
                        enemy[i].speed2 = new Vector2(enemy[i].speed, 0.8f * enemy[i].speed);
                    }

                    if (com1 == 44 || com2 == 44 || com3 == 44 || com4 == 44)
                    {
                        enemy[i].speed2 = new Vector2(-enemy[i].speed, 0.8f * enemy[i].speed);
                    }

                    if (com1 == 45 || com2 == 45 || com3 == 45 || com4 == 45)
                    {
                        enemy[i].speed2 = new Vector2(-enemy[i].speed, -0.8f * enemy[i].speed);
                    }
                }
            }

            if (com1 == 46 || com2 == 46 || com3 == 46 || com4 == 46)
            {
                enemy[i].speed = 1;
            }
            else if (com1 == 47 || com2 == 47 || com3 == 47 || com4 == 47)
            {
                enemy[i].speed = 2;
            }
            else if (com1 == 48 || com2 == 48 || com3 == 48 || com4 == 48)
            {
                enemy[i].speed = 3;
            }
            else if (com1 == 49 || com2 == 49 || com3 == 49 || com4 == 49)
            {
                enemy[i].speed = 4;
            }

            else if (com1 == 55 || com2 == 55 || com3 == 55 || com4 == 55)
            {
                enemy[i].speed = 5;
            }

            else if (com1 == 56 || com2 == 56 || com3 == 56 || com4 == 56)
            {
                enemy[i].speed = 6;
            }

            else if (com1 == 50 || com2 == 50 || com3 == 50 || com4 == 50)
            {
                enemy[i].speed = 0;
            }

            enemy[i].acc = enemy[i].speed2;

            if (enemy[i].acc.X != 0 || enemy[i].acc.Y != 0)
            if (com1 == 51 || com2 == 51 || com3 == 51 || com4 == 51)
            {
                enemy[i].acc.Normalize();
            }
            else if (com1 == 52 || com2 == 52 || com3 == 52 || com4 == 52)
            {
                enemy[i].acc.Normalize();
                enemy[i].acc = enemy[i].acc * 2;
            }

            // timer values 0 to 99 are the solid phase. That covers a resting 0 and the 1 to 51
            // count-up before the sound. After the jump to 1001 the block stays non-solid until
            // the reset.
            if (enemy[i].timer < 100)
            {
                // isalive is set again on every solid call, which brings the block back to life
                // after the reset to 0.
                enemy[i].isalive = true;

                if (pausingallowed == true)
                {
                    if (crouching == false)
                    {
                        if (enemy[i].carrying == true)
                        {
                            if (playerposition.X + 50 > enemy[i].position.X - 30 && playerposition.X + 50 < enemy[i].position.X + 1 && playerposition.Y + 70 > enemy[i].position.Y + 10 && playerposition.Y < enemy[i].position.Y + enemy[i].height - 10)
                            {
                                deathpause = 1;
                                freezed = 2;
                            }
                        }

                        if (enemy[i].jump == true)
                        {
                            if (playerposition.X + 45 > enemy[i].position.X && playerposition.X + 5 < enemy[i].position.X + enemy[i].width && playerposition.Y + 70 > enemy[i].position.Y - 30 && playerposition.Y + 70 < enemy[i].position.Y + 3)
                            {
                                deathpause = 1;
                                freezed = 2;
                            }
                        }

                        if (enemy[i].ridden == true)
                        {
                            if (playerposition.X < enemy[i].position.X + enemy[i].width + 30 && playerposition.X > enemy[i].position.X + enemy[i].width - 1 && playerposition.Y + 70 > enemy[i].position.Y + 10 && playerposition.Y < enemy[i].position.Y + enemy[i].height - 10)
                            {
                                deathpause = 1;
                                freezed = 2;
                            }
                        }

                        if (enemy[i].thrown == true)
                        {
                            if (playerposition.X + 45 > enemy[i].position.X && playerposition.X + 5 < enemy[i].position.X + enemy[i].width && playerposition.Y < enemy[i].position.Y + enemy[i].height + 30 && playerposition.Y > enemy[i].position.Y + enemy[i].height)
                            {
                                deathpause = 1;
                                freezed = 2;
                            }
                        }
                    }
                    else
                    {
                        if (enemy[i].carrying == true)
                        {
                            if (playerposition.X + 50 > enemy[i].position.X - 30 && playerposition.X + 50 < enemy[i].position.X + 1 && playerposition.Y + 70 > enemy[i].position.Y + 10 && playerposition.Y + 40 < enemy[i].position.Y + enemy[i].height - 10)
                            {
                                deathpause = 1;
                                freezed = 2;
                            }
                        }

                        if (enemy[i].jump == true)
                        {
                            if (playerposition.X + 45 > enemy[i].position.X && playerposition.X + 5 < enemy[i].position.X + enemy[i].width && playerposition.Y + 70 > enemy[i].position.Y - 30 && playerposition.Y + 70 < enemy[i].position.Y + 3)
                            {
                                deathpause = 1;
                                freezed = 2;
                            }
                        }

                        if (enemy[i].ridden == true)
                        {
                            if (playerposition.X < enemy[i].position.X + enemy[i].width + 30 && playerposition.X > enemy[i].position.X + enemy[i].width - 1 && playerposition.Y + 70 > enemy[i].position.Y + 10 && playerposition.Y + 40 < enemy[i].position.Y + enemy[i].height - 10)
                            {
                                deathpause = 1;
                                freezed = 2;
                            }
                        }

                        if (enemy[i].thrown == true)
                        {
                            if (playerposition.X + 45 > enemy[i].position.X && playerposition.X + 5 < enemy[i].position.X + enemy[i].width && playerposition.Y + 40 < enemy[i].position.Y + enemy[i].height + 30 && playerposition.Y + 40 > enemy[i].position.Y + enemy[i].height)
                            {
                                deathpause = 1;
                                freezed = 2;
                            }
                        }
                    }
                }

                // This matches obj1's crush scan, except that the landing test uses k's full width
                // with no 15-pixel trim. An edge touch from above is enough here.
                for (int k = 1; k <= enemy[0].freq + objectno; k = k + 1)
                {
                    if (enemy[k].isalive == true)
                    {
                        if (enemy[k].type <= 12 && i != k)
                        {
                            if (enemy[i].position.X + enemy[i].width > enemy[k].position.X && enemy[i].position.X < enemy[k].position.X + enemy[k].width && enemy[i].position.Y + enemy[i].height + 2 > enemy[k].position.Y && enemy[i].position.Y + enemy[i].height + 2 < enemy[k].position.Y + 15)
                            {
                                if (enemy[k].landed == true)
                                {
                                    enemy[k].type = 13;
                                    enemy[k].thrown = false;
                                    crushedup(k);
                                }
                            }
                            else if (enemy[i].position.X + enemy[i].width > enemy[k].position.X && enemy[i].position.X < enemy[k].position.X + enemy[k].width && enemy[i].position.Y < enemy[k].position.Y + enemy[k].height && enemy[i].position.Y > enemy[k].position.Y + enemy[k].height - 15)
                            {
                                if (enemy[k].hithead == true)
                                {
                                    enemy[k].type = 13;
                                    enemy[k].thrown = false;
                                    crushedup(k);
                                }
                            }
                        }
                    }
                }

                for (int k = 1; k <= enemy[0].freq + objectno; k = k + 1)
                {
                    if (enemy[k].isalive == true)
                    {
                        if ((enemy[k].type == 24 || enemy[k].type == 12) && i != k)
                        {
                            if (enemy[i].acc.X > 0)
                            {
                                if (enemy[i].position.X + enemy[i].width > enemy[k].position.X && enemy[i].position.X + enemy[i].width < enemy[k].position.X + 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[k].position.Y && enemy[i].position.Y + 10 < enemy[k].position.Y + enemy[k].height)
                                {
                                    enemy[k].acc.X = enemy[i].acc.X;
                                    enemy[k].position = enemy[k].position + enemy[k].acc;
                                    // A pushed entry also gets its freq cleared. obj1's push
                                    // leaves freq untouched.
                                    enemy[k].freq = 0;
                                }
                            }
                            else if (enemy[i].acc.X < 0)
                            {
                                if (enemy[i].position.X < enemy[k].position.X + enemy[k].width && enemy[i].position.X > enemy[k].position.X + enemy[k].width - 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[k].position.Y && enemy[i].position.Y + 10 < enemy[k].position.Y + enemy[k].height)
                                {
                                    enemy[k].acc.X = enemy[i].acc.X;
                                    enemy[k].position = enemy[k].position + enemy[k].acc;
                                    enemy[k].freq = 0;
                                }
                            }
                        }
                        // Live entries of type below 12, except type 9, that the block's side
                        // touches while it moves faster than 0.1 horizontally are turned into type
                        // 12. The push test for this k ran just before in the same iteration, so a
                        // freshly converted entry is first pushed on the next call.
                        if (enemy[k].type < 12 && enemy[k].type != 9 && i != k)
                        {
                            if (enemy[i].acc.X > 0.1f)
                            {
                                if (enemy[i].position.X + enemy[i].width > enemy[k].position.X && enemy[i].position.X + enemy[i].width < enemy[k].position.X + 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[k].position.Y && enemy[i].position.Y + 10 < enemy[k].position.Y + enemy[k].height)
                                {
                                    enemy[k].type = 12;
                                }
                            }
                            else if (enemy[i].acc.X < -0.1f)
                            {
                                if (enemy[i].position.X < enemy[k].position.X + enemy[k].width && enemy[i].position.X > enemy[k].position.X + enemy[k].width - 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[k].position.Y && enemy[i].position.Y + 10 < enemy[k].position.Y + enemy[k].height)
                                {
                                    enemy[k].type = 12;
                                }
                            }

                        }
                    }
                }
            }
            else
            {
                // From timer 100 onward the block is not alive. The hit, crush and push tests are
                // skipped, but it keeps moving and steering.
                enemy[i].isalive = false;
            }

            if (enemy[i].isalive == true)
            {
                // While alive, animframe steps down by one every second call and stops at 0. The
                // reform animation therefore plays over 16 calls from frame 8.
                enemy[i].animdelay = enemy[i].animdelay + 1;

                if (enemy[i].animdelay >= 2)
                {
                    enemy[i].animdelay = 0;
                    enemy[i].animframe = enemy[i].animframe - 1;

                    if (enemy[i].animframe < 0)
                        enemy[i].animframe = 0;
                }
            }
            else
            {
                // While not alive, animframe steps up by one every second call and stops at 8. For
                // example, from 0 it reaches 8 after 16 calls.
                enemy[i].animdelay = enemy[i].animdelay + 1;

                if (enemy[i].animdelay >= 2)
                {
                    enemy[i].animdelay = 0;
                    enemy[i].animframe = enemy[i].animframe + 1;

                    if (enemy[i].animframe > 8)
                        enemy[i].animframe = 8;
                }
            }

            // A zero timer is left at 0 by this method, so the block rests in its solid state
            // until timer becomes positive. After that it advances by one on every call.
            if (enemy[i].timer > 0)
                enemy[i].timer = enemy[i].timer + 1;

            // sounds
            if (enemy[i].timer > 50 && enemy[i].timer < 1000)
            {
                // The crumble sound plays at volume 0.5 and centred pan. Its pitch comes from
                // rand.Next(-10, 0), which yields -10 to -1, divided by 20, so it is always
                // lowered by between 0.05 and 0.5.
                soundcrumble.Play(0.5f, rand.Next(-10, 0) / 20f, 0);

                // Jumping to 1001 makes the sound play once and starts the vanished phase on the
                // next call. The count then runs 1002, 1003 and so on. When the increment reaches
                // 1160, the else-if resets timer to 0, so the block is not alive for timer values
                // 1001 to 1159 at the check, which is 159 calls.
                enemy[i].timer = 1001;
            }
            else if (enemy[i].timer >= 1160)
                enemy[i].timer = 0;
        }
    }
}
