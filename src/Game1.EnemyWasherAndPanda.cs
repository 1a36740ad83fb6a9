/*
 * Per-frame movement for two kinds of entries in the shared enemy array. updateenemy0 moves a
 * pushable object with bounce, friction and a random wobble. updateenemy1 moves a walker that
 * turns back at walls and ledges and can ride on top of other objects. Both turn pixel positions
 * into mapchar cells 50 px wide and 40 px tall and test the cell codes. They then scan the object
 * slots from enemy[0].freq+1 to enemy[0].freq+objectno for objects of types 21, 23, 24 and 26, and
 * also 28, 29 and 32 for riding. They leave enemyfallxleft, enemyfallxright, enemyfally and
 * sometimes ridingxfudge in shared fields for other code.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Global Variables
        /// <summary>
        /// Adds acc.X to X at the start, so every column index below uses the moved X. Y only
        /// advances near the end, after landing and gravity have changed acc.Y.
        /// </summary>
        public void updateenemy0(int i, Random rand)
        { //pushable objects
            //the updated vars are enemyfallxleft, enemyfallxright and enemyfally;

            enemy[i].position.X += enemy[i].acc.X;
            // Integer division floors these non-negative positions into columns. Example: X=120
            // gives column 2.
            enemyfallxleft = Convert.ToInt32(enemy[i].position.X) / 50;
            // The right edge is pulled in by 4 px before taking its column. With X=120 and width
            // 50, (120+46)/50 gives column 3.
            enemyfallxright = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width - 4) / 50;

            // xc is the row 20 px below the top. The wall tests use rows xc and xc+1, so they
            // cover two rows of the body.
            int xc = Convert.ToInt32(enemy[i].position.Y + 20) / 40;
            // enemyfally is the row that holds the bottom edge. The landing tests look at this
            // row.
            enemyfally = Convert.ToInt32(enemy[i].position.Y + enemy[i].height) / 40;

            // Head check: takes the row of the top edge and columns inset 15 px from each side.
            int ht = Convert.ToInt32(enemy[i].position.Y) / 40;
            int hta = (Convert.ToInt32(enemy[i].position.X) + 15) / 50;
            int htb = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width - 15) / 50;
            // Any cell code below 91 there counts as blocking. hithead is only ever set to true
            // here, never cleared.
            if (mapchar[hta, ht] < 91 || mapchar[htb, ht] < 91) { enemy[i].hithead = true; }

            // Slot range for objects. The i != j test keeps the entity from colliding with itself.
            for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; j++)
            {
                if (enemy[j].isalive)
                {
                    if ((enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26) && i != j)
                    {
                        // Head bump under another object: the two overlap horizontally with 15 px
                        // insets, and this top lies within the other's bottom 15 px.
                        if (enemy[i].position.X + enemy[i].width - 15 > enemy[j].position.X && enemy[i].position.X + 15 < enemy[j].position.X + enemy[j].width && enemy[i].position.Y < enemy[j].position.Y + enemy[j].height && enemy[i].position.Y > enemy[j].position.Y + enemy[j].height - 15) { enemy[i].hithead = true; }
                        //the player will need hitboxes on his body too
                    }
                }
            }

            
            // Wall on the right in either body row snaps X to column*50-55 and sets acc.X to
            // -0.01, so the sign points away from the wall. The column is then recomputed from the
            // new X. The line after does the same for a wall on the left, snapping to column*50+50
            // with +0.01.
            if (mapchar[enemyfallxright, xc] < 91 || mapchar[enemyfallxright, xc + 1] < 91)
            { enemy[i].position.X = enemyfallxright * 50 - 55; enemy[i].acc.X = -0.01f; enemyfallxright = Convert.ToInt32(enemy[i].position.X) / 50; }
            //i added negative acceleration after every one of them because it sometimes glitches past the wall for some reason
            if (mapchar[enemyfallxleft, xc] < 91 || mapchar[enemyfallxleft, xc + 1] < 91)
            { enemy[i].position.X = enemyfallxleft * 50 + 50; enemy[i].acc.X = 0.01f; enemyfallxleft = Convert.ToInt32(enemy[i].position.X) / 50; }

            // Side pushes from objects: a hit from either side snaps this entity flush against the
            // object and sets acc.X to ±1 and facing to match.
            for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; j++)
            {
                if (enemy[j].isalive)
                {
                    if (enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26)
                    {
                        // Left-side hit: the right edge lies within the object's first 20 px. The
                        // vertical overlap is trimmed by 10 px at top and bottom so resting on top
                        // doesn't count as a side hit.
                        if (enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X + enemy[i].width < enemy[j].position.X + 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[j].position.Y && enemy[i].position.Y + 10 < enemy[j].position.Y + enemy[j].height)
                        { enemy[i].position.X = enemy[j].position.X - enemy[i].width; enemy[i].acc.X = -1f; enemy[i].facing = false; }
                        // Right-side mirror: the left edge lies within the object's last 20 px, so
                        // it snaps to the object's right edge moving right.
                        if (enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.X > enemy[j].position.X + enemy[j].width - 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[j].position.Y && enemy[i].position.Y + 10 < enemy[j].position.Y + enemy[j].height)
                        { enemy[i].position.X = enemy[j].position.X + enemy[j].width; enemy[i].acc.X = 1f; enemy[i].facing = true; }
                    }
                }
            }

            // isonblock2 records whether anything supports the entity this frame. If it stays
            // false, the airborne branch at the end applies gravity.
            bool isonblock2 = false;

            // Support from tiles: under either bottom corner, a code below 91 or above 160 counts
            // as ground. Codes 91 to 160 count as empty.
            if (mapchar[enemyfallxleft, enemyfally] < 91 || mapchar[enemyfallxleft, enemyfally] > 160 || mapchar[enemyfallxright, enemyfally] < 91 || mapchar[enemyfallxright, enemyfally] > 160)
            {
                isonblock2 = true;
                // Lands only while moving down.
                if (enemy[i].acc.Y > 0) //this little check gets around the first frame
                {
                    // Lands only if the bottom minus acc.Y is above the top of row enemyfally.
                    // Example: fally=5 puts the row top at 200. With height 40, Y=165 and acc.Y=8,
                    // the bottom is 205 and 205-8=197 is above 200, so Y snaps to 160.
                    if (enemy[i].position.Y + enemy[i].height - enemy[i].acc.Y < enemyfally * 40)
                    {
                        // Falls faster than 5 start the squash effect, which the code at the end
                        // plays out.
                        if (enemy[i].acc.Y > 5f)
                        { enemy[i].squishx = 0.01f; enemy[i].squishy = 0.01f; enemy[i].squashyacc = 0.045f; }

                        enemy[i].landed = true;
                        enemy[i].position.Y = enemyfally * 40 - enemy[i].height;
                        // Bounces back at 40% speed, so 8 becomes -3.2. Small speeds are zeroed
                        // below.
                        enemy[i].acc.Y *= -0.4f;
                        landingdust(i, rand);
                    }
                }
            }

            // Resting on objects: the bottom must lie inside the object's top 12 px.
            for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; j++)
            {
                if (enemy[j].isalive)
                {
                    if ((enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26) && i != j)
                    {
                        if (enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.Y + enemy[i].height > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 12)
                        {
                            if (enemy[i].acc.Y > 5f)
                            { enemy[i].squishx = 0.01f; enemy[i].squishy = 0.01f; enemy[i].squashyacc = 0.045f; }

                            // radius=1 marks that an object carried it. Once support is lost, the
                            // airborne branch adds one extra acc.X step and clears the mark.
                            enemy[i].radius = 1;
                            enemy[i].landed = true;
                            enemy[i].position.Y = enemy[j].position.Y - enemy[i].height + 1;
                            // Moves along with the object's horizontal speed. A ridden entity also
                            // copies that speed into ridingxfudge.
                            enemy[i].position.X += enemy[j].acc.X;
                            if (enemy[i].ridden) ridingxfudge = enemy[j].acc.X;
                            enemy[i].acc.Y *= -0.4f;
                            isonblock2 = true;
                        }
                    }
                    else if ((enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26 || enemy[j].type == 28 || enemy[j].type == 29 || enemy[j].type == 32) && i != j)
                    {
                        // The branch above already takes types 21, 23, 24 and 26 when i != j, so
                        // only 28, 29 and 32 reach here. They carry it only while it falls faster
                        // than they do.
                        if (enemy[i].acc.Y > enemy[j].acc.Y && enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.Y + enemy[i].height > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 12)
                        {
                            if (enemy[i].acc.Y > 5f)
                            { enemy[i].squishx = 0.01f; enemy[i].squishy = 0.01f; enemy[i].squashyacc = 0.045f; }

                            enemy[i].radius = 1;
                            enemy[i].landed = true;
                            enemy[i].position.Y = enemy[j].position.Y - enemy[i].height + 1;
                            enemy[i].position.X += enemy[j].acc.X;
                            if (enemy[i].ridden) ridingxfudge = enemy[j].acc.X;
                            enemy[i].acc.Y *= -0.4f;
                            isonblock2 = true;
                        }
                    }
                }
            }

            // Airborne: acc.X snaps to ±3 by its sign, and zero goes to -3.
            if (!isonblock2)
            {
                if (enemy[i].acc.X > 0)
                { enemy[i].acc.X = 3f; }
                else
                { enemy[i].acc.X = -3f; }

                // Takes the one extra horizontal step after leaving a carrying object.
                if (enemy[i].radius == 1)
                { enemy[i].position.X += enemy[i].acc.X; enemy[i].radius = 0; }

                // Gravity of 0.6 per frame, capped at 10.
                enemy[i].acc.Y += 0.6f;
                if (enemy[i].acc.Y > 10)
                { enemy[i].acc.Y = 10; }
            }

            // Speeds within ±0.25 are zeroed, ending the bounce series 8, -3.2, 1.28, and so on,
            // and marking the entity landed.
            if (enemy[i].acc.Y > -0.25 && enemy[i].acc.Y < 0.25)
            { enemy[i].acc.Y = 0; enemy[i].landed = true; }

            // Friction at rest: acc.X is multiplied by 0.7 each frame (3, 2.1, 1.47, …).
            if (enemy[i].acc.Y == 0 && enemy[i].animdelay > 0)
            {
                enemy[i].acc.X *= 0.7f;
                if (enemy[i].acc.X < 0.3 && enemy[i].acc.X > -0.3)
                {
                    // Once under 0.3, acc.X is multiplied by 100. For example 0.25 becomes 25,
                    // which the clamp below cuts to 6. Dust is spawned at the same time.
                    enemy[i].acc.X *= 100;
                    landingdust(i, rand);
                }
            }

            enemy[i].acc.X = MathHelper.Clamp(enemy[i].acc.X, -6f, 6f);
            enemy[i].position.Y += enemy[i].acc.Y;
            // Falling below the map, more than one row past mapdimy rows, wraps Y to 0.
            if (enemy[i].position.Y > (mapdimy) * 40 + 40) enemy[i].position.Y = 0;

            // Squash curve: from 0.01 with a rate of 0.045 falling by 0.01 per frame, squishy goes
            // 0.055, 0.09, 0.115, 0.13, 0.135, then back down. It drops below zero after about 11
            // frames, and then only squishy is reset to 0.
            if (enemy[i].squishy > 0)
            {
                enemy[i].squishx += enemy[i].squashyacc;
                enemy[i].squishy += enemy[i].squashyacc;
                enemy[i].squashyacc -= 0.01f;
            }
            else
            { enemy[i].squishy = 0; }
            //animations
            enemy[i].animdelay++;
            // Every 4th frame a random 0 to 5 sets the tilt to (n-3)*0.02, so -0.06 to 0.04. A
            // roll of 1 or 2 steps the frame up or down, kept within 0 to 6.
            if (enemy[i].animdelay == 4)
            {
                enemy[i].animdelay = 0;
                int animspecifier = rand.Next(0, 6);
                enemy[i].rotate = (animspecifier - 3) * 0.02f;
                if (animspecifier == 1) { enemy[i].animframe++; }
                else if (animspecifier == 2) { enemy[i].animframe--; }

                if (enemy[i].animframe == 7) enemy[i].animframe = 6; else if (enemy[i].animframe == -1) enemy[i].animframe = 0;
            }
        }



        /// <summary>
        /// Unlike updateenemy0, X and Y both advance only at the end, after all checks have
        /// adjusted acc. Walking speed is ±2.
        /// </summary>
        public void updateenemy1(int i, Random rand)
        { //red blob (and all blob variants)
            enemyfallxleft = Convert.ToInt32(enemy[i].position.X) / 50;
            // xc is the centre column, at X+25. The right column uses the full width with no
            // inset.
            int xc = Convert.ToInt32(enemy[i].position.X + 25) / 50;
            enemyfallxright = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width) / 50;

            // xd is the row 10 px below the top. Wall tests use rows xd and xd+1.
            int xd = Convert.ToInt32(enemy[i].position.Y + 10) / 40;
            enemyfally = Convert.ToInt32(enemy[i].position.Y + enemy[i].height) / 40;

            int ht = Convert.ToInt32(enemy[i].position.Y) / 40;
            int hta = (Convert.ToInt32(enemy[i].position.X) + 15) / 50;
            int htb = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width - 15) / 50;
            // Same head check as updateenemy0.
            if (mapchar[hta, ht] < 91 || mapchar[htb, ht] < 91) { enemy[i].hithead = true; }

            for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; j++)
            {
                if (enemy[j].isalive)
                {
                    if ((enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26) && i != j)
                    {
                        if (enemy[i].position.X + enemy[i].width - 15 > enemy[j].position.X && enemy[i].position.X + 15 < enemy[j].position.X + enemy[j].width && enemy[i].position.Y < enemy[j].position.Y + enemy[j].height && enemy[i].position.Y > enemy[j].position.Y + enemy[j].height - 15) { enemy[i].hithead = true; }
                        //the player will need hitboxes on his body too
                    }
                }
            }

            //if he leaves ground, turn him around. besides which, they cannot just be grounds.
            if ((mapchar[enemyfallxleft, enemyfally] <= 90 || mapchar[enemyfallxleft, enemyfally] >= 161) && mapchar[xc, enemyfally] > 90 && mapchar[xc, enemyfally] < 161) { }
            //this should always stop the direct else{}
            else if (mapchar[enemyfallxright, xd] < 91 || mapchar[enemyfallxright, xd + 1] < 91 || (mapchar[enemyfallxleft, enemyfally] <= 90 || mapchar[enemyfallxleft, enemyfally] >= 161) && mapchar[enemyfallxright, enemyfally] > 90 && mapchar[enemyfallxright, enemyfally] < 161)
            { enemy[i].position.X = enemyfallxright * 50 - 50; enemy[i].acc.X = -2; enemy[i].facing = false; enemyfallxright = Convert.ToInt32(enemy[i].position.X) / 50; }
            // The block above turns the walker left at a right wall or at a ledge on the right
            // (left foot on ground, right foot over 91 to 160). It snaps X to column*50-50 with
            // acc.X=-2. Its empty first branch skips the turn when the left foot is on ground but
            // the centre is over empty. This block mirrors it for the left side, snapping to
            // column*50+50 with acc.X=+2.
            if ((mapchar[enemyfallxright, enemyfally] <= 90 || mapchar[enemyfallxright, enemyfally] >= 161) && mapchar[xc, enemyfally] > 90 && mapchar[xc, enemyfally] < 161) { }
            else if (mapchar[enemyfallxleft, xd] < 91 || mapchar[enemyfallxleft, xd + 1] < 91 || (mapchar[enemyfallxright, enemyfally] <= 90 || mapchar[enemyfallxright, enemyfally] >= 161) && mapchar[enemyfallxleft, enemyfally] > 90 && mapchar[enemyfallxleft, enemyfally] < 161)
            { enemy[i].position.X = enemyfallxleft * 50 + 50; enemy[i].acc.X = 2; enemy[i].facing = true; enemyfallxleft = Convert.ToInt32(enemy[i].position.X) / 50; }

            // Airborne when rising or when both feet are over codes 91 to 160.
            if (enemy[i].acc.Y < 0 || (mapchar[enemyfallxleft, enemyfally] > 90 && mapchar[enemyfallxleft, enemyfally] < 161) && (mapchar[enemyfallxright, enemyfally] > 90 && mapchar[enemyfallxright, enemyfally] < 161))
            {
                // Keeps the walking speed at ±2 in the air, by sign.
                if (enemy[i].acc.X > 0) //just incase hes jumped after turning around
                { enemy[i].acc.X = 2; }
                else
                { enemy[i].acc.X = -2; }

                enemy[i].acc.Y += 0.6f;
                // Gravity of 0.6 per frame, capped at 15 here.
                if (enemy[i].acc.Y > 15) { enemy[i].acc.Y = 15; }
            }

            // Same side pushes as updateenemy0, but the snaps set ±2.
            for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; j++)
            {
                if (enemy[j].isalive)
                {
                    if (enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26)
                    {
                        if (enemy[i].position.X + enemy[i].width > enemy[j].position.X + 0f && enemy[i].position.X + enemy[i].width < enemy[j].position.X + 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[j].position.Y && enemy[i].position.Y + 10 < enemy[j].position.Y + enemy[j].height)
                        { enemy[i].position.X = enemy[j].position.X - enemy[i].width; enemy[i].acc.X = -2; enemy[i].facing = false; }
                        if (enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.X - 0f > enemy[j].position.X + enemy[j].width - 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[j].position.Y && enemy[i].position.Y + 10 < enemy[j].position.Y + enemy[j].height)
                        { enemy[i].position.X = enemy[j].position.X + enemy[j].width; enemy[i].acc.X = 2; enemy[i].facing = true; }
                    }
                }
            }

            //below wants to stomp on stuff vointing straight down
            for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; j++)
            {
                // Riding: the bottom must lie within the object's top 20 px.
                if (enemy[j].isalive)
                {
                    //checks if players got enough on them
                    if ((enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26) && i != j)
                    {
                        //resurfaced for blobs
                        //easiest one for now
                        if (enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.Y + enemy[i].height > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 20)
                        {
                            // The top snaps 74 px above the object's top, whatever this entity's
                            // height.
                            enemy[i].position.Y = enemy[j].position.Y - 74;
                            // Type 24 carries it at 0.8 of its horizontal speed, and other types
                            // at full speed. acc.Y copies the object's vertical speed.
                            if (enemy[j].type == 24) { enemy[i].position.X += enemy[j].acc.X * 0.8f; }
                            else { enemy[i].position.X += enemy[j].acc.X; }
                            if (enemy[i].ridden) ridingxfudge = enemy[j].acc.X;
                            enemy[i].acc.Y = enemy[j].acc.Y * 1f;
                            enemy[i].landed = true;

                            //this part is supposed to make the player getting pushed from one crate into another fail but it doesnt
                            if (enemy[i].acc.X > 0)
                            {
                                // Moving right with its right edge just past the object's right
                                // edge, by less than 10 px: it steps back by acc.X and turns left.
                                if (enemy[i].position.X + enemy[i].width > enemy[j].position.X + enemy[j].width && enemy[i].position.X + enemy[i].width < enemy[j].position.X + enemy[j].width + 10 && enemy[i].position.Y + enemy[i].height + 10 > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 20)                            // X = X - delta
                                { enemy[i].position.X -= enemy[i].acc.X; enemy[i].acc.X = -2; enemy[i].facing = false; }
                            }
                            else if (enemy[i].acc.X < 0)
                            {
                                // Moving left with its left edge less than 10 px before the
                                // object's left edge: it steps back and turns right.
                                if (enemy[i].position.X < enemy[j].position.X && enemy[i].position.X > enemy[j].position.X - 10 && enemy[i].position.Y + enemy[i].height + 10 > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 20)
                                { enemy[i].position.X -= enemy[i].acc.X; enemy[i].acc.X = 2; enemy[i].facing = true; }
                            }
                        }
                    }
                    //check if enemies got enough on them
                    else if ((enemy[j].type == 28 || enemy[j].type == 29 || enemy[j].type == 32) && i != j)
                    {
                        //but the collision isnt good enough for my liking so it brings them extra down
                        if (enemy[i].acc.Y >= enemy[j].acc.Y && enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.Y + enemy[i].height > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 20)
                        {
                            // The same riding for types 28, 29 and 32, applied only when acc.Y is
                            // at least the object's.
                            enemy[i].position.Y = enemy[j].position.Y - 74;
                            enemy[i].position.X += enemy[j].acc.X;
                            if (enemy[i].ridden) ridingxfudge = enemy[j].acc.X;
                            enemy[i].acc.Y = enemy[j].acc.Y * 1f;
                            enemy[i].landed = true;

                            if (enemy[i].acc.X > 0)
                            {
                                if (enemy[i].position.X + enemy[i].width > enemy[j].position.X + enemy[j].width && enemy[i].position.X + enemy[i].width < enemy[j].position.X + enemy[j].width + 10 && enemy[i].position.Y + enemy[i].height + 10 > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 20)
                                { enemy[i].position.X -= enemy[i].acc.X; enemy[i].acc.X = -2; enemy[i].facing = false; }
                            }
                            else if (enemy[i].acc.X < 0)
                            {
                                if (enemy[i].position.X < enemy[j].position.X && enemy[i].position.X > enemy[j].position.X - 10 && enemy[i].position.Y + enemy[i].height + 10 > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 20)
                                { enemy[i].position.X -= enemy[i].acc.X; enemy[i].acc.X = 2; enemy[i].facing = true; }
                            }
                        }
                    }
                }
            }

            // Tile landing is checked only while falling.
            if (enemy[i].acc.Y > 0)
            {
                //if character is off block line-up, 
                if (mapchar[enemyfallxleft, enemyfally] < 91 || mapchar[enemyfallxleft, enemyfally] > 160 || mapchar[enemyfallxright, enemyfally] < 91 || mapchar[enemyfallxright, enemyfally] > 160)//cases where its going to land on the ground. singleout plural
                {
                    // Same crossing test as updateenemy0. Not crossing adds extra gravity and
                    // halves acc.X.
                    if (enemy[i].position.Y + enemy[i].height - enemy[i].acc.Y < enemyfally * 40)
                    {
                        // Sound only when onscreen. Volume is acc.Y/30 clamped to 0 to 0.6, pitch
                        // is acc.Y/10-1 clamped to -0.9 to 0, and pan is 0. Example: acc.Y=9 gives
                        // volume 0.3 and pitch -0.1.
                        if (enemy[i].onscreen)
                            soundlandgrass.Play(MathHelper.Clamp(enemy[i].acc.Y / 30, 0.0f, 0.6f), MathHelper.Clamp(enemy[i].acc.Y / 10 - 1, -0.9f, 0), 0);
                        enemy[i].position.Y = enemyfally * 40 - enemy[i].height;
                        enemy[i].acc.Y *= -0.4f;
                        enemy[i].landed = true;
                        landingdust(i, rand);
                    }
                    else
                    {
                        enemy[i].acc.Y += 0.6f;
                        enemy[i].acc.X *= 0.5f;
                    }
                }
            }
            //below was going to run before the charfall func, but he gets stuck on the ground. running it now is fine provided that nothing runs the charfall if onblock2 = true
            if (enemy[i].acc.Y > -0.25 && enemy[i].acc.Y < 0.25)//prevents charfall() from having any effect, seeing as he's stationary
            { enemy[i].acc.Y = 0; enemy[i].landed = true; }



            // The wrap check runs before this frame's move.
            if (enemy[i].position.Y > (mapdimy) * 40 + 40) enemy[i].position.Y = 0;

            // Moves by the velocity left after every correction above.
            enemy[i].position.X += enemy[i].acc.X;
            enemy[i].position.Y += enemy[i].acc.Y;

            if (enemy[i].squishy > 0)
            {
                enemy[i].squishx += enemy[i].squashyacc;
                enemy[i].squishy += enemy[i].squashyacc;
                enemy[i].squashyacc -= 0.01f;
            }
            else
            { enemy[i].squishy = 0; }
            //animations
            enemy[i].animdelay++;
            // Steps through frames 0 to 9, one every 5 frames.
            if (enemy[i].animdelay >= 5)
            {
                enemy[i].animdelay = 0;
                enemy[i].animframe++;
                if (enemy[i].animframe >= 10) enemy[i].animframe = 0;
            }
        }
        #endregion
    }
}
