/*
 * Runs the level transition sequence for Game1. levelreset is a frame-by-frame state machine keyed
 * on resetlevel: value 1 starts it, 57–59 hold a black screen and prepare the next level, and
 * 60–150 play the intro wipe and banners before play resumes. It issues spriteBatch.Draw calls, so
 * it must be called while the sprite batch is between Begin and End. changelevel rebuilds level
 * state, either restoring saved checkpoint copies or clearing everything and loading world
 * textures and weather particles. levelreset calls changelevel once, at the start of the sequence.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.IO.IsolatedStorage;
#endregion

namespace MyFirstGameTutorialSample
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Advances the transition by one step per call, reading and writing shared fields such as
        /// resetlevel, screenwipe, screenwipeacc and menufadeinout. When resetlevel is 0 and
        /// screenwipe is nonzero, it does nothing.
        /// </summary>
        public void levelreset(Random rand)
        {
            
            if (resetlevel == 1)
            {
                pausingallowed = false;
                ballinplay = false;
                // level is incremented before changelevel runs, so changelevel derives world and
                // sublevel from the new level number.
                level++;
                // screenwipe 0 makes the black-screen block at the end of this method run in this
                // same call. screenwipeacc 80 is the starting wipe speed used once resetlevel
                // reaches 60.
                screenwipe = 0;
                screenwipeacc = 80;
                // Jumps to 57 so the block below plays the wipe sound at 57 and steps on to 58 in
                // this call.
                resetlevel = 57;
                freezed = 2;
                victorymessage = 180;
                multimer = 0;
                multiplyer = 9;
                // The wipe phase runs while menufadeinout climbs from 50 to 86, which takes 36
                // frames.
                menufadeinout = 50;
                flashbacktimer = 0;
                enableflashback = false;
                changelevel();



            }
            else if (resetlevel >= 60)
            {
                // Wipe phase: the banner shows while two black bars slide off in opposite
                // directions and the music fades in.
                if (menufadeinout < 86)
                {
                    // Volume only follows the wipe while confirmmenuy is exactly -371. The factor
                    // is screenwipe / -320 clamped to 0..1, so at screenwipe -160 music plays at
                    // half of musicvol/10.
                    if (confirmmenuy == -371)
                    {
                        MediaPlayer.Volume = 1.0f * (musicvol / 10.0f) * MathHelper.Clamp(((float)screenwipe / -320), 0, 1);
                        musicCategory.SetVolume((ambientvol / 10.0f) * MathHelper.Clamp(((float)screenwipe / -320), 0, 1));
                    }
                    // Converts the player's world position to screen space, including a vertical
                    // offset from the ridden enemy's squishx.
                    Vector2 literalplayerposition = new Vector2(playerposition.X - camxint, playerposition.Y + (enemy[riding].squishx * 70) - 7 - camyint);
                    float transparency = 1;
                    // Half-fades the banner when the player stands within the 200×200 box around
                    // the screen centre (640, 360), so the player stays visible.
                    if (literalplayerposition.X > 540 && literalplayerposition.X < 740 && literalplayerposition.Y > 260 && literalplayerposition.Y < 460)
                        transparency = 0.5f;
                    // exitpos picks which row of the readysteadygo sheet to show: source y 0 when
                    // nonzero, y 350 when zero.
                    if (exitpos != 0)
                        spriteBatch.Draw(readysteadygo, new Vector2(1280 / 2, 720 / 2), new Rectangle(0, 0, 630, 340), new Color(1f, 1f, 1f, transparency), 0, new Vector2(315, 165), (menufadeinout / 1000f) + 0.88f, SpriteEffects.None, 1);
                    else
                        spriteBatch.Draw(readysteadygo, new Vector2(1280 / 2, 720 / 2), new Rectangle(0, 350, 630, 340), new Color(1f, 1f, 1f, transparency), 0, new Vector2(315, 165), (menufadeinout / 1000f) + 0.88f, SpriteEffects.None, 1);
                    // Speed drops by 2 each frame and is subtracted from screenwipe. After n
                    // frames screenwipe = -(80n − n(n+1)), so n=1 gives -78 and n=36 gives -1548.
                    // The 1280-wide bars are fully gone after about 23 frames.
                    screenwipeacc -= 2;
                    screenwipe -= screenwipeacc;
                    // The top bar shrinks towards the left and the bottom bar slides right. Each
                    // has a thatsallfolks strip drawn at its moving edge, rotated by about π on
                    // the top bar.
                    spriteBatch.Draw(fadetowhite, new Rectangle(0, 0, 1280 + screenwipe, 360), Color.Black);
                    spriteBatch.Draw(thatsallfolks, new Vector2(1280 + screenwipe + 180, 180), new Rectangle(180, 0, 180, 360), Color.Black, 3.1415f, new Vector2(0, 180), 1, SpriteEffects.None, 1);
                    spriteBatch.Draw(fadetowhite, new Rectangle(-screenwipe, 360, 1280 + screenwipe, 360), Color.Black);
                    spriteBatch.Draw(thatsallfolks, new Vector2(-screenwipe - 180, 360), new Rectangle(180, 0, 180, 360), Color.Black, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);

                    menufadeinout++;


                }
                else
                {
                    // Hold phase: resetlevel and menufadeinout rise together. Since this phase
                    // starts at 60 and 86, resetlevel always equals menufadeinout − 26 here.
                    screenwipeacc = 0;
                    resetlevel++;
                    menufadeinout++;
                    // resetlevel 120 matches menufadeinout 146, after the second banner has
                    // appeared at 130.
                    if (resetlevel == 120)
                        soundgo.Play(0.8f, 0, 0);
                    Vector2 literalplayerposition = new Vector2(playerposition.X - camxint, playerposition.Y + (enemy[riding].squishx * 70) - 7 - camyint);
                    float transparency = 1;
                    if (literalplayerposition.X > 540 && literalplayerposition.X < 740 && literalplayerposition.Y > 260 && literalplayerposition.Y < 460)
                        transparency = 0.5f;
                    // Below 130 the first banner shows. From 125 to 129 its horizontal scale is
                    // sin((130−m)/5), shrinking from sin(1) ≈ 0.84 to sin(0.2) ≈ 0.2, like a card
                    // turning.
                    if (menufadeinout < 130)
                    {
                        if (exitpos != 0)
                        {
                            if (menufadeinout < 125)
                                spriteBatch.Draw(readysteadygo, new Vector2(1280 / 2, 720 / 2), new Rectangle(0, 0, 630, 340), new Color(1f, 1f, 1f, transparency), 0, new Vector2(315, 165), (menufadeinout / 1000f) + 0.88f, SpriteEffects.None, 1);
                            else
                                spriteBatch.Draw(readysteadygo, new Vector2(1280 / 2, 720 / 2), new Rectangle(0, 0, 630, 340), new Color(1f, 1f, 1f, transparency), 0, new Vector2(315, 165), new Vector2((float)Math.Sin((130 - menufadeinout) / 5.0f), 1), SpriteEffects.None, 1);
                        }
                        else
                        {
                            if (menufadeinout < 125)
                                spriteBatch.Draw(readysteadygo, new Vector2(1280 / 2, 720 / 2), new Rectangle(0, 350, 630, 340), new Color(1f, 1f, 1f, transparency), 0, new Vector2(315, 165), (menufadeinout / 1000f) + 0.88f, SpriteEffects.None, 1);
                            else
                                spriteBatch.Draw(readysteadygo, new Vector2(1280 / 2, 720 / 2), new Rectangle(0, 350, 630, 340), new Color(1f, 1f, 1f, transparency), 0, new Vector2(315, 165), new Vector2((float)Math.Sin((130 - menufadeinout) / 5.0f), 1), SpriteEffects.None, 1);

                        }
                    }

                    else
                    {
                        // The second banner opens from scale 0 to sin(0.8) ≈ 0.72 over 130–134.
                        // After that it grows by m/500 + 0.72 while its alpha (170−m)/5 falls,
                        // reaching 0 at m 170.
                        if (menufadeinout < 135)
                            spriteBatch.Draw(readysteadygo, new Vector2(1280 / 2, 720 / 2 - 20), new Rectangle(670, 0, 290, 240), new Color(1f, 1f, 1f, 1f), 0, new Vector2(145, 120), new Vector2((float)Math.Sin((menufadeinout - 130) / 5.0f), 1), SpriteEffects.None, 1);
                        else
                            spriteBatch.Draw(readysteadygo, new Vector2(1280 / 2, 720 / 2 - 20), new Rectangle(670, 0, 290, 240), new Color(1f, 1f, 1f, (170 - menufadeinout) / 5.0f), 0, new Vector2(145, 120), menufadeinout / 500f + 0.72f, SpriteEffects.None, 1);
                    }
                    // resetlevel 150 corresponds to menufadeinout 176 and ends the sequence,
                    // unfreezing and returning the ball to play.
                    if (resetlevel == 150)
                    {
                        confirmmenuy = -370;
                        resetlevel = 0;
                        // A nonzero screenwipe keeps the black-screen block below from running
                        // during normal play.
                        screenwipe = 2560;
                        screenwipeacc = 0;
                        freezed = 0;
                        ballinplay = true;
                        pausingallowed = true;
                    }

                }
            }
            // Runs only while screenwipe is exactly 0. That lasts from the trigger call until the
            // first wipe frame, giving three calls that move resetlevel through 57→58, 58→59 and
            // 59→60 behind a full black cover.
            if (screenwipe == 0)
            {
                spriteBatch.Draw(fadetowhite, new Rectangle(0, 0, 1280, 720), Color.Black);
                if (resetlevel == 57)
                    soundscreenwipe.Play(0.4f, 0.8f, 0);
                resetlevel++;
                // At 58, which is in the same call as the trigger, hiscore goes back to
                // hiscorebaseline and score is cleared unless restarting from a checkpoint.
                if (resetlevel == 58)
                {
                    if (!checkpoint)
                        score = 0;
                    hiscore = hiscorebaseline;
                    freezed = 0;
                }
                else if (resetlevel == 59)
                {
                    // At 59 the game is frozen again and, if raining, splash entries are seeded
                    // for the visible tiles.
                    freezed = 2;
                    if (raining)
                    {
                        // Scans a 27×19 window of tiles starting at cameramapx/cameramapy.
                        for (int y = cameramapy; y < cameramapy + 19; y++)
                        {
                            for (int x = cameramapx; x < cameramapx + 27; x++)
                            {
                                // Only tiles with code outside 91..160 whose tile above has code
                                // 91 or more get an entry.
                                if (mapchar[x, y] < 91 || mapchar[x, y] > 160)
                                {
                                    // Tiles are 50 wide and 40 high, so tile (2, 3) maps to (97,
                                    // 117) after the −3 offset.
                                    Vector2 literalchar = new Vector2(x * 50 - 3, y * 40 - 3);
                                    if (mapchar[x, y - 1] >= 91)
                                    {

                                        weather2Data add2;
                                        add2.tileposition.X = x;
                                        add2.tileposition.Y = y;

                                        // Random.Next excludes its upper bound, so the X jitter is
                                        // −5..39 and the Y jitter is 0..9.
                                        add2.position.X = literalchar.X + rand.Next(-5, 40);
                                        add2.position.Y = literalchar.Y + rand.Next(0, 10);

                                        add2.frame = 0;
                                        weather2List.Add(add2);
                                    }
                                }
                            }
                        }
                    }
                }
                

            }
        }
        /// <summary>
        /// Resets per-level state. With checkpoint set it restores the saved copies; otherwise it
        /// clears everything, picks the world from level, and loads textures and weather for it.
        /// Finally it sets crossedline and flashbacksleft.
        /// </summary>
        public void changelevel()
        {
            // Uses its own new Random, not the one passed to levelreset.
            Random random = new Random();
            // Checkpoint restore: every *2 copy and playerpositioncheck overwrite the live values,
            // while loaded textures and weatherList are kept.
            if (checkpoint)
            {
                bulletList = new List<bulletData>();
                coinList = new List<coinData>();
                weather2List = new List<weather2Data>();
                // Only coinList2 entries of type 0 are copied back, so other types are dropped
                // from the restored level.
                for (int i = 0; i < coinList2.Count; i++)
                {
                    coinData2 add2 = coinList2[i];
                    if (add2.type == 0)
                    {
                        coinData add;
                        add.delay = add2.delay;
                        add.position = add2.position;
                        add.acc = add2.acc;
                        add.frame = add2.frame;
                        add.delay = add2.delay;
                        add.type = add2.type;
                        add.fade = add2.fade;
                        add.got = add2.got;
                        coinList.Add(add);
                    }
                }
                // Restores enemy slots 1 through enemy[0].freq + objectno. Slot 0 holds the count
                // and is not copied.
                for (int i = 1; i <= enemy[0].freq + objectno; i++)
                {
                    enemy[i] = enemy2[i];
                }
                red = red2;
                blue = blue2;
                green = green2;
                yellow = yellow2;
                nocolour = nocolour2;
                shadowkin = shadowkin2;
                // The player respawns 3 pixels left of the saved checkpoint position, with zero
                // velocity.
                playerposition.X = playerpositioncheck.X - 3;
                playerposition.Y = playerpositioncheck.Y - 0;
                playeraccx = 0;
                playeraccy = 0;
                // The camera target jumps straight to the player so it doesn't pan across the
                // level.
                cameraacc.X = playerposition.X;
                cameraacc.Y = playerposition.Y;
                runframe = 0;
                animdelay = 0;
                jump = false;
                riding = riding2;
                carrying = carrying2;
                lowerenemy = lowerenemy2;
                crouching = crouching2;
                inprocessofcrouching = inprocessofcrouching2;
                aiming = aiming2;
                facing = facing2;
                cameraloopacc = 0;
                loop = false;
                cameraloop = 1520;
                pickupframe = -1;
                score = scoreatcheckpoint;

                
            }
            else
            {
                #region initializelevelvariables

                // Fresh start: counters, lists and both live and saved colour tallies are cleared.
                enemy[0].freq = 0;
                carrying = 0;
                jump = false;
                platformstiffenx = 0;
                platformstiffeny = 0;
                // Levels 1–20 map to world 1, 21–40 to world 2 and 41–64 to world 3. For example,
                // level 23 gives world 2, sublevel 3. Level 65 or above leaves world and sublevel
                // unchanged.
                if (level < 21)
                {
                    introshot = 0;
                    introtimer = 0;

                    world = 1;
                    sublevel = level;
                }
                else if (level > 20 && level < 41)
                {
                    world = 2;
                    sublevel = level - 20;
                }
                else if (level > 40 && level < 65)
                {
                    world = 3;
                    sublevel = level - 40;
                }
                score = 0;
                red = 0;
                blue = 0;
                green = 0;
                yellow = 0;
                nocolour = 0;
                // The *2 copies are zeroed too, so a later checkpoint restore without a new save
                // restores zeros.
                red2 = 0;
                blue2 = 0;
                green2 = 0;
                yellow2 = 0;
                nocolour2 = 0;
                shadowkin2 = 0;
                shadowkin = 0;
                multiplyer = 9;
                multimer = 0;
                
                // Replaces the enemy array with 100 empty slots, discarding the freq set above
                // along with the old array.
                enemy = new enemydata[100];
                bulletList = new List<bulletData>();
                coinList = new List<coinData>();
                infoList = new List<infoData>();
                
                particleList = new List<ParticleData>();
                sparkList = new List<sparkData>();
                deathhaloList = new List<deathhaloData>();
                petalList = new List<petalData>();
                weatherList = new List<weatherData>();
                weather2List = new List<weather2Data>();

                #endregion
            }
            // Cleared in both paths so no held input carries into the new attempt.
            runon = 0;
            buttonpushed[0] = 0;
            buttonpushed[1] = 0;
            buttonpushed[2] = 0;
            buttonpushed[3] = 0;
            buttonpushed[4] = 0;
            // Called after the state reset and before weather setup, which reads startingpointx
            // and startingpointy.
            Matrixmap();
            // Textures and weather are only rebuilt on a fresh start. A checkpoint restart keeps
            // whatever was loaded.
            if (!checkpoint)
            {
                if (world == 2)
                {
                    grassybig = Content.Load<Texture2D>("forestbig");
                    grassysmall = Content.Load<Texture2D>("forestsmall");
                    grassyghostly = Content.Load<Texture2D>("forestghostly");
                    back1 = Content.Load<Texture2D>("trees1part1");
                    turbineshaft = Content.Load<Texture2D>("trees1part2");
                    back2 = Content.Load<Texture2D>("trees2part1");
                    turbineblades = Content.Load<Texture2D>("trees2part2");
                    back4 = Content.Load<Texture2D>("treeshorizon");
                    back5 = Content.Load<Texture2D>("treesnew");
                    clouds1 = Content.Load<Texture2D>("cloudslow");
                    shaft = Content.Load<Texture2D>("shaft");
                    if (!raining)
                    {
                        // 41 slow particles: scale 0..4, fall speed 1.0..2.9 and sideways drift
                        // about −1.33..1.27.
                        for (int i = 0; i <= 40; i++)
                        {
                            weatherData add;
                            add.position.X = random.Next(startingpointx - 1280, startingpointx + 1280);
                            add.position.Y = random.Next(startingpointy - 900, startingpointy + 900);
                            add.scale = random.Next(0, 5);
                            add.acc.Y = random.Next(10, 30) / 10.0f;
                            add.acc.X = random.Next(-20, 20) / 15.0f;
                            weatherList.Add(add);
                        }
                    }
                    else
                    {
                        // 351 rain drops with scale 2 or 3 and a fixed leftward drift of −3.
                        for (int i = 0; i <= 350; i++)
                        {
                            weatherData add;
                            add.position.X = random.Next(startingpointx - 1280, startingpointx + 1280);
                            add.position.Y = random.Next(startingpointy - 900, startingpointy + 900);
                            add.scale = random.Next(2, 4);
                            // The same 35..44 draw divided by 3 instead of 2 gives a smaller fall
                            // speed.
                            add.acc.Y = random.Next(35, 45) / add.scale;
                            add.acc.X = -3;
                            weatherList.Add(add);
                        }
                    }
                }
                else if (world == 1)
                {
                    grassybig = Content.Load<Texture2D>("fieldbig");
                    grassysmall = Content.Load<Texture2D>("fieldsmall");
                    grassyghostly = Content.Load<Texture2D>("beachghostly");
                    clouds1 = Content.Load<Texture2D>("cloudsfield");
                    clouds2 = Content.Load<Texture2D>("clouds2");
                    back1 = Content.Load<Texture2D>("field1");
                    back2 = Content.Load<Texture2D>("field2");
                    back3 = Content.Load<Texture2D>("field3");
                    back4 = Content.Load<Texture2D>("field4");
                    turbineshaft = Content.Load<Texture2D>("turbineshaft");
                    turbineblades = Content.Load<Texture2D>("turbineblades");
                    if (!raining)
                    {
                        // 171 particles with scale −20..4, vertical speed −2..1 and horizontal
                        // speed −2 or −1.
                        for (int i = 0; i <= 170; i++)
                        {
                            weatherData add;
                            add.position.X = random.Next(startingpointx - 1280, startingpointx + 1280);
                            add.position.Y = random.Next(startingpointy - 900, startingpointy + 900);
                            add.scale = random.Next(-20, 5);
                            add.acc.Y = random.Next(-2, 2);
                            add.acc.X = random.Next(-2,0);
                            weatherList.Add(add);
                        }
                    }
                    else
                    {
                        for (int i = 0; i <= 350; i++)
                        {
                            weatherData add;
                            add.position.X = random.Next(startingpointx - 1280, startingpointx + 1280);
                            add.position.Y = random.Next(startingpointy - 900, startingpointy + 900);
                            add.scale = random.Next(2, 4);
                            add.acc.Y = random.Next(35, 45) / add.scale;
                            add.acc.X = -3;
                            weatherList.Add(add);
                        }
                    }
                }
                else if (level == 62)
                {
                    grassybig = Content.Load<Texture2D>("fieldbig");
                    grassysmall = Content.Load<Texture2D>("fieldsmall");
                    grassyghostly = Content.Load<Texture2D>("beachghostly");
                    clouds1 = Content.Load<Texture2D>("cloudsfield");
                    clouds2 = Content.Load<Texture2D>("clouds2");
                    back1 = Content.Load<Texture2D>("field1");
                    back2 = Content.Load<Texture2D>("field2");
                    back3 = Content.Load<Texture2D>("field3");
                    back4 = Content.Load<Texture2D>("field4");
                    turbineshaft = Content.Load<Texture2D>("turbineshaft");
                    turbineblades = Content.Load<Texture2D>("turbineblades");
                    appleboss2 = Content.Load<Texture2D>("applehouse");
                    for (int i = 0; i <= 170; i++)
                    {
                        weatherData add;
                        add.position.X = random.Next(startingpointx - 1280, startingpointx + 1280);
                        add.position.Y = random.Next(startingpointy - 900, startingpointy + 900);
                        add.scale = random.Next(-20, 5);
                        add.acc.Y = random.Next(-2, 2);
                        add.acc.X = random.Next(-2, 0);
                        weatherList.Add(add);
                    }
                }

                else if (world == 3)
                {
                    grassybig = Content.Load<Texture2D>("beachbig");
                    grassysmall = Content.Load<Texture2D>("beachsmall");
                    grassyghostly = Content.Load<Texture2D>("beachghostly");
                    clouds1 = Content.Load<Texture2D>("clouds1");
                    clouds2 = Content.Load<Texture2D>("clouds2");
                    clouds3 = Content.Load<Texture2D>("clouds3");
                    back1 = Content.Load<Texture2D>("cliff");
                    back2 = Content.Load<Texture2D>("beachsand");
                    back3 = Content.Load<Texture2D>("beachsea");
                    turbineshaft = Content.Load<Texture2D>("turbineshaft");
                    turbineblades = Content.Load<Texture2D>("turbineblades");
                    appleboss2 = Content.Load<Texture2D>("appleboss2");
                    if (raining)
                    {
                        for (int i = 0; i <= 500; i++)
                        {
                            weatherData add;
                            add.position.X = random.Next(startingpointx - 1280, startingpointx + 1280);
                            add.position.Y = random.Next(startingpointy - 900, startingpointy + 900);
                            add.scale = random.Next(2, 4);
                            add.acc.Y = random.Next(35, 45) / add.scale;
                            add.acc.X = -3;
                            weatherList.Add(add);
                        }
                    }
                }
            }
            // crossedline starts false only when exitpos is positive; zero or negative starts it
            // true.
            if (exitpos > 0)
                crossedline = false;
            else
                crossedline = true;

            // Difficulty 1 sets one flashback. Other difficulty levels leave flashbacksleft as it
            // was.
            if (difflevel == 1)
                flashbacksleft = 1;
        }
    }
}
