/*
 * Resolves a burst enemy and steps the background music. crushedup launches the enemy at index i,
 * shakes the camera, plays crash sounds and lowers the per-colour enemy counters. It then doubles
 * or resets the shared score multiplier and spawns coins, petals, a halo and multiplier text.
 * Last, it marks the enemy with type and colour 13. menumove plays the menu sound while cycling
 * nextnote through 0–2, and songlist counts tracktimer down to switch between songs in a fixed
 * order.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MyFirstGameTutorialSample
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        //bursts an enemy
        public void crushedup(int i)
        {
            //sends the enemy flying off faster with a random upward kick
            Random randomnum = new Random();
            // Quadrupling keeps the horizontal direction; Next(-40, -10) gives -40 to -11, so the
            // new vertical speed is between -20 and -5.5.
            enemy[i].acc.X = enemy[i].acc.X * 4;
            enemy[i].acc.Y = randomnum.Next(-40, -10) / 2f;
            //resets camera shake
            if (vibesonoff == true) isvibrating = 20;
            // Camera shake is reset on every burst; the vibration counter above is set only when
            // vibesonoff is on.
            iscamerashaking = 20;
            shakeamount = 1;
            //plays sound
            soundcrash1.Play(.3f, 0f, 0f);
            soundpop1.Play(.3f, 0f, 0f);
            soundspinout.Play(.5f, 0f, 0f);
            //takes away from main color count
            if (enemy[i].colour == 0) red--;
            else if (enemy[i].colour == 1) blue--;
            else if (enemy[i].colour == 2) green--;
            else if (enemy[i].colour == 3) yellow--;
            else if (enemy[i].colour == 4) nocolour--;

            //if it is shadow, it decreases shadow
            if (enemy[i].shadow) shadowkin--;

            //check for multiplyer, multiplying points
            if (multimer > 0)
            {
                // While multimer is running, each burst doubles the multiplier: 2, 4, 8 … 1024,
                // 2048. At 2048 the check fails and doubling stops, and on level 37 it never
                // doubles.
                if (multiplyer < 1500 && level != 37) multiplyer *= 2;
            }
            else if (multimer <= 0)
            {
                // With no running timer the chain restarts at 2 and multimer is set to 1, so the
                // next burst will double.
                multiplyer = 2;
                multimer = 1;
            }
            //if there's enemies alive, recharge the multiplyer
            if (nocolour + red + blue + green + yellow >= 1)
            {
                // The check uses the counters after this enemy's own counter was decremented, so
                // the last enemy takes the else branch.
                multimerrecharge = true;
                //sets the multiplyer spin
                if (multiplyer == 9) multspin = -15;
                else multspin = -14;
            }
            else if (exitpos == 0)
            {
                // With no coloured enemies left and exitpos at 0, the timer stops and pausing is
                // turned off.
                multimer = 0;
                multimerrecharge = false;
                pausingallowed = false;
                if (timerstop.State == SoundState.Playing)
                {
                    // A disposed SoundEffectInstance can't be reused, so a fresh instance is made
                    // from soundtimer and later code still has one to use.
                    timerstop.Stop();
                    timerstop.Dispose();
                    timerstop = soundtimer.CreateInstance();
                }
            }

            // Position and colour are still read below, so only the type and riding flags change
            // here; colour is changed last.
            enemy[i].type = 13;
            enemy[i].thrown = false;
            enemy[i].ridden = false;
            riding = 0;
                enemy[i].squashyacc = 0.2f;

            //calls coins to form
            for (int c = 1; c <= multiplyer; c++)
            {
                coinData coin = new coinData();
                coin.position.X = enemy[i].position.X + 20;
                coin.position.Y = enemy[i].position.Y + 35;
                // Speed is 4.0 to 19.9 and the angle is 0 to about 6.66 radians, a little over one
                // full turn.
                float outwardspeed = ((float)randomnum.Next(40, 200)) / 10;
                float rotationangle = ((float)randomnum.Next(0, 600)) / 90;
                coin.fade = 4;
                coin.frame = randomnum.Next(-10, 10);
                coin.type = randomnum.Next(1, 17);
                coin.acc.X = outwardspeed * (float)(Math.Cos(rotationangle));
                // Subtracting 6 biases every coin toward negative Y, so most of them leave with an
                // upward kick.
                coin.acc.Y = outwardspeed * (float)(Math.Sin(rotationangle)) - 6;
                coinList.Add(coin);
            }
            //calls petals
            for (int c = 1; c <= 50; c++)
            {
                petalData petal = new petalData();
                petal.position.X = enemy[i].position.X + 20;
                petal.position.Y = enemy[i].position.Y + 35;
                // Speed is an int from -15 to 14; a negative value sends the petal the opposite
                // way along the same angle.
                int outwardspeed = randomnum.Next(-15, 15);
                petal.rotate = ((float)randomnum.Next(0, 600)) / 90;
                petal.acc.X = outwardspeed * (float)(Math.Cos(petal.rotate));
                // The -10 gives petals a stronger upward push than coins get.
                petal.acc.Y = outwardspeed * (float)(Math.Sin(petal.rotate)) - 10;
                petal.frame = randomnum.Next(0, 8);
                petal.fade = 2;
                if (enemy[i].colour == 0)
                {
                    petal.red = 1;
                    petal.green = 0;
                    petal.blue = 0;
                }
                else if (enemy[i].colour == 1)
                {
                    petal.red = 0;
                    petal.green = 0;
                    petal.blue = 1;
                }
                else if (enemy[i].colour == 2)
                {
                    petal.red = 0;
                    petal.green = 1;
                    petal.blue = 0;
                }
                else if (enemy[i].colour == 3)
                {
                    petal.red = 1;
                    petal.green = 1;
                    petal.blue = 0;
                }
                else if (enemy[i].colour == 4)
                {
                    if (petal.frame < 2)
                    {
                        petal.red = 1;
                        petal.green = 0;
                        petal.blue = 0;
                    }
                    else if (petal.frame < 4)
                    {
                        petal.red = 0;
                        petal.green = 0;
                        petal.blue = 1;
                    }
                    else if (petal.frame < 6)
                    {
                        petal.red = 0;
                        petal.green = 1;
                        petal.blue = 0;
                    }
                    else
                    {
                        petal.red = 1;
                        petal.green = 1;
                        petal.blue = 0;
                    }
                }

                petalList.Add(petal);
            }
            //calls deathhalo
            deathhaloData deathhalo = new deathhaloData();
            deathhalo.position.X = enemy[i].position.X + 20;
            deathhalo.position.Y = enemy[i].position.Y + 35;
            deathhalo.scale = .4f;
            // The halo uses the same colour mapping as the petals, except that colour 4 gets white
            // instead of mixed colours.
            if (enemy[i].colour == 0)
            {
                deathhalo.red = 1;
                deathhalo.green = 0;
                deathhalo.blue = 0;
            }
            else if (enemy[i].colour == 1)
            {
                deathhalo.red = 0;
                deathhalo.green = 0;
                deathhalo.blue = 1;
            }
            else if (enemy[i].colour == 2)
            {
                deathhalo.red = 0;
                deathhalo.green = 1;
                deathhalo.blue = 0;
            }
            else if (enemy[i].colour == 3)
            {
                deathhalo.red = 1;
                deathhalo.green = 1;
                deathhalo.blue = 0;
            }
            else if (enemy[i].colour == 4)
            {
                deathhalo.red = 1;
                deathhalo.green = 1;
                deathhalo.blue = 1;
            }
            deathhaloList.Add(deathhalo);
            //calls Multiplyer words
            if (multiplyer > 2)
            {
                multiplyData multi = new multiplyData();
                multi.position.X = enemy[i].position.X + 25;
                multi.position.Y = enemy[i].position.Y + 40;
                multi.size = .5f;
                multi.fade = 2;
                // Each power of two from 4 to 1024 maps to type 0–8; anything above 2000 maps to
                // 9, and other values leave type at its default.
                if (multiplyer == 4) multi.type = 0;
                else if (multiplyer == 8) multi.type = 1;
                else if (multiplyer == 16) multi.type = 2;
                else if (multiplyer == 32) multi.type = 3;
                else if (multiplyer == 64) multi.type = 4;
                else if (multiplyer == 128) multi.type = 5;
                else if (multiplyer == 256) multi.type = 6;
                else if (multiplyer == 512) multi.type = 7;
                else if (multiplyer == 1024) multi.type = 8;
                else if (multiplyer > 2000)
                {
                    multi.type = 9;
                }
                multiplyList.Add(multi);
                //calls multiplyer ding
                soundmultiplyer.Play(.8f, 0f, 0f);
                // Pitch climbs with the step: type 0 gives -0.29, type 2 gives 0, and type 9 gives
                // 1.0.
                soundmultiplytone.Play(.5f, ((float)multi.type - 2) / 7, 0f);
                if (multiplyer == 2048)
                {
                    // 2049 marks the top step. It is above 1500, so doubling stops, and it is
                    // above 2000, so later bursts show type 9. The extra type 9 text is added
                    // without a position.
                    multiplyer = 2049;
                    multiplyData multifree = new multiplyData();
                    multifree.size = .5f;
                    multifree.fade = 2;
                    multifree.type = 9;
                    multiplyList.Add(multifree);
                }
            }
            enemy[i].colour = 13;
        }

        //plays the menu move sound
        public void menumove()
        {
            // All three branches play the same sound. A nextnote outside 0–2 plays nothing, and
            // the wrap below then brings it back to 0.
            if (nextnote == 0) soundmenumove.Play(.5f, -0.01f, 0f);
            else if (nextnote == 1) soundmenumove.Play(.5f, -0.01f, 0f);
            else if (nextnote == 2) soundmenumove.Play(.5f, -0.01f, 0f);
            nextnote++;
            if (nextnote > 2) nextnote = 0;
        }

        //moves on to the next song when the current one runs out
        public void songlist()
        {
            // tracktimer counts calls to this method. Each branch sets how many calls the new song
            // lasts before the next one starts.
            tracktimer--;
            if (tracktimer < 0)
            {
                // Tracks run 1 → 2 → … → 7 and back to 1. Each branch loads the asset, plays it
                // once without repeat and sets the volume.
                if (tracknumber == 1)
                {
                    tracktimer = 11900;
                    tracknumber = 2;
                    song = Content.Load<Song>("PRILARIX -ImLettingGo");
                    MediaPlayer.Play(song);
                    MediaPlayer.IsRepeating = false;
                    // Volume is the song's level times musicvol / 10. For example, musicvol 10
                    // gives 0.85 here and musicvol 5 gives 0.425.
                    MediaPlayer.Volume = .85f * ((float)musicvol / 10);
                }
                else if (tracknumber == 2)
                {
                    tracktimer = 13700;
                    tracknumber = 3;
                    song = Content.Load<Song>("jw_All I Have");
                    MediaPlayer.Play(song);
                    MediaPlayer.IsRepeating = false;
                    MediaPlayer.Volume = 1f * ((float)musicvol / 10);
                }
                else if (tracknumber == 3)
                {
                    tracktimer = 14000;
                    tracknumber = 4;
                    song = Content.Load<Song>("jw_Apple Jack");
                    MediaPlayer.Play(song);
                    MediaPlayer.IsRepeating = false;
                    MediaPlayer.Volume = .9f * ((float)musicvol / 10);
                }
                else if (tracknumber == 4)
                {
                    tracktimer = 13060;
                    tracknumber = 5;
                    song = Content.Load<Song>("jw - Pompeii");
                    MediaPlayer.Play(song);
                    MediaPlayer.IsRepeating = false;
                    MediaPlayer.Volume = 1f * ((float)musicvol / 10);
                }
                else if (tracknumber == 5)
                {
                    tracktimer = 15600;
                    tracknumber = 6;
                    song = Content.Load<Song>("PRILARIX - ShadowsInTheMoonligh");
                    MediaPlayer.Play(song);
                    MediaPlayer.IsRepeating = false;
                    MediaPlayer.Volume = .85f * ((float)musicvol / 10);
                }
                else if (tracknumber == 6)
                {
                    tracktimer = 13700;
                    tracknumber = 7;
                    song = Content.Load<Song>("jw_Pancakes");
                    MediaPlayer.Play(song);
                    MediaPlayer.IsRepeating = false;
                    MediaPlayer.Volume = .9f * ((float)musicvol / 10);
                }
                else if (tracknumber == 7)
                {
                    tracktimer = 11050;
                    tracknumber = 1;
                    song = Content.Load<Song>("jw_PillowFight");
                    MediaPlayer.Play(song);
                    MediaPlayer.IsRepeating = false;
                    MediaPlayer.Volume = .9f * ((float)musicvol / 10);
                }
                else if (tracknumber == 999)
                {
                    //looping track
                    MediaPlayer.Volume = .9f * ((float)musicvol / 10);
                    // The repeating song sets tracknumber to 66, which matches no branch. When its
                    // long timer runs out, nothing else starts.
                    tracktimer = 999000;
                    tracknumber = 66;
                    song = Content.Load<Song>("jw_Fallout");
                    MediaPlayer.Play(song);
                    MediaPlayer.IsRepeating = true;
                }
                else if (tracknumber == 8)
                {
                    // Track 8 only maps to 1 and leaves the timer negative, so the next call goes
                    // to the track 1 branch and starts song 2.
                    tracknumber = 1;
                }
            }
        }
    }
}
