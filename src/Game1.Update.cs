using System;
 
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;

namespace MyFirstGameTutorialSample {
    public partial class Game1 : Microsoft.Xna.Framework.Game {

        protected override void UnloadContent() { }

        protected override void Update(GameTime gameTime) {

            // The victory countdown is skipped while changinglevel is 1.
            if (changinglevel != 1) { //don't do these things if level switch is underway

                //level timers - regular and victory-related
                if ((exitpos > 0 && crossedline) || (exitpos == 0 && (red + blue + green + yellow + nocolour) <= 0)) { //if 1) the exits are open and an apple has fallen off, or 2) there are no more coloured apples (and no way to collect the clear ones), and you aren't restarting

                    
                    pausingallowed = false;
                    // victorymessage counts down one per frame and is held at 1, so each burst
                    // value below (131, 91, 61, 31, 2) is hit exactly once per victory.
                    victorymessage = victorymessage - 1;
                    if (victorymessage < 1) {
                        victorymessage = 1;
                    }
                    if (victorymessage == 131) {
                        Random makeparticle = new Random();
                        for (int hy = 1; hy <= 500; hy++) {
                            ParticleData newparticle = new ParticleData(); //creates struct
                            newparticle.position.X = makeparticle.Next(350, 930) + camera.X; //coordinates of particle
                            newparticle.position.Y = makeparticle.Next(160, 330) + camera.Y;
                            // Next(-10, 10) excludes 10, so each component ranges from -2 to 1.8.
                            newparticle.acc = new Vector2(makeparticle.Next(-10, 10) / 5f, -makeparticle.Next(-10, 10) / 5f);
                            newparticle.scale = 1f;
                            newparticle.fade = 0.4f;

                            particleList.Add(newparticle); //finally add to the list
                        }
                        if (vibesonoff == true) {
                            isvibrating = 20;
                        }
                        iscamerashaking = 20; //20 frames * no. of timer
                        shakeamount = 0.8f;
                        soundvictory1.Play(0.6f, 0.0f, 0.0f);
                    }
                    else if (victorymessage == 91 || victorymessage == 61 || victorymessage == 31 || victorymessage == 2) {
                        Random makeparticle = new Random();
                        for (int hy = 1; hy <= 100; hy++) {
                            ParticleData newparticle = new ParticleData(); //creates struct
                            newparticle.position.X = makeparticle.Next(370, 880) + camera.X; //coordinates of particle
                            // Each later burst sits lower: the offset is 0 at 91, 48 at 61, 96 at
                            // 31 and 142.4 at 2.
                            newparticle.position.Y = makeparticle.Next(360, 400) + camera.Y + (91 - victorymessage) * 1.6f;
                            newparticle.acc = new Vector2(makeparticle.Next(-10, 10) / 5f, -makeparticle.Next(-10, 10) / 5f);
                            newparticle.scale = 1f;
                            newparticle.fade = 0.4f;

                            particleList.Add(newparticle); //finally add to the list
                        }
                        if (vibesonoff == true) {
                            isvibrating = 12;
                        }
                        iscamerashaking = 20; //20 frames * no. of timer
                        shakeamount = 0.8f;
                        soundvictory1.Play(0.6f, 0.0f, 0.0f);
                    }

                    victorytimer++;
                    volfudge = volfudge + 1;

                    if ((level == 60 || level == 61) || ((level == 19 || level == 20) || (level == 39 || level == 40))) { // so that the music doesn't end abruptly
                        // The volume is only rewritten when volfudge passes 15, which is once
                        // every 16 frames.
                        if (volfudge > 15) {
                            // Full volume until victorytimer reaches 150, then a linear fade to
                            // silence at 500. For example, at 325 the volume is half of
                            // musicvol/10.
                            MediaPlayer.Volume = ((musicvol / 10f) * MathHelper.Clamp(((500f - victorytimer) / 350f), 0f, 1f));
                            volfudge = 0;
                        }
                    }

                    // After 500 victory frames the level switch begins. Setting changinglevel to 1
                    // stops this block from running again.
                    if (victorytimer > 500) {
                        if (level == 20 || level == 40) {
                            tracktimer = 200;
                        }
                        if (level == 61) { //ultimate level
                            tracktimer = 500;
                            tracknumber = 999;
                        }
                        if ((level == 60 || level == 61) || ((level == 19 || level == 20) || (level == 39 || level == 40))) {
                            MediaPlayer.Stop();
                        }
                        changinglevel = 1; //this is where you begin to move on to the next level!
                        victorytimer = 0;

                        checkpoint = false; //all this for a reset
                        checkpointnumber = 0;
                    }
                }

            }

            // hitpause counts up from any positive start and resets after 15, keeping freezed at 2
            // until then.
            if (hitpause > 0) { //after a hit - cause of an abort or victory
                hitpause = hitpause + 1;
                freezed = 2;
                if (hitpause > 15) {
                    hitpause = 0;
                    freezed = 0;
                }
            }

            if (menustart == true) {
                // pausefudge stays true while menustart is held, so holding the button acts only
                // once until it is released.
                if (titlescreenon == false && pausingallowed == true && pausefudge == false && level != 61) { //pausing the game/applying the 'menu thread of doom' is only allowed on certain levels
                    if (paused == false) { //initialize pausing and display menu
                        IsMouseVisible = true;

                        soundmenuyes.Play(0.5f, 0.0f, 0.0f);
                        applemenuy = -400;
                        applemenuvelocity = 0f;
                        knifey = 0f;

                        paused = true;
                        freezed = 2;
                        blinking = 26;
                        applemenusetting = 0;
                        menufadeinout = 1;
                        wmloop.Volume = 0; //regardless of level
                        bushloop.Volume = 0;
                        smloop.Volume = 0;

                        // The paused instance is disposed and replaced with a fresh one from
                        // soundtimer, so the timer sound never resumes mid-play.
                        if (timerstop.State == SoundState.Playing) {
                            timerstop.Pause();
                            timerstop.Dispose();
                            timerstop = soundtimer.CreateInstance();
                        }
                    }
                    else {
                        // A second press while the menu is open acts only when applemenumode is 1.
                        if (applemenumode == 1) {
                            soundmenuno.Play(0.5f, 0.0f, 0.0f);
                            applemenumode = 2;
                        }
                    }
                    pausefudge = true;
                }
            }
            else {
                pausefudge = false;
            }

            // This runs every frame, even while paused or changing level.
            UpdateSprite(gameTime);

            engine.Update();
            base.Update(gameTime);
        }
    }
}
