/*
 * Builds a level from the loaded tile and object grids when no checkpoint is active. It first
 * transposes both grids into mapchar and mapcharobj. It then scans every cell row by row and turns
 * marker tiles into enemies, the player start, coins and info signs. Finally it scans the object
 * grid and calls createobj for each object code in range. Grid cells map to world coordinates at
 * 50 units per column and 40 per row, plus per-type offsets; enemies fill the enemy array from
 * slot 1 upward, while coins and signs are appended to coinList and infoList.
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
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Storage;
namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Rebuilds everything only when checkpoint is false. When it is true the whole body is
        /// skipped, so the enemies, coins, signs and objects from the previous build stay as they
        /// are. It reads level, world, playingwithpad and the key names used in sign texts, and
        /// writes most of the player, camera and map fields.
        /// </summary>
        public void Matrixmap()
        {
            if (checkpoint == false)
            {
                // Slot 0 of enemy is not a spawned enemy: its acceleration is cleared here, its
                // type is set to 99 below, and its freq field is incremented once for every enemy
                // the scan spawns.
                enemy[0].acc.X = 0; enemy[0].acc.Y = 0;

                // These are set to fixed values on every fresh build, so values from an earlier
                // level do not carry into this one.
                shadowkin = 0; exitpos = 0; flashbackfade = 180;
                // One generator is shared by the whole scan; its only use is picking the starting
                // animation frame of type 1 enemies.
                Random rand = new Random();
                // These grids are sized from the current mapdimx and mapdimy, but the arrays
                // returned by loadmap and loadmapobj are the ones kept, and the dimensions are
                // then re-derived from what they return.
                short[,] maptiles = new short[mapdimx, mapdimy];
                short[,] mapobjects = new short[mapdimx, mapdimy];
                // Fallback camera and player placement. A 112 tile found in the scan overwrites
                // the player position and cameraacc, but never camera itself.
                camera.X = 100;
                camera.Y = 100;
                cameraacc.X = 0;
                cameraacc.Y = 0;
                playerposition.X = 400;
                playerposition.Y = 400;
                // The loaded grids are indexed [row, column]; the lines below treat dimension 0 as
                // height and dimension 1 as width.
                maptiles = loadmap(maptiles);
                mapobjects = loadmapobj(mapobjects);
                
                // mapdimx and mapdimy hold the last valid index, not the size: a loaded grid of
                // 120 rows by 300 columns gives mapdimy 119 and mapdimx 299.
                mapdimy = maptiles.GetLength(0) - 1;
                mapdimx = maptiles.GetLength(1) - 1;
                
                // The working grids are indexed [column, row] and get four extra rows past the
                // loaded height. Those rows start as 0; in mapchar they become tile 96 during the
                // scan, and in mapcharobj they stay 0, so the object pass skips them. With mapdimx
                // 299 and mapdimy 119, both arrays are 300 by 124.
                mapchar = new short[mapdimx + 1, mapdimy + 5];
                mapcharobj = new short[mapdimx + 1, mapdimy + 5];



                // Transposes every loaded cell: the outer loop walks rows, the inner loop walks
                // columns, and the index order is swapped on copy.
                for (int y = 0; y <= mapdimy; y++)
                {
                    for (int x = 0; x <= mapdimx; x++)
                    {
                        // From here on, the first index of mapchar and mapcharobj in this method
                        // is the column and the second is the row.
                        mapchar[x, y] = maptiles[y, x];
                        mapcharobj[x, y] = mapobjects[y, x];
                        // Non-zero object codes are shifted down by 210 so the object pass can
                        // test small ranges. Raw 215 becomes 5, raw 275 becomes 65, and a raw
                        // value below 210 turns negative and is later skipped. Zero stays zero and
                        // means an empty cell.
                        if (mapcharobj[x, y] != 0)
                        {
                            mapcharobj[x, y] = (short)(mapcharobj[x, y] - 210);
                        }

                    }
                }

                // Tile 211 in the top-left cell works as a level-wide flag. It is read before the
                // scan below changes any cell.
                if (mapchar[0, 0] == 211) invertswitch = true;
                else invertswitch = false;


                // Type 99 lies outside the spawn types 0 to 11 used below, which keeps slot 0
                // distinct from real enemies.
                enemy[0].type = 99;

                // k is the last filled enemy slot. Each spawn pre-increments it, so the first
                // enemy lands in slot 1 and the nth in slot n. checkpointcount numbers plain
                // checkpoint signs in scan order.
                int j = -1; int k = 0;
                int checkpointcount = 0;

                // Main scan over the full padded height, row by row: e is the row and y is the
                // column despite the names, so positions use y for X and e for Y. A cell holds one
                // value, so at most one marker branch fires per cell.
                for (int e = 0; e < mapdimy + 5; e++)
                {
                    for (int y = 0; y < mapdimx + 1; y++)
                    {
                        // Empty cells, including every padding row, become tile 96 before any
                        // marker test, so after the scan mapchar holds no zeros.
                        if (mapchar[y, e] == 0) mapchar[y, e] = 96;
                        j++;
                        // Tile 97 spawns a type 0 enemy. Every spawn branch sets type and extype
                        // to the same value, marks the enemy alive, clears squish and rotation,
                        // sets transparent to 1 and increments enemy[0].freq.
                        if (mapchar[y, e] == 97)
                        {
                            k++;

                            enemy[k].type = 0;
                            enemy[k].extype = 0;
                            enemy[k].isalive = true;
                            // Grid to world: column times 50, and row times 40 minus a per-type
                            // lift. A type 0 tile at column 10, row 20 puts the enemy at (500,
                            // 775).
                            enemy[k].position.X = y * 50;
                            enemy[k].position.Y = (e * 40) - 25;
                            enemy[k].acc.X = 2;
                            enemy[k].acc.Y = 0;
                            enemy[k].width = 48;
                            enemy[k].height = 70;
                            enemy[k].squishx = 0;
                            enemy[k].squishy = 0;
                            enemy[k].transparent = 1f;
                            enemy[k].rotate = 0f;
                            // After the scan, freq on slot 0 has grown by exactly k, the highest
                            // filled slot.
                            enemy[0].freq++;
                            // whatcolour receives the new slot together with its grid column and
                            // row, after the branch's position and size are set.
                            whatcolour(k, y, e);

                        }

                        // Tile 98 spawns type 1, moving with acc.X 3 and facing true. Its starting
                        // animation frame is random from 0 to 5, because Random.Next excludes its
                        // upper bound.
                        if (mapchar[y, e] == 98)
                        {
                            k++;

                            enemy[k].type = 1;
                            enemy[k].extype = 1;
                            enemy[k].isalive = true;
                            enemy[k].position.X = y * 50;
                            enemy[k].position.Y = (e * 40) - 36;
                            enemy[k].acc.X = 3;
                            enemy[k].facing = true;
                            enemy[k].acc.Y = 0;
                            enemy[k].width = 50;
                            enemy[k].height = 75;
                            enemy[k].squishx = 0;
                            enemy[k].squishy = 0;
                            enemy[k].transparent = 1f;
                            enemy[k].rotate = 0f;
                            enemy[k].animframe = rand.Next(0, 6);
                            enemy[0].freq++;
                            whatcolour(k, y, e);

                        }

                        // Tile 99 spawns type 2 with acc (3, -3) and the tallest box of any type
                        // here, 80.
                        if (mapchar[y, e] == 99)
                        {
                            k++;

                            enemy[k].type = 2;
                            enemy[k].extype = 2;
                            enemy[k].isalive = true;
                            enemy[k].position.X = y * 50;
                            enemy[k].position.Y = (e * 40) - 40;
                            enemy[k].acc.X = 3;
                            enemy[k].acc.Y = -3;
                            enemy[k].width = 50;
                            enemy[k].height = 80;
                            enemy[k].squishx = 0;
                            enemy[k].squishy = 0;
                            enemy[k].transparent = 1f;
                            enemy[k].rotate = 0f;
                            enemy[0].freq++;

                            whatcolour(k, y, e);

                        }

                        // Tile 100 spawns type 3 with zero acc on both axes.
                        if (mapchar[y, e] == 100)
                        {
                            k++;

                            enemy[k].type = 3;
                            enemy[k].extype = 3;
                            enemy[k].isalive = true;
                            enemy[k].position.X = y * 50;
                            enemy[k].position.Y = (e * 40) - 36;
                            enemy[k].acc.X = 0;
                            enemy[k].acc.Y = 0;
                            enemy[k].width = 50;
                            enemy[k].height = 76;
                            enemy[k].squishx = 0;
                            enemy[k].squishy = 0;
                            enemy[k].transparent = 1f;
                            enemy[k].rotate = 0f;
                            enemy[0].freq++;
                            whatcolour(k, y, e);

                        }

                        // Tile 101 spawns type 4. It is shifted 25 left of its column and defaults
                        // to acc (3, 3).
                        if (mapchar[y, e] == 101)
                        {
                            k++;

                            enemy[k].type = 4;
                            enemy[k].extype = 4;
                            enemy[k].isalive = true;
                            // For example, column 6, row 10 places this type at (275, 362).
                            enemy[k].position.X = y * 50 - 25;
                            enemy[k].position.Y = (e * 40) - 38;
                            enemy[k].acc.X = 3;
                            enemy[k].acc.Y = 3;
                            enemy[k].width = 65;
                            enemy[k].height = 65;
                            enemy[k].squishx = 0;
                            enemy[k].squishy = 0;
                            enemy[k].transparent = 1f;
                            enemy[k].rotate = 0f;
                            enemy[0].freq++;
                            whatcolour(k, y, e);
                            // Direction modifier, read from the two cells diagonally above the
                            // marker, with 108 tested first: 108 gives (-3, 3), 109 gives (3, -3),
                            // 110 gives (-3, -3), and anything else keeps (3, 3). Because it reads
                            // columns y-1 and y+1 and row e-1, the marker has to sit away from the
                            // top row and the two outermost columns, or the index falls outside
                            // mapchar.
                            if (mapchar[y - 1, e - 1] == 108 || mapchar[y + 1, e - 1] == 108) { enemy[k].acc.X = -3; enemy[k].acc.Y = 3; }
                            else if (mapchar[y - 1, e - 1] == 109 || mapchar[y + 1, e - 1] == 109) { enemy[k].acc.X = 3; enemy[k].acc.Y = -3; }
                            else if (mapchar[y - 1, e - 1] == 110 || mapchar[y + 1, e - 1] == 110) { enemy[k].acc.X = -3; enemy[k].acc.Y = -3; }

                        }

                        // Tile 102 spawns type 5, starting at animation frame 9 with a default
                        // radius of 200.
                        if (mapchar[y, e] == 102)
                        {
                            k++;

                            enemy[k].type = 5;
                            enemy[k].extype = 5;
                            enemy[k].isalive = true;
                            enemy[k].position.X = y * 50;
                            enemy[k].position.Y = (e * 40) - 33;
                            enemy[k].acc.X = 0;
                            enemy[k].acc.Y = 0;
                            enemy[k].width = 50;
                            enemy[k].height = 72;
                            enemy[k].squishx = 0;
                            enemy[k].squishy = 0;
                            enemy[k].transparent = 1f;
                            enemy[k].rotate = 0f;
                            enemy[0].freq++;
                            enemy[k].animframe = 9;
                            enemy[k].radius = 200;
                            whatcolour(k, y, e);
                            // Radius modifier from the same diagonal cells, tested 108, 109, 110,
                            // 111 in turn, giving 100, 150, 300 or 400. With none of them, the 200
                            // set above stays. If one diagonal holds 108 and the other 111, 108
                            // wins. The same edge rule as the type 4 marker applies.
                            if (mapchar[y - 1, e - 1] == 108 || mapchar[y + 1, e - 1] == 108) enemy[k].radius = 100;
                            else if (mapchar[y - 1, e - 1] == 109 || mapchar[y + 1, e - 1] == 109) enemy[k].radius = 150;
                            else if (mapchar[y - 1, e - 1] == 110 || mapchar[y + 1, e - 1] == 110) enemy[k].radius = 300;
                            else if (mapchar[y - 1, e - 1] == 111 || mapchar[y + 1, e - 1] == 111) enemy[k].radius = 400;


                        }

                        // Tile 103 spawns type 6 with acc (0, 1) and jump cleared.
                        if (mapchar[y, e] == 103)
                        {
                            k++;

                            enemy[k].type = 6;
                            enemy[k].extype = 6;
                            enemy[k].isalive = true;
                            enemy[k].position.X = y * 50;
                            enemy[k].position.Y = (e * 40) - 38;
                            enemy[k].acc.X = 0;
                            enemy[k].acc.Y = 1;
                            enemy[k].width = 48;
                            enemy[k].height = 76;
                            enemy[k].squishx = 0;
                            enemy[k].squishy = 0;
                            enemy[k].transparent = 1f;
                            enemy[k].rotate = 0f;
                            enemy[k].jump = false;
                            enemy[0].freq++;
                            whatcolour(k, y, e);
                        }

                        // Tile 104 spawns type 7, shifted 10 left, with zero acc.
                        if (mapchar[y, e] == 104)
                        {
                            k++;

                            enemy[k].type = 7;
                            enemy[k].extype = 7;
                            enemy[k].isalive = true;
                            enemy[k].position.X = y * 50 - 10;
                            enemy[k].position.Y = (e * 40) - 25;
                            enemy[k].acc.X = 0;
                            enemy[k].acc.Y = 0;
                            enemy[k].width = 60;
                            enemy[k].height = 61;
                            enemy[k].squishx = 0;
                            enemy[k].squishy = 0;
                            enemy[k].transparent = 1f;
                            enemy[k].rotate = 0f;
                            enemy[0].freq++;
                            whatcolour(k, y, e);
                        }

                        // Tile 105 spawns type 8, shifted 15 left, with acc (1, 1) and both facing
                        // and onscreen false.
                        if (mapchar[y, e] == 105)
                        {
                            k++;

                            enemy[k].type = 8;
                            enemy[k].extype = 8;
                            enemy[k].isalive = true;
                            enemy[k].position.X = y * 50 - 15;
                            enemy[k].position.Y = (e * 40) - 25;
                            enemy[k].acc.X = 1;
                            enemy[k].acc.Y = 1;
                            enemy[k].width = 67;
                            enemy[k].height = 62;
                            enemy[k].squishx = 0;
                            enemy[k].squishy = 0;
                            enemy[0].freq++;
                            enemy[k].transparent = 1f;
                            enemy[k].rotate = 0f;
                            enemy[k].facing = false;
                            enemy[k].onscreen = false;
                            whatcolour(k, y, e);
                        }


                        // Tile 106 spawns type 10; no tile in this scan produces type 9.
                        if (mapchar[y, e] == 106)
                        {
                            k++;

                            enemy[k].type = 10;
                            enemy[k].extype = 10;
                            enemy[k].isalive = true;
                            enemy[k].position.X = y * 50;
                            enemy[k].position.Y = (e * 40) - 36;
                            enemy[k].acc.X = 3;
                            enemy[k].facing = true;
                            enemy[k].acc.Y = 0;
                            enemy[k].width = 50;
                            enemy[k].height = 78;
                            enemy[k].squishx = 0;
                            enemy[k].squishy = 0;
                            enemy[k].transparent = 1f;
                            enemy[k].rotate = 0f;
                            enemy[0].freq++;
                            whatcolour(k, y, e);
                            // Fire value from the diagonal cells: 108, 109, 110 or 111 give 25,
                            // 50, 75 or 100, tested in that order. With no modifier this branch
                            // never assigns fire, so the slot keeps whatever value it already
                            // held.
                            if (mapchar[y - 1, e - 1] == 108 || mapchar[y + 1, e - 1] == 108) enemy[k].fire = 25;
                            else if (mapchar[y - 1, e - 1] == 109 || mapchar[y + 1, e - 1] == 109) enemy[k].fire = 50;
                            else if (mapchar[y - 1, e - 1] == 110 || mapchar[y + 1, e - 1] == 110) enemy[k].fire = 75;
                            else if (mapchar[y - 1, e - 1] == 111 || mapchar[y + 1, e - 1] == 111) enemy[k].fire = 100;
                        }

                        // Tile 107 spawns type 11 with acc.X 3 and facing true.
                        if (mapchar[y, e] == 107)
                        {
                            k++;

                            enemy[k].type = 11;
                            enemy[k].extype = 11;
                            enemy[k].isalive = true;
                            enemy[k].position.X = y * 50;
                            enemy[k].position.Y = (e * 40) - 28;
                            enemy[k].acc.X = 3;
                            enemy[k].facing = true;
                            enemy[k].acc.Y = 0;
                            enemy[k].width = 47;
                            enemy[k].height = 70;
                            enemy[k].squishx = 0;
                            enemy[k].squishy = 0;
                            enemy[k].transparent = 1f;
                            enemy[k].rotate = 0f;
                            enemy[0].freq++;
                            whatcolour(k, y, e);

                        }


                        // Tile 112 is the player start. Every one found is applied in scan order,
                        // so if a map holds several, the last one reached wins.
                        if (mapchar[y, e] == 112)
                        {
                            // The start X is column times 50. World 2 puts the player on the row
                            // line itself; other worlds place it one row, 40 units, higher. Row 30
                            // gives 1200 in world 2 and 1160 elsewhere.
                            playerposition.X = pstartx = y*50;
                            if (world == 2) playerposition.Y = pstarty = e*40; else playerposition.Y = pstarty = e * 40 - 40;
                            playeraccx = 0;
                            playeraccy = 0;
                            // cameraacc receives the player's position rather than a speed, while
                            // camera keeps the fallback value from the top of the method.
                            cameraacc.X = playerposition.X;
                            cameraacc.Y = playerposition.Y;
                            // Integer copies of the start position, rounded by Convert.ToInt32.
                            startingpointx = Convert.ToInt32(playerposition.X);
                            startingpointy = Convert.ToInt32(playerposition.Y);
                            // Clears running, crouching, riding and camera-loop state so nothing
                            // from an earlier attempt carries into the new start. cameraloop
                            // restarts at 1520 and pickupframe at -1.
                            runframe = 0;
                            animdelay = 0;
                            crouching = false;
                            inprocessofcrouching = 0;
                            riding = 0;
                            cameraloopacc = 0;
                            loop = false;
                            cameraloop = 1520;
                            pickupframe = -1;

                            // facing is true only when the cell directly above the start holds
                            // 108.
                            if (mapchar[y, e - 1] == 108) { facing = true; }
                            else facing = false;

                            // A 108 in the upper-left or left cell sets runon to 1. Failing that,
                            // a 108 in the upper-right or right cell sets it to -1. Either case
                            // also clears jump and playeraccx and sets tieflop to 6; with neither,
                            // runon is not assigned here. These reads touch the neighbouring
                            // columns and the row above, so the start must not sit in an outer
                            // column or the top row.
                            if (mapchar[y - 1, e - 1] == 108 || mapchar[y - 1, e] == 108) { runon = 1; jump = false; tieflop = 6; playeraccx = 0; }
                            else if (mapchar[y + 1, e - 1] == 108 || mapchar[y + 1, e] == 108) { runon = -1; jump = false; tieflop = 6; playeraccx = 0; }

                        }

                        // Tiles 94 and 95 each add one coin; the two differ only in horizontal
                        // offset.
                        if (mapchar[y, e] == 94 || mapchar[y, e] == 95)
                        {
                            coinData coin = new coinData();
                            // 94 sits 22 left of the column line and 95 sits 3 right of it, so
                            // column 8 gives X 378 or 403.
                            if (mapchar[y, e] == 94) coin.position.X = y * 50 - 22;
                            else if (mapchar[y, e] == 95) coin.position.X = y * 50 + 3;
                            // A 111 directly above raises the coin by 21 more units. Row 12 gives
                            // Y 457 with it and 478 without.
                            if (mapchar[y, e - 1] == 111) coin.position.Y = e * 40 - 23; else coin.position.Y = e * 40 - 2;
                            coin.type = 0;
                            coin.fade = 1;
                            coin.frame = 1;
                            // A fresh coinData is built per tile, with type 0, fade 1 and frame 1,
                            // and appended to coinList.
                            coinList.Add(coin);
                        }
                        
                        // Tile 155 is a sign. It starts as a plain checkpoint, and any level and
                        // cell pair listed below replaces its text lines with scripted dialogue.
                        // The cell is matched on column y and row e of the transposed grid.
                        if (mapchar[y, e] == 155)
                        {
                            infoData info = new infoData();
                            info.position.X = y * 50 + 7;
                            info.position.Y = e * 40;
                            // 555 is the number kept by scripted signs; plain checkpoints receive
                            // a sequence number at the end of this branch.
                            info.number = 555;
                            // Defaults: only infob is non-empty. That exact infob text is what
                            // marks the sign as a plain checkpoint when it is counted at the end
                            // of this branch.
                            info.infoa = ""; info.infob = "Checkpoint!"; info.infoc = ""; info.infod = "";
                            
                            // Level 1 signs form the opening tutorial. Several choose text by
                            // playingwithpad, using controller button names for a pad and keyboard
                            // or mouse wording otherwise.
                            if (level == 1)
                            {
                                // Each check compares an exact column and row. If a sign moves in
                                // the map data, its text no longer matches, and it becomes a
                                // numbered checkpoint instead.
                                if (y == 17 && e == 101) { info.infoa = "Puff! Pant! Phew!"; info.infob = "I'm free! No more horrible job!"; info.infoc = "Yay!"; info.infod = ""; }
                                if (y == 27 && e == 101) { info.infoa = "Right, now what? "; info.infob = " I can go anywhere, do anything."; info.infoc = "The world is my oyster..."; info.infod = ""; }
                                if (y == 36 && e == 90) { info.infoa = "Oh! I know!"; info.infob = "The SEASIDE! I'll head for the BEACH!"; info.infoc = "  It should be this way..."; info.infod = ""; }
                                if (y == 145 && e == 50)
                                {
                                    if (playingwithpad) {  info.infoa = "Ooh! Tight fit!"; info.infob = "I can roll under here";
                                    info.infoc = "by holding [Down] or [RB].";
                                    info.infod = ""; }
                                    else {  info.infoa = "Ooh! Tight fit!"; info.infob = "I can roll under here";
                                    // downchar is concatenated into the text once, when the map is
                                    // built. The sign shows the key held at that moment and does
                                    // not follow later changes.
                                    info.infoc = "by holding [" + downchar + "].";
                                    info.infod = ""; }
                                }
                                if (y == 75 && e == 96)
                                {
                                    if (playingwithpad) { info.infoa = "Aargh! Enemies! ";
                                    info.infob = "I'll jump on the head of this panda"; info.infoc = "then press     to pick it up."; info.infod = ""; }
                                    else { info.infoa = "Aargh! Enemies! ";
                                    info.infob = "I'll jump on this panda then lift it"; info.infoc = "by tapping the right mouse button."; info.infod = ""; }
                                }
                                if (y == 89 && e == 100)
                                {
                                    if (playingwithpad) { info.infoa = "If I press     again";
                                    info.infob = " while holding something I'll throw it.";info.infoc = "I'll try and hit this other panda.";
                                    info.infod = ""; }
                                    else { info.infoa = "If I tap the RMB again";
                                    info.infob = " while holding something I'll throw it.";
                                    info.infoc = "I'll try and hit this other panda.";
                                    info.infod = ""; }
                                }
                                if (y == 61 && e == 91)
                                {
                                    if (playingwithpad) { info.infoa = "If I die or mess up,"; 
                                    info.infob = "HOLDING the     button will rewind";
                                    info.infoc = "up to SIX SECONDS of gameplay!"; 
                                    info.infod = ""; }
                                    else { info.infoa = "If I die or mess up,"; 
                                    // rewindchar is baked into the string at build time in the
                                    // same way.
                                    info.infob = "HOLDING the [" + rewindchar + "] key will rewind";
                                    info.infoc = "up to SIX SECONDS of gameplay!"; 
                                    info.infod = ""; }
                                }
                            }

                            // Level 2 signs cover aiming, looking around and clearing every enemy,
                            // mostly with separate pad and keyboard wording.
                            if (level == 2)
                            {
                                if (y == 36 && e == 41)
                                {
                                    if (playingwithpad) { info.infoa = "To aim my shots,"; 
                                    info.infob = "I'll hold down the [LEFT TRIGGER]";
                                    info.infoc = "then move the [LEFT STICK]."; 
                                    info.infod = ""; }
                                    else { info.infoa = "To aim my shots,"; 
                                    info.infob = "I can HOLD the Right mouse button";
                                    info.infoc = "then aim with the mouse."; 
                                    info.infod = ""; }
                                }
                                if (y == 36 && e == 17) 
                                {
                                    if (playingwithpad) { info.infoa = "Hmm, what's going on up there?"; 
                                    info.infob = "I'll take a look by moving";
                                    info.infoc = "the [RIGHT STICK]."; 
                                    info.infod = ""; }
                                    else { info.infoa = "Hmm, what's going on up there?"; 
                                    info.infob = "I can look around by aiming";
                                    info.infoc = "while not holding an enemy."; 
                                    info.infod = ""; }

                                }
                                // This sign uses the same text for pad and keyboard, so it has no
                                // playingwithpad split.
                                if (y == 14 && e == 42) 
                                {
                                    info.infoa = "To complete this area,"; 
                                    info.infob = "I'll have to destroy";
                                    info.infoc = "EVERY SINGLE ENEMY!"; 
                                    info.infod = ""; 
                                }
                                if (y == 21 && e == 42) { info.infoa = "That counter at the top";
                                info.infob = "tells me how many are left."; info.infoc = "10 to go!"; info.infod = ""; }
                            }

                            if (level == 3)
                            {
                                if (y == 21 && e == 70) { info.infoa = ""; info.infob = "HOW DID THIS HAPPEN!?";
                                info.infoc = ""; info.infod = ""; }
                                if (y == 186 && e == 73) { info.infoa = "Whoever built this thing"; info.infob = "can expect a panda in the face";
                                info.infoc = "sooner rather than later."; info.infod = ""; }
                            }

                            if (level == 4)
                            {
                                if (y == 11 && e == 150) { info.infoa = "Gah! Rain!"; info.infob = "Oh well, at least my clothes"; 
                                info.infoc = "aren't getting wet."; info.infod = ""; }
                                if (y == 18 && e == 150) { info.infoa = "I can get up there"; info.infob = "by jumping against this block";
                                info.infoc = "and pressing [A]."; info.infod = ""; }
                                if (y == 12 && e == 144) { info.infoa = "I can wall-jump"; info.infob = "all the way up that shaft";
                                info.infoc = "by repeatedly tapping [A]."; info.infod = ""; }
                            }

                            if (level == 6)
                            {
                                // The level 6 and level 9 signs never assign infod, so it keeps
                                // the empty string set in the defaults.
                                if (y == 122 && e == 16) { info.infoa = "It's a wonder"; info.infob = "anyone bothers working, what with "; info.infoc = "all these huge gold coins!"; }
                            }

                            if (level == 9)
                            {

                                if (y == 20 && e == 19) { info.infoa = "'Er, hello up there?'"; info.infob = "I think this pig fancies me."; info.infoc = "Awkward."; }
                            }

                            if (level == 11)
                            {
                                if (y == 23 && e == 17) { info.infoa = "I hope I get there soon."; info.infob = "I feel a bit of a pranny"; info.infoc = "running around in the nude."; info.infod = ""; }
                                if (y == 19 && e == 17) { info.infoa = "Ahhh, the seaside!"; info.infob = "Deckchairs, ice cream, sunburn..."; info.infoc = "Can't wait!"; info.infod = ""; }
                                if (y == 51 && e == 10) { info.infoa = "Two big stone blocks,"; info.infob = "two evil pandas beneath them...";
                                info.infoc = "Mwa ha ha ha!"; info.infod = ""; }
                            }

                            if (level == 13)
                            {
                                if (y == 232 && e == 16) { info.infoa = "Brrr! The Shadow Kin."; info.infob = "No man ever touched one "; info.infoc = "and survived.";
                                info.infod = ""; }
                            }

                            if (level == 15)
                            {
                                if (y == 18 && e == 50)
                                {
                                    info.infoa = "Pah! I hate escort missions!";
                                    info.infob = "I suppose I'll have to keep this";
                                    info.infoc = "thing alive 'till the end.";
                                    info.infod = "";
                                }
                            }

                            if (level == 17)
                            {
                                if (y == 23 && e == 20)
                                {
                                    info.infoa = "Lots of enemies here...";
                                    info.infob = "At least I can make a TON of fruit";
                                    info.infoc = "if I'm quick about it.";
                                    info.infod = "";
                                }
                            }

                            if (level == 18)
                            {
                                if (y == 48 && e == 47)
                                {
                                    info.infoa = "There we go!";
                                    info.infob = "NOW I've got the ammo to wipe out";
                                    info.infoc = "all these pesky Shadow Kin!";
                                    info.infod = "";
                                }
                            }

                            if (level == 20)
                            {
                                if (y == 29 && e == 16)
                                {
                                    info.infoa = "Help! I'm trapped!";
                                    info.infob = " Hang on...what's that pounding noise?";
                                    info.infoc = "And why is the ground shaking?";
                                    info.infod = "";
                                }

                                if (y == 439 && e == 16)
                                {
                                    info.infoa = "Puff! Pant!";
                                    info.infob = "He's a big unit, isn't he?";
                                    info.infoc = "Good lord.";
                                    info.infod = "";
                                }
                            }

                            if (level == 21)
                            {
                                if (y == 19 && e == 73)
                                {
                                    info.infoa = "Curses!";
                                    info.infob = "In my rush to escape that panda,";
                                    info.infoc = "I've stumbled into a forest!";
                                    info.infod = "";
                                }
                            }

                            if (level == 26)
                            {
                                if (y == 19 && e == 11)
                                {
                                    info.infoa = "Crikey!";
                                    info.infob = "That block only needs a little nudge";
                                    info.infoc = "To send it over the edge!";
                                    info.infod = "";
                                }
                                if (y == 7 && e == 85)
                                {
                                    info.infoa = "More shadow enemies.";
                                    info.infob = "How can I destroy this lot";
                                    info.infoc = "with no normal enemies around?";
                                    info.infod = "";
                                }
                                if (y == 32 && e == 13)
                                {
                                    info.infoa = "";
                                    info.infob = "Mwahaha!";
                                    info.infoc = "";
                                    info.infod = "";
                                }
                                
                            }

                            if (level == 27)
                            {
                                if (y == 10 && e == 77)
                                {
                                    info.infoa = "The beach is still MILES away.";
                                    info.infob = "Shame I left my car keys";
                                    info.infoc = "in my trousers...";
                                    info.infod = "";
                                }
                            }

                            if (level == 31)
                            {
                                if (y == 21 && e == 175)
                                {
                                    info.infoa = "'Er, Sorry for using you";
                                    info.infob = "as a battering-ram!'";
                                    info.infoc = "She's not happy.";
                                    info.infod = "";
                                }

                                if (y == 25 && e == 26)
                                {
                                    info.infoa = "It's that pig from earlier.";
                                    info.infob = "I think she must like me";
                                    info.infoc = "standing on her head.";
                                    info.infod = "";
                                }
                                
                            }

                            if (level == 35)
                            {
                                if (y == 38 && e == 17)
                                {
                                    info.infoa = "Why on earth";
                                    info.infob = "am I standing here thinking this?";
                                    info.infoc = "I NEED TO RUN!";
                                    info.infod = "";
                                }
                            }

                            if (level == 36)
                            {
                                if (y == 19 && e == 10)
                                {
                                    info.infoa = "Oof! Huff!";
                                    info.infob = "I'm going to give myself a hernia";
                                    info.infoc = "at this rate.";
                                    info.infod = "";
                                }
                            }

                            if (level == 37)
                            {
                                if (y == 35 && e == 90)
                                {
                                    info.infoa = "These things give me the creeps!";
                                    info.infob = "How on earth am I supposed to";
                                    info.infoc = "get rid of them all?";
                                    info.infod = "";
                                }
                            }

                            if (level == 38)
                            {
                                if (y == 23 && e == 100)
                                {
                                    info.infoa = "What's going on here?";
                                    info.infob = "I seem to be standing on top of";
                                    info.infoc = "a massive black shoe.";
                                    info.infod = "";
                                }

                                if (y == 35 && e == 15)
                                {
                                    info.infoa = "OH MY GOOD GOD!";
                                    info.infob = "This is an enormous statue of ME!";
                                    info.infoc = "(Quite flattering, I suppose!)";
                                    info.infod = "";
                                }

                                if (y == 36 && e == 61)
                                {
                                    info.infoa = "";
                                    info.infob = "Well, that was weird.";
                                    info.infoc = "";
                                    info.infod = "";
                                }
                            }

                            if (level == 39)
                            {
                                if (y == 17 && e == 57)
                                {
                                    info.infoa = "Right! Enough is enough!";
                                    info.infob = "I've been running around in the nude";
                                    info.infoc = "for days! Where's this beach?";
                                    info.infod = "";
                                }
                            }

                            if (level == 41)
                            {
                                if (y == 25 && e == 26)
                                {
                                    info.infoa = "Typical!";
                                    info.infob = "I FINALLY get to the beach";
                                    info.infoc = " and it's tipping it down!";
                                    info.infod = "";
                                }
                                if (y == 31 && e == 26)
                                {
                                    info.infoa = "My fault I suppose.";
                                    info.infob = "I should have checked the forecast";
                                    info.infoc = "before setting off.";
                                    info.infod = "";
                                }
                                if (y == 125 && e == 11)
                                {
                                    info.infoa = "Chin up, Apple Jack!";
                                    info.infob = "Raining or not, I'm determined";
                                    info.infoc = "To enjoy myself! Onward!";
                                    info.infod = "";
                                }

                            }

                            if (level == 43)
                            {
                                if (y == 19 && e == 11)
                                {
                                    // Each of the four fields is assigned once, so the order of
                                    // these assignments has no effect.
                                    info.infoc = "This should be fun!";
                                    info.infoa = "I'll use the [Right Stick]";
                                    info.infob = "for a good view beneath me";
                                    info.infod = "";
                                }
                            }

                            if (level == 47)
                            {
                                if (y == 24 && e == 102)
                                {
                                    info.infoa = "What a complete wash out.";
                                    info.infob = "I think I'll cut my losses now";
                                    info.infoc = "and head for home.";
                                    info.infod = "";
                                }
                                if (y == 58 && e == 30)
                                {
                                    info.infoa = "Still raining.";
                                    info.infob = "It's getting a bit depressing";
                                    info.infoc = "truth be told.";
                                    info.infod = "";
                                }
                                if (y == 40 && e == 29)
                                {
                                    info.infoa = "By my reckoning,";
                                    info.infob = "If I continue along the coast";
                                    info.infoc = "I'll soon reach my house.";
                                    info.infod = "";
                                }

                            }
                            if (level == 49)
                            {
                                if (y == 28 && e == 31)
                                {
                                    info.infoa = "";
                                    info.infob = "This looks bad...";
                                    info.infoc = "";
                                    info.infod = "";
                                }

                            }
                            if (level == 58)
                            {
                                if (y == 11 && e == 14)
                                {
                                    info.infoa = "Ooh! Look!";
                                    info.infob = "I think I can see a nudist";
                                    info.infoc = "over there in the distance!";
                                    info.infod = "";
                                }

                                if (y == 15 && e == 14)
                                {
                                    info.infoa = "'Hellooo! Hello nudist!'";
                                    info.infob = "Oh, no...hang on. My mistake.";
                                    info.infoc = "It's just a rude looking rock.";
                                    info.infod = "";
                                }
                            }
                            if (level == 61)
                            {
                                if (y == 84 && e == 25)
                                {
                                    info.infoa = "It isn't far now.";
                                    info.infob = "One last push and I'll be home. ";
                                    info.infoc = "Yippee!";
                                    info.infod = "";
                                }
                                if (y == 73 && e == 122)
                                {
                                    info.infoa = "Well, that takes the biscuit!";
                                    info.infob = "Almost crushed to death  ";
                                    info.infoc = "by my own pause menu.  ";
                                    info.infod = "";
                                }
                                if (y == 86 && e == 125)
                                {
                                    info.infoa = "I am NEVER, EVER  ";
                                    info.infob = "going on an adventure EVER again!  ";
                                    info.infoc = "They're too much trouble!  ";
                                    info.infod = "";
                                }
                            }
                            if (level == 62)
                            {
                                if (y == 28 && e == 36)
                                {
                                    info.infoa = "I've done it!";
                                    info.infob = "I'm home! I'm finally home!";
                                    info.infoc = "(sob)";
                                    info.infod = "";
                                }
                                if (y == 51 && e == 36)
                                {
                                    info.infoa = "In less than an hour";
                                    info.infob = "I'll be relaxing in the bath";
                                    info.infoc = "with a nice cup of tea!";
                                    info.infod = "";
                                }
                                if (y == 78 && e == 36)
                                {
                                    info.infoa = "I'm looking forward";
                                    info.infob = "to putting some clothes on too.";
                                    info.infoc = "Nudism isn't really my bag.";
                                    info.infod = "";
                                }
                                if (y == 107 && e == 36)
                                {
                                    info.infoa = "I won't need to work";
                                    // hiscore is formatted into the text when the map is built, so
                                    // the sign shows the score as it stood at that moment.
                                    info.infob = "for a while anyway. " + hiscore + " Quid!";
                                    info.infoc = "I'M RICH!";
                                    info.infod = "";
                                }
                                if (y == 124 && e == 36)
                                {
                                    info.infoa = "Tsk. Look at these flower beds!";
                                    info.infob = "I must do a bit of weeding";
                                    info.infoc = "before too long.";
                                    info.infod = "";
                                }
                                if (y == 154 && e == 34)
                                {
                                    info.infoa = "";
                                    info.infob = "Home sweet home...";
                                    info.infoc = "";
                                    info.infod = "";
                                }
                            }

                            // Plain checkpoints are recognised by their untouched infob text, so a
                            // scripted sign whose infob were exactly "Checkpoint!" would be
                            // counted as well. Counting follows scan order, so checkpoints are
                            // numbered 1, 2, 3 from the top row down and left to right within a
                            // row, while scripted signs keep 555.
                            if (info.infob == "Checkpoint!") { checkpointcount++; info.number = checkpointcount; } 
                            
                            // Every 155 tile adds exactly one entry, scripted or not.
                            infoList.Add(info);

                            
                        }



                    }
                }


                // Both values are reset before the object pass that calls createobj.
                objectno = 0;
                pushcolour = 0;
                // Second pass over the same padded grid in the same row-by-row order, run after
                // every enemy, coin and sign is placed. The padding rows of mapcharobj are all 0,
                // so they are skipped.
                for (int e = 0; e < mapdimy + 5; e++)
                {
                    for (int x = 0; x < mapdimx + 1; x++)
                    {
                        
                        // Only positive shifted codes qualify. Zero marks an empty cell, and
                        // negatives come from raw values below 210.
                        if (mapcharobj[x, e] > 0)
                        {
                            // Accepted ranges are 1 to 19 and 60 to 70, which is raw 211 to 229
                            // and 270 to 280; codes 20 to 59 and above 70 are skipped. objectno is
                            // incremented before createobj runs, so the first object created sees
                            // 1 and the nth sees n.
                            if (mapcharobj[x, e] <= 19) { objectno++; createobj(x, e); }
                            else if (mapcharobj[x, e] >= 60 && mapcharobj[x, e] <= 70) { objectno++; createobj(x, e); }
                        }
                    }
                }


            }





        }
    }
}
