/*
 * Runs the between-level sequence and the end credits, drawing through the shared spriteBatch, so
 * it must be called between that batch's Begin and End. The changinglevel field acts as a phase
 * counter. At 1 an accelerating screen wipe covers the level, then the level number advances, the
 * ambient sound is switched and the per-level records are updated. Next the screen holds white
 * while a save may run, then a second wipe uncovers the new level, and a two-stage banner plays
 * until the counter reaches 320 and play resumes. screenwipe holds the wipe position for both
 * wipes and also slides the chapter title card, so the two fields must change together. After the
 * final level, endsequence switches the method to a credits scroll driven by screenwipe alone.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        public void leveltransition(Random rand)
        {
            // While endsequence is false the method runs the level transition; once it is set true
            // at the end of level 62, every later call only scrolls the credits in the else branch
            // at the bottom.
            if (endsequence == false)
            {
            // appletemp is the player's position on screen: the world position minus the camera
            // offset, plus a vertical offset taken from the ridden enemy's squishx.
            Vector2 appletemp = new Vector2(playerposition.X - camxint, playerposition.Y + enemy[riding].squishx * 70 - 7 - camyint);
            float alpha = 1f;
            // When the player is inside the 200x200 box around the screen centre (x 540–740, y
            // 260–460), the centred banner is drawn at half opacity so it does not hide the
            // player.
            if (appletemp.X > 540 && appletemp.X < 740 && appletemp.Y > 260 && appletemp.Y < 460) alpha = 0.5f;

            // The banner is drawn in every phase except the outgoing wipe. Below 180 its scale is
            // under 0.9; at 2 the scale is 0.722.
            if (changinglevel != 1)
            {
            // Below 280 the first 630x340 banner frame is shown; from 280 the smaller 290x240
            // frame at x 670 replaces it.
            if (changinglevel < 280)
            {
                if (exitpos != 0)
                {
                    // exitpos picks the sheet row: a non-zero value uses the frame at y 0, and
                    // zero uses the frame at y 350. Up to 274 the uniform scale grows by 0.001 per
                    // step, from 0.9 at 180 to 0.994 at 274. From 275 the horizontal scale is
                    // sin((280 - c) / 5): 0.84 at 275, falling to 0 at 280, so the frame folds
                    // shut.
                    if (changinglevel < 275) spriteBatch.Draw(readysteadygo, new Vector2(640, 360), new Rectangle(0, 0, 630, 340), new Color(1f, 1f, 1f, alpha), 0, new Vector2(315, 165), ((changinglevel - 180) / 1000f) + 0.9f, SpriteEffects.None, 1);
                    else spriteBatch.Draw(readysteadygo, new Vector2(640, 360), new Rectangle(0, 0, 630, 340), new Color(1f, 1f, 1f, alpha), 0, new Vector2(315, 165), new Vector2(Convert.ToSingle(Math.Sin((280 - changinglevel) / 5f)), 1), SpriteEffects.None, 1);
                }
                else
                {
                    // Same timing as the branch above, using the lower frame of the sheet.
                    if (changinglevel < 275) spriteBatch.Draw(readysteadygo, new Vector2(640, 360), new Rectangle(0, 350, 630, 340), new Color(1f, 1f, 1f, alpha), 0, new Vector2(315, 165), ((changinglevel - 180) / 1000f) + 0.9f, SpriteEffects.None, 1);
                    else spriteBatch.Draw(readysteadygo, new Vector2(640, 360), new Rectangle(0, 350, 630, 340), new Color(1f, 1f, 1f, alpha), 0, new Vector2(315, 165), new Vector2(Convert.ToSingle(Math.Sin((280 - changinglevel) / 5f)), 1), SpriteEffects.None, 1);
                }
            }
            else {
                // The second frame unfolds as its horizontal scale is sin((c - 280) / 5), rising
                // from 0 at 280 to about 0.72 at 284. From 285 its alpha (320 - c) / 5 stays
                // clamped to opaque until 315, then fades: 0.8 at 316, 0.2 at 319. At the same
                // time its scale grows from 1.0 at 285 to 1.068 at 319.
                if (changinglevel < 285) spriteBatch.Draw(readysteadygo, new Vector2(640, 340), new Rectangle(670, 0, 290, 240), new Color(1f, 1f, 1f, 1), 0, new Vector2(145, 120), new Vector2(Convert.ToSingle(Math.Sin((changinglevel - 280) / 5f)), 1), SpriteEffects.None, 1);
                else spriteBatch.Draw(readysteadygo, new Vector2(640, 340), new Rectangle(670, 0, 290, 240), new Color(1f, 1f, 1f, (320 - changinglevel) / 5f), 0, new Vector2(145, 120), (changinglevel/500f) + 0.43f, SpriteEffects.None, 1);
            }
            }

            // Phase 1 is the outgoing wipe. screenwipe starts at 2560 (set when the previous
            // transition ends) and counts down to below 0.
            if (changinglevel == 1)
            {

                // The 2560 starting value fires the wipe sound once. Moving screenwipe to 2579
                // stops it matching again on the next call.
                if (screenwipe == 2560) { soundscreenwipe.Play(0.4f, 0.0f, 0.0f);
                screenwipe = 2579; }
                // Above 1299 the step grows by 2 per call; below, it shrinks by 2, so the wipe
                // speeds up over the first half and slows over the second.
                if (screenwipe > 1299) screenwipeacc = screenwipeacc + 2;
                else screenwipeacc = screenwipeacc-2;

                // Because screenwipeacc is subtracted, a negative step late in the wipe would move
                // screenwipe back up. It still ends below 0, which is the exit test.
                screenwipe = screenwipe - screenwipeacc;
                // The music category follows the wipe: volume = (ambientvol / 10) ×
                // clamp(screenwipe / 1300, 0, 1). For example, screenwipe 650 gives half of the
                // ambient setting, and any value above 1300 gives the full setting.
                musicCategory.SetVolume((ambientvol / 10f) * MathHelper.Clamp((float)screenwipe / 1300, 0f, 1f));

                // The wipe has fully covered the screen. Level 62 is handled separately below and
                // starts the credits instead.
                if (screenwipe < 0 && level != 62)
                {

                    // level advances before anything else, so the dayarray and rainarray lookups
                    // below and the record updates (at index level - 1) all use the new number.
                    level = level + 1;

                    // timeofday values below 2 select the day ambience in the branches below; 2
                    // and above select night.
                    timeofday = dayarray[level];
                    raining = rainarray[level];

                   // crossedline starts false only when the level was left through a positive
                   // exitpos.
                   if (exitpos > 0) crossedline = false;
                    else crossedline = true;

                    // Ambient sounds are chosen by level range: up to 20 and 62 use fields or
                    // night, 21–40 use forest or night, and 41–61 use beach. cue2 carries rain or,
                    // on the beach, the night layer.
                    if (level < 21 || level >= 62)
                    {
                        // Any cue2 that is still playing is stopped before rain restarts, so two
                        // rain cues never overlap. A dry level just silences it.
                        if (raining)
                        {
                            if (cue2.IsPlaying) cue2.Stop(AudioStopOptions.Immediate);
                            cue2 = soundBank.GetCue("j2_rain");
                            cue2.Play();
                        }
                        else if (cue2.IsPlaying) cue2.Stop(AudioStopOptions.Immediate);

                        // The ambient cue is stopped immediately and replaced with a fresh cue
                        // from the sound bank, because a cue that has been stopped cannot be
                        // played again.
                        cue.Stop(AudioStopOptions.Immediate);

                        // timeofday below 2 gives the day loop; any other value gives the night
                        // loop.
                        if (timeofday < 2) cue = soundBank.GetCue("j2_fields"); else cue = soundBank.GetCue("j2_night");
                        cue.Play();

                        // Entering level 20 starts a looping song at 95% of the music volume
                        // setting.
                        if (level == 20) {
                            // musicvol is on a 0–10 scale, so 0.95 × (musicvol / 10) maps a
                            // setting of 10 to 0.95.
                            MediaPlayer.Volume = 0.95f*(musicvol / 10f);
                            tracktimer = 999250;
                            song = Content.Load<Song>("jw - carol");
                            MediaPlayer.Play(song);
                            MediaPlayer.IsRepeating = true;
                        }
                    }
                    else if (level == 21) { cue.Stop(AudioStopOptions.Immediate); cue = soundBank.GetCue("j2_forest"); cue.Play(); }

                    else if (level < 41)
                    {
                        // Same rain handling as the first range: restart the rain cue, or stop
                        // cue2 on a dry level.
                        if (raining)
                        {
                            if (cue2.IsPlaying) cue2.Stop(AudioStopOptions.Immediate);
                            cue2 = soundBank.GetCue("j2_rain");
                            cue2.Play();
                        }
                        else if (cue2.IsPlaying) cue2.Stop(AudioStopOptions.Immediate);

                        // The forest range swaps in the forest or night loop in the same way as
                        // the first range.
                        cue.Stop(AudioStopOptions.Immediate);

                        if (timeofday < 2) cue = soundBank.GetCue("j2_forest"); else cue = soundBank.GetCue("j2_night");
                        cue.Play();
                        // Entering level 40 starts a different looping song at full music volume.
                        if (level == 40)
                        {
                            MediaPlayer.Volume = 1 * (musicvol / 10f);
                            tracktimer = 999950;
                            song = Content.Load<Song>("jw - tpd");
                            MediaPlayer.Play(song);
                            MediaPlayer.IsRepeating = true;
                        }
                    }

                    else if (level == 41) { cue.Stop(AudioStopOptions.Immediate); cue = soundBank.GetCue("j2_beach"); cue.Play(); if (cue2.IsPlaying) cue2.Stop(AudioStopOptions.Immediate); cue2 = soundBank.GetCue("j2_rain"); cue2.Play(); }

                    else if (level < 80)
                    {
                        // On the beach the main cue is always the beach loop, whatever the time of
                        // day. Night is layered on through cue2 instead.
                        cue.Stop(AudioStopOptions.Immediate); cue = soundBank.GetCue("j2_beach"); cue.Play();

                        // Rain takes priority over the night layer. On a dry daytime beach level,
                        // cue2 is left as it was.
                        if (raining)
                        {
                            if (cue2.IsPlaying) cue2.Stop(AudioStopOptions.Immediate);
                            cue2 = soundBank.GetCue("j2_rain");
                            cue2.Play();
                        }
                        else if (timeofday >= 2)
                        {
                            if (cue2.IsPlaying) cue2.Stop(AudioStopOptions.Immediate);
                            cue2 = soundBank.GetCue("j2_night");
                            cue2.Play();
                        }

                        // Entering level 61 restarts the level-20 song with its own tracktimer
                        // value.
                        if (level == 61)
                        {
                            tracktimer = 99900;
                            song = Content.Load<Song>("jw - carol");
                            MediaPlayer.Play(song);
                            MediaPlayer.IsRepeating = true;
                            MediaPlayer.Volume = 0.95f * (musicvol / 10f);
                        }
                    }

                    // count is the number of type-0 coins still uncollected in the finished level;
                    // zero means all were taken.
                    int count = 0;
                    for (int a = 0; a < coinList.Count; a++)
                    {
                        coinData temp;
                        temp = coinList[a];

                        // Only coins not yet collected and of type 0 are counted; other coin types
                        // never affect the coin record or bonus.
                        if (temp.got == false)
                        {
                            if (temp.type == 0)
                            {
                                count++;
                            }
                        }
                    }

                    // When startedgame is true, records and bonuses are skipped for this
                    // transition.
                    if (startedgame== false)
                    {
                    // Fewer uncollected coins is better, so the stored value only goes down. The
                    // index level - 1 equals the number of the level just finished.
                    if (count < bestcoins[level - 1])
                    {
                        bestcoins[level - 1] = count;
                    }

                    // The difficulty record keeps the highest difflevel completed.
                    if (difflevel > diff100[level - 1])
                    {
                        diff100[level - 1] = difflevel;
                    }

                    // The combo record stores half of tallymult; for example, tallymult 14 gives a
                    // combo of 7.
                    if (tallymult / 2 > bestcombo[level - 1])
                    {
                        bestcombo[level - 1] = tallymult / 2;
                    }

                    // The deaths record only goes down.
                    if (tallydead < fewestdeaths[level - 1])
                    {
                        fewestdeaths[level - 1] = tallydead;
                    }

                    // Each of the three goals adds 1000 to the score: no coins left, a halved
                    // combo at or above the level's maxcombo target, and no deaths. For example,
                    // clearing all coins with 2 deaths and a combo under target adds 1000.
                    if (count == 0) score = score + 1000;
                    if (tallymult / 2 >= maxcombo[level - 1]) score = score + 1000;
                    if (tallydead == 0) score = score + 1000;

                    // The level's best score is updated only when the new score is strictly
                    // higher, after the bonuses have been added.
                    if (score > scores100[level - 1])
                    {
                        scores100[level - 1] = score;


                            // savepointlevel is moved back to level - 1, the number of the level
                            // just finished.
                            if (level < 100) savepointlevel = level - 1;

                            // hiscore and hiscorebaseline move together, and only on a new
                            // personal best for this level that also beats the baseline.
                            if (score > hiscorebaseline)
                        { hiscore = score; hiscorebaseline = score; }
                    }
                    }
                    // The per-level tallies are cleared so the next level starts counting from
                    // zero.
                    tallyframes = 0;
                    tallymin = 0;
                    tallysec = 0;
                    tallydead = 0;
                    tallymult = 0;
                    count = 0;

                    // screenwipe 0 starts the white-hold phase below. Resetting screenwipeacc
                    // means the incoming wipe starts from rest.
                    screenwipe = 0;
                    screenwipeacc = 0;
                    // changinglevel 2 leaves phase 1. In this same call the screenwipe == 0 block
                    // below may already step it to 3.
                    changinglevel = 2;
                    freezed = 2;
                    victorymessage = 60 * 3;
                    flashbacktimer = 0;
                    enableflashback = false;
                    // changelevel runs after the transition state is set, so it sees the new level
                    // number and the cleared tallies.
                    changelevel();
                }
                else if (screenwipe < 0 && level == 62)
                {
                    // On the last level the wipe hands over to the credits. 300 is the credits'
                    // starting scroll offset.
                    endsequence = true;
                    screenwipe = 300;
                }

                // Above 1280 the screen is covered by 72-pixel strips. Even strips grow from the
                // right edge, odd strips from the left, each with a gradient edge. For example,
                // screenwipe 1920 gives even strips at x 640 width 640 and odd strips at x 0 width
                // 640. At 1280 or below the screen is solid white.
                if (screenwipe > 1280)
                {
                    // a steps by 144 (two strips) from 0 to 576, so six pairs cover all 720 rows.
                    for (int a = 0; a <= 710; a = a + 144)
                    {
                        spriteBatch.Draw(fadetowhite, new Rectangle(screenwipe - 1280, a, 2560 - screenwipe, 72), Color.White);
                        spriteBatch.Draw(screenwhitegradient, new Rectangle(screenwipe - 38 - 1280, a, 40, 72), Color.White);

                        spriteBatch.Draw(fadetowhite, new Rectangle(0, a + 72, 2560 - screenwipe, 72), Color.White);
                        spriteBatch.Draw(screenwhitegradient2, new Rectangle(2560 - screenwipe, a + 72, 40, 72), Color.White);
                    }
                }
                else spriteBatch.Draw(fadetowhite, new Rectangle(0, 0, 1280, 720), Color.White);
            }

            else if (changinglevel >= 60 * 3)
            {
                // Once the counter reaches 180 (three seconds at 60 per second), the incoming wipe
                // runs. screenwipe goes negative with a step that grows by 2 per call and never
                // slows.
                screenwipeacc = screenwipeacc + 2;
                screenwipe = screenwipe - screenwipeacc;

                // The music fades back in as the wipe opens: screenwipe -650 gives half of the
                // ambientvol setting, and -1300 or lower gives the full setting.
                musicCategory.SetVolume((ambientvol / 10f) * MathHelper.Clamp((float)screenwipe / -1300, 0f, 1f));

                // The strips mirror the outgoing wipe. Their width of 1280 + screenwipe shrinks to
                // zero, with even strips retreating to the right and odd strips to the left.
                for (int a = 0; a <= 710; a = a + 144)
                {
                    spriteBatch.Draw(fadetowhite, new Rectangle(-screenwipe, a, 1280 + screenwipe, 72), Color.White);
                    spriteBatch.Draw(screenwhitegradient, new Rectangle(-screenwipe - 38, a, 40, 72), Color.White);

                    spriteBatch.Draw(fadetowhite, new Rectangle(0, a + 72, 1280 + screenwipe, 72), Color.White);
                    spriteBatch.Draw(screenwhitegradient2, new Rectangle(1280 + screenwipe, a + 72, 40, 72), Color.White);
                }

                // Past -1320 the wipe is off screen, so screenwipe is pinned there. From here
                // changinglevel rises by one per call until the banner ends.
                if (screenwipe < -1320)
                {
                    screenwipe = -1320;
                    screenwipeacc = 0;
                    changinglevel = changinglevel + 1;

                    // 285 is the moment the second banner frame has finished unfolding, so the go
                    // sound plays then.
                    if (changinglevel == 285) soundgo.Play(0.8f, 0.0f, 0.0f);

                    // At 320 the banner alpha has reached 0. Play resumes, and screenwipe 2560
                    // arms the next outgoing wipe, including the sound trigger at 51.
                    if (changinglevel == 320)
                    {
                        pausingallowed = true;
                        ballinplay = true;
                        changinglevel = 0;
                        screenwipe = 2560;
                        screenwipeacc = 0;

                        runon = 0f;

                        freezed = 0;
                    }
                }
            }

            // In the white hold, changinglevel runs from 2 to 179. The screen is covered, and the
            // counter only advances while hassaved is true.
            if (screenwipe == 0)
            {
                spriteBatch.Draw(fadetowhite, new Rectangle(0, 0, 1280, 720), Color.White);

                // At 10, hassaved can be set false. This method never sets it back in that branch,
                // so the count stops until it is true again.
                if (hassaved == true)
                {
                    changinglevel = changinglevel + 1;
                }

                // The wipe sound is cued at 179, one call before the incoming wipe starts at 180.
                if (changinglevel == 179) { soundscreenwipe.Play(0.4f, 0.0f, 0.0f); }

                // At 10 the player is frozen and its motion is cleared. Then, unless startedgame
                // is set, a save is started through StorageDeviceSelected when a connected device
                // exists; without a device, the save is skipped and the count continues.
                if (changinglevel == 10)
                {
                    freezed = 2;
                    jump = false;
                    playeraccx = 0;
                    playeraccy = 0;

                    if (startedgame == false) 
                    {
                    hassaved = false;
                    if (device != null && device.IsConnected == true)
                        {
                            StorageDeviceSelected(null);
                        }
                    else hassaved = true;
                    }
                    // startedgame is cleared here, so only the transition right after it was set
                    // skips records and saving.
                    startedgame = false;

                    // On a rainy level, drip effects are seeded once over the visible 27x19-tile
                    // window, using tiles 50 wide and 40 tall.
                    if (raining == true)
                    {
                        for (int b = cameramapy; b < cameramapy + 19; b++)
                        {
                            for (int a = cameramapx; a < cameramapx + 27; a++)
                            {
                                // Tiles whose mapchar is below 91 or above 160 are candidates, but
                                // only if the tile above has mapchar 91 or more.
                                if (mapchar[a, b] < 91 || mapchar[a, b] > 160)
                                {
                                    Vector2 weathertemp = new Vector2(a * 50 - 3, b * 40 - 3);
                                    if (mapchar[a, b - 1] >= 91) {
                                    weather2Data weatherdatatemp = new weather2Data();
                                    weatherdatatemp.tileposition.X = a;
                                    weatherdatatemp.tileposition.Y = b;
                                    // The drip starts near the tile's top-left corner: 3 pixels up
                                    // and left, plus a random offset of −5 to 39 in x and 0 to 9
                                    // in y, because Random.Next excludes its upper bound.
                                    weatherdatatemp.position.X = weathertemp.X + rand.Next(-5, 40);
                                    weatherdatatemp.position.Y = weathertemp.Y + rand.Next(0, 10);
                                    weatherdatatemp.frame = 0;
                                    weather2List.Add(weatherdatatemp);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (changinglevel == 9)
                {
                    // Reaching 9, one call before the freeze at 10, unfreezes the player and
                    // clears its motion.
                    freezed = 0;
                    jump = false;
                    playeraccx = 0;
                    playeraccy = 0;
                }
            }

            // placename defaults to a single space, which is what shows for any number outside
            // 1–62.
            int number = 0;
            int colourscheme = 0;
            placename = " ";

            // Outside the outgoing wipe, the card shows the current level in the current world's
            // colours.
            if (changinglevel != 1)
            {
                number = level;
                colourscheme = world;
            }
            else if (changinglevel == 1)
            {
                // During the outgoing wipe, the card already announces the next level. Its colour
                // scheme comes from ranges of 20 levels, with 1 for numbers below 20.
                number = level + 1;

                if (number < 20) {
                    colourscheme = 1;
                }
                else if (number > 19 && level < 40)
                {
                    colourscheme = 2;
                }
                else if (number > 39 && level < 60)
                {
                    colourscheme = 3;
                }
                else if (number > 59 && level < 80)
                {
                    colourscheme = 4;
                }
                else if (number > 79)
                {
                    colourscheme = 5;
                }
            }


// Maps the chapter number to its displayed title. The strings carry leading spaces, which widen
// the centring origin computed from placename.Length.
switch(number)
                {
                case 1: placename = " Apple Jack's Great Escape"; break;
                case 2: placename = "Dead Aim"; break;
                case 3: placename = "Fatal Frame"; break;
                case 4:   placename = "The High Walled Garden"; break;
                case 5: placename = "Sunset"; break;
                case 6: placename = "The Polychromatic Threat"; break;
                case 7: placename = "Mind the Gap"; break;
                case 8:  placename = " The Pain Engine"; break;
                case 9: placename = "The Bacon Exchange"; break;
                case 10: placename = " Fern Hill"; break;
                case 11: placename = "The Flattening"; break;
                case 12: placename = "The Panda Factory"; break;
                case 13: placename = "The Shadow kin"; break;
                case 14: placename = " There and Back Again"; break;
                case 15: placename = "Escort Mission"; break;
                case 16: placename = "The Ring of Stone"; break;
                case 17: placename = "The Great British Summer"; break;
                case 18: placename = "Ammo Shortage "; break;
                case 19: placename = "Washing Machines in the Sky"; break;
                case 20: placename = "The Giant Panda"; break;
                case 21: placename = "Thetford Forest"; break;
                case 22: placename = "The Cyber Tree"; break;
                case 23: placename = "Four Crannies"; break;
                case 24: placename = "  Fruit Fall"; break;
                case 25: placename = "  The Tiny Little Shed"; break;
                case 26: placename = "Ex Marks the Spot"; break;
                case 27: placename = "Uncertain Ground"; break;
                case 28: placename = "A Church of Trees"; break;
                case 29: placename = "The Watchful Face"; break;
                case 30: placename = "Stacking"; break;
                case 31: placename = "The Plummeting Swineherd"; break;
                case 32: placename = "Test Chamber One"; break;
                case 33: placename = "Peanut Dispenser"; break;
                case 34: placename = "Another Escort Mission"; break;
                case 35: placename = " Spiral Death Chase"; break;
                case 36: placename = "The Monolith"; break;
                case 37: placename = "The Foetid Swarm "; break;
                case 38: placename = "The Statue"; break;
                case 39: placename = "   Hilly Bunnies"; break;
                case 40:  placename = "Dawn of the Naked Eye"; break;
                case 41: placename = " Beside the Seaside"; break;
                case 42: placename = "Beach Huts"; break;
                case 43: placename = "  Cloud Splitter"; break;
                case 44: placename = " The Floating Gods"; break;
                case 45: placename = "The Rockery"; break;
                case 46: placename = "A Cage of Sand"; break;
                case 47: placename = "The Enormous Space"; break;
                case 48: placename = " Apple Crumble"; break;
                case 49: placename = "The Grindery"; break;
                case 50: placename = " Upstairs, Downstairs"; break;
                case 51: placename = "Tribute"; break;
                case 52: placename = "The Magic Coves"; break;
                case 53: placename = "Deep End"; break;
                case 54: placename = "  Describing the Parabola"; break;
                case 55: placename = "The Bee Box"; break;
                case 56: placename = "The Spotted Castle"; break;
                case 57: placename = "Zones of Calm"; break;
                case 58: placename = "  The Coastal Shelf"; break;
                case 59: placename = "   Vertical Slice"; break;
                case 60: placename = "Making Friends"; break;
                case 61: placename = " Apple Jack's Great Escape"; break;
                case 62: placename = "Home Sweet Home"; break;
             }

            // On level 62 the card is drawn only while victorymessage still holds its reset value
            // of 180.
            if (!(level == 62 && victorymessage != 60 * 3))
            {
            // The chapter line slides opposite to screenwipe. During the outgoing wipe, x runs
            // from 560 − 2560 = −2000 to 560; during the incoming wipe it leaves to the right,
            // reaching 1880 at −1320. Single-digit levels start 10 pixels further right.
            if (level < 10) spriteBatch.DrawString(newfont, "CHAPTER " + number, new Vector2(560 - screenwipe, 300), new Color(redtext[colourscheme-1], greentext[colourscheme - 1], bluetext[colourscheme - 1], 1), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            else spriteBatch.DrawString(newfont, "CHAPTER " + number, new Vector2(550 - screenwipe, 300), new Color(redtext[colourscheme - 1], greentext[colourscheme - 1], bluetext[colourscheme - 1], 1), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);

            // A 40%-opacity black copy of the title, offset by (−2, +2), gives a drop shadow. The
            // origin of Length × 20 / 2 centres the text at about 20 pixels per character.
            spriteBatch.DrawString(newfontscore, placename, new Vector2(screenwipe + 648, 382), new Color(0f, 0f, 0f, 0.4f), 0, new Vector2((placename.Length*20)/2, 0), 1, SpriteEffects.None, 1);
            // The title moves with screenwipe, opposite to the chapter line, so the two slide in
            // from opposite sides and meet at the centre.
            spriteBatch.DrawString(newfontscore, placename, new Vector2(screenwipe + 650, 380), new Color(redtext[colourscheme-1], greentext[colourscheme-1], bluetext[colourscheme-1], 1), 0, new Vector2((placename.Length*20)/2, 0), 1, SpriteEffects.None, 1);

            // The underline is built from three layers: a faint shadow, a black 202x5 outline, and
            // a 200x3 bar in the scheme colour.
            spriteBatch.Draw(fadetowhite, new Vector2(547 - screenwipe, 345), new Rectangle(0, 0, 202, 5), new Color(0f, 0f, 0f, 0.3f), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.Draw(fadetowhite, new Vector2(549 - screenwipe, 342), new Rectangle(0, 0, 202, 5), new Color(0f, 0f, 0f, 1), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.Draw(fadetowhite, new Vector2(550 - screenwipe, 343), new Rectangle(0, 0, 200, 3), new Color(redtext[colourscheme - 1], greentext[colourscheme - 1], bluetext[colourscheme - 1], 1), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            }
            }


            else
            {
            // Credits scroll up one pixel per call. Every item sits at a fixed offset plus
            // screenwipe, so it moves with a single counter.
            screenwipe = screenwipe -1;
            float speed = 1f;
            // Below −14660 the decrement is undone, so scrolling stops at −14660. The final line
            // then rests at y = 15000 − 14660 = 340.
            if (screenwipe * speed < -(60 * 244 + 20)) screenwipe = screenwipe + 1;

            // A full-screen white background is drawn first, so the credits sit on top of it.
            spriteBatch.Draw(fadetowhite, new Vector2(0, 0), new Rectangle(0, 0, 1280, 720), Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            // The title image starts at y 900 (600 + 300) and rises into view, drawn at half scale
            // around its centre.
            spriteBatch.Draw(titletext, new Vector2(640, screenwipe * speed + 600), null, new Color(1f, 1f, 1f, 1f), 0, new Vector2(520, 285), new Vector2(0.5f, 0.5f), SpriteEffects.None, 1);

//Credits
            spriteBatch.DrawString(newfont, "Design, Coding & Graphics", new Vector2(400, screenwipe * speed + 1000), Color.Red, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            // Each credit is a red role heading with a green entry 50 pixels below it; blocks are
            // 150 pixels apart.
            spriteBatch.DrawString(newfont, "Alex Rowan", new Vector2(400, screenwipe * speed + 1050), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);

            spriteBatch.DrawString(newfont, "Intro & Marketing", new Vector2(400, screenwipe * speed + 1200), Color.Red, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "Chris Dunmore", new Vector2(400, screenwipe * speed + 1250), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);

            spriteBatch.DrawString(newfont, "Music", new Vector2(400, screenwipe * speed + 1400), Color.Red, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "Grey Lantern", new Vector2(400, screenwipe * speed + 1450), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);

            spriteBatch.DrawString(newfont, "Cover Art", new Vector2(400, screenwipe * speed + 1600), Color.Red, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "Jo Fairbank", new Vector2(400, screenwipe * speed + 1650), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);

            spriteBatch.DrawString(newfont, "Testing",  new Vector2(400, screenwipe * speed + 1800), Color.Red, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "Sam Porter (Kestrel QA)", new Vector2(400, screenwipe * speed + 1850), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);

            spriteBatch.DrawString(newfont, "Most sounds", new Vector2(400, screenwipe * speed + 2000), Color.Red, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "www.freesound.org", new Vector2(400, screenwipe * speed + 2050), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);

            spriteBatch.DrawString(newfont, "Other sounds", new Vector2(400, screenwipe * speed + 2200), Color.Red, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "I can't remember, but I'm sure they were", new Vector2(200, screenwipe * speed + 2250), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "all legally sourced. I did Jack's voice", new Vector2(200, screenwipe * speed + 2290), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "when he wall jumps, and I also say 'Multiply!'", new Vector2(200, screenwipe * speed + 2330), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "and 'Go!'. I used an old Rockband microphone", new Vector2(200, screenwipe * speed + 2370), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "funnily enough, which is the only use it ever got.", new Vector2(200, screenwipe * speed + 2410), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "", new Vector2(200, screenwipe * speed + 2450), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "I just feel a bit of a wally singing at", new Vector2(200, screenwipe * speed + 2490), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "the TV screen.", new Vector2(200, screenwipe * speed + 2530), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);


            // Longer text blocks step 40 pixels per line. Larger gaps between blocks add pauses to
            // the scroll.
            spriteBatch.DrawString(newfont, "Anyway, thanks for playing!", new Vector2(200, screenwipe * speed + 3000), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "I doubt many will ever complete the game,", new Vector2(200, screenwipe * speed + 3080), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "but you, with your good taste and uncanny skill", new Vector2(200, screenwipe * speed + 3120), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "have got all the way through it and are now", new Vector2(200, screenwipe * speed + 3160), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "reading these hastily written end credits.", new Vector2(200, screenwipe * speed + 3200), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "All of us at WelsaNex salute you!", new Vector2(200, screenwipe * speed + 3280), Color.Red, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);


            // These three lines are spaced 500 pixels apart, so each one appears alone on screen.
            spriteBatch.DrawString(newfont, "       This song's quite good isn't it?", new Vector2(200, screenwipe * speed + 3700), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "                 Very catchy.", new Vector2(200, screenwipe * speed + 4200), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "   It's about the end of the world or something.", new Vector2(200, screenwipe * speed + 4700), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);


            spriteBatch.DrawString(newfont, "Grey Lantern (who did the soundtrack), let me", new Vector2(200, screenwipe * speed + 5200), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "use it for the ending, which was nice of them.", new Vector2(200, screenwipe * speed + 5240), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "Find them at http://greylantern.example!.", new Vector2(200, screenwipe * speed + 5320), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);

            spriteBatch.DrawString(newfont, "Actually, that reminds me:", new Vector2(200, screenwipe * speed + 5800), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "I really must get a proper website address", new Vector2(200, screenwipe * speed + 5840), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "for WelsaNex.", new Vector2(200, screenwipe * speed + 5880), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "Blogspot's a bit lame, isn't it?", new Vector2(200, screenwipe * speed + 5920), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "You don't see EA using blogspot.", new Vector2(200, screenwipe * speed + 6000), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "www.nintendo.blogspot.com? Don't think so.", new Vector2(200, screenwipe * speed + 6080), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);

            spriteBatch.DrawString(newfont, "I ended up selling all my Rockband stuff", new Vector2(200, screenwipe * speed + 6500), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "to some French-Canadian guy over Ebay.", new Vector2(200, screenwipe * speed + 6540), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "Funny looking chap.", new Vector2(200, screenwipe * speed + 6580), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "Ill-fitting tracksuit and thick glasses.", new Vector2(200, screenwipe * speed + 6620), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "Do they all dress like that, do you think,", new Vector2(200, screenwipe * speed + 6800), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "French-Canadians?", new Vector2(200, screenwipe * speed + 6840), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "Sorry about the graphics in World 2, by the way.", new Vector2(200, screenwipe * speed + 7100), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "They were the first ones I did for the game", new Vector2(200, screenwipe * speed + 7140), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "and I was a bit rusty. ", new Vector2(200, screenwipe * speed + 7180), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "I'll try and get a proper artist involved", new Vector2(200, screenwipe * speed + 7260), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "when I make my next game. I can sort of", new Vector2(200, screenwipe * speed + 7300), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "muddle through, but my artistic talent is", new Vector2(200, screenwipe * speed + 7340), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "sorely limited. An actual artist", new Vector2(200, screenwipe * speed + 7380), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "would make all the difference.", new Vector2(200, screenwipe * speed + 7420), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);

            spriteBatch.DrawString(newfont, "I remember when Guitar Hero first came out.", new Vector2(200, screenwipe * speed + 7700), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "It was amazing! So much fun!", new Vector2(200, screenwipe * speed + 7740), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "But after five sequels and endless new plastic", new Vector2(200, screenwipe * speed + 7780), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "instruments, people just got bored of it.", new Vector2(200, screenwipe * speed + 7820), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "Except French-Canadians apparently...", new Vector2(200, screenwipe * speed + 7860), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);

spriteBatch.DrawString(newfont, "Going on a bit these end credits, aren't they?", new Vector2(200, screenwipe * speed + 8300), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "Even Ubisoft credits don't go on this long,", new Vector2(200, screenwipe * speed + 8600), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "and their games have a million people", new Vector2(200, screenwipe * speed + 8640), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "working on them!", new Vector2(200, screenwipe * speed + 8680), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "Just imagine all those badly dressed", new Vector2(200, screenwipe * speed + 8760), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "French-Canadians beavering away, making", new Vector2(200, screenwipe * speed + 8800), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "videogames. Lots of polyester.", new Vector2(200, screenwipe * speed + 8840), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);

            spriteBatch.DrawString(newfont, "Hey! I've just realised!,", new Vector2(200, screenwipe * speed + 9420), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "I can have anything from the game scroll up here!", new Vector2(200, screenwipe * speed + 9460), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "What shall I have?", new Vector2(200, screenwipe * speed + 9500), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "I know! How about a line of pandas:", new Vector2(200, screenwipe * speed + 9540), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            // Game sprites can be scrolled like the text. Each is drawn around its own origin at
            // full scale.
            spriteBatch.Draw(pandaright, new Vector2(640, screenwipe * speed + 10000), null, new Color(1f, 1f, 1f, 1f), 0, new Vector2(300, 50), new Vector2(1f, 1f), SpriteEffects.None, 1);

            spriteBatch.DrawString(newfont, "Ha ha ha ha ha!", new Vector2(200, screenwipe * speed + 10300), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "Let's try something else:", new Vector2(200, screenwipe * speed + 10340), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);

            // The second image uses the same screenwipe-based positioning as the text around it.
            spriteBatch.Draw(introclothes, new Vector2(640, screenwipe * speed + 10700), null, new Color(1f, 1f, 1f, 1f), 0, new Vector2(80, 10), new Vector2(1f, 1f), SpriteEffects.None, 1);

            spriteBatch.DrawString(newfont, "Those are from the intro, when Apple Jack", new Vector2(200, screenwipe * speed + 11100), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "takes his clothes off in front of all the", new Vector2(200, screenwipe * speed + 11140), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "startled office workers.", new Vector2(200, screenwipe * speed + 11180), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "Did you like the intro?", new Vector2(200, screenwipe * speed + 11220), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "Chris Dunmore, a copywriter by trade, did the", new Vector2(200, screenwipe * speed + 11300), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "intro art, and without his efforts there ", new Vector2(200, screenwipe * speed + 11340), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "wouldn't be an intro at all, so please take ", new Vector2(200, screenwipe * speed + 11380), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "the next thirty seconds to stand and applaud", new Vector2(200, screenwipe * speed + 11420), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "his efforts.", new Vector2(200, screenwipe * speed + 11460), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);

            spriteBatch.DrawString(newfont, "(sound of cheering and clapping)", new Vector2(200, screenwipe * speed + 11900), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "He also wrote the press releases and helped", new Vector2(200, screenwipe * speed + 12400), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "with all the (for want of a better word)", new Vector2(200, screenwipe * speed + 12440), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "marketing of the game.", new Vector2(200, screenwipe * speed + 12480), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);

            spriteBatch.DrawString(newfont, "Is anyone still reading this rubbish?", new Vector2(200, screenwipe * speed + 12900), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            // No input is checked in this branch, so once the scroll stops the screen stays as it
            // is.
            spriteBatch.DrawString(newfont, "It's time to turn the Xbox off.", new Vector2(200, screenwipe * speed + 13340), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "Press all the buttons you like mate,", new Vector2(200, screenwipe * speed + 13800), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "nothing's going to happen.", new Vector2(200, screenwipe * speed + 13840), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);

            spriteBatch.DrawString(newfont, "Right, that's enough credits.", new Vector2(200, screenwipe * speed + 14260), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfont, "Thanks once again for playing Apple Jack 2!", new Vector2(200, screenwipe * speed + 14500), Color.Red, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);

// This is the last item. When the scroll stops, it rests at y 340 and stays on screen.
spriteBatch.DrawString(newfont, "Fin", new Vector2(600, screenwipe * speed + 15000), Color.Green, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            }
        }
    }
}
