/*
 * Draws the splash and title screens each frame and tests the player against enemies and bullets.
 * drawtitlescreen is driven by the splashscreen frame counter. While it is positive, it plays a
 * timed splash: black cover, logo fade-in, white fade, a music volume ramp, a storage-device
 * prompt at 260, and loading of level and hiscore at 270. Once the counter drops back to 0, it
 * draws the tinted sky, parallax clouds, logo and blinking prompt, handles the start press, then
 * passes control to mainmenu or intro. isplayerhit and isbulletshit use rectangle overlap tests: a
 * hit sets deathpause to 1 and freezed to 2 when pausingallowed is true, and a drop onto an enemy
 * from above makes the player ride it.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;



#endregion

namespace MyFirstGameTutorialSample
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Issues spriteBatch.Draw calls without calling Begin or End, so the caller must already
        /// have begun the batch. rand is used only to choose tracknumber and is passed on to
        /// mainmenu and intro.
        /// </summary>
        public void drawtitlescreen(System.Random rand)
        {

            KeyboardState kb = Keyboard.GetState();
            // blinking cycles 0 to 126 and drives the prompt alpha, |sin(blinking/40)|. At 126 the
            // angle is 3.15, almost pi, so the alpha is near zero when the counter wraps and the
            // fade restarts smoothly.
            blinking += 1;

            if (blinking > 126)
                blinking = 0;

            if (splashscreen > 0)
            {

                // Above 259 the counter advances only once hasloaded is true, so the splash holds
                // at 261 until the storage read opened at 260 has finished.
                if (splashscreen < 260)
                    splashscreen += 1;
                else
                    if (hasloaded == true)
                        splashscreen += 1;

    
                // A black layer covers the screen until frame 360, and the logo and white fade are
                // drawn on top of it.
                if (splashscreen < 360) spriteBatch.Draw(fadetowhite, new Rectangle(0, 0, 1280, 720), Color.Black);
                if (splashscreen > 50 && splashscreen < 130)
                {
                    // Fade-in from frame 51 to 129: alpha is (splashscreen-50)/80, so frame 90
                    // gives 0.5. The scale 0.7+splashscreen/6000 gives 0.715 at 90. The origin
                    // (530,160) is the centre of the 1060x320 source, which keeps the logo centred
                    // on screen at (640,360).
                    spriteBatch.Draw(welsanex, new Vector2(640f, 360f), new Rectangle(0, 0, 1060, 320),
                        new Color(1f, 1f, 1f, (splashscreen-50)/80f), 0f, new Vector2(530, 160f),
                        0.7f + (splashscreen / 6000f), SpriteEffects.None, 1f);
                }

                else if (splashscreen >=130 && splashscreen < 360)
                {
                    // Fully opaque from 130 to 359, still growing slowly: frame 300 gives scale
                    // 0.75.
                    spriteBatch.Draw(welsanex, new Vector2(640f, 360f), new Rectangle(0, 0, 1060, 320),
                        new Color(1f, 1f, 1f, 1f), 0f, new Vector2(530, 160f),
                        0.7f + (splashscreen / 6000f), SpriteEffects.None, 1f);
                }

                // A white overlay fades in over frames 280 to 359; at 320 its alpha is 0.5.
                if (splashscreen >= 280 && splashscreen < 360)
                {
                    spriteBatch.Draw(fadetowhite, new Rectangle(0, 0, 1280, 720), new Color(1f, 1f, 1f, (splashscreen - 280) / 80f));
                }

                // Solid white from 360 until the reset after 420. This hides the switch to the
                // title branch.
                if (splashscreen >= 360) spriteBatch.Draw(fadetowhite, new Rectangle(0, 0, 1280, 720), Color.White);














                // Resetting to 0 selects the title-screen branch on the next call.
                if (splashscreen > 420)
                    splashscreen = 0;

                // Ramps music volume over frames 150 to 299 up to ambientvol/10. At 299 the factor
                // is 149/155, about 0.96 of that level.
                if (splashscreen >= 150 && splashscreen < 300)
                    musicCategory.SetVolume(((splashscreen - 150) / 155f) * (ambientvol / 10f));


                // Moving to 261 straight away makes the asynchronous selector start once. Its
                // result comes back through StorageDeviceSelectedread.
                if (splashscreen == 260)
                {
                    splashscreen = 261;
                    StorageDevice.BeginShowSelector(StorageDeviceSelectedread, "GetDevice for Player One");
                }
                
                // j2_beach begins playing here, in time with the volume ramp that starts on the
                // same frame. cue2 receives a second cue from the bank but is not played in this
                // method.
                if (splashscreen == 150)
                {
                    cue = soundBank.GetCue("j2_beach");
                    cue.Play();
                    cue2 = soundBank.GetCue("j2_beach");
                }

                // Frame 270 can only be reached after hasloaded, so savepointlevel and hiscore
                // here hold the loaded values.
                if (splashscreen == 270)
                {
                    level = savepointlevel;
                    hiscorebaseline = hiscore;
                   


                    // Random.Next excludes its upper bound, so tracknumber is 1, 2 or 3.
                    tracknumber = rand.Next(1,4);
                    
                }


            }
            else
            {

                // Until the main menu opens, the camera is held at (0,560), which fixes the cloud
                // parallax offsets below.
                if (showmainmenu == false)
                {
                    camera.Y = 560f;
                    camera.X = 0f;
                }

                jungle = new Vector2(-camera.X, 2500f - camera.Y);

                if (showintro == false)
                {
                    // draw the background
                    Color tinter = Color.White;
                    // These channel values tint the clouds. The tinter colour is applied only to
                    // the day and sunset backgrounds; night draws its background untinted but
                    // still tints the clouds.
                    float red = 1f;
                    float green = 1f;
                    float blue = 1f;
                    if (timeofday == 1)
                    {
                        tinter = new Color(1f, 0.9f, 0.9f, 1f);
                        red = 1f;
                        green = 0.7f;
                        blue = 0.7f;
                    }
                    if (timeofday == 2)
                    {
                        tinter = new Color(0.4f, 0.4f, 0.7f, 1f);
                        red = 0.4f;
                        green = 0.4f;
                        blue = 0.7f;
                    }
                

                    // Only timeofday 0, 1 or 2 draws a background. Any other value leaves the sky
                    // undrawn.
                    if (timeofday == 0) spriteBatch.Draw(backday, new Vector2(0f,0), new Rectangle(0,0,1280,720), tinter, 0f, new Vector2(0, 0), 1.0f, SpriteEffects.None, 1f);
                    else if (timeofday == 1)
                    {
                        spriteBatch.Draw(backsunset, new Vector2(0f,0), new Rectangle(0,0,1280,720), tinter, 0f, new Vector2(0, 0), 1.0f, SpriteEffects.None, 1f);
                        spriteBatch.Draw(sun, new Vector2((450f), 100f), null, new Color(1f, 1f, 1f, 1f), 0f, new Vector2(0, 0), new Vector2(1.5f, 1.5f), SpriteEffects.None, 1f);
                    }
                    else if (timeofday == 2) spriteBatch.Draw(backnight,new Vector2(0f,0), new Rectangle(0,0,1280,720), Color.White, 0f, new Vector2(0, 0), new Vector2(1.0f, 1.0f), SpriteEffects.None, 1f);
                    


                    // Each cloud layer scrolls at its own speed and wraps at the distance between
                    // its repeated copies (1400, 1600, 2200). The wrap therefore lands exactly
                    // where the next copy stood, so the scrolling looks seamless.
                    cloudmove1 += 0.05f;
                    if (cloudmove1 > 1400) cloudmove1 = 0;
                    cloudmove3 += 0.18f;
                    if (cloudmove3 > 1600) cloudmove3 = 0;
                    cloudmove2 += 0.3f;
                    if (cloudmove2 > 2200) cloudmove2 = 0;
                    // Back strip vertical offset: camera.Y plus a sine bob of 25, scaled by 0.05.
                    // With camera.Y at 560 and a sine of 0, this gives 28, so the strip sits at y
                    // 622.
                    Vector2 cloudoffset = new Vector2(0f, (camera.Y + (25f * Convert.ToSingle(Math.Sin(cloudmove1 / 20f)))) * 0.05f);
                    spriteBatch.Draw(clouds1, new Vector2(0, 650f - cloudoffset.Y), new Rectangle(0, 0, 1400, 165),
                        new Color(red, green, blue, 0.5f), 0f, new Vector2(0, 0), new Vector2(0.5f, 0.5f), SpriteEffects.None, 1f);
                    spriteBatch.Draw(clouds1, new Vector2(640f, 650f - cloudoffset.Y), new Rectangle(0, 0, 1400, 165),
                        new Color(red, green, blue, 0.5f), 0f, new Vector2(0, 0), new Vector2(0.5f, 0.5f), SpriteEffects.None, 1f);
                    // Middle clouds1 layer: horizontal parallax 0.1 and a bob of 50 at 0.07. Three
                    // copies 1400 apart cover the screen while cloudmove1 runs up to 1400.
                    cloudoffset = new Vector2((camera.X * 0.1f), (camera.Y + (50f * Convert.ToSingle(Math.Sin(cloudmove1 / 20f))) )* 0.07f);
                    // The leftmost copy is skipped once the camera parallax reaches 2340, when it
                    // would be far off screen to the left.
                    if (cloudoffset.X < 2340f)
                        spriteBatch.Draw(clouds1, new Vector2(-cloudoffset.X - cloudmove1 - 500f, 520f - cloudoffset.Y), new Rectangle(0, 0, 1400, 165),
                        new Color(red, green, blue, 0.75f));
                    spriteBatch.Draw(clouds1, new Vector2(1400f - cloudoffset.X - cloudmove1 - 500f, 520f - cloudoffset.Y), new Rectangle(0, 0, 1400, 165),
                        new Color(red, green, blue, 0.75f));
                    spriteBatch.Draw(clouds1, new Vector2(2800f - cloudoffset.X - cloudmove1 - 500f, 520f - cloudoffset.Y), new Rectangle(0, 0, 1400, 165),
                        new Color(red, green, blue, 0.75f));


                    // clouds3 layer: parallax 0.11 and a bob of 150 at 0.08, with copies 1600
                    // apart to match the cloudmove3 wrap.
                    cloudoffset = new Vector2((camera.X * 0.11f), (camera.Y + (150f * Convert.ToSingle(Math.Sin(cloudmove1 / 20f)))) * 0.08f);
                    if (cloudoffset.X < 2340f)
                        spriteBatch.Draw(clouds3, new Vector2(-cloudoffset.X - cloudmove3 - 1250f, 320f - cloudoffset.Y), new Rectangle(0, 0, 1600, 300), new Color(red, green, blue));
                    spriteBatch.Draw(clouds3, new Vector2(1600f - cloudoffset.X - cloudmove3 - 1250f, 320f - cloudoffset.Y), new Rectangle(0, 0, 1600, 300), new Color(red, green, blue));
                    spriteBatch.Draw(clouds3, new Vector2(3200f - cloudoffset.X - cloudmove3 - 1250f, 320f - cloudoffset.Y), new Rectangle(0, 0, 1600, 300), new Color(red, green, blue));



                    // Front clouds2 layer moves most: parallax 0.13 and a bob of 300 at 0.1, with
                    // copies 2200 apart to match the cloudmove2 wrap.
                    cloudoffset = new Vector2((camera.X * 0.13f), (camera.Y + (300f * Convert.ToSingle(Math.Sin(cloudmove1 / 20f)))) * 0.1f);
                    if (cloudoffset.X < 1340f)
                        spriteBatch.Draw(clouds2, new Vector2(-cloudoffset.X - cloudmove2, 20f - cloudoffset.Y), new Rectangle(0, 0, 2040, 400), new Color(red, green, blue));
                    spriteBatch.Draw(clouds2, new Vector2(2200f - cloudoffset.X - cloudmove2, 20f - cloudoffset.Y), new Rectangle(0, 0, 2040, 400), new Color(red, green, blue));
                    spriteBatch.Draw(clouds2, new Vector2(4400f - cloudoffset.X - cloudmove2, 20f - cloudoffset.Y), new Rectangle(0, 0, 2040, 400), new Color(red, green, blue));

                    // A translucent black copy 10 pixels left of and below the white logo acts as
                    // a drop shadow. Both copies rise by logoraise/2.
                    spriteBatch.Draw(titletext, new Vector2(320f, 130f - (logoraise / 2)), null, new Color(0, 0, 0, 0.3f), 0f, new Vector2(0, 0), 0.6f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(titletext, new Vector2(330f, 120f - (logoraise / 2)), null, new Color(1f, 1f, 1f, 1f), 0f, new Vector2(0, 0), 0.6f, SpriteEffects.None, 1f);
                    // The prompt sits at y 560 when applemenuy is -400 and slides down by a third
                    // of any distance from that value.
                    spriteBatch.Draw(pressstart, new Vector2(360f, (560f + Math.Abs((applemenuy + 400f)) / 3)), new Color(1f, 1f, 1f, 1f * (Convert.ToSingle(Math.Abs(Math.Sin(blinking / 40f))))));
                }

                // title screen fading in
                if (titlescreenfadein > 0)
                {
                    // Drops 0.01 per frame, so a white overlay starting at 1 clears in 100 frames.
                    // Start is accepted once it is at or below 0.3, after 70 frames.
                    titlescreenfadein -= 0.01f;
                    spriteBatch.Draw(fadetowhite, new Rectangle(0, 0, 1280, 720), new Color(1f, 1f, 1f, titlescreenfadein));
                }


                // Press start
                if (showintro == false && titlescreenfadein <= 0.3f && (menustart == true || Keyboard.GetState().GetPressedKeys().Length > 0))
                {
                    // pausefudge works as a latch. A held start or key acts once, and the latch is
                    // released only by the else below, on a frame with no start press and no key
                    // down.
                    if (pausefudge == false && showmainmenu == false)
                    {


                        soundmenuyes.Play(0.5f, 0f, 0f);
                        pausefudge = true;
                        showmainmenu = true;
                        startedgame = true;
                        gamernotsignedinmessage = 0;
                        hiscore = 0;
                        totalstars = 0;
                        // Reads indices 1 to 61, so scores100, bestcombo, maxcombo, bestcoins and
                        // fewestdeaths each need at least 62 entries. A level earns a star when
                        // bestcombo reaches maxcombo and both bestcoins and fewestdeaths are 0.
                        // For example, a level with combo 12 of 12, coins 0 and deaths 0 counts.
                        for (int i = 1; i <= 61; i++)
                        {
                            hiscore += scores100[i];
                            if (bestcombo[i] >= maxcombo[i] && bestcoins[i] == 0 && fewestdeaths[i] == 0)
                            {
                                totalstars++;
                            }
                        }
                    }
                    else if (GamePad.GetState(playerno).Buttons.Start == ButtonState.Pressed)
                    {
                        // Reached once the menu is up or the latch is set. A fresh gamepad Start
                        // while applemenumode is 1 moves it to 2 and plays the "no" sound.
                        if (applemenumode == 1 && pausefudge == false)
                        {
                            soundmenuno.Play(0.5f, 0f, 0f);
                            applemenumode = 2;
                        }
                    }
                

                }
                else pausefudge = false;

                // Main menu


                if (showmainmenu == true) mainmenu(rand);

                // Show intro
             
                
                
                if (showintro == true)
                {
                    MouseState mouse = Mouse.GetState();
                    // intro is called every frame while showintro is set, before skip input is
                    // read.
                    intro(rand);

                    // Skipping takes two steps and only works before introshot 130. First, any
                    // mouse button, key or listed pad button sets canskipintro to 1. Then S or pad
                    // Y sets it to 2, which also stops this check.
                    if (canskipintro < 2 && introshot < 130)
                    {

                        if (mouse.LeftButton == ButtonState.Pressed || mouse.RightButton == ButtonState.Pressed || Keyboard.GetState().GetPressedKeys().Length > 0 || GamePad.GetState(playerno).Buttons.A == ButtonState.Pressed || GamePad.GetState(playerno).Buttons.B == ButtonState.Pressed || GamePad.GetState(playerno).Buttons.X == ButtonState.Pressed || GamePad.GetState(playerno).Buttons.Start == ButtonState.Pressed)
                            canskipintro = 1;
                        if (canskipintro > 0)
                        {
                            if (kb.IsKeyDown(Keys.S) || GamePad.GetState(playerno).Buttons.Y == ButtonState.Pressed)
                                canskipintro = 2;

                        }

                    }
                    
                }
            } // not splashscreens
        } // draw title


        
        





        // Character actions

        public void isplayerhit()
        {
            // inprocessofcrouching selects between two copies of the test. The crouching copy
            // raises the player's top edge so that only the lower body can be hit.
            if (inprocessofcrouching == 0)
            {
                // The loop bound comes from enemy[0].freq and starts at 1, so slot 0 is never
                // tested.
                for (int d = 1; d <= enemy[0].freq; d++)
                {
                    // Skips the enemy being carried and every type 13 enemy.
                    if (d != carrying & enemy[d].type!=13)
                    {
                        // Broad overlap test. The player's right edge is inset 15, each enemy's
                        // right edge 15, the player's bottom 5 and the enemy's bottom 10.
                        if (playerposition.X + playerwidth - 15f > enemy[d].position.X && enemy[d].position.X + enemy[d].width - 15f > playerposition.X && playerposition.Y + playerheight - 5 > enemy[d].position.Y && enemy[d].position.Y + enemy[d].height - 10 > playerposition.Y)
                        {
                            // Landing check one step back: the player's bottom minus its vertical
                            // speed and 12 must lie above the enemy's previous top. Example:
                            // bottom 500, playeraccy 10, enemy top 495 with acc.Y 0 gives 478 <
                            // 495, so the player lands.
                            if (playerposition.Y + playerheight - playeraccy - 12 < enemy[d].position.Y - enemy[d].acc.Y)
                            {
                                // Switching to another enemy clears the old ridden flag. With
                                // riding at 0, this writes to slot 0.
                                if (!(riding == d))
                                {
                                    enemy[riding].ridden = false;
                                    riding = 0;
                                }

                                // Landing volume scales with fall speed: playeraccy 15 gives 0.5,
                                // and 30 or more gives full volume.
                                soundlandgrass.Play(MathHelper.Clamp((playeraccy / 30f), 0f,1f), 0.1f, 0f);


                                // Shadow enemies kill even on a landing from above, but only while
                                // pausingallowed is true. Otherwise the player rides them like any
                                // other enemy.
                                if (enemy[d].shadow == true && pausingallowed == true)
                                {
                                    deathpause = 1;
                                    freezed = 2;
                                    
                                }
                                else
                                {
                                    enemy[d].ridden = true;
                                    
                                    // Snaps the player onto the enemy's top. Types 4, 7 and 8 take
                                    // on the player's downward speed, and the player then moves at
                                    // half the enemy's vertical speed.
                                    playerposition.Y = enemy[d].position.Y - playerheight;
                                    if (enemy[d].type == 4 || enemy[d].type == 7 || enemy[d].type == 8)
                                        enemy[d].acc.Y += playeraccy;
                                    playeraccy = enemy[d].acc.Y / 2f;
                                    // Resetting the squish values and setting squashyacc to 0.045
                                    // starts the enemy's squash reaction.
                                    enemy[d].squishx = 0.01f;
                                    enemy[d].squishy = 0.01f;
                                    enemy[d].squashyacc = 0.045f;

                                }

                                
                            }
                            else
                            {
                                // Side hits use a tighter box than the broad test: insets of 28/30
                                // for type 4 and 23/25 for others. A hit kills only when the
                                // player is below y 50, the enemy is not type 9 or 12, and
                                // pausingallowed is true.
                                if (enemy[d].type == 4)
                                {
                                    // Smaller hitbox
                                    if (playerposition.X + playerwidth - 28f > enemy[d].position.X && enemy[d].position.X + enemy[d].width - 28f > playerposition.X && playerposition.Y + playerheight - 30f > enemy[d].position.Y && enemy[d].position.Y + enemy[d].height - 30f > playerposition.Y)
                                    {
                                        if (playerposition.Y > 50f && enemy[d].type != 9 && enemy[d].type != 12)
                                        {
                                            if (pausingallowed == true)
                                            {
                                                deathpause = 1;
                                                freezed = 2;
                                                

                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (playerposition.X + playerwidth - 23f > enemy[d].position.X && enemy[d].position.X + enemy[d].width - 23f > playerposition.X && playerposition.Y + playerheight - 25f > enemy[d].position.Y && enemy[d].position.Y + enemy[d].height - 25f > playerposition.Y)
                                    {
                                        if (playerposition.Y > 50f && enemy[d].type != 9 && enemy[d].type != 12)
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
                        }

                    }
                }
            }
            else
            {
                // Crouching copy of the enemy test. Unlike the standing copy, it does not skip the
                // carried enemy.
                for (int d = 1; d <= enemy[0].freq; d++)
                {
                    if (!(enemy[d].type == 13))
                    {
                        // The enemy's bottom must pass the player's top plus 58 for any contact to
                        // register.
                        if (playerposition.X + playerwidth - 15 > enemy[d].position.X && enemy[d].position.X + enemy[d].width - 15f > playerposition.X && playerposition.Y + playerheight - 5 > enemy[d].position.Y && enemy[d].position.Y + enemy[d].height - 10 > playerposition.Y + 58)
                        {
                            if (playerposition.Y + playerheight - playeraccy - 12 < enemy[d].position.Y - enemy[d].acc.Y)
                            {
                                if (!(riding == d))
                                {
                                    enemy[riding].ridden = false;
                                    riding = 0;
                                }

                                soundlandgrass.Play(MathHelper.Clamp((playeraccy / 30f), 0f, 1f), 0.1f, 0f);


                                if (enemy[d].shadow == true && pausingallowed == true)
                                {
                                    deathpause = 1;
                                    freezed = 2;
                                   

                                }
                                else
                                {
                                    enemy[d].ridden = true;
                                    playerposition.Y = enemy[d].position.Y - playerheight;

                                    if (enemy[d].type == 4 || enemy[d].type == 7 || enemy[d].type == 8)
                                        enemy[d].acc.Y += playeraccy;
                                    playeraccy = enemy[d].acc.Y / 2f;
                                    enemy[d].squishx = 0.01f;
                                    enemy[d].squishy = 0.01f;
                                    enemy[d].squashyacc = 0.045f;

                                }

                               
                            }
                            else
                            {
                                // In the crouching copy, a side hit needs the enemy's bottom, with
                                // no inset, to pass the player's top plus 78.
                                if (enemy[d].type == 4)
                                {
                                    // Smaller hitbox
                                    if (playerposition.X + playerwidth - 28f > enemy[d].position.X && enemy[d].position.X + enemy[d].width - 28f > playerposition.X && playerposition.Y + playerheight - 30f > enemy[d].position.Y && enemy[d].position.Y + enemy[d].height > playerposition.Y + 78f)
                                    {
                                        if (playerposition.Y > 50f && enemy[d].type != 9 && enemy[d].type != 12)
                                        {
                                            if (pausingallowed == true)
                                            {
                                                deathpause = 1;
                                                freezed = 2;
                                                
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (playerposition.X + playerwidth - 23f > enemy[d].position.X && enemy[d].position.X + enemy[d].width - 23f > playerposition.X && playerposition.Y + playerheight - 25f > enemy[d].position.Y && enemy[d].position.Y + enemy[d].height > playerposition.Y + 78f)
                                    {
                                        if (playerposition.Y > 50f && enemy[d].type != 9 && enemy[d].type != 12)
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
                        }
                    }
                }
            }
        }

    
       
       

        /// <summary>
        /// Tests every bullet in bulletList against the player. Bullets are read by index and are
        /// neither moved nor removed here.
        /// </summary>
        public void isbulletshit()
        {
            if (inprocessofcrouching == 0)
            {
                // Standing box: 15 pixels of inset on the player's right, left, bottom and top.
                for (int d = 0; d < bulletList.Count; d++)
                {
                    bulletData temp = bulletList[d];
                    if (playerposition.X + playerwidth - 15 > temp.position.X && temp.position.X + temp.width > playerposition.X + 15f && playerposition.Y + playerheight - 15f > temp.position.Y && temp.position.Y + temp.height > playerposition.Y + 15f)
                    {
                        if (pausingallowed == true)
                        {
                            deathpause = 1;
                            freezed = 2;
                            
                        }
                    }
                }
            }
            else
            {
                // Crouching raises the player's effective top from +15 to +60, so bullets passing
                // above a crouched player miss.
                for (int d = 0; d < bulletList.Count; d++)
                {
                    bulletData temp = bulletList[d];
                    if (playerposition.X + playerwidth - 15 > temp.position.X && temp.position.X + temp.width > playerposition.X + 15f && playerposition.Y + playerheight - 15f > temp.position.Y && temp.position.Y + temp.height > playerposition.Y + 60f)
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
    }
}
