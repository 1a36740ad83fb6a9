/*
 * holds the menu helpers shared by the pages, and the options page itself. menulatch must run
 * first in a frame, since menumovecursor, the pages and optionsmenu act only when its menuact is
 * true. menuslidein springs the panel and hands it input, drawmenuitems draws a list with the
 * knife easing toward the chosen row, and menumovecursor moves a wrapping cursor and kicks
 * menulean for the drawing. optionsmenu draws eighteen entries and changes volumes, toggles, key
 * bindings, mouse buttons, fullscreen and resolution, and it goes through the storage device when
 * it is left.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        int menupage; // 0 the list, 1 difficulty or confirm, 2 how to play, 3 options
        /// <summary>
        /// cursor on the options page, 0 to 17, where 17 is Back
        /// </summary>
        int optionsetting;
        bool menuact; // a menu key went down this frame
        /// <summary>
        /// true while the page waits for a key for the entry under the cursor; all other option
        /// input waits with it
        /// </summary>
        bool rebinding;

        // the menu flags stay true while held, so a menu acts once per press
        public void menulatch()
        {
            // a key in pressed counts as well, so rebinding can see a fresh press of any key
            bool menuany = menuup || menudown || menuleft || menuright || menuconfirm || menucancel || pressed.Length > 0;
            // applemenufudgea keeps whether anything was down on the last call: Enter held for
            // three frames gives menuact true, false, false
            menuact = menuany && applemenufudgea == false;
            applemenufudgea = menuany;
        }

        // a menu springs down from -400 to rest at 0, where it takes input
        public void menuslidein()
        {
            // velocity gains a tenth of the distance to 0 and keeps 70 percent: from -400 at rest
            // the panel moves to -372, then about -326
            applemenuvelocity += (0 - applemenuy) * 0.1f;
            applemenuvelocity *= 0.7f;
            applemenuy += applemenuvelocity;
            // granted only from mode 0 on the list page, so never while sliding up in mode 2 or
            // while another page is open
            if (applemenumode == 0 && menupage == 0 && applemenuy > -10)
            {
                applemenumode = 1;
                applemenufudgea = true; // a key still held from before does not act
            }
        }

        // the item list of a menu, the chosen one lit and pointed at by the knife
        public void drawmenuitems(string[] items, int setting, float y)
        {
            // knifey eases a third of the way to its row each call: from 0 toward row 2 (100) it
            // reads about 33, 56, 70
            knifey += (setting * 50 - knifey) / 3f;
            // the lean set by a cursor move shrinks to four fifths each call, so the chosen row
            // swings back
            menulean = menulean * 8 / 10;
            spriteBatch.Draw(knife, new Vector2(470, y + knifey), null, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
            spriteBatch.DrawString(newfontscore, ">", new Vector2(490 + menulean, y + knifey), new Color(1f, 0.8f, 0.2f, 1f));
            for (int i = 0; i < items.Length; i++)
            {
                // rows are 50 apart, the same spacing knifey aims at
                if (i == setting) spriteBatch.DrawString(newfontscore, items[i], new Vector2(530 + menulean, y + i * 50), new Color(1f, 0.8f, 0.2f, 1f));
                else spriteBatch.DrawString(newfontscore, items[i], new Vector2(530, y + i * 50), Color.White);
            }
        }

        // the cursor of a list: up and down, wrapping
        public int menumovecursor(int setting, int count)
        {
            // with count 5, up from 0 gives 4 and down from 4 gives 0; menuact keeps it to one
            // step per press
            if (menuact && menuup)
            {
                setting--;
                if (setting < 0) setting = count - 1;
                menumove();
                menulean = 20;
            }
            else if (menuact && menudown)
            {
                setting++;
                if (setting >= count) setting = 0;
                menumove();
                menulean = 20;
            }
            return setting;
        }

        // options, used by the main menu and the pause menu; leaving saves them
        public void optionsmenu(float y)
        {
            // parallel arrays: index i pairs a width with its height
            int[] resolutionsx = { 960, 1280, 1600, 1920 };
            int[] resolutionsy = { 540, 720, 900, 1080 };
            string[] names = { "Up", "Down", "Left", "Right", "Jump", "Throw", "Aim", "Rewind" };
            // same order as names; entry 6 + i shows and rebinds keys[i]
            string[] keys = { upchar, downchar, leftchar, rightchar, jumpchar, throwchar, aimchar, rewindchar };

            string[] items = new string[18];
            items[0] = "Music volume:  < " + musicvol + " >";
            items[1] = "Ambience volume:  < " + ambientvol + " >";
            items[2] = "Sound volume:  < " + soundvol + " >";
            items[3] = "Brightness:  < " + brightness + " >";
            items[4] = "Vibration:  " + (vibesonoff ? "On" : "Off");
            items[5] = "Autosave:  " + (autosaveonoff ? "On" : "Off");
            for (int i = 0; i < 8; i++)
            {
                items[6 + i] = names[i] + " key:  " + keys[i];
                // only the entry being rebound shows the prompt
                if (rebinding && optionsetting == 6 + i) items[6 + i] = names[i] + " key:  press a key (Esc: keep " + keys[i] + ")";
            }
            if (mouseswitch == 1) items[14] = "Mouse:  left jumps, right throws";
            else items[14] = "Mouse:  left throws, right jumps";
            items[15] = "Fullscreen:  " + (isfullscreen ? "On" : "Off");
            items[16] = "Resolution:  < " + resolutionx + " x " + resolutiony + " >";
            items[17] = "Back";

            spriteBatch.Draw(textbacking, new Rectangle(340, (int)y + 90, 600, 560), Color.White);
            spriteBatch.DrawString(newfontscore, "Options", new Vector2(560, y + 70), new Color(1f, 0.8f, 0.2f, 1f));
            for (int i = 0; i < 18; i++)
            {
                Color tint = Color.White;
                if (i == optionsetting) tint = new Color(1f, 0.8f, 0.2f, 1f);
                // rows are 30 apart from y + 120, the chosen one leaning right
                spriteBatch.DrawString(jom, items[i], new Vector2(420 + (i == optionsetting ? menulean : 0), y + 120 + i * 30), tint);
            }
            spriteBatch.DrawString(specfont, "Up/Down: choose   Left/Right: change   Enter: set   Esc: back", new Vector2(420, y + 670), Color.White);
            menulean = menulean * 8 / 10;

            if (rebinding)
            {
                // the next key pressed becomes the binding, Esc keeps the old one
                if (menuact && (pressed.Length > 0 || menucancel))
                {
                    string key = "Escape";
                    // the first key in pressed names the binding; Esc, or a cancel with nothing in
                    // pressed, keeps the old one
                    if (pressed.Length > 0) key = pressed[0].ToString();
                    if (key != "Escape")
                    {
                        if (optionsetting == 6) upchar = key;
                        else if (optionsetting == 7) downchar = key;
                        else if (optionsetting == 8) leftchar = key;
                        else if (optionsetting == 9) rightchar = key;
                        else if (optionsetting == 10) jumpchar = key;
                        else if (optionsetting == 11) throwchar = key;
                        else if (optionsetting == 12) aimchar = key;
                        else if (optionsetting == 13) rewindchar = key;
                        soundmenuyesb.Play(0.5f, 0f, 0f);
                    }
                    else soundmenuno.Play(0.5f, 0f, 0f);
                    rebinding = false;
                }
                // returning here stops the cursor and value keys from acting, so an arrow pressed
                // now becomes the binding
                return;
            }

            // 18 entries, so down from Back wraps to Music volume
            optionsetting = menumovecursor(optionsetting, 18);

            int change = 0;
            if (menuact && menuleft) change = -1;
            // Enter counts as right, and wins when pressed with left in the same frame
            if (menuact && (menuright || menuconfirm)) change = 1;

            if (change != 0)
            {
                if (optionsetting == 0)
                {
                    // volumes stay in 0 to 10 and are applied as tenths: 7 becomes 0.7, and right
                    // at 10 keeps 10
                    musicvol = MathHelper.Clamp(musicvol + change, 0, 10);
                    MediaPlayer.Volume = musicvol / 10f;
                }
                else if (optionsetting == 1)
                {
                    ambientvol = MathHelper.Clamp(ambientvol + change, 0, 10);
                    musicCategory.SetVolume(ambientvol / 10f);
                }
                else if (optionsetting == 2)
                {
                    soundvol = MathHelper.Clamp(soundvol + change, 0, 10);
                    SoundEffect.MasterVolume = soundvol / 10f;
                }
                else if (optionsetting == 3) brightness = MathHelper.Clamp(brightness + change, 0, 10);
                else if (optionsetting == 4) vibesonoff = !vibesonoff;
                else if (optionsetting == 5) autosaveonoff = !autosaveonoff;
                else if (optionsetting <= 13)
                {
                    // on the eight key entries only Enter starts a rebind; left and right do
                    // nothing there
                    if (menuconfirm)
                    {
                        rebinding = true;
                        soundmenuyes.Play(0.5f, 0f, 0f);
                    }
                }
                else if (optionsetting == 14)
                {
                    if (mouseswitch == 1) mouseswitch = 0;
                    else mouseswitch = 1;
                }
                else if (optionsetting == 15)
                {
                    // applemenufudgeb must be false and is set here, so while it stays true
                    // further presses do not toggle again
                    if (applemenufudgeb == false)
                    {
                        isfullscreen = !isfullscreen;
                        togglefullscreen = true;
                        applemenufudgeb = true;
                    }
                }
                else if (optionsetting == 16)
                {
                    // finds the current size among the four; a size not in the list counts as 0
                    int r = 0;
                    for (int i = 0; i < 4; i++)
                    {
                        if (resolutionsx[i] == resolutionx && resolutionsy[i] == resolutiony) r = i;
                    }
                    // (r + 3) % 4 steps back with wrap: left from 960 x 540 gives 1920 x 1080,
                    // right from 1920 x 1080 gives 960 x 540
                    if (change < 0) r = (r + 3) % 4;
                    else r = (r + 1) % 4;
                    resolutionx = resolutionsx[r];
                    resolutiony = resolutionsy[r];
                    toggleres = true;
                }
                // the move sound plays for value changes; the key entries and Back skip it
                if (optionsetting < 6 || (optionsetting > 13 && optionsetting < 17)) menumove();
            }

            // Esc anywhere, or Enter on Back, leaves the page
            if ((menuact && menucancel) || (menuact && menuconfirm && optionsetting == 17))
            {
                soundmenuno.Play(0.5f, 0f, 0f);
                // back to the list at rest, taking input at once
                menupage = 0;
                applemenumode = 1;
                pausefudge = true; // the pause check reads last frame's Esc: it must not leave the list too

                // hassaved is cleared first; a connected device calls StorageDeviceSelected
                // directly, otherwise the selector is shown, and in stubs/Storage.cs its callback
                // runs before BeginShowSelector returns
                hassaved = false;
                if (device != null && device.IsConnected == true)
                {
                    StorageDeviceSelected(null);
                }
                else
                {
                    StorageDevice.BeginShowSelector(StorageDeviceSelected2, "GetDevice for Player One");
                }
            }
        }
    }
}
