/*
 * Runs per-entity update steps over the shared enemy array, each call handling slot i. obj4 moves
 * a falling entity by its vertical velocity, then resolves player hits, side bumps, landing on
 * other entities or on ground tiles, wall tiles and crushing. obj5 turns on the switchonoff entry
 * matching a switch's colour when the player or a qualifying entity overlaps it. obj6 shows or
 * hides an entity from those switch states, steers it by codes read from mapcharobj, and crushes
 * or pushes other slots, as obj4 can too. The map is a grid of cells 50 px wide and 40 px tall, so
 * positions are divided by 50 and 40 to index mapchar and mapcharobj. obj5 only ever sets switch
 * entries to true, so an obj6 call sees every switch turned on by obj5 calls made before it.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// handles enemy behavoiur
        /// </summary>
        /// <param name="i"></param>
        /// <param name="rand"></param>
        public void obj4(int i, Random rand)
        {
            // j ends up holding the outcome of the collision tests: 0 nothing found, 2 standing on
            // another entity, 1 ground tile below, 3 wall on the left, 4 wall on the right. Later
            // tests overwrite earlier values, so only 1 triggers the ground response, and any
            // other value, 2 included, lets gravity of 0.6 be added.
            int j;
            // cx, cy, i4, bx and dy hold tile columns and rows (X / 50, Y / 40); i5 doubles as the
            // loop index over other slots.
            int jz, cy, cx, dy, bx = 0, i4, i5;
            // sixy is set when this entity rests on something moving upward while animdelay is
            // set; it skips the ground-tile test so a lifted entity is not snapped to a tile row.
            bool sixy = false;
            // Only the vertical velocity is applied in this method, and it is applied first so
            // every test below sees the new position; acc.X is adjusted but never added to
            // position.X here.
            enemy[i].position.Y = enemy[i].position.Y + enemy[i].acc.Y;
            // fire and animdelay are rebuilt on each call: fire becomes 1 when blocked on the
            // right and 2 when blocked on the left, and animdelay becomes the slot index of the
            // entity this one stands on, or stays 0.
            enemy[i].fire = 0;
            enemy[i].animdelay = 0;
            // Each flag adds a hit zone, and a player box inside one sets deathpause to 1 and
            // freezed to 2: carrying is a strip about 30 px left of the entity, ridden about 30 px
            // right of it, jump a 30 px band above its top, thrown a 30 px band below its bottom.
            // The player box is taken as about 50 by 70 px from playerposition.
            if (pausingallowed)
            {
                if (enemy[i].type != 12) // not rock
                {
                    // Standing player: the top edge is playerposition.Y, so the vertical tests
                    // span the full 70 px.
                    if (!crouching)
                    {
                        if ((enemy[i].carrying) && (playerposition.X + 50 > enemy[i].position.X - 30) && (playerposition.X + 50 < enemy[i].position.X + 1) && (playerposition.Y + 70 > enemy[i].position.Y + 10) && (playerposition.Y < enemy[i].position.Y + enemy[i].height - 10)) { deathpause = 1; freezed = 2; }
                        if ((enemy[i].jump) && (playerposition.X + 45 > enemy[i].position.X) && (playerposition.X + 5 < enemy[i].position.X + enemy[i].width) && (playerposition.Y + 70 > enemy[i].position.Y - 30) && (playerposition.Y + 70 < enemy[i].position.Y + 3)) { deathpause = 1; freezed = 2; }
                        if ((enemy[i].ridden) && (playerposition.X < enemy[i].position.X + enemy[i].width + 30) && (playerposition.X > enemy[i].position.X + enemy[i].width - 1) && (playerposition.Y + 70 > enemy[i].position.Y + 10) && (playerposition.Y < enemy[i].position.Y + enemy[i].height - 10)) { deathpause = 1; freezed = 2; }
                        if ((enemy[i].thrown) && (playerposition.X + 45 > enemy[i].position.X) && (playerposition.X + 5 < enemy[i].position.X + enemy[i].width) && (playerposition.Y < enemy[i].position.Y + enemy[i].height + 30) && (playerposition.Y > enemy[i].position.Y + enemy[i].height)) { deathpause = 1; freezed = 2; }
                    }
                    else
                    {
                        // Crouching uses playerposition.Y + 40 as the top edge in the carrying,
                        // ridden and thrown tests, lowering the player's top by 40 px; the jump
                        // test is the same in both branches.
                        if ((enemy[i].carrying) && (playerposition.X + 50 > enemy[i].position.X - 30) && (playerposition.X + 50 < enemy[i].position.X + 1) && (playerposition.Y + 70 > enemy[i].position.Y + 10) && (playerposition.Y + 40 < enemy[i].position.Y + enemy[i].height - 10)) { deathpause = 1; freezed = 2; }
                        if ((enemy[i].jump) && (playerposition.X + 45 > enemy[i].position.X) && (playerposition.X + 5 < enemy[i].position.X + enemy[i].width) && (playerposition.Y + 70 > enemy[i].position.Y - 30) && (playerposition.Y + 70 < enemy[i].position.Y + 3)) { deathpause = 1; freezed = 2; }
                        if ((enemy[i].ridden) && (playerposition.X < enemy[i].position.X + enemy[i].width + 30) && (playerposition.X > enemy[i].position.X + enemy[i].width - 1) && (playerposition.Y + 70 > enemy[i].position.Y + 10) && (playerposition.Y + 40 < enemy[i].position.Y + enemy[i].height - 10)) { deathpause = 1; freezed = 2; }
                        if ((enemy[i].thrown) && (playerposition.X + 45 > enemy[i].position.X) && (playerposition.X + 5 < enemy[i].position.X + enemy[i].width) && (playerposition.Y + 40 < enemy[i].position.Y + enemy[i].height + 30) && (playerposition.Y + 40 > enemy[i].position.Y + enemy[i].height)) { deathpause = 1; freezed = 2; }
                    }
                }
            }
            j = 0; sixy = false;
            // Screen-space position of the entity, offset 1 px up and left, used only to decide
            // whether landing sounds play; the culling box is a 1280 by 720 screen widened by 50
            // px sideways and 40 px vertically.
            camxint = System.Convert.ToInt32(enemy[i].position.X - camera.X); camyint = System.Convert.ToInt32(enemy[i].position.Y - camera.Y);
            Vector2 enemypos = new Vector2(camxint - 1, camyint - 1);

            cy = 0; // cycle
            cx = 0; // cycle y
            i5 = 0;

            // check if enemy is in another enemy (where flicky maybe is on top of BEE)
            for (i5 = 1; i5 <= enemy[0].freq + objectno; i5++)
            {
                // Slots run from 1 to enemy[0].freq + objectno inclusive, so slot 0 is never an
                // obstacle; dead slots are skipped, and i != i5 keeps the entity from blocking
                // itself.
                if (enemy[i5].isalive)
                {
                    // stops enemy overlapping another so it doesn't count it as a collision
                    if ((enemy[i5].type == 21 ||
                    enemy[i5].type == 23 ||
                    enemy[i5].type == 24 ||
                    enemy[i5].type == 26 ||
                    enemy[i5].type == 12)
                    && i != i5) // rock
                    {
                        // Side stop against types 21, 23, 24, 26 and 12: only the leading edge is
                        // tested, and it must sit less than 20 px inside the obstacle, with 5 px
                        // of vertical slack. Example: moving right at X 100, width 50, obstacle at
                        // X 140 gives an edge of 150, inside 140 to 160, so acc.X becomes 0, fire
                        // 1 and X 90.
                        if (enemy[i].acc.X > 0)
                        {
                            if ((enemy[i].position.X + enemy[i].width > enemy[i5].position.X) && (enemy[i].position.X + enemy[i].width < enemy[i5].position.X + 20) && (enemy[i].position.Y + enemy[i].height - 5 > enemy[i5].position.Y) && (enemy[i].position.Y + 5 < enemy[i5].position.Y + enemy[i5].height))
                            {
                                enemy[i].fire = 1; enemy[i].acc.X = 0; enemy[i].position.X = enemy[i5].position.X - enemy[i].width - 0;
                            }
                        }
                        else if (enemy[i].acc.X < 0)
                        {
                            if ((enemy[i].position.X < enemy[i5].position.X + enemy[i5].width) && (enemy[i].position.X > enemy[i5].position.X + enemy[i5].width - 20) && (enemy[i].position.Y + enemy[i].height - 5 > enemy[i5].position.Y) && (enemy[i].position.Y + 5 < enemy[i5].position.Y + enemy[i5].height))
                            {
                                enemy[i].fire = 2; enemy[i].acc.X = 0; enemy[i].position.X = enemy[i5].position.X + enemy[i5].width + 0;
                            }
                        }
                    }

                    // Against types below 12 other than 9, the entity bounces back at speed 2
                    // rather than stopping, with a 0.1 dead zone so near-still entities are
                    // ignored and 10 px of vertical slack; type 6 stops it like a wall and type 7
                    // reverses it at speed 1.
                    if (enemy[i5].type < 12 && enemy[i5].type != 9 && i != i5) // only nmi but porky fine to hit
                    {
                        if (enemy[i].acc.X > 0.1)
                        {
                            if ((enemy[i].position.X + enemy[i].width > enemy[i5].position.X) && (enemy[i].position.X + enemy[i].width < enemy[i5].position.X + 20) && (enemy[i].position.Y + enemy[i].height - 10 > enemy[i5].position.Y) && (enemy[i].position.Y + 10 < enemy[i5].position.Y + enemy[i5].height))
                            {
                                // The type 6 and type 7 checks run after the -2 is assigned, so
                                // they override it.
                                enemy[i].acc.X = -2.0f; if (enemy[i5].type == 6) { enemy[i].acc.X = 0; enemy[i].fire = 1; }
                                if (enemy[i5].type == 7) enemy[i].acc.X = -1;
                                // Placing the entity flush against the obstacle means the strict
                                // overlap test no longer matches it on the next call.
                                enemy[i].position.X = enemy[i5].position.X - enemy[i].width + 0;
                            }
                        }
                        else if (enemy[i].acc.X < -0.1)
                        {
                            if ((enemy[i].position.X < enemy[i5].position.X + enemy[i5].width) && (enemy[i].position.X > enemy[i5].position.X + enemy[i5].width - 20) && (enemy[i].position.Y + enemy[i].height - 10 > enemy[i5].position.Y) && (enemy[i].position.Y + 10 < enemy[i5].position.Y + enemy[i5].height))
                            {
                                // Mirror of the rightward case: sent right at speed 2, stopped
                                // with fire 2 by type 6, sent right at 1 by type 7.
                                enemy[i].acc.X = 2.0f; if (enemy[i5].type == 6) { enemy[i].acc.X = 0; enemy[i].fire = 2; }
                                if (enemy[i5].type == 7) enemy[i].acc.X = 1;
                                enemy[i].position.X = enemy[i5].position.X + enemy[i5].width - 0;
                            }
                        }
                    }
                }
            }

            // now retesting for enemys on enemys

            for (i5 = 1; i5 <= enemy[0].freq + objectno; i5++)
            {
                // Landing test on platform types 21, 23, 26, 28, 29 and 32: the entity must fall
                // at least as fast as the platform, overlap it horizontally and have its bottom
                // edge less than 20 px below the platform's top. Example: with a platform top at
                // 400 and platform acc.Y 0, an entity bottom of 412 falling at 5 lands; a bottom
                // of 425 does not.
                if (enemy[i5].isalive)
                {
                    if ((enemy[i5].type == 21 ||
                        enemy[i5].type == 23 ||
                        enemy[i5].type == 26 ||
                        enemy[i5].type == 28 ||
                        enemy[i5].type == 29 ||
                        enemy[i5].type == 32)
                        && i != i5)
                    {
                        if (enemy[i].acc.Y >= enemy[i5].acc.Y && (enemy[i].position.X + enemy[i].width > enemy[i5].position.X) && (enemy[i].position.X < enemy[i5].position.X + enemy[i5].width) && (enemy[i].position.Y + enemy[i].height > enemy[i5].position.Y) && (enemy[i].position.Y + enemy[i].height < enemy[i5].position.Y + 20))
                        {
                            // Sound is only considered when the entity is on or near the screen.
                            if (enemypos.X + enemy[i].width > -50 && enemypos.X < 1280 + 50
                    && enemypos.Y + enemy[i].height > -40 && enemypos.Y < 720 + 40) // culling for sound!
                            {
                                // The landing sound plays only above a fall speed of 5; volume is
                                // acc.Y / 10 and pitch acc.Y / 30, each clamped, so a speed of 8
                                // gives volume 0.8 and pitch about 0.27, and anything from 10 up
                                // plays at full volume.
                                if (enemy[i].acc.Y > 5) { soundintrosteps.Play(MathHelper.Clamp(enemy[i].acc.Y / 10.0f, 0.0f, 1.0f), MathHelper.Clamp(enemy[i].acc.Y / 30.0f, -1.0f, 1.0f), 0.0f); }
                            }
                            // The outer test already limits i5 to these same types, so this
                            // condition holds here and animdelay always receives the supporting
                            // slot index, which is at least 1.
                            if ((enemy[i5].type == 21) || (enemy[i5].type == 23) || (enemy[i5].type == 26) || (enemy[i5].type == 28) || (enemy[i5].type == 29) || (enemy[i5].type == 32) || (enemy[i5].animdelay == 1))
                            {
                                enemy[i].animdelay = i5;
                            }
                            // also, if enemy being hit from above is somehow flicky on the lift platform aswell (both going up) then the above 2 lines probably wont work, so it needs to move flicky down so he doesnt collide with lift, hence mincancel:
                            if ((enemy[i].animdelay > 0) && (enemy[i5].acc.Y < 0)) sixy = true;

                            // Because animdelay was just set above, this block always takes the
                            // 0.7 damping branch, e.g. a fall speed of 5 becomes 3.5; the -0.25
                            // bounce branch only matters in the type 24 block below.
                            if (enemy[i].animdelay > 0) { enemy[i].acc.Y = enemy[i].acc.Y * 0.7f; } else { enemy[i].acc.Y = enemy[i].acc.Y * -0.25f; }
                            // if acc is very low we dont want to flip it too much or the flickys will bounce up and down forever
                            if (enemy[i].acc.Y > -0.25 && enemy[i].acc.Y < 0.25) enemy[i].acc.Y = 0;
                            // Seats the entity on the platform's top, shifted by 0.8 of the
                            // platform's vertical speed so it keeps up with a moving platform.
                            // Example: platform Y 400, entity height 40 and platform acc.Y -2 give
                            // Y 358.4.
                            enemy[i].position.Y = enemy[i5].position.Y - enemy[i].height + enemy[i5].acc.Y * 0.8f;
                            if (enemy[i].type == 12)
                            {
                                enemy[i].landed = true;
                                // With a still platform the entity is set 2 px into it, so its
                                // bottom edge lies past the platform top rather than exactly on
                                // it, which the strict comparison in the landing test needs.
                                if (enemy[i5].acc.Y == 0)
                                    enemy[i].position.Y = 2 + enemy[i5].position.Y - enemy[i].height + enemy[i5].acc.Y * 0.8f; // hack!
                            }
                            // 2 marks standing on an entity; the ground-tile test below may still
                            // replace it with 1.
                            j = 2;
                            // A platform moving sideways faster than 0.1 carries its rider. If the
                            // platform's fire flag shows it blocked in its direction of travel,
                            // the rider's acc.X is zeroed. Otherwise the rider takes 1.25 times
                            // the platform's speed, e.g. 2 becomes 2.5, or playeraccx when
                            // blockbeingpushed is this slot.
                            if ((enemy[i5].acc.X < -0.1) || (enemy[i5].acc.X > 0.1))
                            {
                                // only allow standing on enemy if it isnt in the other direction, if it is then it will fire off the edge!
                                if (((enemy[i5].acc.X <= 0) && (enemy[i5].fire == 2)) || ((enemy[i5].acc.X >= 0) && (enemy[i5].fire == 1))) enemy[i].acc.X = 0;
                                else
                                {
                                    if (blockbeingpushed == i) enemy[i].acc.X = playeraccx;
                                    else enemy[i].acc.X = enemy[i5].acc.X * 1.25f;
                                }
                            }
                        }
                    }
                    // Type 24 gets the same landing response with two differences: the horizontal
                    // overlap is narrowed by 10 px on each side, and there is no fall-speed
                    // comparison; animdelay is not set here.
                    if (enemy[i5].type == 24 && i != i5)
                    {
                        if ((enemy[i].position.X + enemy[i].width - 10 > enemy[i5].position.X) && (enemy[i].position.X + 10 < enemy[i5].position.X + enemy[i5].width) && (enemy[i].position.Y + enemy[i].height > enemy[i5].position.Y) && (enemy[i].position.Y + enemy[i].height < enemy[i5].position.Y + 20))
                        {
                            // replicated above
                            if (enemypos.X + enemy[i].width > -50 && enemypos.X < 1280 + 50
                    && enemypos.Y + enemy[i].height > -40 && enemypos.Y < 720 + 40) // culling for sound!
                            {
                                if (enemy[i].acc.Y > 5) { soundintrosteps.Play(MathHelper.Clamp(enemy[i].acc.Y / 10.0f, 0.0f, 1.0f), MathHelper.Clamp(enemy[i].acc.Y / 30.0f, -1.0f, 1.0f), 0.0f); }
                            }
                            // Here animdelay is only set if a platform from the block above was
                            // found at a lower slot index earlier in this same loop.
                            if (enemy[i].animdelay > 0 && enemy[i5].acc.Y < 0) sixy = true;

                            // With animdelay still 0 the fall speed flips and shrinks, e.g. 8
                            // becomes -2, a small bounce; values that end between -0.25 and 0.25
                            // are then zeroed.
                            if (enemy[i].animdelay > 0) { enemy[i].acc.Y = enemy[i].acc.Y * 0.7f; } else { enemy[i].acc.Y = enemy[i].acc.Y * -0.25f; }
                            // if acc is very low we dont want to flip it too much or the flickys will bounce up and down forever
                            if (enemy[i].acc.Y > -0.25 && enemy[i].acc.Y < 0.25) enemy[i].acc.Y = 0;
                            enemy[i].position.Y = enemy[i5].position.Y - enemy[i].height + enemy[i5].acc.Y * 0.8f;
                            if (enemy[i].type == 12)
                            {
                                enemy[i].landed = true;
                                if (enemy[i5].acc.Y == 0)
                                    enemy[i].position.Y = 2 + enemy[i5].position.Y - enemy[i].height + enemy[i5].acc.Y * 0.8f; // hack!
                            }
                            j = 2;
                            if ((enemy[i5].acc.X < -0.1) || (enemy[i5].acc.X > 0.1))
                            {
                                if (((enemy[i5].acc.X <= 0) && (enemy[i5].fire == 2)) || ((enemy[i5].acc.X >= 0) && (enemy[i5].fire == 1))) enemy[i].acc.X = 0;
                                else
                                {
                                    if (blockbeingpushed == i) enemy[i].acc.X = playeraccx;
                                    else enemy[i].acc.X = enemy[i5].acc.X * 1.25f;
                                }
                            }
                        }
                    }
                    // Any entity except type 12 whose bottom lands in the top 20 px of a landed
                    // entity of type 12 or below, with 10 px of horizontal inset, crushes it: the
                    // victim becomes type 13, loses thrown and is passed to crushedup. Unlike the
                    // landing tests, no fall speed is required.
                    if (i5 != i && enemy[i].type != 12)
                    {
                        if ((enemy[i].position.X + enemy[i].width - 10 > enemy[i5].position.X) && (enemy[i].position.X + 10 < enemy[i5].position.X + enemy[i5].width) && (enemy[i].position.Y + enemy[i].height > enemy[i5].position.Y) && (enemy[i].position.Y + enemy[i].height < enemy[i5].position.Y + 20))
                        {
                            if (enemy[i5].type <= 12)
                            {
                                // Changing the type to 13 takes the victim out of every type <= 12
                                // test, so this test cannot match it again.
                                if (enemy[i5].landed) { enemy[i5].type = 13; enemy[i5].thrown = false; crushedup(i5); }
                            }
                        }
                    }
                }
            }

            // ground
            cx = System.Convert.ToInt32(enemy[i].position.X + enemy[i].width - 2) / 50; cy = System.Convert.ToInt32(enemy[i].position.Y + enemy[i].height) / 40;
            i4 = System.Convert.ToInt32(enemy[i].position.X + 2) / 50; i5 = System.Convert.ToInt32(enemy[i].position.Y) / 40;
            // Ground test across the bottom edge in 50 px steps: for each step it reads the tiles
            // under the points 2 px and 48 px from that step's start, in row cy below the bottom
            // edge. Any tile code outside 91 to 160 counts as ground. A 100 px wide entity checks
            // steps 0 and 50, four lookups.
            if (!sixy)
                for (jz = 0; jz < enemy[i].width; jz += 50)
                {
                    i4 = System.Convert.ToInt32(enemy[i].position.X + jz + 2) / 50; cx = System.Convert.ToInt32(enemy[i].position.X + jz + 48) / 50;
                    if ((mapchar[i4, cy] < 91) || (mapchar[i4, cy] > 160) || (mapchar[cx, cy] < 91) || (mapchar[cx, cy] > 160))
                    {
                        j = 1;
                        if (enemy[i].type == 12) enemy[i].landed = true;
                    }
                }
            // On ground the fall speed is reversed and cut to a quarter, zeroed when tiny, and the
            // bottom edge is snapped to the top of tile row cy; without ground, gravity adds 0.6
            // to the fall speed on each call.
            if (j == 1) // collision on ground
            {
                if (enemypos.X + enemy[i].width > -50 && enemypos.X < 1280 + 50
                    && enemypos.Y + enemy[i].height > -40 && enemypos.Y < 720 + 40) // culling for sound!
                {
                    if (enemy[i].acc.Y > 5) { soundintrosteps.Play(MathHelper.Clamp(enemy[i].acc.Y / 10.0f, 0.0f, 1.0f), MathHelper.Clamp(enemy[i].acc.Y / 30.0f, -1.0f, 1.0f), 0.0f); }
                }
                enemy[i].acc.Y = enemy[i].acc.Y * -0.25f;
                // if acc is very low we dont want to flip it too much or the flickys will bounce up and down forever
                if (enemy[i].acc.Y > -0.25 && enemy[i].acc.Y < 0.25)
                {
                    enemy[i].acc.Y = 0;
                }
                // Example: a bottom edge at 805 gives cy 20, so Y becomes 800 minus the height and
                // the bottom sits exactly on the row boundary.
                enemy[i].position.Y = cy * 40 - enemy[i].height;
            }
            else enemy[i].acc.Y = enemy[i].acc.Y + 0.6f;

            // a landed rock is crushed when another enemy lands on it
            for (i5 = 1; i5 <= enemy[0].freq + objectno; i5++)
            {
                // landed may have been set earlier in this same call by the platform or ground
                // tests, so a type 12 entity can be crushed in the call in which it lands; the
                // platform's bottom must lie inside this entity's top 20 px.
                if (enemy[i5].isalive)
                {
                    if (enemy[i].type == 12 && i != i5)  // rock
                    {
                        if ((enemy[i5].type == 21 ||
                        enemy[i5].type == 23 ||
                        enemy[i5].type == 24 ||
                        enemy[i5].type == 26) && i != i5)
                        {
                            if ((enemy[i5].position.X + enemy[i5].width > enemy[i].position.X) && (enemy[i5].position.X < enemy[i].position.X + enemy[i].width) && (enemy[i5].position.Y + enemy[i5].height > enemy[i].position.Y) && (enemy[i5].position.Y + enemy[i5].height < enemy[i].position.Y + 20))
                            {
                                if (enemy[i].landed)
                                {
                                    enemy[i].type = 13;
                                    enemy[i].thrown = false;
                                    crushedup(i);
                                }
                            }
                        }
                    }
                }
            }
            // The wall test samples both sides at heights 20, 60, 100 and so on up to the entity's
            // height, 2 px outside each side; an 80 px tall entity samples 20 and 60, a 40 px one
            // only 20. Tiles below 91 are walls. Only the side of travel is tested, both sides
            // when acc.X is 0, and a later sample overwrites j, so with walls on both sides 4
            // wins.
            for (i4 = 20; i4 <= enemy[i].height; i4 += 40)
            {
                cx = System.Convert.ToInt32(enemy[i].position.X - 2) / 50;
                cy = System.Convert.ToInt32(enemy[i].position.Y + i4) / 40;
                bx = System.Convert.ToInt32(enemy[i].position.X + enemy[i].width + 2) / 50;
                dy = System.Convert.ToInt32(enemy[i].position.Y + i4) / 40;
                if (enemy[i].acc.X <= 0) { if (mapchar[cx, cy] < 91) { j = 3; } } // nice to know what they are
                if (enemy[i].acc.X >= 0) { if (mapchar[bx, dy] < 91) { j = 4; } }
            }
            // Left wall: the left edge goes to the wall tile's right boundary, e.g. X 148 gives cx
            // 2 and X 150. Right wall: the right edge stops 1 px short of the wall tile's left
            // boundary, e.g. a probe at 252 gives bx 5 and X 249 minus the width. Setting j here
            // does not undo a ground response already applied.
            if (j == 3) { enemy[i].fire = 2; enemy[i].acc.X = 0; enemy[i].position.X = (cx + 1) * 50; }
            if (j == 4) { enemy[i].fire = 1; enemy[i].acc.X = 0; enemy[i].position.X = bx * 50 - enemy[i].width - 1; }

            // max falling acc
            if (enemy[i].acc.Y > 16) { enemy[i].acc.Y = 16; }
            // Horizontal speeds within 0.1 of zero are cleared, matching the 0.1 dead zones of the
            // bump and carry tests; after this, an entity whose bottom drops more than 120 px past
            // the map's last row is moved to Y 0.
            if (enemy[i].acc.X > -0.1f && enemy[i].acc.X < 0.1f) enemy[i].acc.X = 0;

            // bottom fall through
            if (enemy[i].position.Y + enemy[i].height > mapdimy * 40 + 120) enemy[i].position.Y = 0;
        }

        /// <summary>
        /// handles switch behaviour
        /// </summary>
        /// <param name="i"></param>
        public void obj5(int i)
        {
            // A switch turns on the switchonoff entry whose index equals its colour, for colours 0
            // to 4; other colours change nothing. The player box used here is 40 by 80 px from
            // playerposition, and touching edges do not count because all comparisons are strict.
            int i5;
            // this is the switch test
            if ((playerposition.X + 40 > enemy[i].position.X) && (playerposition.X < enemy[i].position.X + enemy[i].width) && (playerposition.Y + 80 > enemy[i].position.Y) && (playerposition.Y < enemy[i].position.Y + enemy[i].height))
            {
                if (enemy[i].colour == 0) switchonoff[0] = true;
                if (enemy[i].colour == 1) switchonoff[1] = true;
                if (enemy[i].colour == 2) switchonoff[2] = true;
                if (enemy[i].colour == 3) switchonoff[3] = true;
                if (enemy[i].colour == 4) switchonoff[4] = true;
            }
            // Entities of type 12 or below and of type 30 press the switch on overlap; types 21
            // and 24 pass the first filter but only press it when their own colour is 4.
            for (i5 = 1; i5 <= enemy[0].freq + objectno; i5++)
            {
                if (enemy[i5].isalive)
                {
                    if (enemy[i5].type <= 12
                    || enemy[i5].type == 21 || enemy[i5].type == 24 || enemy[i5].type == 30)
                    {
                        if ((enemy[i].position.X + enemy[i].width > enemy[i5].position.X) && (enemy[i].position.X < enemy[i5].position.X + enemy[i5].width) && (enemy[i].position.Y + enemy[i].height > enemy[i5].position.Y) && (enemy[i].position.Y < enemy[i5].position.Y + enemy[i5].height))
                        {
                            if (enemy[i5].type == 30 || enemy[i5].colour == 4 || enemy[i5].type <= 12)
                            {
                                if (enemy[i].colour == 0) switchonoff[0] = true;
                                if (enemy[i].colour == 1) switchonoff[1] = true;
                                if (enemy[i].colour == 2) switchonoff[2] = true;
                                if (enemy[i].colour == 3) switchonoff[3] = true;
                                if (enemy[i].colour == 4) switchonoff[4] = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// handles the hover / patrolside switch  behaviour
        /// </summary>
        /// <param name="i"></param>
        public void obj6(int i)
        {
            // matcheswitch is true when the switch of this entity's colour is on, or off when
            // invertswitch is set; a colour outside 0 to 4 never matches, so such an entity is
            // kept dead.
            bool matcheswitch = false;
            if (!invertswitch)
            {
                if (enemy[i].colour == 0 && switchonoff[0] == true) matcheswitch = true;
                if (enemy[i].colour == 1 && switchonoff[1] == true) matcheswitch = true;
                if (enemy[i].colour == 2 && switchonoff[2] == true) matcheswitch = true;
                if (enemy[i].colour == 3 && switchonoff[3] == true) matcheswitch = true;
                if (enemy[i].colour == 4 && switchonoff[4] == true) matcheswitch = true;
            }
            else
            {
                if (enemy[i].colour == 0 && switchonoff[0] == false) matcheswitch = true;
                if (enemy[i].colour == 1 && switchonoff[1] == false) matcheswitch = true;
                if (enemy[i].colour == 2 && switchonoff[2] == false) matcheswitch = true;
                if (enemy[i].colour == 3 && switchonoff[3] == false) matcheswitch = true;
                if (enemy[i].colour == 4 && switchonoff[4] == false) matcheswitch = true;
            }
            // isalive follows the switch state on every call, so the entity appears and disappears
            // with it; while hidden it is neither moved nor tested against anything.
            if (matcheswitch)
            {
                enemy[i].isalive = true;

                // The same player hit zones and crouch handling as in obj4.
                if (pausingallowed)
                {
                    if (!crouching)
                    {
                        if ((enemy[i].carrying) && (playerposition.X + 50 > enemy[i].position.X - 30) && (playerposition.X + 50 < enemy[i].position.X + 1) && (playerposition.Y + 70 > enemy[i].position.Y + 10) && (playerposition.Y < enemy[i].position.Y + enemy[i].height - 10)) { deathpause = 1; freezed = 2; }
                        if ((enemy[i].jump) && (playerposition.X + 45 > enemy[i].position.X) && (playerposition.X + 5 < enemy[i].position.X + enemy[i].width) && (playerposition.Y + 70 > enemy[i].position.Y - 30) && (playerposition.Y + 70 < enemy[i].position.Y + 3)) { deathpause = 1; freezed = 2; }
                        if ((enemy[i].ridden) && (playerposition.X < enemy[i].position.X + enemy[i].width + 30) && (playerposition.X > enemy[i].position.X + enemy[i].width - 1) && (playerposition.Y + 70 > enemy[i].position.Y + 10) && (playerposition.Y < enemy[i].position.Y + enemy[i].height - 10)) { deathpause = 1; freezed = 2; }
                        if ((enemy[i].thrown) && (playerposition.X + 45 > enemy[i].position.X) && (playerposition.X + 5 < enemy[i].position.X + enemy[i].width) && (playerposition.Y < enemy[i].position.Y + enemy[i].height + 30) && (playerposition.Y > enemy[i].position.Y + enemy[i].height)) { deathpause = 1; freezed = 2; }
                    }
                    else
                    {
                        if ((enemy[i].carrying) && (playerposition.X + 50 > enemy[i].position.X - 30) && (playerposition.X + 50 < enemy[i].position.X + 1) && (playerposition.Y + 70 > enemy[i].position.Y + 10) && (playerposition.Y + 40 < enemy[i].position.Y + enemy[i].height - 10)) { deathpause = 1; freezed = 2; }
                        if ((enemy[i].jump) && (playerposition.X + 45 > enemy[i].position.X) && (playerposition.X + 5 < enemy[i].position.X + enemy[i].width) && (playerposition.Y + 70 > enemy[i].position.Y - 30) && (playerposition.Y + 70 < enemy[i].position.Y + 3)) { deathpause = 1; freezed = 2; }
                        if ((enemy[i].ridden) && (playerposition.X < enemy[i].position.X + enemy[i].width + 30) && (playerposition.X > enemy[i].position.X + enemy[i].width - 1) && (playerposition.Y + 70 > enemy[i].position.Y + 10) && (playerposition.Y + 40 < enemy[i].position.Y + enemy[i].height - 10)) { deathpause = 1; freezed = 2; }
                        if ((enemy[i].thrown) && (playerposition.X + 45 > enemy[i].position.X) && (playerposition.X + 5 < enemy[i].position.X + enemy[i].width) && (playerposition.Y + 40 < enemy[i].position.Y + enemy[i].height + 30) && (playerposition.Y + 40 > enemy[i].position.Y + enemy[i].height)) { deathpause = 1; freezed = 2; }
                    }
                }

                // The entity moves by its current acc first; direction and speed codes are then
                // read from mapcharobj at four points: the top-left corner and points 50 px right
                // and 40 px down from it, one cell's size regardless of the entity's own width and
                // height.
                enemy[i].position += enemy[i].acc;
                //code below is just for sixty degrees
                int move1 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
                int move2 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
                int move3 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];
                int move4 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];
                // Codes 38 to 45 set speed2 from the current speed: 38 up, 39 down, 40 left, 41
                // right, and 42 to 45 the diagonals up-right, down-right, down-left and up-left,
                // whose vertical part is 0.8 of speed, e.g. speed 3 with code 42 gives (3, -2.4).
                // Y grows downward on screen, so negative Y is up.
                if (move1 >= 38 && move1 <= 45 || move2 >= 38 && move2 <= 45 || move3 >= 38 && move3 <= 45 || move4 >= 38 && move4 <= 45)
                {
                    bool sixty;
                    sixty = false;
                    //some enemies dont use sixty degrees, they use the red light or green instructions
                    if (enemy[i].fire >= 20 && enemy[i].fire <= 34) // above 45 are all 60 degree move things, 20-34 are for lighs with enemies etc
                    {
                        if (move1 == enemy[i].fire || move2 == enemy[i].fire || move3 == enemy[i].fire || move4 == enemy[i].fire) sixty = true;
                    }
                    else sixty = true;

                    if (sixty)
                    {
                        // These checks all run, so when several codes lie under the sampled
                        // points, the highest matching one sets speed2.
                        if (move1 == 38 || move2 == 38 || move3 == 38 || move4 == 38) enemy[i].speed2 = new Vector2(0, -enemy[i].speed);
                        if (move1 == 39 || move2 == 39 || move3 == 39 || move4 == 39) enemy[i].speed2 = new Vector2(0, enemy[i].speed);
                        if (move1 == 40 || move2 == 40 || move3 == 40 || move4 == 40) enemy[i].speed2 = new Vector2(-enemy[i].speed, 0);
                        if (move1 == 41 || move2 == 41 || move3 == 41 || move4 == 41) enemy[i].speed2 = new Vector2(enemy[i].speed, 0);
                        if (move1 == 42 || move2 == 42 || move3 == 42 || move4 == 42) enemy[i].speed2 = new Vector2(enemy[i].speed, -1.0f * enemy[i].speed * 0.8f);
                        if (move1 == 43 || move2 == 43 || move3 == 43 || move4 == 43) enemy[i].speed2 = new Vector2(enemy[i].speed, 1.0f * enemy[i].speed * 0.8f);
                        if (move1 == 44 || move2 == 44 || move3 == 44 || move4 == 44) enemy[i].speed2 = new Vector2(-enemy[i].speed, 1.0f * enemy[i].speed * 0.8f);
                        if (move1 == 45 || move2 == 45 || move3 == 45 || move4 == 45) enemy[i].speed2 = new Vector2(-enemy[i].speed, -1.0f * enemy[i].speed * 0.8f);
                    }
                }

                // just use speed!
                if (move1 == 46 || move2 == 46 || move3 == 46 || move4 == 46) enemy[i].speed = 1;
                else if (move1 == 47 || move2 == 47 || move3 == 47 || move4 == 47) enemy[i].speed = 2;
                else if (move1 == 48 || move2 == 48 || move3 == 48 || move4 == 48) enemy[i].speed = 3;
                else if (move1 == 49 || move2 == 49 || move3 == 49 || move4 == 49) enemy[i].speed = 4;
                else if (move1 == 55 || move2 == 55 || move3 == 55 || move4 == 55) enemy[i].speed = 5;
                else if (move1 == 56 || move2 == 56 || move3 == 56 || move4 == 56) enemy[i].speed = 6;
                else if (move1 == 50 || move2 == 50 || move3 == 50 || move4 == 50) enemy[i].speed = 0;

                // acc is replaced by speed2 on every call, so a new speed from codes 46 to 50, 55
                // and 56 (the first match in that chain wins) only takes effect at the next
                // direction code, which rebuilds speed2. Code 51 then scales acc to length 1 and
                // code 52 to length 2, e.g. (3, -2.4), of length about 3.84, becomes about (0.78,
                // -0.62) under 51. The zero check keeps Normalize from dividing by a zero length.
                enemy[i].acc = enemy[i].speed2;
                //normalise acc
                if ((enemy[i].acc.X != 0 || enemy[i].acc.Y != 0))
                {
                    if (move1 == 51 || move2 == 51 || move3 == 51 || move4 == 51)
                        enemy[i].acc.Normalize();
                    else if (move1 == 52 || move2 == 52 || move3 == 52 || move4 == 52)
                    {
                        enemy[i].acc.Normalize();
                        enemy[i].acc *= 2;
                    }
                }
                // Crush pass over entities of type 12 or below. A landed one whose top lies just
                // under this entity's bottom, within 15 px and with 15 px of horizontal inset, is
                // crushed. Otherwise, one with hithead whose bottom 15 px overlaps this entity's
                // top is crushed from below. Crushed entities become type 13, lose thrown and are
                // passed to crushedup.
                int i6 = 0;
                for (i6 = 1; i6 <= enemy[0].freq + objectno; i6++)
                {
                    if (enemy[i6].isalive)
                    {
                        if (enemy[i6].type <= 12 && i != i6)
                        {
                            if ((enemy[i].position.X + enemy[i].width > enemy[i6].position.X + 15) && (enemy[i].position.X < enemy[i6].position.X + enemy[i6].width - 15) && (enemy[i].position.Y + enemy[i].height + 2 > enemy[i6].position.Y) && (enemy[i].position.Y + enemy[i].height + 2 < enemy[i6].position.Y + 15))
                            {
                                if (enemy[i6].landed)
                                {
                                    enemy[i6].type = 13;
                                    enemy[i6].thrown = false;
                                    crushedup(i6);
                                }
                            }
                            else
                                if ((enemy[i].position.X + enemy[i].width > enemy[i6].position.X) && (enemy[i].position.X < enemy[i6].position.X + enemy[i6].width) && (enemy[i].position.Y < enemy[i6].position.Y + enemy[i6].height) && (enemy[i].position.Y > enemy[i6].position.Y + enemy[i6].height - 15))
                            {
                                if (enemy[i6].hithead)
                                {
                                    enemy[i6].type = 13;
                                    enemy[i6].thrown = false;
                                    crushedup(i6);
                                }
                            }
                        }
                    }
                }
                // Push pass over types 24 and 12, using the same leading-edge strip as obj4: a
                // touched entity takes this entity's horizontal speed and is moved by its whole
                // acc at once, its vertical speed included.
                i6 = 0;
                for (i6 = 1; i6 <= enemy[0].freq + objectno; i6++)
                {
                    if (enemy[i6].isalive)
                    {
                        if ((enemy[i6].type == 24 || enemy[i6].type == 12) && i != i6)
                        {
                            if (enemy[i].acc.X > 0)
                            {
                                if ((enemy[i].position.X + enemy[i].width > enemy[i6].position.X) && (enemy[i].position.X + enemy[i].width < enemy[i6].position.X + 20) && (enemy[i].position.Y + enemy[i].height - 10 > enemy[i6].position.Y) && (enemy[i].position.Y + 10 < enemy[i6].position.Y + enemy[i6].height))
                                {
                                    enemy[i6].acc.X = enemy[i].acc.X;
                                    enemy[i6].position += enemy[i6].acc;
                                }
                            }
                            else if (enemy[i].acc.X < 0)
                            {
                                if ((enemy[i].position.X < enemy[i6].position.X + enemy[i6].width) && (enemy[i].position.X > enemy[i6].position.X + enemy[i6].width - 20) && (enemy[i].position.Y + enemy[i].height - 10 > enemy[i6].position.Y) && (enemy[i].position.Y + 10 < enemy[i6].position.Y + enemy[i6].height))
                                {
                                    enemy[i6].acc.X = enemy[i].acc.X;
                                    enemy[i6].position += enemy[i6].acc;
                                }
                            }
                        }
                    }
                }
            }
            else enemy[i].isalive = false;
        }
    }
}
