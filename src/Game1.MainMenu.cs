/*
 * draws and runs the title menu. applemenuy slides the panel: mode 0 coming down, 1 at rest taking
 * input, 2 going up. menulatch turns held keys into a single press, and menupage picks which page
 * is drawn and read. The list page starts the save-point level, opens the difficulty, how-to-play
 * or options page, quits, or slides the menu away. The difficulty page sets the rewinds and starts
 * the intro, and the options page is handed to optionsmenu. Pages other than the list read menuact
 * themselves and return to it with mode 1.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        public void mainmenu(Random rand)
        {
            if (showintro == true) return; // the intro plays under it until its end clears showmainmenu
            SoundEffect.MasterVolume = soundvol / 10f; // the loaded sound volume holds from the first menu on

            // slides down from -400, takes input at 0, slides back up when left
            if (applemenumode != 2)
            {
                // menuslidein springs the panel toward 0 and grants mode 1 near rest, while the
                // logo rises 5 per frame up to 100
                menuslidein();
                if (logoraise < 100) logoraise += 5;
            }
            else
            {
                // leaving speeds up 4 per frame: from rest the velocity runs -4, -8, -12 and the
                // panel has moved up 4, 12, then 24
                applemenuvelocity -= 4f;
                applemenuy += applemenuvelocity;
                if (logoraise > 0) logoraise -= 10;
                // past -400 the panel is off screen, so the menu is put back in its closed state
                // with the cursor on the first item
                if (applemenuy < -400)
                {
                    applemenuy = -400;
                    applemenuvelocity = 0f;
                    applemenumode = 0;
                    applemenusetting = 0;
                    logoraise = 0;
                    showmainmenu = false;
                    pausefudge = true; // the key that left does not press start again
                }
            }

            // latched before any page reads menuact, so every branch below sees the same
            // once-per-press flag this frame
            menulatch();

            // every element adds the slide offset, so the whole page moves with the panel
            float y = applemenuy;
            Color gold = new Color(1f, 0.8f, 0.2f, 1f);
            spriteBatch.Draw(titlemenu, new Vector2(440, 230 + y), Color.White);

            if (menupage == 0)
            {
                // the stored save-point level is shown one higher, so 0 reads as level 1
                string[] items = { "Continue  (level " + (savepointlevel + 1) + ")", "New Game", "How to Play", "Options", "Quit" };
                drawmenuitems(items, applemenusetting, 250 + y);
                spriteBatch.DrawString(jom, "High score: " + hiscore + "      Stars: " + totalstars + " / 61", new Vector2(470, 530 + y), Color.White);
                spriteBatch.DrawString(specfont, "Up/Down: choose   Enter: select   Esc: back", new Vector2(470, 580 + y), Color.White);

                // only at rest does the list take input; while it slides it is only drawn
                if (applemenumode == 1)
                {
                    // five items, so up from Continue wraps to Quit
                    applemenusetting = menumovecursor(applemenusetting, 5);
                    if (menuact && menuconfirm)
                    {
                        if (applemenusetting == 0)
                        {
                            // the save point's next level, handed over as the intro's end does
                            soundmenuyesc.Play(0.5f, 0f, 0f);
                            // difflevel 2 starts with no rewinds, the others with one
                            if (difflevel == 2) flashbacksleft = 0;
                            else flashbacksleft = 1;
                            tracktimer = 0; tracknumber = 2;
                            // menulatch reads this as last frame's state, so the next latch gives
                            // no fresh press even if Enter is still down
                            applemenufudgea = true;
                            applemenumode = 0;
                            showmainmenu = false;
                            showintro = false;
                            titlescreenon = false;
                            freezed = 3;
                            fadetoblackamount = 0;
                            menufadeinout = 1;
                            jumpfudge = true;
                            // applemenuy back at -400 lets menuslidein spring the next menu in
                            // from above
                            applemenuy = -400; applemenuvelocity = 0; confirmmenuy = 360; confirmmenux = 640; confirmmenuvelocity = 0;
                            applemenuvelocitx = 0; confirmmenuacc = 0; confirmmenusize = 1;
                            thinksinky = 0;
                            screenwipe = -10;
                            changinglevel = 1; level = savepointlevel;
                            titlescreen = 1;
                            titlescreenaccx = 4; titlescreenaccy = 0;
                            score = 0;
                            pausingallowed = false;
                            introzoom = 0;
                            menulean = 0;
                            apple3size = 0;
                            knifey = 15;
                        }
                        else if (applemenusetting == 4) this.Exit();
                        else
                        {
                            soundmenuyesb.Play(0.5f, 0f, 0f);
                            // items 1 to 3 open pages 1 to 3; mode 0 leaves the list idle, since
                            // menuslidein only raises it to 1 while menupage is 0
                            if (applemenusetting == 1) menupage = 1;
                            if (applemenusetting == 2) menupage = 2;
                            if (applemenusetting == 3) menupage = 3;
                            optionsetting = 0;
                            applemenumode = 0;
                        }
                    }
                    else if (menuact && menucancel)
                    {
                        // Esc starts the slide up instead of closing at once; the close comes when
                        // the panel passes -400
                        soundmenuno.Play(0.5f, 0f, 0f);
                        applemenumode = 2;
                    }
                }
            }
            else if (menupage == 1)
            {
                // difficulty: the coin and fruit points (Game1.UpdateBulletsCoinsAndEffects.cs) and the rewinds
                string[] items = { "Easy", "Normal", "Hard" };
                // indexed by difflevel like the item list, so the line under it always describes
                // the highlighted choice
                string[] about = { "Rewind whenever you die", "One rewind per level or checkpoint", "No rewinds, but more points" };
                spriteBatch.Draw(difficulty, new Vector2(440, 180 + y), Color.White);
                spriteBatch.DrawString(newfontscore, "New Game: choose a difficulty", new Vector2(430, 180 + y), gold);
                drawmenuitems(items, difflevel, 250 + y);
                spriteBatch.DrawString(jom, about[difflevel], new Vector2(470, 430 + y), Color.White);
                spriteBatch.DrawString(specfont, "Up/Down: choose   Enter: start   Esc: back", new Vector2(470, 580 + y), Color.White);

                // difflevel itself is the cursor, so moving it changes the difficulty even if the
                // page is then left with Esc
                difflevel = menumovecursor(difflevel, 3);
                if (menuact && menuconfirm)
                {
                    soundmenuyesc.Play(0.5f, 0f, 0f);
                    // rewinds are set as for Continue; then, with showintro true, the next calls
                    // return at their first line
                    if (difflevel == 2) flashbacksleft = 0;
                    else flashbacksleft = 1;
                    menupage = 0;
                    showintro = true;
                    // the three intro counters start from 0
                    introshot = 0;
                    introtimer = 0;
                    canskipintro = 0;
                }
                else if (menuact && menucancel)
                {
                    soundmenuno.Play(0.5f, 0f, 0f);
                    menupage = 0;
                    // mode 1 is set directly because menuslidein grants it only from mode 0
                    applemenumode = 1;
                }
            }
            else if (menupage == 2)
            {
                // how to play, with the keys as bound now
                string mousejumps = "left";
                string mousethrows = "right";
                // mouseswitch 1 means left jumps; any other value swaps the two buttons in the
                // text
                if (mouseswitch != 1)
                {
                    mousejumps = "right";
                    mousethrows = "left";
                }
                string[] lines = {
                    "Move: " + leftchar + " / " + rightchar + " or the arrow keys",
                    "Crouch, roll: " + downchar + " or Down",
                    "Jump: " + jumpchar + ", " + upchar + ", Up or the " + mousejumps + " mouse button",
                    "Land on an enemy to ride it",
                    "Lift and throw it: " + throwchar + " or the " + mousethrows + " mouse button",
                    "Aim a throw: hold " + aimchar + ", steer with the keys or mouse",
                    "Rewind after a death: " + rewindchar,
                    "Pause: Esc        Menus: arrows, Enter, Esc",
                    "Pad: stick, A jump, X throw, triggers aim, Y rewind, Start pause" };
                spriteBatch.Draw(howtoplay, new Vector2(340, 170 + y), Color.White);
                spriteBatch.Draw(controllerdiagram, new Vector2(340, 170 + y), Color.White);
                spriteBatch.Draw(writing, new Vector2(340, 170 + y), Color.White);
                spriteBatch.DrawString(newfontscore, "How to Play", new Vector2(340, 150 + y), gold);
                for (int i = 0; i < lines.Length; i++)
                {
                    // rows are 38 apart from 210, so the ninth sits at 514, above the footer at
                    // 570
                    spriteBatch.DrawString(jom, lines[i], new Vector2(340, 210 + i * 38 + y), Color.White);
                }
                spriteBatch.DrawString(specfont, "Enter or Esc: back", new Vector2(340, 570 + y), Color.White);

                // either Enter or Esc leaves, with mode 1 so the list takes input at once
                if (menuact && (menuconfirm || menucancel))
                {
                    soundmenuno.Play(0.5f, 0f, 0f);
                    menupage = 0;
                    applemenumode = 1;
                }
            }
            else if (menupage == 3) optionsmenu(y);
        }
    }
}
