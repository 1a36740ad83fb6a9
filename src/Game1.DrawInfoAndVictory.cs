/*
 * Draws the level's hint bulbs with their speech panels and the end-of-level results screen; both
 * methods issue spriteBatch draws, so they must run between the batch's Begin and End. drawinfo
 * also changes game state: it advances the shared lightsource pulse and keeps a fade level and an
 * entered flag per bulb. On first entering a checkpoint bulb it copies the player, colour, enemy,
 * coin and score state into the parallel fields ending in 2 and into coinList2. drawvictory reads
 * the level tallies (time, uncollected coins, combo, deaths) and reveals one results row at a
 * time, chosen by the value of victorymessage.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;

namespace MyFirstGameTutorialSample
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Positions are world coordinates; subtracting camera turns them into screen coordinates.
        /// </summary>
        public void drawinfo()
        {
            // lightsource is the phase that Math.Sin reads for every pulsing glow. It grows by
            // 0.05 per call and is reset to 0 once it reaches 314.
            lightsource += 0.05f;
            if (lightsource >= 314) lightsource = 0.0f;

            for (int i = 0; i < infoList.Count; i++)
            {
                infoData temp = infoList[i];
                // This is the player's position on screen, so the hint panel is anchored to the
                // player rather than to the bulb.
                Vector2 cameraadjust = new Vector2(playerposition.X - camera.X, playerposition.Y - camera.Y);

                    spriteBatch.Draw(lightbulb, new Vector2(temp.position.X + 5 - camera.X, temp.position.Y - 80 - camera.Y), null, new Color(1f, 1f, 1f, 1f), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);

                    // Only the bulb of the current checkpoint stays lit whether or not the player
                    // is near it. Its halo alpha is 0.8 ± 0.2 and its scale is 1 ± 0.05, both
                    // driven by the same sine.
                    if (checkpointnumber == temp.number)
                    {
                        spriteBatch.Draw(lightbulbon3, new Vector2(temp.position.X + 19 - camera.X, temp.position.Y - 63 - camera.Y), new Rectangle(0, 0, 160, 160), new Color(1, 1, 1, 0.8f + (Convert.ToSingle(Math.Sin(lightsource) / 5))), 0, new Vector2(80, 80), 1 + (Convert.ToSingle(Math.Sin(lightsource) / 20)), SpriteEffects.None, 1);
                        spriteBatch.Draw(lightbulbon2, new Vector2(temp.position.X + 5 - camera.X, temp.position.Y - 80 - camera.Y), new Rectangle(0, 0, 30, 50), new Color(1, 1, 1, 0.66f + (Convert.ToSingle(Math.Sin(lightsource) / 3))), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
                    }

                // This is an overlap test between the player box, inset by 10 on the right and 60
                // at the bottom, and a 30×50 bulb box; a crouching player never triggers it.
                // Example: with the player at X=100 and playerwidth=50, a bulb overlaps
                // horizontally when 70 < bulb X < 140.
                if (crouching == false && playerposition.X + playerwidth - 10 > temp.position.X && temp.position.X + 30 > playerposition.X && playerposition.Y + playerheight - 60 > temp.position.Y && temp.position.Y + 50 > playerposition.Y)
                    {

                        // ideaon makes the following block run only on the frame the player
                        // enters, so the sound and the checkpoint save happen once per visit and
                        // not on every frame.
                        if (temp.ideaon == false)
                        {
                            temp.ideaon = true;
                            if (ballinplay == true) bulbon.Play(0.5f, 0, 0);

                            // A bulb counts as a checkpoint only when infob is exactly
                            // "Checkpoint!". Re-entering the current checkpoint, or entering one
                            // while changinglevel is nonzero, saves nothing.
                            if (checkpointnumber != temp.number && changinglevel == 0 && temp.infob == "Checkpoint!")
                            {
                                checkpoint = true;
                                checkpointnumber = temp.number;
                                if (difflevel == 1) flashbacksleft = 1;
                                bulbding.Play(1, 0, 0);

                                // A new list is built so the snapshot holds copies of the coins.
                                // Only coins of type 0 are kept, with their got flags as they are
                                // at this moment.
                                coinList2 = new List<coinData2>();
                                for (int j = 0; j < coinList.Count; j++)
                                {
                                    coinData tp = coinList[j];

                                    if (tp.type == 0)
                                    {
                                        coinData2 tempj;
                                        tempj.delay = tp.delay;
                                        tempj.position = tp.position;
                                        tempj.acc = tp.acc;
                                        tempj.frame = tp.frame;
                                        tempj.delay = tp.delay;
                                        tempj.type = tp.type;
                                        tempj.fade = tp.fade;
                                        tempj.got = tp.got;
                                        coinList2.Add(tempj);
                                    }
                                }

                                // Slots 1 through enemy[0].freq + objectno are copied, so slot 0
                                // is not part of the copied range; its freq field only sets how
                                // many slots follow.
                                for (int j = 1; j <= enemy[0].freq + objectno; j++)
                                {
                                    enemy2[j] = enemy[j];
                                }

                                // The restart point is the bulb's position, not the player's
                                // current position.
                                playerpositioncheck.X = temp.position.X;
                                playerpositioncheck.Y = temp.position.Y;

                                red2 = red;
                                blue2 = blue;
                                green2 = green;
                                yellow2 = yellow;
                                nocolour2 = nocolour;
                                shadowkin2 = shadowkin;

                                jump2 = jump;
                                riding2 = riding;
                                carrying2 = carrying;
                                lowerenemy2 = lowerenemy;
                                crouching2 = crouching;
                                inprocessofcrouching2 = inprocessofcrouching;
                                aiming2 = aiming;
                                facing2 = facing;

                                // The score is recorded for the checkpoint, and hiscore only ever
                                // rises here, when the score beats hiscorebaseline.
                                scoreatcheckpoint = score;
                                if (score > hiscorebaseline)
                                {
                                    hiscore = score;
                                    hiscorebaseline = score;
                                }
                            }
                        }

                        // Ordinary hint bulbs glow only while the player stands in them.
                        // Checkpoint bulbs get their glow from the lit-checkpoint branch above.
                        if (temp.infob != "Checkpoint!")
                        {
                            spriteBatch.Draw(lightbulbon3, new Vector2(temp.position.X + 19 - camera.X, temp.position.Y - 63 - camera.Y), new Rectangle(0, 0, 160, 160), new Color(1, 1, 1, 0.8f + (Convert.ToSingle(Math.Sin(lightsource) / 5))), 0, new Vector2(80, 80), 1 + (Convert.ToSingle(Math.Sin(lightsource) / 20)), SpriteEffects.None, 1);
                            spriteBatch.Draw(lightbulbon2, new Vector2(temp.position.X + 5 - camera.X, temp.position.Y - 80 - camera.Y), new Rectangle(0, 0, 30, 50), new Color(1, 1, 1, 0.66f + (Convert.ToSingle(Math.Sin(lightsource) / 3))), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
                        }

                        // Inside the bulb, fade gains 0.1 and then, further down, loses 0.05, a
                        // net gain of 0.05 per frame. The panel goes from invisible to fully
                        // opaque in about 20 frames.
                        temp.fade = temp.fade + 0.1f;
                        if (temp.fade > 1) temp.fade = 1;
                        // While aiming, the drawn fade is pulled up to 0.5. Combined with the
                        // larger decay below, it settles at 0.5: it is drawn at 0.5, ends the
                        // frame at 0.35, then is raised to 0.45 and clamped back to 0.5.
                        if (aiming == true && temp.fade < 0.5) temp.fade = 0.5f;

                    }
                    else
                    {
                        // The off sound plays only on the frame the player leaves a bulb they were
                        // inside.
                        if (temp.ideaon == true)
                        {
                            bulboff.Play(0.5f, 0, 0);
                        }
                        temp.ideaon = false;
                    }

                    // Checkpoint bulbs never show a text panel. Any other bulb keeps its panel
                    // drawn until fade has decayed to zero or below.
                    if (temp.fade > 0 && temp.infob != "Checkpoint!")
                    {
                        // Each text line gets an origin of 9 units per character, so longer lines
                        // are pulled further left. Example: a 20-character line has origin 180,
                        // which the 0.6 scale turns into a 108-pixel shift.
                        int x = temp.infoa.ToString().Length * 9;
                        int y = temp.infob.ToString().Length * 9;
                        int z = temp.infoc.ToString().Length * 9;

                        spriteBatch.Draw(pauseappleconfirm, new Vector2(cameraadjust.X - 380, cameraadjust.Y - 320), new Rectangle(0, 0, 532, 275), new Color(1, 1, 1, temp.fade), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
                        // The smaller speech-tail pieces multiply fade by 1.5 and by 4, so they
                        // become opaque sooner than the main panel during fade-in.
                        spriteBatch.Draw(pauseappleconfirm, new Vector2(cameraadjust.X - 90, cameraadjust.Y - 68), new Rectangle(325, 290, 95, 50), new Color(1, 1, 1, temp.fade * 1.5f), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
                        spriteBatch.Draw(pauseappleconfirm, new Vector2(cameraadjust.X - 30, cameraadjust.Y - 25), new Rectangle(390, 370, 45, 30), new Color(1, 1, 1, temp.fade * 4), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);

                        spriteBatch.DrawString(newfont, (temp.infoa), new Vector2(cameraadjust.X - 110, cameraadjust.Y - 230), new Color(0, 0, 0, temp.fade), 0, new Vector2(x, 0), 0.6f, SpriteEffects.None, 1);
                        spriteBatch.DrawString(newfont, (temp.infob), new Vector2(cameraadjust.X - 110, cameraadjust.Y - 190), new Color(0, 0, 0, temp.fade), 0, new Vector2(y, 0), 0.6f, SpriteEffects.None, 1);
                        spriteBatch.DrawString(newfont, (temp.infoc), new Vector2(cameraadjust.X - 110, cameraadjust.Y - 150), new Color(0, 0, 0, temp.fade), 0, new Vector2(z, 0), 0.6f, SpriteEffects.None, 1);
                        // In level 1 with a gamepad, button icons are drawn into gaps left in
                        // particular hint lines. The lines are matched by their exact text, spaces
                        // included, so changing that text removes the icon.
                        if (level == 1 && playingwithpad == true)
                        {
                            if (temp.infoa == "If I die or mess up,") spriteBatch.Draw(howtoplay, new Vector2(cameraadjust.X - 154, cameraadjust.Y - 195), new Rectangle(337, 1195, 35, 35), new Color(1, 1, 1, temp.fade));
                            if (temp.infoa == "Aargh! Enemies! ") spriteBatch.Draw(howtoplay, new Vector2(cameraadjust.X - 139, cameraadjust.Y - 153), new Rectangle(50, 695, 35, 35), new Color(1, 1, 1, temp.fade));
                            if (temp.infoa == "If I press     again") spriteBatch.Draw(howtoplay, new Vector2(cameraadjust.X - 90, cameraadjust.Y - 233), new Rectangle(50, 695, 35, 35), new Color(1, 1, 1, temp.fade));
                        }
                    }

                    // Decay runs every frame, inside or outside the bulb: 0.05 normally and 0.15
                    // in total while aiming. Because it is checked only against fade > 0, fade can
                    // end slightly below zero, which still hides the panel.
                    if (temp.fade > 0) temp.fade = temp.fade - 0.05f;
                    if (aiming == true && temp.fade > 0) temp.fade = temp.fade - 0.1f;

                    // temp is written back into slot i so that the fade and ideaon changes persist
                    // to the next frame.
                    infoList[i] = temp;
            }
        }

        public void drawvictory(Random rand)
        {
            string victorymult = "None";


            // Each label is half the multiplyer value, so 8 shows "x4" and 2 shows "None". A value
            // not listed keeps "None", and any value above 2000 shows "x1024!".
            switch (multiplyer)
            {
                case 2: victorymult = "None"; break;
                case 4: victorymult = "x2"; break;
                case 8: victorymult = "x4"; break;
                case 16: victorymult = "x8"; break;
                case 32: victorymult = "x16"; break;
                case 64: victorymult = "x32"; break;
                case 128: victorymult = "x64"; break;
                case 256: victorymult = "x128"; break;
                case 512: victorymult = "x256"; break;
                case 1024: victorymult = "x512"; break;
            }

            if (multiplyer > 2000) victorymult = "x1024!";
                 
            

            // tallycoin counts type-0 coins that were not collected. The coins row shows
            // maxcoins[level] minus that count as the collected total.
            tallycoin = 0;
            for (int j = 0; j < coinList.Count; j++)
            {
                coinData tp = coinList[j];

                if (tp.got == false)
                {
                    if (tp.type == 0)
                    {
                        tallycoin++;
                    }
                }
            }
            string tallysecX = (tallysec.ToString());
            // Seconds and minutes below 10 get a leading zero, so 5 becomes "05".
            if (tallysec < 10) tallysecX = ("0" + tallysec.ToString());
            string tallyminX = (tallymin.ToString());
            if (tallymin < 10) tallyminX = ("0" + tallymin.ToString());

            // Nothing is drawn while victorymessage is 147 or more. Each row has a short window in
            // which it zooms in, and from the bottom of that window down it is drawn at rest.
            if (victorymessage < 147)
            {
                // In the window 132 to 139, alpha is (15 − (v − 130)) / 15 and scale is (v − 130)
                // / 4 + 1. At 139 that gives 0.4 alpha at 3.25 scale, and at 132 it gives about
                // 0.87 alpha at 1.5 scale. As v falls, the title shrinks toward its resting scale
                // of 8/7 and grows more opaque.
                if (victorymessage < 140 && victorymessage > 131) spriteBatch.Draw(victory, new Vector2(640, 250), null, new Color(1, 1, 1, (15 - (victorymessage - 130)) / 15f), 0, new Vector2(240, 65), (victorymessage - 130) / 4f + 1, SpriteEffects.None, 1); 
                
                if (victorymessage <= 131)
                {
                    // The translucent black copy is drawn first, offset left and down, so the
                    // white copy on top of it reads as a drop shadow.
                    spriteBatch.Draw(victory, new Vector2(640 - 10, 260), null, new Color(0, 0, 0, 0.4f), 0, new Vector2(240, 65), 8f / 7, SpriteEffects.None, 1); 
                    spriteBatch.Draw(victory, new Vector2(640, 250), null, new Color(1f, 1f, 1f, 1f), 0, new Vector2(240, 65), 8f / 7, SpriteEffects.None, 1);
                }


                // Each stat row uses the same pattern as the title, offset by 30 per row: a zoom
                // window just above its threshold, then a shadow and a white copy at the fixed
                // 0.8428571 scale.
                if (victorymessage < 100 && victorymessage > 91) spriteBatch.DrawString(jom, "Time Taken            " + tallyminX + ":" + tallysecX, new Vector2(580 - 20, 380), new Color(1, 1, 1, (15 - (victorymessage - 90)) / 15f), 0, new Vector2(200, 20), (victorymessage - 90) / 4f + 0.7f, SpriteEffects.None, 1);
                
                if (victorymessage <= 91)
                {
                    spriteBatch.DrawString(jom, "Time Taken            " + tallyminX + ":" + tallysecX, new Vector2(580 - 25, 385), new Color(0, 0, 0, 0.4f), 0, new Vector2(200, 20), 0.8428571f, SpriteEffects.None, 1);
                    spriteBatch.DrawString(jom, "Time Taken            " + tallyminX + ":" + tallysecX, new Vector2(580 - 20, 380), new Color(1f, 1f, 1f, 1f), 0, new Vector2(200, 20), 0.8428571f, SpriteEffects.None, 1);
                }


                if (victorymessage < 70 && victorymessage > 61) spriteBatch.DrawString(jom, "Coins Collected       " + (maxcoins[level] - tallycoin).ToString() + "/" + (maxcoins[level]).ToString(), new Vector2(580 - 25, 435), new Color(1, 1, 1, (15 - (victorymessage - 60)) / 15f), 0, new Vector2(200, 20), (victorymessage - 60) / 4f + 0.7f, SpriteEffects.None, 1);
                
                if (victorymessage <= 61)
                {
                    spriteBatch.DrawString(jom, "Coins Collected       " + (maxcoins[level] - tallycoin).ToString() + "/" + (maxcoins[level]).ToString(), new Vector2(580 - 25, 435), new Color(0, 0, 0, 0.4f), 0, new Vector2(200, 20), 0.8428571f, SpriteEffects.None, 1);
                    spriteBatch.DrawString(jom, "Coins Collected       " + (maxcoins[level] - tallycoin).ToString() + "/" + (maxcoins[level]).ToString(), new Vector2(580 - 20, 430), new Color(1f, 1f, 1f, 1f), 0, new Vector2(200, 20), 0.8428571f, SpriteEffects.None, 1);
                    // The badge from the howtoplay sheet appears only when no type-0 coin was left
                    // uncollected.
                    if (tallycoin == 0) spriteBatch.Draw(howtoplay, new Vector2(910, 425), new Rectangle(435, 1972, 165, 25), new Color(1f, 1f, 1f, 1f), -0.1f, new Vector2(0, 0), 1, SpriteEffects.None, 1);
                }


                if (victorymessage < 40 && victorymessage > 31) spriteBatch.DrawString(jom, "Max Combo             x" + (tallymult / 2) + "/x" + (maxcombo[level]).ToString(), new Vector2(580 - 20, 480), new Color(1, 1, 1, (15 - (victorymessage - 30)) / 15f), 0, new Vector2(200, 20), (victorymessage - 30) / 4f + 0.7f, SpriteEffects.None, 1);
                
                if (victorymessage <= 31)
                {
                    spriteBatch.DrawString(jom, "Max Combo            x" + (tallymult / 2) + "/x" + (maxcombo[level]).ToString(), new Vector2(580 - 25, 485), new Color(0, 0, 0, 0.4f), 0, new Vector2(200, 20), 0.8428571f, SpriteEffects.None, 1);
                    spriteBatch.DrawString(jom, "Max Combo            x" + (tallymult / 2) + "/x" + (maxcombo[level]).ToString(), new Vector2(580 - 20, 480), new Color(1f, 1f, 1f, 1f), 0, new Vector2(200, 20), 0.8428571f, SpriteEffects.None, 1);
                    // The combo shown is tallymult / 2 using integer division. The badge moves 35
                    // pixels right for each digit beyond the first, so a tallymult of 24 shows 12
                    // and puts the badge at X=945.
                    if (tallymult/2 >= maxcombo[level]) spriteBatch.Draw(howtoplay, new Vector2(910 + (((tallymult) / 2).ToString().Length-1) * 35, 475), new Rectangle(435, 1972, 165, 25), new Color(1f, 1f, 1f, 1f), -0.1f, new Vector2(0, 0), 1, SpriteEffects.None, 1);
                }


                if (victorymessage < 10 && victorymessage > 1) spriteBatch.DrawString(jom, "Deaths                  " + tallydead.ToString(), new Vector2(580 - 57, 530), new Color(1, 1, 1, (15 - victorymessage) / 15f), 0, new Vector2(150, 20), (victorymessage) / 4f + 0.7f, SpriteEffects.None, 1);
                
                if (victorymessage <= 1)
                {
                    spriteBatch.DrawString(jom, "Deaths                  " + tallydead.ToString(), new Vector2(580 - 62, 535), new Color(0, 0, 0, 0.4f), 0, new Vector2(150, 20), (victorymessage) / 7f + 0.7f, SpriteEffects.None, 1);
                    spriteBatch.DrawString(jom, "Deaths                  " + tallydead.ToString(), new Vector2(580 - 57, 530), new Color(1f, 1f, 1f, 1f), 0, new Vector2(150, 20), 0.8428571f, SpriteEffects.None, 1);
                    // The same badge marks a level finished without deaths, once the deaths row
                    // has settled at victorymessage 1 or below.
                    if (tallydead == 0) spriteBatch.Draw(howtoplay, new Vector2(910, 525), new Rectangle(435, 1972, 165, 25), new Color(1f, 1f, 1f, 1f), -0.1f, new Vector2(0, 0), 1, SpriteEffects.None, 1); 
                }
            }
        }
    }
}
