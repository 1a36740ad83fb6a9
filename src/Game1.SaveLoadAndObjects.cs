/*
 * Saves per-level records and game settings to a binary file inside an XNA storage container,
 * reads them back, and turns map codes into on-screen block objects. The two save callbacks and
 * the load callback share one layout: five 62-entry integer arrays, then volumes, toggles, eight
 * key strings, a mouse value, a fullscreen flag and a resolution, so the write and read sequences
 * must stay in step. Each callback raises hassaved or hasloaded on success, when its try block
 * fails, and when no usable device is present. createobj fills an enemy slot from a mapcharobj
 * cell and its neighbouring modifier cells, and drawobj4 renders that slot as tiled rock relative
 * to camera.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.IO;
#endregion

namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        #region random stuff

        /// <summary>
        /// Opens the named container on the given device and hands it back open; callers wrap it in
        /// using so it is disposed when their block ends.
        /// </summary>
        private static StorageContainer OpenContainer(StorageDevice storageDevice, String saveGameName)
        {
            IAsyncResult result =
                storageDevice.BeginOpenContainer(saveGameName, null, null);

            // Blocks the calling thread until the begin call has completed, so EndOpenContainer
            // below is only reached once the open has finished.
            result.AsyncWaitHandle.WaitOne();

            StorageContainer container = storageDevice.EndOpenContainer(result);
            // Only the wait handle is closed here; the container itself stays open and belongs to
            // the caller.
            result.AsyncWaitHandle.Close();

            return container;
        }

        /// <summary>
        /// Writes the full save file using the device already stored in the device field, which
        /// StorageDeviceSelected2 and StorageDeviceSelectedread assign from the selector;
        /// StorageDeviceSelected2 repeats the same write sequence.
        /// </summary>
        public void StorageDeviceSelected(IAsyncResult result)
        {
            // FileMode.Create truncates any existing aj2save4.dat, so each save rewrites the whole
            // file rather than patching records in place.
            try
            {
                using StorageContainer con = OpenContainer(device, "AppleJack2Save");
                using Stream stream1 = con.OpenFile("aj2save4.dat", FileMode.Create);
                using BinaryWriter writer3 = new BinaryWriter(stream1);




                // Indices 0 to 61 inclusive give 62 entries per array; the load path reads back
                // exactly 62 Int32 values per array in this same array order, so the arrays must
                // hold at least 62 elements and these values must go out as 4-byte ints.
                for (int i = 0; i <= 61; i++)
                {
                    writer3.Write(scores100[i]);
                }
                for (int i = 0; i <= 61; i++)
                {
                    writer3.Write(diff100[i]);
                }
                for (int i = 0; i <= 61; i++)
                {
                    writer3.Write(bestcoins[i]);
                }
                for (int i = 0; i <= 61; i++)
                {
                    writer3.Write(bestcombo[i]);
                }
                for (int i = 0; i <= 61; i++)
                {
                    writer3.Write(fewestdeaths[i]);
                }
                // Settings follow the arrays in an order the reader mirrors field by field;
                // BinaryWriter prefixes each string with its length, which is how ReadString later
                // finds where each key string ends.
                writer3.Write(musicvol);
                writer3.Write(ambientvol);
                writer3.Write(soundvol);
                writer3.Write(brightness);
                writer3.Write(vibesonoff);
                writer3.Write(autosaveonoff);
                writer3.Write(upchar);
                writer3.Write(downchar);
                writer3.Write(leftchar);
                writer3.Write(rightchar);
                writer3.Write(jumpchar);
                writer3.Write(throwchar);
                writer3.Write(aimchar);
                writer3.Write(rewindchar);
                writer3.Write(mouseswitch);
                writer3.Write(isfullscreen);
                writer3.Write(resolutionx);
                writer3.Write(resolutiony);
                // Close flushes the writer to the stream; the using declarations then dispose the
                // writer, stream and container again when the try block ends.
                writer3.Close();
                // hassaved is set here and again in the catch, so it marks that the attempt
                // finished, not that the write succeeded.
                hassaved = true;
            }
            catch (Exception e)
            {
                hassaved = true;
            }

        }

        /// <summary>
        /// Completion callback for the storage device selector when saving: it keeps the chosen
        /// device for later saves, then writes the same layout as StorageDeviceSelected.
        /// </summary>
        public void StorageDeviceSelected2(IAsyncResult result)
        {
            // The selected device is kept in the device field, which StorageDeviceSelected reads
            // on later saves without showing the selector again.
            device = Microsoft.Xna.Framework.Storage.StorageDevice.EndShowSelector(result);

            // With no device or a disconnected one nothing is written, but the else branch still
            // sets hassaved, so the flag is raised on every path after the selector returns.
            if (device != null && device.IsConnected)
                {
                    try
                    {
                        using StorageContainer con = OpenContainer(device, "AppleJack2Save");
                        using Stream stream1 = con.OpenFile("aj2save4.dat", FileMode.Create);
                        using BinaryWriter writer3 = new BinaryWriter(stream1);




                        for (int i = 0; i <= 61; i++)
                        {
                            writer3.Write(scores100[i]);
                        }
                        for (int i = 0; i <= 61; i++)
                        {
                            writer3.Write(diff100[i]);
                        }
                        for (int i = 0; i <= 61; i++)
                        {
                            writer3.Write(bestcoins[i]);
                        }
                        for (int i = 0; i <= 61; i++)
                        {
                            writer3.Write(bestcombo[i]);
                        }
                        for (int i = 0; i <= 61; i++)
                        {
                            writer3.Write(fewestdeaths[i]);
                        }
                        writer3.Write(musicvol);
                        writer3.Write(ambientvol);
                        writer3.Write(soundvol);
                        writer3.Write(brightness);
                        writer3.Write(vibesonoff);
                        writer3.Write(autosaveonoff);
                        writer3.Write(upchar);
                        writer3.Write(downchar);
                        writer3.Write(leftchar);
                        writer3.Write(rightchar);
                        writer3.Write(jumpchar);
                        writer3.Write(throwchar);
                        writer3.Write(aimchar);
                        writer3.Write(rewindchar);
                        writer3.Write(mouseswitch);
                        writer3.Write(isfullscreen);
                        writer3.Write(resolutionx);
                        writer3.Write(resolutiony);
                        writer3.Close();

                        hassaved = true;
                    }
                    catch (Exception e)
                    {
                        hassaved = true;
                    }
                }
                else
                {
                    hassaved = true;
                }
        }
        // Method called with the selection is made

        public void StorageDeviceSelectedread(IAsyncResult result)
        {
            // Completion callback for the selector when loading: it keeps the device, then either
            // reads aj2save4.dat into the game fields or, if the file is absent, creates one with
            // default records and the current settings.
            device = Microsoft.Xna.Framework.Storage.StorageDevice.EndShowSelector(result);

            if (device != null && device.IsConnected)
                {
                    try
                    {
                        using StorageContainer con = OpenContainer(device, "AppleJack2Save");

                        // Only an existing file is read; reading the fields in any order other
                        // than the one the writers use would shift every later value.
                        if (con.FileExists("aj2save4.dat"))
                        {
                            using Stream stream1 = con.OpenFile("aj2save4.dat", FileMode.Open);
                            using BinaryReader reader3 = new BinaryReader(stream1);

                            for (int i = 0; i <= 61; i++)
                            {
                                scores100[i] = reader3.ReadInt32();
                                // After this loop savepointlevel holds the highest index from 0 to
                                // 60 whose score is positive, or its prior value if none is, and
                                // hiscore the larger of its prior value and every score read.
                                // Example: scores 5, 0, 12 then zeros give savepointlevel 2 and
                                // hiscore at least 12; index 61 can raise hiscore but never
                                // savepointlevel here.
                                if (scores100[i] > 0 && i < 61) savepointlevel = i;
                                if (scores100[i] > hiscore) hiscore = scores100[i];
                            }
                            for (int i = 0; i <= 61; i++)
                            {
                                diff100[i] = reader3.ReadInt32();
                            }
                            for (int i = 0; i <= 61; i++)
                            {
                                bestcoins[i] = reader3.ReadInt32();
                            }
                            for (int i = 0; i <= 61; i++)
                            {
                                bestcombo[i] = reader3.ReadInt32();
                            }
                            for (int i = 0; i <= 61; i++)
                            {
                                fewestdeaths[i] = reader3.ReadInt32();
                                // This loop can overwrite savepointlevel again: if any
                                // fewestdeaths entry is below 950, the highest such index wins;
                                // otherwise the value from the score loop stands. Example: deaths
                                // 999, 999, 999, 40, then 999s give 3 even when the score loop
                                // chose 2.
                                if (fewestdeaths[i] < 950 && i < 62) savepointlevel = i;
                            }
                            // Settings are read in exactly the write order, with ReadInt32 for the
                            // ints, ReadBoolean for the toggles and ReadString for the key
                            // strings.
                            musicvol = reader3.ReadInt32();
                            ambientvol = reader3.ReadInt32();
                            soundvol = reader3.ReadInt32();
                            brightness = reader3.ReadInt32();
                            vibesonoff = reader3.ReadBoolean();
                            autosaveonoff = reader3.ReadBoolean();
                            upchar = reader3.ReadString();
                            downchar = reader3.ReadString();
                            leftchar = reader3.ReadString();
                            rightchar = reader3.ReadString();
                            jumpchar = reader3.ReadString();
                            throwchar = reader3.ReadString();
                            aimchar = reader3.ReadString();
                            rewindchar = reader3.ReadString();
                            mouseswitch = reader3.ReadInt32();
                            isfullscreen = reader3.ReadBoolean();
                            resolutionx = reader3.ReadInt32();
                            resolutiony = reader3.ReadInt32();
                            reader3.Close();
                            // The stored autosave setting is read above but then replaced with
                            // true on each successful load.
                            autosaveonoff = true;
                            hasloaded = true;
                            // togglefullscreen is raised only when the loaded state is fullscreen,
                            // while toggleres is raised on each successful load.
                            if (isfullscreen) togglefullscreen = true;
                            toggleres = true;

                        }
                        else
                        {
                            using Stream stream1 = con.OpenFile("aj2save4.dat", FileMode.Create);
                            using BinaryWriter writer3 = new BinaryWriter(stream1);

                            // A missing file is created with zero scores, difficulties and combos
                            // and 999 for best coins and fewest deaths, while the game fields stay
                            // as they are. Because 999 is not below 950 and the scores are zero,
                            // neither loop moves savepointlevel when this fresh file is loaded
                            // later.
                            for (int i = 0; i <= 61; i++)
                            {
                                writer3.Write(0);//scores
                            }
                            for (int i = 0; i <= 61; i++)
                            {
                                writer3.Write(0);//diff
                            }
                            for (int i = 0; i <= 61; i++)
                            {
                                writer3.Write(999);//best coins
                            }
                            for (int i = 0; i <= 61; i++)
                            {
                                writer3.Write(0);//best combo
                            }
                            for (int i = 0; i <= 61; i++)
                            {
                                writer3.Write(999);//best deaths
                            }
                            writer3.Write(musicvol);
                            writer3.Write(ambientvol);
                            writer3.Write(soundvol);
                            writer3.Write(brightness);
                            writer3.Write(vibesonoff);
                            writer3.Write(autosaveonoff);
                            writer3.Write(upchar);
                            writer3.Write(downchar);
                            writer3.Write(leftchar);
                            writer3.Write(rightchar);
                            writer3.Write(jumpchar);
                            writer3.Write(throwchar);
                            writer3.Write(aimchar);
                            writer3.Write(rewindchar);
                            writer3.Write(mouseswitch);
                            writer3.Write(isfullscreen);
                            writer3.Write(resolutionx);
                            writer3.Write(resolutiony);
                            writer3.Close();
                            // hasloaded is raised although nothing was read, so in-memory records
                            // and settings keep their current values on this path.
                            hasloaded = true;
                        }

                    }
                    catch (Exception e)
                    {
                        // Any exception while opening, reading or writing is caught and still
                        // counts as loaded; fields read before the failure keep their new values
                        // and the rest keep their old ones.
                        hasloaded = true;
                    }
                }
                else
                {
                    hasloaded = true;
                }

        }

        #endregion

        #region question marking and drawing

        /// <summary>
        /// Builds one object in the enemy array from the map cell at x, y. It first normalises some
        /// codes, then measures the object's extent in cells by scanning for marker values, reads
        /// speed, direction, colour and flag modifiers from neighbouring cells, and finally
        /// converts cells to pixels at 50 by 40 per cell. Neighbours at x-1, x+1, y-1 and y+1 are
        /// read directly, so the cell must not lie on the grid edge.
        /// </summary>
        public void createobj(int x, int y)
        {
            int i = 0;
            int j = 0;

            // The slot index is enemy[0].freq plus objectno; neither is changed here, so two calls
            // with the same values write into the same slot. Fields not assigned below keep
            // whatever that slot already held.
            int objnum = enemy[0].freq + objectno;
            enemy[objnum].speed = 3;
            // type is the map code plus 20, so code 60 gives type 80; the branches below test type
            // for the remapped ranges and mapcharobj for everything else.
            enemy[objnum].type = mapcharobj[x, y] + 20;

            //here we can work out what type of monster it is

            if (enemy[objnum].type >= 80 && enemy[objnum].type <= 83)
            { //this is the new unified powerup... it turns into one that the logic bit understands
                // Types 80 to 83 become type 21 with extype 0, 5, 10 or 15; the map cell is
                // rewritten to 1 so the later code-1 branches handle it, and any later call on
                // this cell sees code 1.
                if (enemy[objnum].type == 80){enemy[objnum].extype=0;}
                else if (enemy[objnum].type == 81) { enemy[objnum].extype = 5; }
                else if (enemy[objnum].type == 82) { enemy[objnum].extype = 10; }
                else if (enemy[objnum].type == 83) { enemy[objnum].extype = 15; }
                mapcharobj[x, y] = 1;
                enemy[objnum].type = 21;
            }
            // Same remapping for types 85 to 88, which become type 26 and map code 6 with the same
            // extype steps. Example: type 87 gives extype 10.
            if (enemy[objnum].type >= 85 && enemy[objnum].type <= 88)
            { //this is the new unified powerup... it turns into one that the logic bit understands
                if (enemy[objnum].type == 85) { enemy[objnum].extype = 0; }
                else if (enemy[objnum].type == 86) { enemy[objnum].extype = 5; }
                else if (enemy[objnum].type == 87) { enemy[objnum].extype = 10; }
                else if (enemy[objnum].type == 88) { enemy[objnum].extype = 15; }
                mapcharobj[x, y] = 6;
                enemy[objnum].type = 26;
            }
            // Types 37 to 39 become type 25 with extype 3, 1 or 2, and the cell becomes code 5,
            // whose branch near the end sizes the object by that extype.
            if (enemy[objnum].type == 37 || enemy[objnum].type == 38 || enemy[objnum].type == 39)
            { //this is the new unified powerup... it turns into one that the logic bit understands
                if (enemy[objnum].type == 37) {enemy[objnum].extype = 3;}else if(enemy[objnum].type == 38) {enemy[objnum].extype = 1;}else{enemy[objnum].extype = 2;}
                mapcharobj[x, y] = 5;
                enemy[objnum].type = 25;
            }

            bool breakk;

            // For codes 1, 3, 4 and 6 the width in cells is found by scanning right for 36 and the
            // height by scanning down for 37.
            if (mapcharobj[x, y] == 1 || mapcharobj[x, y] == 3 || mapcharobj[x, y] == 4 || mapcharobj[x,y]==6)
            {
                // The scan starts at the object's own cell. Example: 36 at x+3 stops with i = 3;
                // the increment after both loops makes it 4, so the marker column is counted and
                // the width becomes 200 pixels.
                while (false == (mapcharobj[x + i, y] == 36))
                {
                    i++;
                    // Code 3 stops after a single step, so i and j both end as 2 after the
                    // increments, giving a fixed 100 by 80 pixel object.
                    if (mapcharobj[x, y] == 3 && i > 0) { break; } //if new laser type

                    breakk = false;
                    // Running past the right edge without finding 36 resets i to 1, giving a width
                    // of two cells after the increment.
                    if (i + x > mapdimx - 1) { i = 1; breakk = true; }
                    if (breakk) { break; }
                }

                while (false == (mapcharobj[x, y + j] == 37))
                {
                    j++;
                    if (mapcharobj[x, y] == 3 && j > 0) { break; } //if new laser type

                    breakk = false;
                    // With no 37 found the downward scan resets j to 1, so the height likewise
                    // falls back to two cells, 80 pixels.
                    if (j + y > mapdimy) { j = 1; breakk = true; }
                    if (breakk) { break; }
                }
                i++;
                j++;

                // fire takes the code of the cell directly below when it lies from 20 to 34,
                // otherwise 0.
                if (mapcharobj[x, y + 1] >= 20 && mapcharobj[x, y + 1] <= 34)
                {
                    enemy[objnum].fire = mapcharobj[x, y + 1];
                }
                else enemy[objnum].fire = 0;
            }

            // Codes 8, 9 and 12 scan only rightward; j stays 0, so their height works out to 0
            // pixels in the graphics section below.
            if (mapcharobj[x, y] == 8 || mapcharobj[x, y] == 9 || mapcharobj[x, y] == 12)
            {
                while (false == (mapcharobj[x + i, y] == 36))
                {
                    i++;
                    breakk = false;
                    if (i + x > mapdimx - 1) { i = 1; breakk = true; }
                    if (breakk) { break; }
                }

                i++;
                if (mapcharobj[x, y + 1] >= 20 && mapcharobj[x, y + 1] <= 34)
                {
                    enemy[objnum].fire = mapcharobj[x, y + 1];
                }
                else enemy[objnum].fire = 0;
            }

            // Code 2 scans right with no edge reset and no extra increment, stopping at 36 or once
            // i passes 30. Example: 36 at x+4 gives 200 pixels; no marker within reach gives 31
            // cells, 1550 pixels. j stays 0.
            if (mapcharobj[x, y] == 2)
            {
                while (false == (mapcharobj[x + i, y] == 36))
                {
                    i++;
                    if (i > 30) { break; }
                }

                if (mapcharobj[x, y + 1] >= 20 && mapcharobj[x, y + 1] <= 34)
                {
                    enemy[objnum].fire = mapcharobj[x, y + 1];
                }
                else enemy[objnum].fire = 0;

                enemy[objnum].transparent = 1;

            }
            // Code 7 scans both ways with a cap of 81 cells and no extra increment; its size and a
            // one-cell position offset are applied near the end of the method.
            if (mapcharobj[x, y] == 7)
            {
                while (false == (mapcharobj[x + i, y] == 36))
                {
                    i++;
                    if (i > 80) { break; }
                }

                while (false == (mapcharobj[x, y + j] == 37))
                {
                    j++;
                    if (j > 80) { break; }
                }

                // rotate defaults to -0.01; values 46 to 49 below-right set a negative rate, and
                // the same values below-left set the matching positive rate, which wins when both
                // cells hold one.
                enemy[objnum].rotate = -0.01f;
                if (mapcharobj[x + 1, y + 1] == 46) enemy[objnum].rotate = -0.005f;
                if (mapcharobj[x + 1, y + 1] == 47) enemy[objnum].rotate = -0.01f;
                if (mapcharobj[x + 1, y + 1] == 48) enemy[objnum].rotate = -0.03f;
                if (mapcharobj[x + 1, y + 1] == 49) enemy[objnum].rotate = -0.05f;

                if (mapcharobj[x - 1, y + 1] == 46) enemy[objnum].rotate = 0.005f;
                if (mapcharobj[x - 1, y + 1] == 47) enemy[objnum].rotate = 0.01f;
                if (mapcharobj[x - 1, y + 1] == 48) enemy[objnum].rotate = 0.03f;
                if (mapcharobj[x - 1, y + 1] == 49) enemy[objnum].rotate = 0.05f;

                // angle defaults to 3.14 and is replaced when the cell directly below holds 21, 22
                // or 23.
                enemy[objnum].angle = 3.14f;
                if (mapcharobj[x, y + 1] == 21) enemy[objnum].angle = 1.57f;
                if (mapcharobj[x, y + 1] == 22) enemy[objnum].angle = 0;
                if (mapcharobj[x, y + 1] == 23) enemy[objnum].angle = 4.71f;


            }

            // Speed and direction apply to codes 1, 2, 3 and 6 to 12; codes 4, 5, 13 and 14 skip
            // this block.
            if (mapcharobj[x, y] == 1 || mapcharobj[x, y] == 2 || mapcharobj[x, y] == 3 || mapcharobj[x, y] == 6 || mapcharobj[x, y] == 7 || mapcharobj[x, y] == 8 || mapcharobj[x, y] == 9 || mapcharobj[x, y] == 10 || mapcharobj[x, y] == 11 || mapcharobj[x, y] == 12)
            {
                // The cell up and to the right sets speed: 46 to 49 give 1 to 4, 55 and 56 give 5
                // and 6, anything else 3.
                if (mapcharobj[x + 1, y - 1] == 46) enemy[objnum].speed = 1;
                else if (mapcharobj[x + 1, y - 1] == 47) enemy[objnum].speed = 2;
                else if (mapcharobj[x + 1, y - 1] == 48) enemy[objnum].speed = 3;
                else if (mapcharobj[x + 1, y - 1] == 49) enemy[objnum].speed = 4;
                else if (mapcharobj[x + 1, y - 1] == 55) enemy[objnum].speed = 5;
                else if (mapcharobj[x + 1, y - 1] == 56) enemy[objnum].speed = 6;
                else enemy[objnum].speed = 3;

                // The cell directly above sets speed2: 38 and 39 move along Y negatively and
                // positively, 40 and 41 along X, and 42 to 45 diagonally with the Y part at 0.8 of
                // speed. Example: speed 4 with 42 gives (4, -3.2). With no match speed2 keeps the
                // slot's earlier value.
                if (mapcharobj[x, y - 1] == 38) enemy[objnum].speed2 = new Vector2(0, -enemy[objnum].speed);
                else if (mapcharobj[x, y - 1] == 39) enemy[objnum].speed2 = new Vector2(0, enemy[objnum].speed);
                else if (mapcharobj[x, y - 1] == 40) enemy[objnum].speed2 = new Vector2(-enemy[objnum].speed, 0);
                else if (mapcharobj[x, y - 1] == 41) enemy[objnum].speed2 = new Vector2(enemy[objnum].speed, 0);
                else if (mapcharobj[x, y - 1] == 42) enemy[objnum].speed2 = new Vector2(enemy[objnum].speed, -0.8f * enemy[objnum].speed);
                else if (mapcharobj[x, y - 1] == 43) enemy[objnum].speed2 = new Vector2(enemy[objnum].speed, 0.8f * enemy[objnum].speed);
                else if (mapcharobj[x, y - 1] == 44) enemy[objnum].speed2 = new Vector2(-enemy[objnum].speed, 0.8f * enemy[objnum].speed);
                else if (mapcharobj[x, y - 1] == 45) enemy[objnum].speed2 = new Vector2(-enemy[objnum].speed, -0.8f * enemy[objnum].speed);


            }


            #region now all the graphix

            // Every object starts at its cell's top-left corner in pixels; some codes move it
            // further down this method.
            enemy[objnum].position.X = x * 50;
            enemy[objnum].position.Y = y * 40;

            // Height and width come from the scan counts; radius defaults to the width.
            enemy[objnum].height = j * 40;
            enemy[objnum].width = i * 50;
            enemy[objnum].radius = i * 50;

            enemy[objnum].colour = 4;

            enemy[objnum].isalive = true;

            // Each code-4 object takes the next value of the shared pushcolour counter, cycling 0
            // to 4. Example: a counter at 4 wraps to 0 for this object.
            if (mapcharobj[x, y] == 4)
            {
                pushcolour++;
                if (pushcolour > 4) pushcolour = 0;
                enemy[objnum].colour = pushcolour;
            }

            // Codes 1, 6, 8 and 9 take colour from the cell down-right: 51 to 54 give 0 to 3,
            // anything else 4. Code 4 is not listed, so its cycled colour survives.
            if (mapcharobj[x, y] == 1 || mapcharobj[x, y] == 6 || mapcharobj[x, y] == 8 || mapcharobj[x, y] == 9)
            {
                if (mapcharobj[x + 1, y + 1] == 51) enemy[objnum].colour = 0;
                else if (mapcharobj[x + 1, y + 1] == 52) enemy[objnum].colour = 1;
                else if (mapcharobj[x + 1, y + 1] == 53) enemy[objnum].colour = 2;
                else if (mapcharobj[x + 1, y + 1] == 54) enemy[objnum].colour = 3;
                else enemy[objnum].colour = 4;
            }

            // For codes 1 and 6 radius comes from cracktype indexed by the slot number, not by map
            // position.
            if (mapcharobj[x, y] == 1 || mapcharobj[x, y] == 6)
            {
                enemy[objnum].radius = cracktype[objnum];
            }

            // For codes 1, 4 and 6 the same down-right cell also picks the four flags; values 20
            // to 34 cover the fifteen combinations with at least one flag set, anything else
            // clears all four. Because one cell holds one value, a code-1 or code-6 object cannot
            // take both a colour from 51 to 54 and a flag set from that cell.
            if (mapcharobj[x, y] == 1 || mapcharobj[x, y] == 4 || mapcharobj[x,y]==6)
            {
                if (mapcharobj[x + 1, y + 1] == 20)
                {
                    enemy[objnum].carrying = false;
                    enemy[objnum].jump = true;
                    enemy[objnum].ridden = false;
                    enemy[objnum].thrown = false;
                }
                else if (mapcharobj[x + 1, y + 1] == 21)
                {
                    enemy[objnum].carrying = false;
                    enemy[objnum].jump = false;
                    enemy[objnum].ridden = true;
                    enemy[objnum].thrown = false;
                }
                else if (mapcharobj[x + 1, y + 1] == 22)
                {
                    enemy[objnum].carrying = false;
                    enemy[objnum].jump = false;
                    enemy[objnum].ridden = false;
                    enemy[objnum].thrown = true;
                }
                else if (mapcharobj[x + 1, y + 1] == 23)
                {
                    enemy[objnum].carrying = true;
                    enemy[objnum].jump = false;
                    enemy[objnum].ridden = false;
                    enemy[objnum].thrown = false;
                }
                else if (mapcharobj[x + 1, y + 1] == 24)
                {
                    enemy[objnum].carrying = false;
                    enemy[objnum].jump = true;
                    enemy[objnum].ridden = true;
                    enemy[objnum].thrown = false;
                }
                else if (mapcharobj[x + 1, y + 1] == 25)
                {
                    enemy[objnum].carrying = false;
                    enemy[objnum].jump = true;
                    enemy[objnum].ridden = false;
                    enemy[objnum].thrown = true;
                }
                else if (mapcharobj[x + 1, y + 1] == 26)
                {
                    enemy[objnum].carrying = true;
                    enemy[objnum].jump = true;
                    enemy[objnum].ridden = false;
                    enemy[objnum].thrown = false;
                }
                else if (mapcharobj[x + 1, y + 1] == 27)
                {
                    enemy[objnum].carrying = false;
                    enemy[objnum].jump = false;
                    enemy[objnum].ridden = true;
                    enemy[objnum].thrown = true;
                }
                else if (mapcharobj[x + 1, y + 1] == 28)
                {
                    enemy[objnum].carrying = true;
                    enemy[objnum].jump = false;
                    enemy[objnum].ridden = true;
                    enemy[objnum].thrown = false;
                }
                else if (mapcharobj[x + 1, y + 1] == 29)
                {
                    enemy[objnum].carrying = true;
                    enemy[objnum].jump = false;
                    enemy[objnum].ridden = false;
                    enemy[objnum].thrown = true;
                }
                else if (mapcharobj[x + 1, y + 1] == 30)
                {
                    enemy[objnum].carrying = true;
                    enemy[objnum].jump = false;
                    enemy[objnum].ridden = true;
                    enemy[objnum].thrown = true;
                }
                else if (mapcharobj[x + 1, y + 1] == 31)
                {
                    enemy[objnum].carrying = true;
                    enemy[objnum].jump = true;
                    enemy[objnum].ridden = false;
                    enemy[objnum].thrown = true;
                }
                else if (mapcharobj[x + 1, y + 1] == 32)
                {
                    enemy[objnum].carrying = true;
                    enemy[objnum].jump = true;
                    enemy[objnum].ridden = true;
                    enemy[objnum].thrown = false;
                }
                else if (mapcharobj[x + 1, y + 1] == 33)
                {
                    enemy[objnum].carrying = false;
                    enemy[objnum].jump = true;
                    enemy[objnum].ridden = true;
                    enemy[objnum].thrown = true;
                }
                else if (mapcharobj[x + 1, y + 1] == 34)
                {
                    enemy[objnum].carrying = true;
                    enemy[objnum].jump = true;
                    enemy[objnum].ridden = true;
                    enemy[objnum].thrown = true;
                }
                else
                {
                    enemy[objnum].carrying = false;
                    enemy[objnum].jump = false;
                    enemy[objnum].ridden = false;
                    enemy[objnum].thrown = false;
                }
            }

            // Code 3 is shifted 4 pixels left of its cell.
            if (mapcharobj[x, y] == 3)
            {
                enemy[objnum].position.X = x * 50 - 4;
            }

            // Code 5 uses extype to pick one of four fixed boxes; extype is set in this call only
            // when the cell was remapped from types 37 to 39, otherwise the slot's earlier extype
            // is used.
            if (mapcharobj[x, y] == 5)
            {
                if (enemy[objnum].extype == 0)
                {
                    enemy[objnum].position.X = x * 50;
                    enemy[objnum].position.Y = y * 40 + 20;
                    enemy[objnum].height = 25;
                    enemy[objnum].width = 40;
                }

                if (enemy[objnum].extype == 1)
                {
                    enemy[objnum].position.X = x * 50 + 1;
                    enemy[objnum].position.Y = y * 40 - 9;
                    enemy[objnum].height = 40;
                    enemy[objnum].width = 15;
                }
                if (enemy[objnum].extype == 2)
                {
                    enemy[objnum].position.X = x * 50 + 23;
                    enemy[objnum].position.Y = y * 40 - 6;
                    enemy[objnum].height = 40;
                    enemy[objnum].width = 15;
                }
                if (enemy[objnum].extype == 3)
                {
                    enemy[objnum].position.X = x * 50;
                    enemy[objnum].position.Y = y * 40 - 5;
                    enemy[objnum].height = 25;
                    enemy[objnum].width = 40;
                }
                // For code 5 the colour comes from the cell above instead of down-right, with the
                // same 51 to 54 mapping.
                if (mapcharobj[x, y - 1] == 51) enemy[objnum].colour = 0;
                else if (mapcharobj[x, y - 1] == 52) enemy[objnum].colour = 1;
                else if (mapcharobj[x, y - 1] == 53) enemy[objnum].colour = 2;
                else if (mapcharobj[x, y - 1] == 54) enemy[objnum].colour = 3;
                else enemy[objnum].colour = 4;

            }

            // Code 7 is placed one cell right and one cell down, with radius taken from the height
            // count, overriding the radius set earlier.
            if (mapcharobj[x, y] == 7)
            {
                enemy[objnum].position.X = x * 50 + 50;
                enemy[objnum].position.Y = y * 40 + 40;
                enemy[objnum].radius = j * 40;
                enemy[objnum].width = i * 50;
                enemy[objnum].transparent = 1;
            }

            // Codes 10, 13 and 14 ignore the scan results and use fixed sizes; code 13 also sits
            // 100 pixels above its cell.
            if (mapcharobj[x, y] == 10)
            {
                enemy[objnum].position.X = x * 50;
                enemy[objnum].position.Y = y * 40;
                enemy[objnum].height = 580;
                enemy[objnum].width = 220;
            }
            if (mapcharobj[x, y] == 13)
            {
                enemy[objnum].position.X = x * 50;
                enemy[objnum].position.Y = y * 40 - 100;
                enemy[objnum].height = 600;
                enemy[objnum].width = 600;
                enemy[objnum].onblock = 0;
                enemy[objnum].fire = 1000;
                enemy[objnum].radius = 600;
                enemy[objnum].timer = 0;
                enemy[objnum].transparent = 1;
            }
            if (mapcharobj[x, y] == 14)
            {
                enemy[objnum].position.X = x * 50;
                enemy[objnum].position.Y = y * 40;
                enemy[objnum].acc.X = 1;
                enemy[objnum].speed = 3;

                enemy[objnum].height = 700;
                enemy[objnum].width = 300;
                enemy[objnum].radius = 315;

            }
            if (mapcharobj[x, y] == 11)
            {
                enemy[objnum].position.X = x * 50 + 25;
                enemy[objnum].position.Y = y * 40 - 10;
                // exitpos records the slot of the code-11 object; with several code-11 cells the
                // last one created wins.
                exitpos = objnum;
            }
            #endregion
        }

        #region now drawing all the graphix

        /// <summary>
        /// Draws the object in slot i as a block of 50 by 40 rock tiles at its position relative to
        /// camera, with optional decoration strips around it and a shade over it, and only when it
        /// lies near the visible range.
        /// </summary>
        public void drawobj4(int i)
        {

            // camxint and camyint are shared fields overwritten on each call; Convert.ToInt32
            // rounds the float difference to the nearest integer, with halves going to the even
            // one.
            camxint = Convert.ToInt32(enemy[i].position.X - camera.X);
            camyint = Convert.ToInt32(enemy[i].position.Y - camera.Y);

            Vector2 draw = new Vector2(camxint - 1, camyint - 1);

            

            // Nothing is drawn unless the box's right edge is past -50, its bottom past -40, and
            // its top-left corner left of 1330 and above 760.
            if (draw.X + enemy[i].width > -50 && draw.X< 1330 && draw.Y+enemy[i].height >-40 && draw.Y < 760)
            {

                // Vertical strips run down each side, one tile per 40 pixels of height; carrying
                // draws on the left, ridden on the right, and stab selects the 55-pixel column in
                // stabby.
                for (int x = 0; x < enemy[i].height; x += 40)
                {
                    if (enemy[i].carrying) spriteBatch.Draw(stabby, new Vector2(draw.X - 50, draw.Y + x), new Rectangle(stab*55, 90, 50, 40), Color.White);
                    if (enemy[i].ridden) spriteBatch.Draw(stabby, new Vector2(draw.X + enemy[i].width, draw.Y + x), new Rectangle(stab*55, 135, 50, 40), Color.White);

                }
                // Horizontal strips follow the same pattern: jump above the block, thrown below
                // it, one tile per 50 pixels of width.
                for (int x = 0; x < enemy[i].width; x += 50)
                {
                    if (enemy[i].jump) spriteBatch.Draw(stabby, new Vector2(draw.X + x, draw.Y - 40), new Rectangle(stab * 55, 0, 50, 40), Color.White);
                    if (enemy[i].thrown) spriteBatch.Draw(stabby, new Vector2(draw.X + x, draw.Y + enemy[i].height), new Rectangle(stab * 55, 45, 50, 40), Color.White);

                }
                // Colour 4 or any value outside 0 to 3 leaves the tint white; 0 to 3 each dim one
                // or more channels to 0.93.
                Color tint = new Color(1, 1, 1, 1);

                if (enemy[i].colour == 0) tint = new Color(1, 0.93f, 0.93f, 1);
                else if (enemy[i].colour == 1) tint = new Color(1, 0.93f, 1, 1);
                else if (enemy[i].colour == 2) tint = new Color(0.93f, 0.93f, 0.93f, 1);
                else if (enemy[i].colour == 3) tint = new Color(0.93f, 1, 0.93f, 1);
                
                // The outer x steps through rows by height and the inner y through columns by
                // width, so x is a vertical and y a horizontal pixel offset despite their names.
                for (int x = 0; x < enemy[i].height; x += 40)
                {
                    for (int y = 0; y < enemy[i].width; y += 50)
                    {
                        // xoffset alternates 0 and 55 by column parity and yoffset by row parity,
                        // giving two alternating tiles along edges. Example: column y = 100 is
                        // index 2, even, so offset 0.
                        int xoffset = ((y / 50) & 1) * 55;
                        int yoffset = ((x / 40) & 1) * 55;




                        // The top row uses left and right corner tiles and alternating middles; in
                        // a block only 40 pixels high this branch wins, so bottom-row tiles are
                        // never drawn, and a 50-pixel-wide block gets only the left tile.
                        if (x == 0)
                        {
                            if (y == 0) spriteBatch.Draw(rock1, new Vector2(draw.X + y, draw.Y + x), new Rectangle(4, 4, 51, 41), tint);
                            else if (y == enemy[i].width - 50) spriteBatch.Draw(rock1, new Vector2(draw.X + y, draw.Y + x), new Rectangle(170, 4, 51, 41), tint);
                            else spriteBatch.Draw(rock1, new Vector2(draw.X + y, draw.Y + x), new Rectangle(60 + (xoffset), 4, 50, 41), tint);
                        }
                        else if (x == enemy[i].height - 40)
                        {
                            // Bottom row corners and alternating middles come from further right
                            // in rock1.
                            if (y == 0) spriteBatch.Draw(rock1, new Vector2(draw.X + y, draw.Y + x), new Rectangle(224, 5, 51, 41), tint);
                            else if (y == enemy[i].width - 50) spriteBatch.Draw(rock1, new Vector2(draw.X + y, draw.Y + x), new Rectangle(390, 5, 51, 41), tint);
                            else spriteBatch.Draw(rock1, new Vector2(draw.X + y, draw.Y + x), new Rectangle(280 + (xoffset), 5, 50, 41), tint);
                        }
                        else
                        {
                            // Middle rows: edge columns alternate by row parity and interior tiles
                            // come from block1.
                            if (y == 0) spriteBatch.Draw(rock1, new Vector2(draw.X + y, draw.Y + x), new Rectangle(444 + (yoffset), 5, 51, 40), tint);
                            else if (y == enemy[i].width - 50) spriteBatch.Draw(rock1, new Vector2(draw.X + y, draw.Y + x), new Rectangle(555 + (yoffset), 5, 51, 40), tint);
                            else
                            {
                                // nx is the column index restarted every 1000 pixels: y = 1000
                                // gives 20 and y = 1050 gives 1, so interior columns use values 1
                                // to 20 until 12000 pixels, after which the index is not restarted
                                // again.
                                if (y <= 1000)
                                {
                                    nx = (y / 50);
                                }
                                else
                                {
                                    if (y > 1000 && y <= 2000)
                                    { nx = ((y - 1000) / 50); }
                                    else if (y > 2000 && y <= 3000)
                                    { nx = ((y - 2000) / 50); }
                                     else if (y > 3000 && y <= 4000)
                                    { nx = ((y - 3000) / 50); }
                                     else if (y > 4000 && y <= 5000)
                                    { nx = ((y - 4000) / 50); }
                                     else if (y > 5000 && y <= 6000)
                                    { nx = ((y - 5000) / 50); }
                                     else if (y > 6000 && y <= 7000)
                                    { nx = ((y - 6000) / 50); }
                                     else if (y > 7000 && y <= 8000)
                                    { nx = ((y - 7000) / 50); }
                                     else if (y > 8000 && y <= 9000)
                                    { nx = ((y - 8000) / 50); }
                                     else if (y > 9000 && y <= 10000)
                                    { nx = ((y - 9000) / 50); }
                                     else if (y > 10000 && y <= 11000)
                                    { nx = ((y - 10000) / 50); }
                                     else if (y > 11000 && y <= 12000)
                                    { nx = ((y - 11000) / 50); }
                                     else if (y > 12000)
                                    { nx = ((y - 12000) / 50); }
                                }

                                // ny restarts every 800 pixels the same way: x = 800 gives 20 and
                                // x = 840 gives 1, and past 2400 pixels it is not restarted again.
                                if (x <= 800)
                                {
                                    ny = (x / 40);
                                }
                                else
                                {
                                    if (x > 800 && x <= 1600)
                                    { ny = ((x - 800) / 40); }
                                    else if (x > 1600 && x <= 2400)
                                    { ny = ((x - 1600) / 40); }
                                    else if (x > 2400 )
                                    { ny = ((x - 2400) / 40); }
                                }
                                
                                // block1 values are 1-based tile numbers: value 1 selects the
                                // source at x 665 and each step moves 55 pixels right. Example: 3
                                // gives 775.
                                spriteBatch.Draw(rock1, new Vector2(draw.X + y, draw.Y + x), new Rectangle(665 + ((block1[nx, ny] - 1) * 55), 5, 50, 40), tint);
                            }
                        }
                    }
                }

                // The shade is skipped on levels 36 and 56; elsewhere it is drawn 4 pixels in from
                // the block's corner at layer depth 1, scaled by (width - 6) / 800 and (height -
                // 6) / 600. Example: a 200 by 80 block scales by 0.2425 and about 0.1233.
                if (level != 36 && level != 56) spriteBatch.Draw(rockshade, new Vector2(draw.X + 4, draw.Y + 4), null, new Color(1, 1, 1, 1), 0, new Vector2(0, 0), new Vector2((enemy[i].width - 6) / 800f, (enemy[i].height - 6) / 600f), SpriteEffects.None, 1);
            }
        }

        #endregion


        #endregion


    }
    }
