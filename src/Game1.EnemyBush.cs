/*
 * Runs one frame of physics for the falling-block enemy at index i. It reads tile codes from
 * mapchar on a grid of 50 by 40 pixel cells and tests the block against the other live objects in
 * the enemy array. From these it sets its velocity (acc), position, landing and head-contact
 * flags, animation frame and squish. The steps run in a fixed order: head checks, turning at walls
 * and edges, gravity, side pushes, riding on objects, landing on tiles, wrapping, drag, and only
 * then the move. The call overwrites the fields enemyfallxleft, enemyfallxright, enemyfally and
 * ridingxfudge, and it adds to particleList.
 */
using Microsoft.Xna.Framework;
using System;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Index i must be an enemy whose box stays inside mapchar, because every tile lookup
        /// indexes the array directly. The rand argument only feeds the landing dust, the drag
        /// thresholds and the dust particles.
        /// </summary>
        public void updateenemy11(int i, Random rand)                           // falling block 11
        {
            // Columns are pixel X divided by 50, and rows are pixel Y divided by 40. Example:
            // X=120 and width 50 give left column 2, centre column 145/50=2 and right column
            // 170/50=3. enemyfallxleft, enemyfallxright and enemyfally are class fields, so each
            // call replaces their previous values.
            enemyfallxleft = Convert.ToInt32(enemy[i].position.X) / 50;
            int enemyfallxcenter = Convert.ToInt32(enemy[i].position.X + 25) / 50;
            enemyfallxright = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width) / 50;
            // enemyfallyup is the row 10 px below the top, and the wall checks test it and the row
            // beneath it. enemyfally is the row holding the bottom edge (the feet), and
            // enemyfalldown is the row holding the top edge.
            int enemyfallyup = Convert.ToInt32(enemy[i].position.Y + 10) / 40;
            enemyfally = Convert.ToInt32(enemy[i].position.Y + enemy[i].height) / 40;

            int enemyfalldown = Convert.ToInt32(enemy[i].position.Y) / 40;

            // The head probes sit 15 px inside each side, so a solid tile that only touches a
            // corner doesn't count. hithead is set true here but never cleared in this method.
            int enemyendxleft = (Convert.ToInt32(enemy[i].position.X) + 15) / 50;
            int enemyendxright = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width - 15) / 50;
            if ((mapchar[enemyendxleft, enemyfalldown] < 91) || (mapchar[enemyendxright, enemyfalldown] < 91))            // added for block 11, but might be useful elsewhere...
            { enemy[i].hithead = true; }

            // Other objects occupy slots enemy[0].freq+1 through enemy[0].freq+objectno inclusive,
            // and every loop in this method scans that same range.
            for (int j = enemy[0].freq + 1; j <= (enemy[0].freq + objectno); j++)
            {
                if (enemy[j].isalive == true)
                {

                    if ((enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26) && i != j)      // added for block 11 - enemies as well
                    {
                        // Head contact with an object means the boxes overlap horizontally (15 px
                        // inset) and this block's top lies within the bottom 15 px of the object.
                        if (enemy[i].position.X + enemy[i].width - 15 > enemy[j].position.X && enemy[i].position.X + 15 < enemy[j].position.X + enemy[j].width && enemy[i].position.Y < enemy[j].position.Y + enemy[j].height && enemy[i].position.Y > enemy[j].position.Y + enemy[j].height - 15)
                        { enemy[i].hithead = true; }
                    }
                }
            }


            // Turning while moving right: at the feet row, codes 91 to 160 count as open and all
            // others as ground. If the left foot is on ground but the centre is over open, the
            // block is half past the edge and is allowed to carry on and fall. Otherwise it
            // reverses when there is a wall in the two rows beside its right side, or when only
            // its right corner hangs over open.
            if (enemy[i].acc.X > 0)                                             // for falling block 11... platform tests
            {
                if ((mapchar[enemyfallxleft, enemyfally] <= 90 || mapchar[enemyfallxleft, enemyfally] >= 161) && mapchar[enemyfallxcenter, enemyfally] > 90 && mapchar[enemyfallxcenter, enemyfally] < 161)
                {

                }
                else
                {
                    if (mapchar[enemyfallxright, enemyfallyup] < 91 || mapchar[enemyfallxright, enemyfallyup + 1] < 91 || ((mapchar[enemyfallxleft, enemyfally] <= 90 || mapchar[enemyfallxleft, enemyfally] >= 161) && mapchar[enemyfallxright, enemyfally] > 90 && mapchar[enemyfallxright, enemyfally] < 161))
                    {
                        // The step is undone before acc.X is negated, so the block doesn't stay
                        // inside the wall. The right column is recomputed so later tile tests this
                        // frame use the corrected X.
                        enemy[i].position.X -= enemy[i].acc.X;          // change direction
                        enemy[i].acc.X *= -1;
                        enemy[i].facing = false;
                        enemyfallxright = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width) / 50;
                    }
                }
            }
            else if (enemy[i].acc.X < 0)
            {
                // This is the same rule with the sides swapped for leftward motion. A block with
                // acc.X of zero skips both branches.
                if ((mapchar[enemyfallxright, enemyfally] <= 90 || mapchar[enemyfallxright, enemyfally] >= 161) && mapchar[enemyfallxcenter, enemyfally] > 90 && mapchar[enemyfallxcenter, enemyfally] < 161)
                {
                }
                else
                {
                    if (mapchar[enemyfallxleft, enemyfallyup] < 91 || mapchar[enemyfallxleft, enemyfallyup + 1] < 91 || ((mapchar[enemyfallxright, enemyfally] <= 90 || mapchar[enemyfallxright, enemyfally] >= 161) && mapchar[enemyfallxleft, enemyfally] > 90 && mapchar[enemyfallxleft, enemyfally] < 161))
                    {
                        enemy[i].position.X -= enemy[i].acc.X;          // change direction
                        enemy[i].acc.X *= -1;
                        enemy[i].facing = true;
                        enemyfallxleft = Convert.ToInt32(enemy[i].position.X) / 50;
                    }
                }
            }


            // Gravity adds 0.6 per frame while the block is rising or both foot tiles are open,
            // with a cap of 15. From rest it reaches 15 after 25 frames.
            if ((enemy[i].acc.Y) < 0 || ((mapchar[enemyfallxleft, enemyfally] > 90 && mapchar[enemyfallxleft, enemyfally] < 161) && (mapchar[enemyfallxright, enemyfally] > 90 && mapchar[enemyfallxright, enemyfally] < 161)))
            {
                enemy[i].acc.Y += .6f;                                        // gravity -- *should* only apply when in the air... (checks on tile position)
                if (enemy[i].acc.Y > 15) enemy[i].acc.Y = 15;
            }


            for (int j = enemy[0].freq + 1; j <= (enemy[0].freq + objectno); j++)
            {
                if (enemy[j].isalive == true)
                {

                    if (enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26)   // added block 11
                    {
                        // Push from the left: when this block's right edge lies within the first
                        // 20 px of j's left side, with vertical overlap inset 10 px, the block is
                        // placed flush against j and sent left.
                        if (enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X + enemy[i].width < enemy[j].position.X + 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[j].position.Y && enemy[i].position.Y + 10 < enemy[j].position.Y + enemy[j].height)  // hit left
                        {
                            enemy[i].position.X = enemy[j].position.X - enemy[i].width;
                            enemy[i].acc.X = Math.Abs(enemy[i].acc.X) * -1;
                            enemy[i].facing = false;
                        }
                        // This mirrors the push above for the right side of j and sends the block
                        // right.
                        if (enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.X > enemy[j].position.X + enemy[j].width - 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[j].position.Y && enemy[i].position.Y + 10 < enemy[j].position.Y + enemy[j].height)  // hit right
                        {
                            enemy[i].position.X = enemy[j].position.X + enemy[j].width;
                            enemy[i].acc.X = Math.Abs(enemy[i].acc.X);
                            enemy[i].facing = true;
                        }
                    }

                }
            }


            for (int j = enemy[0].freq + 1; j <= (enemy[0].freq + objectno); j++)
            {
                if (enemy[j].isalive == true)
                {
                    //------------------------------------------------------------------------------------------- Enemy Type 11 -
                    if (((enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26) && i != j)        // added block 11
                    && enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.Y + enemy[i].height > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 20)     // hit above - this has to be extra efficient....
                    {
                        // The feet are set 1 px inside j's top, so the next frame's overlap test
                        // still passes and the block stays attached. The block moves with j's
                        // acc.X, or 0.8 of it when j is type 24 with animdelay 1. It copies j's
                        // vertical speed and is marked landed. If the block is ridden,
                        // ridingxfudge takes j's horizontal speed.
                        enemy[i].position.Y = enemy[j].position.Y - enemy[i].height + 1;
                        if (enemy[j].type == 24 && enemy[j].animdelay == 1)             // autoslider?
                        {
                            enemy[i].position.X += enemy[j].acc.X * 0.8f;
                        }
                        else
                        {
                            enemy[i].position.X += enemy[j].acc.X;
                        }
                        if (enemy[i].ridden == true) ridingxfudge = enemy[j].acc.X;
                        enemy[i].acc.Y = enemy[j].acc.Y * 1;
                        enemy[i].landed = true;

                        // also with extra drag
                        if (enemy[i].acc.X > 0)                                                                 // if falling to the right...
                        {
                            // While riding and moving right, if the right edge has passed j's
                            // right edge by less than 20 px, the block is pinned flush to that
                            // edge and reversed, so it stays on top of j.
                            if (enemy[i].position.X + enemy[i].width > enemy[j].position.X + enemy[j].width && enemy[i].position.X + enemy[i].width < enemy[j].position.X + enemy[j].width + 20 && enemy[i].position.Y + enemy[i].height + 10 > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 20)
                            {
                                enemy[i].position.X = enemy[j].position.X + enemy[j].width - enemy[i].width;
                                enemy[i].acc.X = Math.Abs(enemy[i].acc.X) * -1;
                                enemy[i].facing = false;
                            }
                        }
                        else if (enemy[i].acc.X < 0)                                                                   // if falling to the left...
                        {
                            // This mirrors the check above for the left edge of j while moving
                            // left.
                            if (enemy[i].position.X < enemy[j].position.X && enemy[i].position.X > enemy[j].position.X - 20 && enemy[i].position.Y + enemy[i].height + 10 > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 20)
                            {
                                enemy[i].position.X = enemy[j].position.X;
                                enemy[i].acc.X = Math.Abs(enemy[i].acc.X);
                                enemy[i].facing = true;
                            }
                        }

                    }

                    else if (((enemy[j].type == 28 || enemy[j].type == 29 || enemy[j].type == 32) && i != j) && enemy[i].acc.Y >= enemy[j].acc.Y && enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.Y + enemy[i].height > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 20)     // hit above
                    {
                        // Types 28, 29 and 32 only catch the block when its vertical speed is at
                        // least j's, so a block moving up faster than j passes through. The rest
                        // matches the branch above.
                        enemy[i].position.Y = enemy[j].position.Y - enemy[i].height + 1;
                        if (enemy[j].type == 24 && enemy[j].animdelay == 1)             // autoslider?
                        {
                            enemy[i].position.X += enemy[j].acc.X * 0.8f;
                        }
                        else
                        {
                            enemy[i].position.X += enemy[j].acc.X;
                        }
                        if (enemy[i].ridden == true) ridingxfudge = enemy[j].acc.X;
                        enemy[i].acc.Y = enemy[j].acc.Y * 1;
                        enemy[i].landed = true;

                        // also with extra drag
                        if (enemy[i].acc.X > 0)                                                                 // if falling to the right...
                        {
                            if (enemy[i].position.X + enemy[i].width > enemy[j].position.X + enemy[j].width && enemy[i].position.X + enemy[i].width < enemy[j].position.X + enemy[j].width + 20 && enemy[i].position.Y + enemy[i].height + 10 > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 20)
                            {
                                enemy[i].position.X = enemy[j].position.X + enemy[j].width - enemy[i].width;
                                enemy[i].acc.X = Math.Abs(enemy[i].acc.X) * -1;
                                enemy[i].facing = false;
                            }
                        }
                        else if (enemy[i].acc.X < 0)                                                                   // if falling to the left...
                        {
                            if (enemy[i].position.X < enemy[j].position.X && enemy[i].position.X > enemy[j].position.X - 20 && enemy[i].position.Y + enemy[i].height + 10 > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 20)
                            {
                                enemy[i].position.X = enemy[j].position.X;
                                enemy[i].acc.X = Math.Abs(enemy[i].acc.X);
                                enemy[i].facing = true;
                            }
                        }

                    }
                }

            }


            // Any vertical speed within ±0.25 counts as resting, including small values copied
            // from a ridden object. It is zeroed and the block is marked landed.
            if (enemy[i].acc.Y > -0.25 && enemy[i].acc.Y < 0.25) { enemy[i].acc.Y = 0; enemy[i].landed = true; }                 // minimum


            if (enemy[i].acc.Y > 0)        // falling, making sure it's on the ground
            {
                // This runs when any foot tile is outside 91–160. Subtracting acc.Y from the feet
                // estimates where they were before the last step. It is a landing only if that
                // point was above the row's top edge (enemyfally*40). Otherwise the block keeps
                // falling with extra gravity and its horizontal speed halved.
                if (mapchar[enemyfallxleft, enemyfally] < 91 || mapchar[enemyfallxleft, enemyfally] > 160 || mapchar[enemyfallxright, enemyfally] < 91 || mapchar[enemyfallxright, enemyfally] > 160)       // fall
                {
                    if (enemy[i].position.Y + enemy[i].height - enemy[i].acc.Y < enemyfally * 40)
                    {
                        // Volume is acc.Y/30 capped at 0.6, and pitch is acc.Y/10−1 kept within
                        // −0.9 to 0. For example, acc.Y 6 gives volume 0.2 and pitch −0.4, and
                        // acc.Y 12 gives 0.4 and 0. The sound only plays while the block is
                        // onscreen.
                        if (enemy[i].onscreen == true) soundlandgrass.Play(MathHelper.Clamp(enemy[i].acc.Y / 30, 0f, 0.6f), MathHelper.Clamp(enemy[i].acc.Y / 10 - 1, -0.9f, 0f), 0f);
                        enemy[i].position.Y = enemyfally * 40 - enemy[i].height;
                        enemy[i].acc.Y = 0;
                        enemy[i].landed = true;
                        landingdust(i, rand);
                    }
                    else
                    {
                        enemy[i].acc.Y += .6f;             // gravity
                        enemy[i].acc.X *= .5f;
                    }
                }
            }



            // Once the block passes one row below the map's bottom, Y resets to 0 and its velocity
            // is kept.
            if (enemy[i].position.Y > mapdimy * 40 + 40) enemy[i].position.Y = 0;                                                           // falling off the map (currently wraps back to top)



            // When the block's vertical span is near the player's, acc.X grows 10% per frame
            // instead of decaying. Dust spawns once the speed passes a random threshold:
            // rand.Next(2,7) gives 2 to 6, and rand.Next(-7,-2) gives −7 to −3.
            if (playerposition.Y + playerheight + 90 > enemy[i].position.Y && enemy[i].position.Y + enemy[i].height + 0 > playerposition.Y)     // simulated drag due to Y movement
            {
                enemy[i].acc.X *= 1.1f;
                if (enemy[i].acc.X > rand.Next(2, 7) || enemy[i].acc.X < rand.Next(-7, -2))
                {
                    // Each dust particle starts 0–39 px across and about 65 px below the top (±5
                    // px). It drifts sideways by −0.95 to 1.0 and upward by 1.0 to 1.8, with scale
                    // 0.6 and fade 0.8.
                    ParticleData newDustData = new ParticleData();
                    newDustData.position.X = enemy[i].position.X + rand.Next(0, 40);
                    newDustData.position.Y = enemy[i].position.Y + 65 + rand.Next(-5, 5);
                    newDustData.acc = new Vector2(-rand.Next(-20, 20) / 20f, -rand.Next(5, 10) / 5f);
                    newDustData.scale = 0.6f;
                    newDustData.fade = 0.8f;
                    particleList.Add(newDustData);
                }
            }
            else { if (enemy[i].acc.X > 2 || enemy[i].acc.X < -2) enemy[i].acc.X *= 0.95f; }                     // otherwise, natural drag

            // Away from the player, speeds above 2 lose 5% per frame and then hold at about 2. The
            // clamp caps either case at ±7; for example, 3 growing by 10% passes 7 on the ninth
            // frame.
            enemy[i].acc.X = MathHelper.Clamp(enemy[i].acc.X, -7, 7);                                             // max velocity



            // Velocity is applied only here, so every test above used the position from the start
            // of the frame.
            enemy[i].position.X += enemy[i].acc.X;                   // move enemy
            enemy[i].position.Y += enemy[i].acc.Y;                   // move enemy

            // animdelay adds the rounded acc.X each frame, and Convert.ToInt32 rounds halves to
            // even. When it goes beyond ±8 it resets and the frame steps once, so there is at most
            // one step per update. With acc.X 3 it counts 3, 6, 9, so the frame drops every third
            // update. Moving right cycles frames 11 down to 0, and moving left cycles 0 up to 11.
            enemy[i].animdelay += Convert.ToInt32(enemy[i].acc.X);

            if (enemy[i].animdelay < -8)                                                    // animation frames incl. skipping too many!
            {
                enemy[i].animdelay = 0;
                enemy[i].animframe += 1;
                if (enemy[i].animframe < 12) { }
                else enemy[i].animframe = 0;
            }
            else if (enemy[i].animdelay > 8)
            {
                enemy[i].animdelay = 0;
                enemy[i].animframe -= 1;
                if (enemy[i].animframe < 0) enemy[i].animframe = 11;
            }

            // While squishy is positive, squishx and squishy both grow by squashyacc, which drops
            // by 0.01 each frame. The effect therefore swells, then shrinks until squishy is held
            // at zero; squishx is not reset here.
            if (enemy[i].squishy > 0)                                                       // actual blob squishiness effect
            {
                enemy[i].squishx += enemy[i].squashyacc;
                enemy[i].squishy += enemy[i].squashyacc;
                enemy[i].squashyacc -= 0.01f;
            }
            else enemy[i].squishy = 0;
        }
    }
}
