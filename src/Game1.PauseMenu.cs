/*
 * Runs one frame of the pause menu, moving, drawing and reading input in one pass. Everything
 * drawn is shifted by applemenuy. applemenumode sets the motion: 2 slides the menu away and
 * resumes play, 1 moves the cursor and takes choices, and 0 reads no list input. menupage sets
 * what is shown: 3 hands the frame to optionsmenu, and 1 adds a confirmation bubble whose input
 * replaces the list's. A choice writes shared game state directly, to resume, restart through
 * resetlevel, or return to the title.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        public void pausemenu(Random rand)
        {
            // slides down from -400, takes input at 0, slides back up to resume
            if (applemenumode != 2) menuslidein();
            else
            {
                // Velocity gains 4 upward each frame. From y 0 at rest, y goes 0, -4, -12, -24 and
                // so on, and it first drops below -400 on the 14th frame, at -420.
                applemenuvelocity -= 4f;
                applemenuy += applemenuvelocity;
                if (applemenuy < -400)
                {
                    // Crossing -400 hands control back to play and parks the menu at rest at -400,
                    // ready for the next slide-in; the return skips drawing this frame.
                    paused = false;
                    IsMouseVisible = false;
                    freezed = 0;
                    jumpfudge = true;
                    applemenumode = 0;
                    applemenuy = -400;
                    applemenuvelocity = 0f;
                    return;
                }
            }

            menulatch();

            // Every element is offset by this, so the panel sits at 180 once the menu rests at 0,
            // and at -220 when it is parked at -400.
            float y = applemenuy;
            Color gold = new Color(1f, 0.8f, 0.2f, 1f);

            // The options page replaces the whole pause panel for the frame, and none of the input
            // below is read.
            if (menupage == 3)
            {
                optionsmenu(y);
                return;
            }

            spriteBatch.Draw(pausemenuw, new Vector2(440, 180 + y), Color.White);
            spriteBatch.DrawString(newfontscore, "Paused", new Vector2(530, 180 + y), gold);
            string[] items = { "Resume", "Restart Level", "Options", "Quit to Title" };
            drawmenuitems(items, applemenusetting, 250 + y);
            spriteBatch.DrawString(specfont, "Up/Down: choose   Enter: select   Esc: resume", new Vector2(470, 470 + y), Color.White);

            // Because this branch comes first, the list's cursor and choices are ignored while the
            // bubble is up.
            if (menupage == 1)
            {
                // the thought bubble asks first
                thinksinky += 0.05f;
                // The bubble grows by a quarter of what remains each frame: 0, then 0.25, 0.44 and
                // 0.58, on toward 1. The bob is a 5-pixel sine wave with one cycle in about 126
                // frames.
                confirmmenusize += (1f - confirmmenusize) / 4f;
                float bob = (float)Math.Sin(thinksinky) * 5f;
                string question = "Restart the level?";
                if (applemenusetting == 3) question = "Quit to the title?";
                spriteBatch.Draw(pauseappleconfirm, new Vector2(confirmmenux, confirmmenuy + bob), null, Color.White, 0, new Vector2(0, 0), confirmmenusize, SpriteEffects.None, 1);
                spriteBatch.DrawString(newfontscore, question, new Vector2(confirmmenux, confirmmenuy + bob), gold, 0, new Vector2(0, 0), confirmmenusize, SpriteEffects.None, 1);
                spriteBatch.DrawString(jom, "Enter: yes    Esc: no", new Vector2(confirmmenux, confirmmenuy + 45 + bob), Color.White, 0, new Vector2(0, 0), confirmmenusize, SpriteEffects.None, 1);

                // Settings 1 and 3 are the only ones that open this page, so anything but 1 here
                // means quitting.
                if (menuact && menuconfirm && applemenusetting == 1)
                {
                    // starts again as a death does, from the level's beginning
                    soundmenuyesc.Play(0.5f, 0f, 0f);
                    paused = false;
                    IsMouseVisible = false;
                    freezed = 0;
                    fadetoblackamount = 0f;
                    jumpfudge = true;
                    applemenumode = 0;
                    applemenuy = -370f;
                    applemenuvelocity = 0f;
                    applemenuvelocitx = 0f;
                    menulean = 0;
                    menulean2 = 0;
                    confirmmenuvelocity = 0f;
                    confirmmenuy = -371f;
                    confirmmenux = 640f;
                    confirmmenuvelocitx = 0f;
                    thinksinky = 0f;
                    confirmmenusize = 1f;
                    titlescreen = 1;
                    titlescreenaccx = 4f;
                    titlescreenaccy = 0f;
                    applemenufudgea = true;
                    menufadeinout = 1;
                    resetlevel = 1;
                    isdead = 0;
                    screenwipe = 1279;
                    confirmmenuacc = 0f;
                    // Along with resetlevel, the level number steps back by one and the checkpoint
                    // is cleared.
                    level--;
                    checkpoint = false;
                    checkpointnumber = 0;
                    menupage = 0;
                }
                else if (menuact && menuconfirm)
                {
                    // back to the title, which fades in to "press start" and its menu
                    soundmenuyesc.Play(0.5f, 0f, 0f);
                    paused = false;
                    titlescreenon = true;
                    showmainmenu = false;
                    titlescreenfadein = 1f;
                    pausingallowed = false;
                    checkpoint = false;
                    checkpointnumber = 0;
                    applemenumode = 0;
                    applemenusetting = 0;
                    applemenuy = -400;
                    applemenuvelocity = 0f;
                    logoraise = 0;
                    menupage = 0;
                    // All playing music stops before the title cue starts. The music category then
                    // takes the 0 to 10 ambient setting divided by 10, so the default of 10 gives
                    // full volume, 1.0.
                    MediaPlayer.Stop();
                    cue.Stop(AudioStopOptions.Immediate);
                    if (cue2.IsPlaying) cue2.Stop(AudioStopOptions.Immediate);
                    cue = soundBank.GetCue("j2_beach");
                    cue.Play();
                    musicCategory.SetVolume(ambientvol / 10f);
                }
                else if (menuact && menucancel)
                {
                    soundmenuno.Play(0.5f, 0f, 0f);
                    menupage = 0;
                    applemenumode = 1;
                    pausefudge = true; // the pause check reads last frame's Esc: it must not resume too
                }
            }
            else if (applemenumode == 1)
            {
                applemenusetting = menumovecursor(applemenusetting, 4);
                if (menuact && menuconfirm)
                {
                    // Settings follow the order of items: 0 resumes, 2 opens options, and 1 and 3
                    // open the confirmation bubble.
                    if (applemenusetting == 0)
                    {
                        // Resume only starts the slide-up; play continues once mode 2 carries the
                        // menu past -400.
                        soundmenuno.Play(0.5f, 0f, 0f);
                        applemenumode = 2;
                    }
                    else
                    {
                        soundmenuyesb.Play(0.5f, 0f, 0f);
                        if (applemenusetting == 2)
                        {
                            menupage = 3;
                            optionsetting = 0;
                        }
                        else
                        {
                            menupage = 1;
                            confirmmenux = 800f;
                            confirmmenuy = 250f;
                            confirmmenusize = 0f;
                            thinksinky = 0f;
                        }
                        // Mode 0 stops list input while options or the bubble is shown; cancelling
                        // the bubble sets mode 1 again.
                        applemenumode = 0;
                    }
                }
                else if (menuact && menucancel)
                {
                    soundmenuno.Play(0.5f, 0f, 0f);
                    applemenumode = 2;
                }
            }
        }
    }
}
