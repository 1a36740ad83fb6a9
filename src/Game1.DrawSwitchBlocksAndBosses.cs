/*
 * Draws several kinds of level object, each method taking an index into the enemy array and
 * drawing that entry. Each method turns the entry's world position into a screen position by
 * subtracting the camera, and most skip drawing when the object is off screen. Each then makes
 * spriteBatch.Draw calls, so it has to run inside an active sprite batch. The colour switch blocks
 * fade with the per-colour buttonpushed counters and with invertswitch, and they set
 * switchblockonscreen for their colour. Some methods also write shared fields: camxint and camyint
 * are overwritten by three of them, and eyeblur keeps a four-entry position history that changes
 * on every eye boss draw.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Drawing enemies
        //Big panda
        public void drawobj10(int i)
        {
            // The sprite is placed 24 pixels above the camera-relative position and 100 pixels to
            // its left. There is no off-screen check, so the draw calls are made every time.
            Vector2 enemypos = new Vector2(enemy[i].position.X - camera.X, enemy[i].position.Y - camera.Y - 24);
            // A zero horizontal acceleration counts as facing right, so an object standing still
            // uses the right-facing sheets.
            if (enemy[i].acc.X >= 0)
            {
                // Frames 0-2 come from the first right sheet and frames 3-4 from the second, both
                // on the row at y 0. Frames 5-7 and 8 and up use the row at y 700 of the same two
                // sheets. For example, animframe 6 gives column 6-5=1, which is source x 430 and y
                // 700 on bigpandaright1.
                if (enemy[i].animframe <= 4)
                {
                    if (enemy[i].animframe <= 2)
                        spriteBatch.Draw(bigpandaright1, new Vector2(enemypos.X - 100, enemypos.Y), new Rectangle(enemy[i].animframe * 430, 0, 420, 600), Color.White);
                    else
                        spriteBatch.Draw(bigpandaright2, new Vector2(enemypos.X - 100, enemypos.Y), new Rectangle((enemy[i].animframe - 3) * 430, 0, 420, 600), Color.White);
                }
                else
                {
                    if (enemy[i].animframe <= 7)
                        spriteBatch.Draw(bigpandaright1, new Vector2(enemypos.X - 100, enemypos.Y), new Rectangle((enemy[i].animframe - 5) * 430, 700, 420, 600), Color.White);
                    else
                        spriteBatch.Draw(bigpandaright2, new Vector2(enemypos.X - 100, enemypos.Y), new Rectangle((enemy[i].animframe - 8) * 430, 700, 420, 600), Color.White);
                }
            }
            else
            {
                // The left-facing sheets use the same frame ranges, but their columns are 460
                // pixels apart and 430 wide, and the sprite is drawn 6 pixels lower than the
                // right-facing one.
                if (enemy[i].animframe <= 4)
                {
                    if (enemy[i].animframe <= 2)
                        spriteBatch.Draw(bigpandaleft1, new Vector2(enemypos.X - 100, enemypos.Y + 6), new Rectangle(enemy[i].animframe * 460, 0, 430, 600), Color.White);
                    else
                        spriteBatch.Draw(bigpandaleft2, new Vector2(enemypos.X - 100, enemypos.Y + 6), new Rectangle((enemy[i].animframe - 3) * 460, 0, 430, 600), Color.White);
                }
                else
                {
                    if (enemy[i].animframe <= 7)
                        spriteBatch.Draw(bigpandaleft1, new Vector2(enemypos.X - 100, enemypos.Y + 6), new Rectangle((enemy[i].animframe - 5) * 460, 700, 430, 600), Color.White);
                    else
                        spriteBatch.Draw(bigpandaleft2, new Vector2(enemypos.X - 100, enemypos.Y + 6), new Rectangle((enemy[i].animframe - 8) * 460, 700, 430, 600), Color.White);
                }
            }
        }

        //Rock, diamond & spot
        public void drawobj6(int i)
        {
            // The position is rounded to whole pixels so that the 50x40 tiles meet without seams.
            // These shared fields are also overwritten by drawobj9 and drawobj12.
            camxint = Convert.ToInt32(enemy[i].position.X - camera.X);
            camyint = Convert.ToInt32(enemy[i].position.Y - camera.Y);

            Vector2 enemypos = new Vector2(camxint - 1, camyint - 1);
            // The block is drawn if any part of it falls within 50 pixels horizontally or 40
            // vertically of a 1280x720 area, which is one tile of margin on each side.
            if (enemypos.X + enemy[i].width > -50 && enemypos.X < 1330 && enemypos.Y + enemy[i].height > -40 && enemypos.Y < 760)
            {
                // This only ever sets the flag for the block's colour; nothing in this method
                // clears it.
                switchblockonscreen[enemy[i].colour] = true;
                float alpha = 1;
                if (invertswitch == false)
                {
                    // Colours 0-3 read their own counter, and any other colour falls back to
                    // counter 4. For example, a counter of 6 gives 1 - 6/12 = 0.5, and at 12 the
                    // block is fully transparent.
                    alpha = 1 - (float)buttonpushed[4] / 12;
                    if (enemy[i].colour == 0) alpha = 1 - (float)buttonpushed[0] / 12;
                    if (enemy[i].colour == 1) alpha = 1 - (float)buttonpushed[1] / 12;
                    if (enemy[i].colour == 2) alpha = 1 - (float)buttonpushed[2] / 12;
                    if (enemy[i].colour == 3) alpha = 1 - (float)buttonpushed[3] / 12;
                }
                else
                {
                    // With invertswitch set, the fade runs the other way, starting from 0.2. A
                    // counter of 6 gives 0.2 + 0.5 = 0.7.
                    alpha = 0.2f + (float)buttonpushed[4] / 12;
                    if (enemy[i].colour == 0) alpha = 0.2f + (float)buttonpushed[0] / 12;
                    if (enemy[i].colour == 1) alpha = 0.2f + (float)buttonpushed[1] / 12;
                    if (enemy[i].colour == 2) alpha = 0.2f + (float)buttonpushed[2] / 12;
                    if (enemy[i].colour == 3) alpha = 0.2f + (float)buttonpushed[3] / 12;
                }

                // Spikes go down the left side when carrying is set and down the right side when
                // ridden is set, one per 40-pixel row. They use the sheet rows at y 90 and 135,
                // and stab picks the column in 55-pixel steps.
                for (int yy = 0; yy < enemy[i].height; yy += 40)
                {
                    if (enemy[i].carrying == true)
                    {
                        spriteBatch.Draw(stabby, new Vector2(enemypos.X - 50, enemypos.Y + yy), new Rectangle(stab * 55, 90, 50, 40), new Color(1, 1, 1, alpha));
                    }
                    if (enemy[i].ridden == true)
                    {
                        spriteBatch.Draw(stabby, new Vector2(enemypos.X + enemy[i].width, enemypos.Y + yy), new Rectangle(stab * 55, 135, 50, 40), new Color(1, 1, 1, alpha));
                    }
                }
                // Spikes go along the top when jump is set and along the bottom when thrown is
                // set, one per 50-pixel column. They are issued before the block tiles, so the
                // tiles are drawn later in the same batch.
                for (int xx = 0; xx < enemy[i].width; xx += 50)
                {
                    if (enemy[i].jump == true)
                    {
                        spriteBatch.Draw(stabby, new Vector2(enemypos.X + xx, enemypos.Y - 40), new Rectangle(stab * 55, 0, 50, 40), new Color(1, 1, 1, alpha));
                    }
                    if (enemy[i].thrown == true)
                    {
                        spriteBatch.Draw(stabby, new Vector2(enemypos.X + xx, enemypos.Y + enemy[i].height), new Rectangle(stab * 55, 45, 50, 40), new Color(1, 1, 1, alpha));
                    }
                }

                // Extype 0 draws the cracked diamond tiles with a shaded top edge, and every other
                // extype uses the rockspot sheet. The sheet row is colour*45+5, so colour 2 reads
                // from y 95.
                if (enemy[i].extype == 0)
                {
                    for (int yy = 0; yy < enemy[i].height; yy += 40)
                    {
                        for (int xx = 0; xx < enemy[i].width; xx += 50)
                        {
                            int xxx = (xx / 50 % 2) * 55;
                            int yyy = (yy / 40 % 2) * 55;
                            // nx is the column index within the current 1000-pixel band. For
                            // example, xx 1250 gives (1250-1000)/50 = 5, while xx exactly 1000
                            // stays in the first case and gives 20.
                            if (xx <= 1000) nx = xx / 50; else
                            {
                                if (xx > 1000 && xx <= 2000) nx = (xx - 1000) / 50;
                                else if (xx > 2000 && xx <= 3000) nx = (xx - 2000) / 50;
                                else if (xx > 3000 && xx <= 4000) nx = (xx - 3000) / 50;
                                else if (xx > 4000 && xx <= 5000) nx = (xx - 4000) / 50;
                                else if (xx > 5000 && xx <= 6000) nx = (xx - 5000) / 50;
                                else if (xx > 6000 && xx <= 7000) nx = (xx - 6000) / 50;
                                else if (xx > 7000 && xx <= 8000) nx = (xx - 7000) / 50;
                                else if (xx > 8000 && xx <= 9000) nx = (xx - 8000) / 50;
                                else if (xx > 9000 && xx <= 10000) nx = (xx - 9000) / 50;
                                else if (xx > 10000 && xx <= 11000) nx = (xx - 10000) / 50;
                                else if (xx > 11000 && xx <= 12000) nx = (xx - 11000) / 50;
                                else if (xx > 12000) nx = (xx - 12000) / 50;
                            }
                            // ny works the same way in 800-pixel bands. For example, yy 840 gives
                            // 1, and yy 800 gives 20.
                            if (yy <= 800) ny = yy / 40; else
                            {
                                if (yy > 800 && yy <= 1600) ny = (yy - 800) / 40;
                                else if (yy > 1600 && yy <= 2400) ny = (yy - 1600) / 40;
                                else if (yy > 2400) ny = (yy - 2400) / 40;
                            }
                            // The tile is chosen by where it sits in the block: corners, then
                            // edges, then the interior. The right column and bottom row are
                            // matched exactly, so they are only drawn as edges when the width is a
                            // multiple of 50 and the height a multiple of 40. The top, bottom and
                            // interior tiles add crack1[radius, nx, ny]*55 to their source x,
                            // which picks a crack variant.
                            if (yy == 0)
                            {
                                if (xx == 0)
                                    spriteBatch.Draw(rockdiamond, new Vector2(enemypos.X + xx, enemypos.Y + yy), new Rectangle(5, enemy[i].colour * 45 + 5, 50, 40), new Color(1, 1, 1, alpha));
                                else if (xx == enemy[i].width - 50)
                                    spriteBatch.Draw(rockdiamond, new Vector2(enemypos.X + xx, enemypos.Y + yy), new Rectangle(60, enemy[i].colour * 45 + 5, 50, 40), new Color(1, 1, 1, alpha));
                                else
                                    spriteBatch.Draw(rockdiamond, new Vector2(enemypos.X + xx, enemypos.Y + yy), new Rectangle(225 + (crack1[enemy[i].radius, nx, ny] * 55), enemy[i].colour * 45 + 5, 50, 40), new Color(1, 1, 1, alpha));
                            }
                            else if (yy == enemy[i].height - 40)
                            {
                                if (xx == 0)
                                    spriteBatch.Draw(rockdiamond, new Vector2(enemypos.X + xx, enemypos.Y + yy), new Rectangle(115, enemy[i].colour * 45 + 5, 50, 40), new Color(1, 1, 1, alpha));
                                else if (xx == enemy[i].width - 50)
                                    spriteBatch.Draw(rockdiamond, new Vector2(enemypos.X + xx, enemypos.Y + yy), new Rectangle(170, enemy[i].colour * 45 + 5, 50, 40), new Color(1, 1, 1, alpha));
                                else
                                    spriteBatch.Draw(rockdiamond, new Vector2(enemypos.X + xx, enemypos.Y + yy), new Rectangle(445 + (crack1[enemy[i].radius, nx, ny] * 55), enemy[i].colour * 45 + 5, 50, 40), new Color(1, 1, 1, alpha));
                            }
                            else
                            {
                                // The side columns and the interior start at source x 665, 885 and
                                // 1105, and each one also adds the crack variant offset.
                                if (xx == 0)
                                    spriteBatch.Draw(rockdiamond, new Vector2(enemypos.X + xx, enemypos.Y + yy), new Rectangle(665 + (crack1[enemy[i].radius, nx, ny] * 55), enemy[i].colour * 45 + 5, 50, 40), new Color(1, 1, 1, alpha));
                                else if (xx == enemy[i].width - 50)
                                    spriteBatch.Draw(rockdiamond, new Vector2(enemypos.X + xx, enemypos.Y + yy), new Rectangle(885 + (crack1[enemy[i].radius, nx, ny] * 55), enemy[i].colour * 45 + 5, 50, 40), new Color(1, 1, 1, alpha));
                                else
                                    spriteBatch.Draw(rockdiamond, new Vector2(enemypos.X + xx, enemypos.Y + yy), new Rectangle(1105 + (crack1[enemy[i].radius, nx, ny] * 55), enemy[i].colour * 45 + 5, 50, 40), new Color(1, 1, 1, alpha));
                            }
                        }
                    }

                    if (enemy[i].extype == 0)
                    {
                        // The shading is left off once the block has faded to 0.3 alpha or below.
                        if (alpha > 0.3f)
                        {
                            // The scale factors map an 800x600 source onto a rectangle that is 42
                            // pixels smaller in each direction, drawn from a 22-pixel inset. For
                            // example, a 200x120 block gets a scale of 158/800 by 78/600.
                            spriteBatch.Draw(rockshade, new Vector2(enemypos.X + 22, enemypos.Y + 22), null, new Color(1, 1, 1, alpha), 0, new Vector2(0, 0), new Vector2((float)(enemy[i].width - 42) / 800, (float)(enemy[i].height - 42) / 600), SpriteEffects.None, 1);
                            // The top strip is stretched to width-60 pixels starting 29 pixels in.
                            // The next two calls add 20-pixel end caps at x 9 and at width-31.
                            spriteBatch.Draw(rockshadeside, new Vector2(enemypos.X + 29, enemypos.Y + 0), new Rectangle(0, 0, 760, 20), new Color(1, 1, 1, alpha), 0, new Vector2(0, 0), new Vector2((float)(enemy[i].width - 60) / 760, 1), SpriteEffects.None, 1);
                            spriteBatch.Draw(rockshadeside, new Vector2(enemypos.X + 9, enemypos.Y + 0), new Rectangle(780, 0, 20, 20), new Color(1, 1, 1, alpha), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
                            spriteBatch.Draw(rockshadeside, new Vector2(enemypos.X + enemy[i].width - 31, enemypos.Y + 0), new Rectangle(800, 0, 20, 20), new Color(1, 1, 1, alpha), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
                        }
                    }
                }
                else
                {
                    for (int yy = 0; yy < enemy[i].height; yy += 40)
                    {
                        for (int xx = 0; xx < enemy[i].width; xx += 50)
                        {
                            if (yy == 0)
                            {
                                // The spot sheet row is (extype-5+colour)*45+5. For example,
                                // extype 5 with colour 0 reads y 5, and extype 6 with colour 1
                                // reads y 95.
                                if (xx == 0)
                                    spriteBatch.Draw(rockspot, new Vector2(enemypos.X + xx, enemypos.Y + yy), new Rectangle(5, (enemy[i].extype - 5 + enemy[i].colour) * 45 + 5, 50, 40), new Color(1, 1, 1, alpha));
                                else if (xx == enemy[i].width - 50)
                                    spriteBatch.Draw(rockspot, new Vector2(enemypos.X + xx, enemypos.Y + yy), new Rectangle(60, (enemy[i].extype - 5 + enemy[i].colour) * 45 + 5, 50, 40), new Color(1, 1, 1, alpha));
                                else
                                    spriteBatch.Draw(rockspot, new Vector2(enemypos.X + xx, enemypos.Y + yy), new Rectangle(225, (enemy[i].extype - 5 + enemy[i].colour) * 45 + 5, 50, 40), new Color(1, 1, 1, alpha));
                            }
                            else if (yy == enemy[i].height - 40)
                            {
                                if (xx == 0)
                                    spriteBatch.Draw(rockspot, new Vector2(enemypos.X + xx, enemypos.Y + yy), new Rectangle(115, (enemy[i].extype - 5 + enemy[i].colour) * 45 + 5, 50, 40), new Color(1, 1, 1, alpha));
                                else if (xx == enemy[i].width - 50)
                                    spriteBatch.Draw(rockspot, new Vector2(enemypos.X + xx, enemypos.Y + yy), new Rectangle(170, (enemy[i].extype - 5 + enemy[i].colour) * 45 + 5, 50, 40), new Color(1, 1, 1, alpha));
                                else
                                    spriteBatch.Draw(rockspot, new Vector2(enemypos.X + xx, enemypos.Y + yy), new Rectangle(280, (enemy[i].extype - 5 + enemy[i].colour) * 45 + 5, 50, 40), new Color(1, 1, 1, alpha));
                            }
                            else
                            {
                                if (xx == 0)
                                    spriteBatch.Draw(rockspot, new Vector2(enemypos.X + xx, enemypos.Y + yy), new Rectangle(335, (enemy[i].extype - 5 + enemy[i].colour) * 45 + 5, 50, 40), new Color(1, 1, 1, alpha));
                                else if (xx == enemy[i].width - 50)
                                    spriteBatch.Draw(rockspot, new Vector2(enemypos.X + xx, enemypos.Y + yy), new Rectangle(390, (enemy[i].extype - 5 + enemy[i].colour) * 45 + 5, 50, 40), new Color(1, 1, 1, alpha));
                                else
                                    spriteBatch.Draw(rockspot, new Vector2(enemypos.X + xx, enemypos.Y + yy), new Rectangle(445, (enemy[i].extype - 5 + enemy[i].colour) * 45 + 5, 50, 40), new Color(1, 1, 1, alpha));
                            }
                        }
                    }
                    // Spot blocks use a full shade inset by 4 pixels on every side, with a scale
                    // of (width-8)/800 by (height-8)/600.
                    if (enemy[i].extype == 5)
                    {
                        if (alpha > 0.3f)
                        {
                            spriteBatch.Draw(rockshade, new Vector2(enemypos.X + 4, enemypos.Y + 4), null, new Color(1, 1, 1, alpha), 0, new Vector2(0, 0), new Vector2((float)(enemy[i].width - 8) / 800, (float)(enemy[i].height - 8) / 600), SpriteEffects.None, 1);
                        }
                    }
                    else
                    {
                        if (alpha > 0.3f)
                        {
                            spriteBatch.Draw(rockshade, new Vector2(enemypos.X + 4, enemypos.Y + 4), null, new Color(1, 1, 1, alpha), 0, new Vector2(0, 0), new Vector2((float)(enemy[i].width - 8) / 800, (float)(enemy[i].height - 8) / 600), SpriteEffects.None, 1);
                        }
                    }
                }
            }
        }

        //Castle straw
        public void drawobj11(int i)
        {
            Vector2 enemypos = new Vector2(enemy[i].position.X - camera.X, enemy[i].position.Y - camera.Y);
            // The off-screen check uses a fixed box of 140 by 150 pixels around the position
            // instead of the object's own width and height.
            if (enemypos.X + 140 > -50 && enemypos.X - 140 < 1330 && enemypos.Y + 150 > -40 && enemypos.Y - 150 < 760)
            {
                // The sprite's top-left corner is drawn 12 pixels left of and 120 pixels above the
                // position.
                spriteBatch.Draw(castlestraw, new Vector2(enemypos.X - 12, enemypos.Y - 120), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            }
        }

        //Crumbly block
        public void drawobj3(int i)
        {
            // The position is rounded to whole pixels before the off-screen check. This check is
            // exact to the 1280x720 area, with no margin.
            Vector2 enemypos = new Vector2(Convert.ToInt32(enemy[i].position.X - camera.X), Convert.ToInt32(enemy[i].position.Y - camera.Y));
            if (enemypos.X + enemy[i].width > 0 && enemypos.X < 1280 && enemypos.Y + enemy[i].height > 0 && enemypos.Y < 720)
            {
                // 2*sin(timer) shakes the block up to 2 pixels left or right. Each animframe
                // column is 105 pixels wide, starting 2 pixels in.
                spriteBatch.Draw(crumble, new Vector2(enemypos.X + 2 * (float)Math.Sin(enemy[i].timer), enemypos.Y), new Rectangle(enemy[i].animframe * 105 + 2, 2, 105, 85), Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            }
        }

        //Crumbly thin block
        public void drawobj12(int i)
        {
            camxint = Convert.ToInt32(enemy[i].position.X - camera.X);
            camyint = Convert.ToInt32(enemy[i].position.Y - camera.Y);

            // The row is drawn 2 pixels higher than the rounded position. The vertical check only
            // looks at the top edge, because the strip is a single 40-pixel row.
            Vector2 enemypos = new Vector2(camxint, camyint - 2);
            if (enemypos.X + enemy[i].width > 0 && enemypos.X < 1280 && enemypos.Y > -40 && enemypos.Y < 720)
            {
                for (int xx = 0; xx < enemy[i].width; xx += 50)
                {
                    // xxx switches between 0 and 50 from one column to the next, so the interior
                    // alternates between the tiles at source x 120 and 170.
                    int xxx = (xx / 50 % 2) * 50;
                    // The left cap is drawn 2 pixels further left and read 52 pixels wide. The
                    // right cap comes from source x 280. Every tile shares the same sin(timer)
                    // shake, and the sheet row is 2+animframe*40.
                    if (xx == 0)
                        spriteBatch.Draw(crumblethin, new Vector2(enemypos.X + xx - 2 + 2 * (float)Math.Sin(enemy[i].timer), enemypos.Y), new Rectangle(8, 2 + enemy[i].animframe * 40, 52, 34), Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
                    else if (xx == enemy[i].width - 50)
                        spriteBatch.Draw(crumblethin, new Vector2(enemypos.X + xx + 2 * (float)Math.Sin(enemy[i].timer), enemypos.Y), new Rectangle(280, 2 + enemy[i].animframe * 40, 52, 34), Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
                    else
                        spriteBatch.Draw(crumblethin, new Vector2(enemypos.X + xx + 2 * (float)Math.Sin(enemy[i].timer), enemypos.Y), new Rectangle(120 + xxx, 2 + enemy[i].animframe * 40, 51, 34), Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
                }
            }
        }

        //Rock thin
        public void drawobj9(int i)
        {
            camxint = Convert.ToInt32(enemy[i].position.X - camera.X);
            camyint = Convert.ToInt32(enemy[i].position.Y - camera.Y);

            Vector2 enemypos = new Vector2(camxint, camyint);
            if (enemypos.X + enemy[i].width > 0 && enemypos.X < 1280 && enemypos.Y > -40 && enemypos.Y < 720)
            {
                // This is the same visibility flag and fade rule as in drawobj6, but the fade here
                // is kept as a white tint whose alpha channel carries the computed fade.
                switchblockonscreen[enemy[i].colour] = true;
                Color alpha = new Color(1, 1, 1, 1);
                if (invertswitch == false)
                {
                    alpha = new Color(1, 1, 1, 1 - (float)buttonpushed[4] / 12);
                    if (enemy[i].colour == 0) alpha = new Color(1, 1, 1, 1 - (float)buttonpushed[0] / 12);
                    if (enemy[i].colour == 1) alpha = new Color(1, 1, 1, 1 - (float)buttonpushed[1] / 12);
                    if (enemy[i].colour == 2) alpha = new Color(1, 1, 1, 1 - (float)buttonpushed[2] / 12);
                    if (enemy[i].colour == 3) alpha = new Color(1, 1, 1, 1 - (float)buttonpushed[3] / 12);
                }
                else
                {
                    alpha = new Color(1, 1, 1, 0.2f + (float)buttonpushed[4] / 12);
                    if (enemy[i].colour == 0) alpha = new Color(1, 1, 1, 0.2f + (float)buttonpushed[0] / 12);
                    if (enemy[i].colour == 1) alpha = new Color(1, 1, 1, 0.2f + (float)buttonpushed[1] / 12);
                    if (enemy[i].colour == 2) alpha = new Color(1, 1, 1, 0.2f + (float)buttonpushed[2] / 12);
                    if (enemy[i].colour == 3) alpha = new Color(1, 1, 1, 0.2f + (float)buttonpushed[3] / 12);
                }
                // The first and last 50-pixel columns use the end caps at source x 5 and 170, and
                // the columns between alternate between 60 and 115. The sheet row is
                // colour*30+155.
                for (int xx = 0; xx < enemy[i].width; xx += 50)
                {
                    int xxx = (xx / 50 % 2) * 55;
                    if (xx == 0)
                        spriteBatch.Draw(rockthin, new Vector2(enemypos.X + xx, enemypos.Y), new Rectangle(5, enemy[i].colour * 30 + 155, 50, 30), alpha);
                    else if (xx == enemy[i].width - 50)
                        spriteBatch.Draw(rockthin, new Vector2(enemypos.X + xx, enemypos.Y), new Rectangle(170, enemy[i].colour * 30 + 155, 50, 30), alpha);
                    else
                        spriteBatch.Draw(rockthin, new Vector2(enemypos.X + xx, enemypos.Y), new Rectangle(60 + xxx, enemy[i].colour * 30 + 155, 50, 30), alpha);
                }
                // A shade strip 14 pixels tall is stretched across width-10 pixels, starting 5
                // pixels in and 3 down. It always uses the same tint as the tiles.
                spriteBatch.Draw(rockshadeside, new Vector2(enemypos.X + 5, enemypos.Y + 3), new Rectangle(0, 0, 760, 14), alpha, 0, new Vector2(0, 0), new Vector2((float)(enemy[i].width - 10) / 760, 1), SpriteEffects.None, 1);
            }
        }

        //Eyeboss
        public void drawobj13(int i)
        {
            // The eye boss's world position, shifted by the camera, gives where the eye is drawn
            // this frame.
            Vector2 enemypos = new Vector2(enemy[i].position.X - camera.X, enemy[i].position.Y - camera.Y);
            // The history slides down by one entry on every call, and the current world position
            // is stored last. The history holds world positions, so the camera is subtracted only
            // when drawing and the trail stays fixed in the level while the camera moves.
            eyeblur[0] = eyeblur[1];
            eyeblur[1] = eyeblur[2];
            eyeblur[2] = eyeblur[3];
            eyeblur[3] = enemy[i].position;
            // Only entries 0 and 2 are drawn, which are the positions from three calls ago and one
            // call ago. They are drawn in black at alpha 0.3 and 0.5, so the newer one is darker.
            for (int xx = 0; xx < 4; xx += 2)
            {
                spriteBatch.Draw(eyeboss, new Vector2(eyeblur[xx].X - camera.X, eyeblur[xx].Y - camera.Y), null, new Color(0, 0, 0, 0.3f + (float)xx / 10), enemy[i].rotate, new Vector2(310, 310), new Vector2((float)enemy[i].radius / 600 + enemy[i].squishx / 50, (float)enemy[i].radius / 600 - enemy[i].squishx / 50), SpriteEffects.None, 1);
            }
            // The scale is radius/600 plus squishx/50 across and minus squishx/50 down. For
            // example, radius 300 with squishx 5 gives 0.7 by 0.5. Green and blue drop by
            // (onblock-2+animdelay)/25; for example, 4-2+3 = 5 gives 0.8, which tints the eye red.
            // The sprite rotates about (310,310).
            spriteBatch.Draw(eyeboss, new Vector2(enemypos.X, enemypos.Y), null, new Color(1, 1 - (float)(enemy[i].onblock - 2 + enemy[i].animdelay) / 25, 1 - (float)(enemy[i].onblock - 2 + enemy[i].animdelay) / 25, enemy[i].transparent), enemy[i].rotate, new Vector2(310, 310), new Vector2((float)enemy[i].radius / 600 + enemy[i].squishx / 50, (float)enemy[i].radius / 600 - enemy[i].squishx / 50), SpriteEffects.None, 1);
            // The shade layer has the same scale and alpha but is always drawn with zero rotation,
            // so it does not turn with the eye.
            spriteBatch.Draw(eyebossshade, new Vector2(enemypos.X, enemypos.Y), null, new Color(1, 1, 1, enemy[i].transparent), 0, new Vector2(310, 310), new Vector2((float)enemy[i].radius / 600 + enemy[i].squishx / 50, (float)enemy[i].radius / 600 - enemy[i].squishx / 50), SpriteEffects.None, 1);
        }
        #endregion
    }
}
