/*
 * Draws each living enemy near the view, in slot order, from the shared enemy array and the
 * camera. Each enemy is culled against the screen with a margin, which also records its onscreen
 * flag. Each one kept gets a cell cut from its sprite sheet, a tint, and a squash-and-rotate
 * transform that keeps its feet in place. The switch then picks a texture by kind. Carried,
 * thrown, stunned and dying kinds borrow their former kind's look through extype.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        public void drawenemy(Random rand)
        {
            // Slot 0 is not drawn: its freq is the count, so enemies occupy slots 1 to freq and a
            // freq of 0 draws nothing.
            for (int i = 1; i <= enemy[0].freq; i++)
            {
                if (!enemy[i].isalive) continue;

                //locals, camxint and camyint stay the camera for what comes after
                int enemyxint = Convert.ToInt32(enemy[i].position.X - camera.X);
                // Convert.ToInt32 rounds to the nearest whole pixel with halves going to even, not
                // truncation: 10.5 pixels past the camera becomes 10, and 11.5 becomes 12.
                int enemyyint = Convert.ToInt32(enemy[i].position.Y - camera.Y);

                // An enemy is kept if it overlaps the 1280 by 720 view grown by 50 pixels left and
                // right and 40 pixels up and down. A 60-wide enemy at x -100 reaches -40 and
                // stays; at x -111 it reaches -51 and is culled.
                if (!(enemyxint + enemy[i].width > -50 && enemyxint < 1330 && enemyyint + enemy[i].height > -40 && enemyyint < 760))
                {
                    enemy[i].onscreen = false;
                    continue;
                }
                enemy[i].onscreen = true;

                //the fire ghost wakes up the first time it is seen
                if (enemy[i].type == 8 && !enemy[i].facing) enemy[i].facing = true;

                //carried, thrown, stunned and dying enemies look like what they were
                int sort = enemy[i].type;
                // Any other kind draws as itself, and a sort with no case below draws nothing.
                if (sort == 9 || sort == 12 || sort == 13) sort = enemy[i].extype;

                //frames go across, colours go down, apple gone once dead
                int fw = enemy[i].width;
                int fh = enemy[i].height;
                int row = enemy[i].colour;
                if (row > 4) row = 4;
                // Cells are spaced by their size plus 5. A 50 by 60 enemy on animframe 3 with
                // colour 2 reads the cell at (165, 130), and colours above 4 share row 4.
                Rectangle frame = new Rectangle(enemy[i].animframe * (fw + 5), row * (fh + 5), fw, fh);

                // White keeps the sheet's own colours and only applies alpha; a shadow enemy is
                // solid black at the same alpha.
                Color tint = new Color(1, 1, 1, enemy[i].transparent);
                if (enemy[i].shadow) tint = new Color(0, 0, 0, enemy[i].transparent);

                //squashed from the feet up, turned about the middle
                Vector2 middle = new Vector2(enemyxint + fw / 2f, enemyyint + fh / 2f + fh / 2f * enemy[i].squishy);
                Vector2 origin = new Vector2(fw / 2f, fh / 2f);
                // Height scales by 1 - squishy while the centre drops by half the height times
                // squishy, so the bottom edge holds still. Height 60 with squishy 0.2 gives a
                // sprite 48 tall, centred 6 lower, on the same feet line.
                Vector2 squash = new Vector2(1 + enemy[i].squishx, 1 - enemy[i].squishy);
                SpriteEffects flip = SpriteEffects.None;
                // Only the pig's fall and leap textures use flip; the other kinds pick separate
                // left or right textures.
                if (!enemy[i].facing) flip = SpriteEffects.FlipHorizontally;

                switch (sort)
                {
                    case 0: //washing machine
                        spriteBatch.Draw(enemy0, middle, frame, tint, enemy[i].rotate, origin, squash, SpriteEffects.None, 1);
                        break;
                    case 1: //panda
                        if (enemy[i].facing) spriteBatch.Draw(pandaright, middle, frame, tint, enemy[i].rotate, origin, squash, SpriteEffects.None, 1);
                        else spriteBatch.Draw(pandaleft, middle, frame, tint, enemy[i].rotate, origin, squash, SpriteEffects.None, 1);
                        break;
                    case 2: //spaceman, turns round while he waits after a bump
                        // A non-zero fire shows the turn sheet, its sign choosing the mirror, one
                        // cell per 5 counts: fire -12 draws cell 2 flipped.
                        if (enemy[i].fire != 0)
                        {
                            frame.X = Math.Abs(enemy[i].fire) / 5 * (fw + 5);
                            if (enemy[i].fire > 0) spriteBatch.Draw(spacemanrotate, middle, frame, tint, enemy[i].rotate, origin, squash, SpriteEffects.None, 1);
                            else spriteBatch.Draw(spacemanrotate, middle, frame, tint, enemy[i].rotate, origin, squash, SpriteEffects.FlipHorizontally, 1);
                        }
                        else
                        {
                            frame.X = 0;
                            if (enemy[i].acc.X >= 0) spriteBatch.Draw(spacemanright, middle, frame, tint, enemy[i].rotate, origin, squash, SpriteEffects.None, 1);
                            else spriteBatch.Draw(spacemanleft, middle, frame, tint, enemy[i].rotate, origin, squash, SpriteEffects.None, 1);
                        }
                        break;
                    case 3: //spike pillar
                        spriteBatch.Draw(pillar, middle, frame, tint, enemy[i].rotate, origin, squash, SpriteEffects.None, 1);
                        break;
                    case 4: //bubble
                        spriteBatch.Draw(bubbleunder, middle, null, tint, enemy[i].rotate, new Vector2(bubbleunder.Width / 2f, bubbleunder.Height / 2f), squash, SpriteEffects.None, 1);
                        spriteBatch.Draw(enemy4, middle, frame, tint, enemy[i].rotate, origin, squash, SpriteEffects.None, 1);
                        break;
                    case 5: //owl turret, frame 9 looks ahead
                        spriteBatch.Draw(owlturn, middle, frame, tint, enemy[i].rotate, origin, squash, SpriteEffects.None, 1);
                        break;
                    case 6: //pig
                        // These are checked in order, so a pig falling faster than 5 shows the
                        // fall texture even while jump is set.
                        if (enemy[i].acc.Y > 5) spriteBatch.Draw(pigfall, middle, frame, tint, enemy[i].rotate, origin, squash, flip, 1);
                        else if (enemy[i].jump) spriteBatch.Draw(pigleap, middle, frame, tint, enemy[i].rotate, origin, squash, flip, 1);
                        else if (enemy[i].facing) spriteBatch.Draw(pigright, middle, frame, tint, enemy[i].rotate, origin, squash, SpriteEffects.None, 1);
                        else spriteBatch.Draw(pigleft, middle, frame, tint, enemy[i].rotate, origin, squash, SpriteEffects.None, 1);
                        break;
                    case 7: //eye, looks at the player
                        spriteBatch.Draw(eyeunder, middle, null, tint, enemy[i].rotate, new Vector2(eyeunder.Width / 2f, eyeunder.Height / 2f), squash, SpriteEffects.None, 1);
                        spriteBatch.Draw(eyeopen, middle, frame, tint, enemy[i].rotate, origin, squash, SpriteEffects.None, 1);
                        break;
                    case 8: //fire ghost
                        spriteBatch.Draw(ghostfire, middle, frame, tint, enemy[i].rotate, origin, squash, SpriteEffects.None, 1);
                        break;
                    case 10: //teddy, throwing while fire is below 0
                        if (enemy[i].fire < 0)
                        {
                            if (enemy[i].facing) spriteBatch.Draw(teddythrowright, middle, frame, tint, enemy[i].rotate, origin, squash, SpriteEffects.None, 1);
                            else spriteBatch.Draw(teddythrowleft, middle, frame, tint, enemy[i].rotate, origin, squash, SpriteEffects.None, 1);
                        }
                        else
                        {
                            if (enemy[i].facing) spriteBatch.Draw(teddyright, middle, frame, tint, enemy[i].rotate, origin, squash, SpriteEffects.None, 1);
                            else spriteBatch.Draw(teddyleft, middle, frame, tint, enemy[i].rotate, origin, squash, SpriteEffects.None, 1);
                        }
                        break;
                    case 11: //bush
                        if (enemy[i].facing) spriteBatch.Draw(bushright, middle, frame, tint, enemy[i].rotate, origin, squash, SpriteEffects.None, 1);
                        else spriteBatch.Draw(bushleft, middle, frame, tint, enemy[i].rotate, origin, squash, SpriteEffects.None, 1);
                        break;
                }
            }
        }
    }
}
