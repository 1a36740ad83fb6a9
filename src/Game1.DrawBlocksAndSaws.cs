/*
 * Draws the level's blocks, buzzsaws, light switches, swinging saws and thin ledges for the entry
 * of the shared enemy array at index i, each in screen space found by subtracting camera from the
 * object's world position. Each drawobj method reads only fields of that entry and a few shared
 * Game1 fields (stab, lightsource, freezed, buttonpushed, crack1), and draws straight into
 * spriteBatch, so it must run between that batch's Begin and End. Blocks are built from 50 by 40
 * tiles cut from sprite sheets, and tile choice depends on where a tile sits in the block.
 * drawobj5 is the only one that writes game state, marking a switch colour as seen on screen.
 */
using System;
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
        /// Draws one rectangular block: hazard strips on flagged sides, then a grid of tiles, then
        /// shading laid over the grid.
        /// </summary>
        public void drawobj1(int i)
        {
            // Rounds to whole pixels and stores the result in the shared camxint and camyint
            // fields, which drawobj8 also overwrites.
            camxint = Convert.ToInt32(enemy[i].position.X - camera.X);
            camyint = Convert.ToInt32(enemy[i].position.Y - camera.Y);
            // The block is drawn one pixel up and to the left of its rounded screen position.
            Vector2 draw = new Vector2(camxint - 1, camyint - 1);

            // Skips everything when the block is wholly off screen; the bounds leave a 50 pixel
            // margin left and right and 40 above and below, so the strips drawn outside the block
            // can still show at the edges.
            if (draw.X + enemy[i].width > -50 && draw.X < 1330 && draw.Y + enemy[i].height > -40 && draw.Y < 760)
            {
                //red stab bars
                for (int y = 0; y < enemy[i].height; y += 40)
                {
                    // Left-side strips sit 50 pixels left of the block, one per 40 pixel row; the
                    // stabby sheet holds one strip kind per row (source y 0, 45, 90, 135) and the
                    // stab field picks the frame column, 55 pixels apart.
                    if (enemy[i].carrying == true)
                    {
                        spriteBatch.Draw(stabby, new Vector2(draw.X - 50, draw.Y + y), new Rectangle(stab * 55, 90, 50, 40), Color.White);
                    }
                    // Right-side strips start exactly at the block's right edge.
                    if (enemy[i].ridden == true)
                    {
                        spriteBatch.Draw(stabby, new Vector2(draw.X + enemy[i].width, draw.Y + y), new Rectangle(stab * 55, 135, 50, 40), Color.White);
                    }
                }
                // Top and bottom strips go one per 50 pixel column, just above and just below the
                // block.
                for (int x = 0; x < enemy[i].width; x += 50)
                {
                    if (enemy[i].jump == true)
                    {
                        spriteBatch.Draw(stabby, new Vector2(draw.X + x, draw.Y - 40), new Rectangle(stab * 55, 0, 50, 40), Color.White);
                    }
                    if (enemy[i].thrown == true)
                    {
                        spriteBatch.Draw(stabby, new Vector2(draw.X + x, draw.Y + enemy[i].height), new Rectangle(stab * 55, 45, 50, 40), Color.White);
                    }
                }
                //the box itself
                Color tint = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                // extype 0 uses the cracked rockdiamond sheet; every other extype takes the plain
                // rockspot path below.
                if (enemy[i].extype == 0)
                {
                    for (int y = 0; y < enemy[i].height; y += 40)
                    {
                        for (int x = 0; x < enemy[i].width; x += 50)
                        {
                            // gr and yt give 0 or 55 for even and odd columns and rows.
                            int gr = (x / 50 & 1) * 55;
                            int yt = (y / 40 & 1) * 55;
                            // nx restarts every 1000 pixels so it indexes crack1's second
                            // dimension: x 950 gives 19, x 1000 gives 20, x 1050 gives (1050 -
                            // 1000) / 50 = 1. For x up to 12000 it stays within 0 to 20.
                            if (x <= 1000)
                            {
                                nx = (x / 50);
                            }
                            else
                            {
                                if (x > 1000 && x <= 2000) { nx = (x - 1000) / 50; }
                                else if (x > 2000 && x <= 3000) { nx = (x - 2000) / 50; }
                                else if (x > 3000 && x <= 4000) { nx = (x - 3000) / 50; }
                                else if (x > 4000 && x <= 5000) { nx = (x - 4000) / 50; }
                                else if (x > 5000 && x <= 6000) { nx = (x - 5000) / 50; }
                                else if (x > 6000 && x <= 7000) { nx = (x - 6000) / 50; }
                                else if (x > 7000 && x <= 8000) { nx = (x - 7000) / 50; }
                                else if (x > 8000 && x <= 9000) { nx = (x - 8000) / 50; }
                                else if (x > 9000 && x <= 10000) { nx = (x - 9000) / 50; }
                                else if (x > 10000 && x <= 11000) { nx = (x - 10000) / 50; }
                                else if (x > 11000 && x <= 12000) { nx = (x - 11000) / 50; }
                                else if (x > 12000) { nx = (x - 12000) / 50; }
                            }
                            // ny restarts every 800 pixels in the same way, so y 840 gives (840 -
                            // 800) / 40 = 1 and it stays within 0 to 20 up to y 2400.
                            if (y <= 800)
                            {
                                ny = (y / 40);
                            }
                            else
                            {
                                if (y > 800 && y <= 1600) { ny = (y - 800) / 40; }
                                else if (y > 1600 && y <= 2400) { ny = (y - 1600) / 40; }
                                else if (y > 2400) { ny = (y - 2400) / 40; }
                            }
                            // Top row is tested before bottom row and left column before right, so
                            // a block one tile high uses top pieces and one tile wide uses left
                            // pieces. The right-column piece is chosen only when x hits width - 50
                            // exactly, which needs width to be a multiple of 50.
                            if (y == 0)
                            {
                                if (x == 0)
                                {
                                    // Corners have fixed source x (5, 60, 115, 170) and no crack;
                                    // the sheet row is colour * 45 + 5, so colour 2 reads from y
                                    // 95.
                                    spriteBatch.Draw(rockdiamond, new Vector2(draw.X + x, draw.Y + y), new Rectangle(5, enemy[i].colour * 45 + 5, 50, 40), tint);
                                }
                                else if (x == enemy[i].width - 50)
                                {
                                    spriteBatch.Draw(rockdiamond, new Vector2(draw.X + x, draw.Y + y), new Rectangle(60, enemy[i].colour * 45 + 5, 50, 40), tint);
                                }
                                else
                                {
                                    // Edge and interior tiles add a crack frame from crack1,
                                    // indexed by the block's radius value and the wrapped nx, ny;
                                    // each frame is 55 pixels to the right of the last, starting
                                    // from the group's base x.
                                    spriteBatch.Draw(rockdiamond, new Vector2(draw.X + x, draw.Y + y), new Rectangle(225 + (crack1[enemy[i].radius, nx, ny] * 55), enemy[i].colour * 45 + 5, 50, 40), tint);
                                }
                            }
                            else if (y == enemy[i].height - 40)
                            {
                                if (x == 0)
                                {
                                    spriteBatch.Draw(rockdiamond, new Vector2(draw.X + x, draw.Y + y), new Rectangle(115, enemy[i].colour * 45 + 5, 50, 40), tint);
                                }
                                else if (x == enemy[i].width - 50)
                                {
                                    spriteBatch.Draw(rockdiamond, new Vector2(draw.X + x, draw.Y + y), new Rectangle(170, enemy[i].colour * 45 + 5, 50, 40), tint);
                                }
                                else
                                {
                                    spriteBatch.Draw(rockdiamond, new Vector2(draw.X + x, draw.Y + y), new Rectangle(445 + (crack1[enemy[i].radius, nx, ny] * 55), enemy[i].colour * 45 + 5, 50, 40), tint);
                                }
                            }
                            else
                            {
                                if (x == 0)
                                {
                                    spriteBatch.Draw(rockdiamond, new Vector2(draw.X + x, draw.Y + y), new Rectangle(665 + (crack1[enemy[i].radius, nx, ny] * 55), enemy[i].colour * 45 + 5, 50, 40), tint);
                                }
                                else if (x == enemy[i].width - 50)
                                {
                                    spriteBatch.Draw(rockdiamond, new Vector2(draw.X + x, draw.Y + y), new Rectangle(885 + (crack1[enemy[i].radius, nx, ny] * 55), enemy[i].colour * 45 + 5, 50, 40), tint);
                                }
                                else
                                {
                                    spriteBatch.Draw(rockdiamond, new Vector2(draw.X + x, draw.Y + y), new Rectangle(1105 + (crack1[enemy[i].radius, nx, ny] * 55), enemy[i].colour * 45 + 5, 50, 40), tint);
                                }
                            }
                        }
                    }
                    // Shading is stretched over the tiled grid, inset 22 pixels; scaling by (width
                    // - 42) / 800 and (height - 42) / 600 makes an 800 by 600 texture cover width
                    // - 42 by height - 42 pixels, so a 200 by 120 block gets scale 0.1975 by
                    // 0.0975.
                    if (enemy[i].extype == 0)
                    {
                        //sides of boxes
                        spriteBatch.Draw(rockshade, new Vector2(draw.X + 22, draw.Y + 22), null, new Color(1.0f, 1.0f, 1.0f, 1), 0.0f, new Vector2(0, 0), new Vector2((enemy[i].width - 42) / 800f, (enemy[i].height - 42) / 600f), SpriteEffects.None, 1f);
                        // A 760 by 20 top strip is stretched to width - 60 starting 29 pixels in,
                        // with fixed 20 by 20 end caps from source x 780 and 800 placed 9 pixels
                        // in from each side.
                        spriteBatch.Draw(rockshadeside, new Vector2(draw.X + 29, draw.Y + 0), new Rectangle(0, 0, 760, 20), new Color(1.0f, 1.0f, 1.0f, 1), 0.0f, new Vector2(0, 0), new Vector2((enemy[i].width - 60) / 760f, 1), SpriteEffects.None, 1f);
                        spriteBatch.Draw(rockshadeside, new Vector2(draw.X + 9, draw.Y + 0), new Rectangle(780, 0, 20, 20), new Color(1.0f, 1.0f, 1.0f, 1), 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 1f);
                        spriteBatch.Draw(rockshadeside, new Vector2(draw.X + enemy[i].width - 31, draw.Y + 0), new Rectangle(800, 0, 20, 20), new Color(1.0f, 1.0f, 1.0f, 1), 0.0f, new Vector2(0, 0), 1f, SpriteEffects.None, 1f);
                    }
                }
                else
                {
                    // Same tile layout as above but with fixed source x for every piece and no
                    // crack frames, all read from rockspot.
                    for (int y = 0; y < enemy[i].height; y += 40)
                    {
                        for (int x = 0; x < enemy[i].width; x += 50)
                        {
                            if (y == 0)
                            {
                                if (x == 0)
                                {
                                    // The sheet row is (extype - 5 + colour) * 45 + 5, so extype 5
                                    // with colour 0 reads row 0 and extype 6 with colour 1 reads
                                    // row 2.
                                    spriteBatch.Draw(rockspot, new Vector2(draw.X + x, draw.Y + y), new Rectangle(5, ((enemy[i].extype - 5 + enemy[i].colour) * 45) + 5, 50, 40), tint);
                                }
                                else if (x == enemy[i].width - 50)
                                {
                                    spriteBatch.Draw(rockspot, new Vector2(draw.X + x, draw.Y + y), new Rectangle(60, ((enemy[i].extype - 5 + enemy[i].colour) * 45) + 5, 50, 40), tint);
                                }
                                else
                                {
                                    spriteBatch.Draw(rockspot, new Vector2(draw.X + x, draw.Y + y), new Rectangle(225, ((enemy[i].extype - 5 + enemy[i].colour) * 45) + 5, 50, 40), tint);
                                }
                            }
                            else if (y == enemy[i].height - 40)
                            {
                                if (x == 0)
                                {
                                    spriteBatch.Draw(rockspot, new Vector2(draw.X + x, draw.Y + y), new Rectangle(115, ((enemy[i].extype - 5 + enemy[i].colour) * 45) + 5, 50, 40), tint);
                                }
                                else if (x == enemy[i].width - 50)
                                {
                                    spriteBatch.Draw(rockspot, new Vector2(draw.X + x, draw.Y + y), new Rectangle(170, ((enemy[i].extype - 5 + enemy[i].colour) * 45) + 5, 50, 40), tint);
                                }
                                else
                                {
                                    spriteBatch.Draw(rockspot, new Vector2(draw.X + x, draw.Y + y), new Rectangle(280, ((enemy[i].extype - 5 + enemy[i].colour) * 45) + 5, 50, 40), tint);
                                }
                            }
                            else
                            {
                                if (x == 0)
                                {
                                    spriteBatch.Draw(rockspot, new Vector2(draw.X + x, draw.Y + y), new Rectangle(335, ((enemy[i].extype - 5 + enemy[i].colour) * 45) + 5, 50, 40), tint);
                                }
                                else if (x == enemy[i].width - 50)
                                {
                                    spriteBatch.Draw(rockspot, new Vector2(draw.X + x, draw.Y + y), new Rectangle(390, ((enemy[i].extype - 5 + enemy[i].colour) * 45) + 5, 50, 40), tint);
                                }
                                else
                                {
                                    spriteBatch.Draw(rockspot, new Vector2(draw.X + x, draw.Y + y), new Rectangle(445, ((enemy[i].extype - 5 + enemy[i].colour) * 45) + 5, 50, 40), tint);
                                }
                            }
                        }
                    }
                    // Shading here is inset only 4 pixels on each side, scaled to width - 8 by
                    // height - 8 against the same 800 by 600 base.
                    if (enemy[i].extype == 5)
                    {
                        spriteBatch.Draw(rockshade, new Vector2(draw.X + 4, draw.Y + 4), null, new Color(1.0f, 1.0f, 1.0f, 1), 0.0f, new Vector2(0, 0), new Vector2((enemy[i].width - 8) / 800f, (enemy[i].height - 8) / 600f), SpriteEffects.None, 1f);
                    }
                    else
                    {
                        spriteBatch.Draw(rockshade, new Vector2(draw.X + 4, draw.Y + 4), null, new Color(1.0f, 1.0f, 1.0f, 1), 0.0f, new Vector2(0, 0), new Vector2((enemy[i].width - 8) / 800f, (enemy[i].height - 8) / 600f), SpriteEffects.None, 1f);
                    }
                }
            }
        }

        /// <summary>
        /// Draws a free buzzsaw centred on its position, with a small random shake while freezed is
        /// 0.
        /// </summary>
        public void drawobj2(int i, Random rand)
        {
            // Shake size grows with radius by integer division: radius 120 gives 2, and any radius
            // under 60 gives 0.
            int sh = enemy[i].radius / 60;
            Vector2 draw = new Vector2(enemy[i].position.X - camera.X, enemy[i].position.Y - camera.Y);
            // Random.Next excludes its upper bound, so with sh 2 each offset falls in -2 to 1;
            // with sh 0 Next(0, 0) returns 0 and there is no shake.
            if (freezed == 0) draw = new Vector2(enemy[i].position.X - camera.X + rand.Next(-sh, sh),
            enemy[i].position.Y - camera.Y + rand.Next(-sh, sh));
            // Origin 314, 314 is the sprite centre, and scale radius / 314 makes a 314 pixel
            // radius drawing appear at the saw's radius; alpha comes from transparent, and only
            // this layer turns by angle.
            spriteBatch.Draw(buzzsaw, new Vector2(draw.X, draw.Y), null,
            new Color(1.0f, 1.0f, 1.0f, enemy[i].transparent), enemy[i].angle,
            new Vector2(314, 314), enemy[i].radius / 314f, SpriteEffects.None, 1f);
            // The shade layer sits 4 pixels up and left at rotation 0, so it does not spin with
            // the blade.
            spriteBatch.Draw(buzzsawshade, new Vector2(draw.X - 4, draw.Y - 4), null, new Color(1.0f, 1.0f, 1.0f, enemy[i].transparent),
            0.0f, new Vector2(314, 314), enemy[i].radius / 314f, SpriteEffects.None, 1f);
        }

        /// <summary>
        /// Draws a light switch with a pulsing coloured glow, in one of four orientations chosen by
        /// extype.
        /// </summary>
        public void drawobj5(int i)
        {
            // Position is taken as the switch centre, so subtracting radius gives its top-left
            // corner on screen.
            Vector2 draw = new Vector2(Convert.ToInt32(enemy[i].position.X - camera.X) - enemy[i].radius, Convert.ToInt32(enemy[i].position.Y - camera.Y) - enemy[i].radius);
            // Culling treats the switch as 50 pixels square, whatever its radius.
            if (draw.X + 50 > -50 && draw.X < 1330 && draw.Y + 50 > -40 && draw.Y < 760)
            {
                // Marks this colour as on screen for other code to read; it is set only when the
                // switch passes the cull test and is not cleared here.
                switchonscreen[enemy[i].colour] = true;
                // Glow alpha is 0.8 + sin(lightsource) / 5, so it moves between 0.6 and 1.0 as
                // lightsource advances; colours 0 to 3 get red, blue, green and cyan, and any
                // other colour stays white.
                Color tint = new Color(1.0f, 1.0f, 1.0f, 0.8f + (Convert.ToSingle(Math.Sin(lightsource)) / 5));
                if (enemy[i].colour == 0)
                { tint = new Color(1.0f, 0.0f, 0.0f, 0.8f + (Convert.ToSingle(Math.Sin(lightsource)) / 5)); }
                if (enemy[i].colour == 1)
                { tint = new Color(0.0f, 0.0f, 1.0f, 0.8f + (Convert.ToSingle(Math.Sin(lightsource)) / 5)); }
                if (enemy[i].colour == 2)
                { tint = new Color(0.4f, 1.0f, 0.4f, 0.8f + (Convert.ToSingle(Math.Sin(lightsource)) / 5)); }
                if (enemy[i].colour == 3)
                { tint = new Color(0.0f, 1.0f, 1.0f, 0.8f + (Convert.ToSingle(Math.Sin(lightsource)) / 5)); }

                // extype 0 is an upright switch whose button sinks by buttonpushed for its colour;
                // the button's source column is colour * 50.
                if (enemy[i].extype == 0)
                {
                    // The glow scale is 1 + sin(lightsource) / 50, a pulse between 0.98 and 1.02
                    // around the 75, 80 centre of the glow frame.
                    spriteBatch.Draw(lightbulbon3, new Vector2(draw.X + 26, draw.Y + 17), new Rectangle(170, 0, 150, 160), tint,
                    0.0f, new Vector2(75, 80), (1f + (Convert.ToSingle(Math.Sin(lightsource) / 50))), SpriteEffects.None, 1f);
                    spriteBatch.Draw(switchy, new Vector2(draw.X - 2, draw.Y + buttonpushed[enemy[i].colour]), new Rectangle(enemy[i].colour * 50, 0, 50, 17), Color.White);
                    //torch switch
                    spriteBatch.Draw(switchbase, new Vector2(draw.X - 2, draw.Y + 14), new Rectangle(0, 0, 50, 12), Color.White);
                    //torch switch base
                }
                else
                {
                    // extype 3 mirrors the switch vertically, so the button rises by buttonpushed
                    // instead of sinking.
                    if (enemy[i].extype == 3)
                    {
                        spriteBatch.Draw(lightbulbon3, new Vector2(draw.X + 26, draw.Y + 5), new Rectangle(170, 0, 150, 160), tint, 0.0f, new Vector2(75, 80), (1f + (Convert.ToSingle(Math.Sin(lightsource) / 50))), SpriteEffects.None, 1f);
                        spriteBatch.Draw(switchy, new Vector2(draw.X - 2, draw.Y - buttonpushed[enemy[i].colour] + 7), new Rectangle(enemy[i].colour * 50, 0, 50, 17), Color.White, 0f, new Vector2(0, 0), 1f, SpriteEffects.FlipVertically, 1f);
                        spriteBatch.Draw(switchbase, new Vector2(draw.X - 2, draw.Y - 2), new Rectangle(0, 0, 50, 12), Color.White, 0f, new Vector2(0, 0), 1f, SpriteEffects.FlipVertically, 1f);
                    }
                    else if (enemy[i].extype == 1)
                    {
                        // extype 1 turns the button and base by 1.57 radians, about a quarter
                        // turn, and the button moves left by buttonpushed.
                        spriteBatch.Draw(lightbulbon3, new Vector2(draw.X + 10, draw.Y + 22), new Rectangle(170, 0, 150, 160), tint, 0.0f, new Vector2(75, 80), (1f + (Convert.ToSingle(Math.Sin(lightsource) / 50))), SpriteEffects.None, 1f);
                        spriteBatch.Draw(switchy, new Vector2(draw.X + 5 - buttonpushed[enemy[i].colour], draw.Y), new Rectangle(enemy[i].colour * 50, 0, 50, 17), Color.White, 1.57f, new Vector2(0, 16), 1f, SpriteEffects.FlipHorizontally, 1f);
                        spriteBatch.Draw(switchbase, new Vector2(draw.X - 5, draw.Y), new Rectangle(0, 0, 50, 12), Color.White, 1.57f, new Vector2(0, 11), 1f, SpriteEffects.FlipHorizontally, 1f);
                    }
                    else if (enemy[i].extype == 2)
                    {
                        // extype 2 turns by -1.57 radians the other way, so the button moves right
                        // by buttonpushed; any extype other than 0 to 3 draws nothing but has
                        // still set switchonscreen.
                        spriteBatch.Draw(lightbulbon3, new Vector2(draw.X + 20, draw.Y + 22), new Rectangle(170, 0, 150, 160), tint,
                        0.0f, new Vector2(75, 80), (1f + (Convert.ToSingle(Math.Sin(lightsource) / 50))), SpriteEffects.None, 1f);

                        spriteBatch.Draw(switchy, new Vector2(draw.X + 20 + buttonpushed[enemy[i].colour], draw.Y), new Rectangle(enemy[i].colour * 50, 0, 50, 17),
                        Color.White, -1.57f, new Vector2(50, 16), 1f, SpriteEffects.None, 1f);

                        spriteBatch.Draw(switchbase, new Vector2(draw.X + 29, draw.Y), new Rectangle(0, 0, 50, 12), Color.White, -1.57f, new Vector2(49, 11), 1f, SpriteEffects.None, 1f);
                    }
                }
            }
        }

        /// <summary>
        /// Draws a saw swinging on an arm: the pivot is at position and the saw at the arm's far
        /// end, width pixels away.
        /// </summary>
        public void drawobj7(int i, Random rand)
        {
            Vector2 start = new Vector2(0, 0);
            // Sine for X and cosine for Y put angle 0 straight below the pivot; angle pi/2 puts
            // the saw width pixels to the right.
            start.X = enemy[i].position.X + (enemy[i].width * (Convert.ToSingle(Math.Sin(enemy[i].angle))));
            start.Y = enemy[i].position.Y + (enemy[i].width * (Convert.ToSingle(Math.Cos(enemy[i].angle))));
            int sh = enemy[i].radius / 60;
            Vector2 draw = new Vector2(start.X - camera.X, start.Y - camera.Y);
            // The shake is added only to the saw's drawn position; the arm and both pivot sprites
            // use unshaken coordinates.
            if (freezed == 0) draw = new Vector2(start.X - camera.X + rand.Next(-sh, sh), start.Y - camera.Y + rand.Next(-sh, sh));
            Vector2 newposp = new Vector2(enemy[i].position.X - camera.X, enemy[i].position.Y - camera.Y);
            // The blade spins by angleacc, separate from the arm's swing angle.
            spriteBatch.Draw(buzzsaw, new Vector2(draw.X, draw.Y), null, new Color(1.0f, 1.0f, 1.0f, enemy[i].transparent),
            enemy[i].angleacc, new Vector2(314, 314), enemy[i].radius / 314f, SpriteEffects.None, 1f);
            spriteBatch.Draw(buzzsawshade, new Vector2(draw.X - 4, draw.Y - 4), null, new Color(1.0f, 1.0f, 1.0f, enemy[i].transparent), 0.0f,
            new Vector2(314, 314), enemy[i].radius / 314f, SpriteEffects.None, 1f);
            // The arm hangs from the pivot and turns by -angle, because a positive screen rotation
            // moves a downward arm's tip toward -X while start moves toward +X; its height is
            // scaled by width / 100 to reach the saw.
            spriteBatch.Draw(sawarm, new Vector2(newposp.X, newposp.Y), null, Color.White, -enemy[i].angle, new Vector2(20, 0), new Vector2(1f, enemy[i].width / 100), SpriteEffects.None, 1f);
            spriteBatch.Draw(sawpivot, new Vector2(start.X - camera.X, start.Y - camera.Y), null, Color.White, -enemy[i].angle, new Vector2(36, 63), new Vector2(1, 1), SpriteEffects.None, 1f);
            // The second pivot piece sits at the fixed end, turned an extra 3.1415 radians so it
            // faces the opposite way from the saw-end piece.
            spriteBatch.Draw(sawpivot, new Vector2(newposp.X, newposp.Y), null, Color.White, -enemy[i].angle + 3.1415f, new Vector2(37, 63), new Vector2(1, 1), SpriteEffects.None, 1f);
        }

        /// <summary>
        /// Draws a thin one-row ledge of 50 pixel pieces with a shadow strip under it.
        /// </summary>
        public void drawobj8(int i)
        {
            camxint = Convert.ToInt32(enemy[i].position.X - camera.X);
            camyint = Convert.ToInt32(enemy[i].position.Y - camera.Y);
            Vector2 draw = new Vector2(camxint, camyint);

            // Culling uses the exact 1280 screen width and 720 height, with 40 pixels above;
            // unlike drawobj1 there is no one-pixel offset.
            if (draw.X + enemy[i].width > 0 && draw.X < 1280 && draw.Y > -40 && draw.Y < 720)
            {
                Color tint = Color.White;
                for (int x = 0; x < enemy[i].width; x += 50)
                {
                    // gr alternates middle pieces: x 50 gives 55 and source x 115, x 100 gives 0
                    // and source x 60.
                    int gr = (x / 50 & 1) * 55;
                    if (x == 0)
                    {
                        // The rockthin row is colour * 30 + 4 and pieces are 25 pixels tall, drawn
                        // one pixel below the ledge's top; the right-end piece again needs width
                        // to be a multiple of 50.
                        spriteBatch.Draw(rockthin, new Vector2(draw.X + x, draw.Y + 1), new Rectangle(5, enemy[i].colour * 30 + 4, 50, 25), tint);
                    }
                    else if (x == enemy[i].width - 50)
                    {
                        spriteBatch.Draw(rockthin, new Vector2(draw.X + x, draw.Y + 1), new Rectangle(170, enemy[i].colour * 30 + 4, 50, 25), tint);
                    }
                    else
                    {
                        spriteBatch.Draw(rockthin, new Vector2(draw.X + x, draw.Y + 1), new Rectangle(60 + gr, enemy[i].colour * 30 + 4, 50, 25), tint);
                    }
                }
            }
            //sides of boxes
            spriteBatch.Draw(rockshadeside, new Vector2(draw.X + 4, draw.Y + 4), new Rectangle(0, 0, 760, 12), new Color(1.0f, 1.0f, 1.0f, 1),
            0.0f, new Vector2(0, 0), new Vector2((enemy[i].width - 8) / 760f, 1), SpriteEffects.None, 1f);
        }
    }
}
