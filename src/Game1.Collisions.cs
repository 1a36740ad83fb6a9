/*
 * Resolves the player's collisions for one frame against the tile grid mapchar and against the
 * shared enemy array, writing the results back into playerposition, the speeds playeraccx and
 * playeraccy, and flags such as jump, walljump, riding, ridingy, landedon, hithead and flyhithead.
 * Tiles are 50 px wide and 40 px tall. A code below 91 is solid, 156 to 160 starts the deathpause
 * path, above 160 is a platform that holds only from above, and the rest is passable. Entries
 * 1..enemy[0].freq are rideable enemies and the next objectno entries are blocks and platforms. A
 * standing branch and a crouching branch run the same order of steps: tile checks, then ridden
 * enemies, then blocks. ridingy and landedon from the previous call feed some tests before they
 * are rebuilt.
 */
using System;
using System.IO.IsolatedStorage;
 using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace MyFirstGameTutorialSample
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Uses the Random argument only for landing dust particles; every other result goes into
        /// Game1 fields. The one-way platform test treats Y - playeraccy as last frame's height, so
        /// playerposition is expected to already include this frame's speed. Index 0 means "none"
        /// for riding, ridingy and landedon, yet enemy[0] is still read in that case, so it must
        /// stay a valid entry.
        /// </summary>
        public void collisions(Random rand)
        {
            // Both head flags are cleared every call and set again only below, so they describe
            // this call's contacts alone.
            hithead = false;
            flyhithead = false;
            // Loop volumes follow the ridden entry's type: type 0 plays wmloop at 0.5, type 11
            // bushloop at 0.15, type 2 smloop at 0.5, and each loop is muted otherwise. With
            // riding at 0, the type of enemy[0] decides.
            if (enemy[riding].type == 0)
                this.wmloop.Volume = 0.5f;
            else
                this.wmloop.Volume = 0;

            if (enemy[riding].type == 11)
                this.bushloop.Volume = 0.15f;
            else
                this.bushloop.Volume = 0f;

            if (enemy[riding].type == 2)
                this.smloop.Volume = 0.5f;
            else
                this.smloop.Volume = 0;

            // Every collision step below runs only while playerposition.Y is at least -40; higher
            // up, the player gets no tile or block collision at all.
            if (playerposition.Y >= -40)
            {
                #region horizontal
                // These are scratch column and row indexes reused with different meanings per
                // branch; mapx holds a row in the lava check.
                int mapx2, mapx4, mapx, mapy2, mapx3, mapy3, mapy4, mapy5;
                ParticleData particleData;
                // i walks the enemy array, o keeps last call's ridingy, and k, l, m, n flag top,
                // bottom, left and right contact with the current block.
                int i, j, k, l, m, n, o;
                // Standing branch: the block tests below measure the body from X to X+50 and Y to
                // Y+80.
                if (crouching == false)
                {
                    // Foot probes are X+8 and X+40, the centre is X+22 and playermapx looks 1 px
                    // left of X; the head row uses Y+4 and playerfally uses Y+40. Convert.ToInt32
                    // on a float rounds to the nearest integer before the division truncates.
                    // Example: X 120, Y 200 gives feet columns 2 and 3, centre 2, playermapx 2,
                    // head row 5, playerfally 6.
                    playerfallxleft = (Convert.ToInt32(playerposition.X) + 8) / 50;
                    playerfallxright = (Convert.ToInt32(playerposition.X) + 40) / 50;
                    mapx2 = (Convert.ToInt32(playerposition.X) + 22) / 50;
                    playermapx = (Convert.ToInt32(playerposition.X) - 1) / 50;
                    playermapy = (Convert.ToInt32(playerposition.Y) + 4) / 40;
                    // playerfally + 1 is the row under the feet: with Y 200 that is row 7, whose
                    // top at 280 equals Y+80.
                    playerfally = Convert.ToInt32(playerposition.Y + 40) / 40;

                    #region if the player is colliding against the side of a swinging enemy
                    // ridingy still holds last call's value here. While that entry moves down,
                    // moving right into a solid column at the head row puts X at col*50-43, so the
                    // right probe X+40 ends 3 px short of the column. Moving left puts X at
                    // col*50+43, so the left probe lands 1 px into the next column. The probe is
                    // then recomputed for the checks that follow.
                    if (enemy[ridingy].acc.Y > 0)
                    {
                        if (playeraccx > 0)
                            if (mapchar[playerfallxright, playermapy] < 91)
                            {
                                playerposition.X = playerfallxright * 50 - 43;
                                playerfallxright = (Convert.ToInt32(playerposition.X) + 40) / 50;
                            }

                        if (playeraccx < 0)
                            if (mapchar[playerfallxleft, playermapy] < 91)
                            {
                                playerposition.X = playerfallxleft * 50 + 43;
                                playerfallxleft = (Convert.ToInt32(playerposition.X) + 8) / 50;
                            }
                    }

                    #endregion

                    #region if the player is carrying an enemy that's heavy and sinking in lava, stay afloat
                    // While carrying an enemy and at Y 100 or lower down, the carried enemy's
                    // level (Y - height + 35) gives row j. A solid tile under either foot column
                    // in row j or j+1 raises lowerenemy by one per call; otherwise it falls by
                    // one.
                    if (carrying != 0)
                    {
                        if (playerposition.Y >= 100)
                        {
                            j = Convert.ToInt32(playerposition.Y - enemy[carrying].height + 35) / 40;
                            if (mapchar[playerfallxleft, j] < 91 || mapchar[playerfallxright, j] < 91 || mapchar[playerfallxleft, j + 1] < 91 || mapchar[playerfallxright, j + 1] < 91)
                            {
                                // Raising and then undoing the step at 6, or lowering and undoing
                                // at -1, keeps lowerenemy within 0..5.
                                lowerenemy++;
                                if (lowerenemy == 6)
                                    lowerenemy = 5;
                            }
                            else
                            {
                                lowerenemy--;
                                if (lowerenemy == -1)
                                    lowerenemy = 0;
                            }
                        }
                    }
                    #endregion

                    #region deal with player being directly over lava
                    // mapx is reused as a row index here, (Y-10)/40. The centre column is tested
                    // at the head row and at rows mapx+1 and mapx+2. A code from 156 to 160 in any
                    // of them sets deathpause 1 and freezed 2, but only while pausingallowed is
                    // true. Example: Y 200 gives mapx 4, so rows 5, 5 and 6 are checked.
                    mapx = (Convert.ToInt32(playerposition.Y) - 10) / 40;
                    if ((mapchar[mapx2, playermapy] > 155 && mapchar[mapx2, playermapy] < 161) || (mapchar[mapx2, mapx + 1] > 155 && mapchar[mapx2, mapx + 1] < 161) || (mapchar[mapx2, mapx + 2] > 155 && mapchar[mapx2, mapx + 2] < 161))
                    {
                        if (pausingallowed == true)
                        {
                            deathpause = 1;
                            freezed = 2;
                        }
                    }
                    #endregion

                    // Row of Y-4, just above the head. A solid tile there over either foot column
                    // sets flyhithead whatever the vertical speed.
                    mapy2 = (Convert.ToInt32(playerposition.Y) - 4) / 40;

                    #region deal with flying head on solid blocks
                    if (mapchar[playerfallxleft, mapy2] < 91 || mapchar[playerfallxright, mapy2] < 91)
                    {
                        flyhithead = true;
                    }
                    #endregion

                    #region head collision
                    // The inner head probes X+12 and X+36 are narrower than the foot probes. The
                    // death case below needs solid tiles under them too, not just under an outer
                    // edge.
                    mapx3 = Convert.ToInt32(playerposition.X + 12) / 50;
                    mapx4 = Convert.ToInt32(playerposition.X + 36) / 50;
                    // Rising or still with a solid tile in the head row: the bump sound plays at
                    // -playeraccy/20 clamped to 0..1 (speed -10 gives 0.5). If the player is
                    // grounded and the inner probes are also inside solid tiles, the deathpause
                    // path is taken.
                    if (playeraccy <= 0)
                    {
                        if (mapchar[playerfallxleft, playermapy] < 91 || mapchar[playerfallxright, playermapy] < 91)
                        {
                            soundhithead1.Play(MathHelper.Clamp(-playeraccy / 20, 0, 1), 0, 0);
                            if (jump == false)
                                if (pausingallowed == true)
                                    if (mapchar[mapx3, playermapy] < 91 || mapchar[mapx4, playermapy] < 91)
                                    {
                                        deathpause = 1;
                                        freezed = 2;
                                    }

                            // Vertical speed becomes zero. Y snaps so the head probe Y+4 lands on
                            // the next row's top: head row 5 gives Y 236 and playermapy 6.
                            // playermapy is recomputed because the horizontal checks below use it.
                            hithead = true;
                            playeraccy = -playeraccy * 0;
                            playerposition.Y = (playermapy + 1) * 40 - 4;
                            playermapy = (Convert.ToInt32(playerposition.Y) + 4) / 40;
                        }
                    }
                    #endregion

                    #region feet collision (and diagonal beginnings of slopes)
                    // Falling or still with solid under either foot: Y snaps to playerfally*40-40,
                    // so Y+80 meets the tile top (playerfally 6 gives Y 200, feet at 280). The
                    // player is then grounded and walljumptimer resets. A landing at speed 4 or
                    // more adds 11 dust particles, one for each x from -20 to 20 in steps of 4,
                    // drifting sideways by x/20 and rising at 1 to 1.8.
                    if (playeraccy >= 0)
                    {
                        if (mapchar[playerfallxleft, playerfally + 1] < 91 || mapchar[playerfallxright, playerfally + 1] < 91)
                        {
                            playerposition.Y = playerfally * 40 - 40;
                            jump = false;
                            walljumptimer = 0;
                            if (playeraccy >= 4)
                                for (int x = -20; x <= 20; x += 4)
                                {
                                    particleData = new ParticleData();
                                    particleData.position.X = playerposition.X + rand.Next(-5, 40);
                                    particleData.position.Y = playerposition.Y + 70 + rand.Next(-5, 5);
                                    particleData.acc = new Vector2(x / 20.0f, (-rand.Next(5, 10) / 5.0f));
                                    particleData.scale = 0.6f;
                                    particleData.fade = 0.3f;
                                    if (playeraccy >= 4)
                                        particleList.Add(particleData);
                                }
                            playeraccy = 0;
                        }
                        else if (mapchar[playerfallxleft, playerfally + 1] > 160 || mapchar[playerfallxright, playerfally + 1] > 160)
                        {
                            // A code above 160 under either foot holds the player only if last
                            // frame's height was above the snap height. That height is Y minus
                            // playeraccy, minus the vertical speed of the supporting entry, minus
                            // 2. Example: snap 200, Y 205 and playeraccy 8 give 195, so the player
                            // lands; Y 230 and playeraccy 3 give 225, so the player falls through.
                            if (playerposition.Y - playeraccy - enemy[ridingy].acc.Y - 2 < playerfally * 40 - 40)
                            {
                                playerposition.Y = playerfally * 40 - 40;
                                jump = false;
                                walljumptimer = 0;
                                if (playeraccy >= 4)
                                    for (int x = -20; x <= 20; x += 4)
                                    {
                                        particleData = new ParticleData();
                                        particleData.position.X = playerposition.X + rand.Next(-5, 40);
                                        particleData.position.Y = playerposition.Y + 70 + rand.Next(-5, 5);
                                        particleData.acc = new Vector2(x / 20.0f, (-rand.Next(5, 10) / 5.0f));
                                        particleData.scale = 0.6f;
                                        particleData.fade = 0.3f;
                                        particleList.Add(particleData);
                                    }
                                playeraccy = 0;
                                // Landing on such a platform while the ridden enemy is moving down
                                // ends the ride: its ridden flag is cleared and riding returns to
                                // 0.
                                if (enemy[riding].acc.Y > 0)
                                {
                                    enemy[riding].ridden = false;
                                    riding = 0;
                                }
                            }
                        }
                    }

                    #endregion

                    #region vertical platforms
                    //first check vertically
                    o = ridingy;
                    // ridingy is rebuilt on every call; o keeps the old value for the one-way
                    // block rule further down.
                    ridingy = 0;
                    // Only enemies flagged ridden are checked. If the body still overlaps the
                    // enemy's top (12 px and 10 px side margins, 5 px vertical reach), the player
                    // is set on it: Y becomes top - playerheight + 4, or +2 for type 7. The player
                    // takes its downward speed and its sideways motion (0.8 of it for type 12,
                    // plus ridingxfudge otherwise), and riding and ridingy point at it. Otherwise
                    // the ride ends, the player is airborne, and a nonzero extype adds the enemy's
                    // sideways speed to playeraccx.
                    for (i = 1; i <= enemy[0].freq; i++)
                    {
                        if (enemy[i].ridden == true)
                        {
                            if (playerposition.X + playerwidth - 12 > enemy[i].position.X && playerposition.X < enemy[i].position.X + enemy[i].width - 10 && playerposition.Y < enemy[i].position.Y && playerposition.Y + playerheight + 5 > enemy[i].position.Y)
                            {
                                playerposition.Y = enemy[i].position.Y - playerheight + 4;
                                if (enemy[i].type == 7)
                                    playerposition.Y = enemy[i].position.Y - playerheight + 2;
                                if (enemy[i].acc.Y > 0)
                                {
                                    playeraccy = enemy[i].acc.Y;
                                }
                                if (enemy[i].type == 12)
                                    playerposition.X += enemy[i].acc.X * 0.8f;
                                else
                                    playerposition.X += enemy[i].acc.X + ridingxfudge;
                                jump = false;
                                walljumptimer = 0;
                                riding = i;
                                ridingy = i;
                            }
                            else
                            {
                                jump = true;
                                enemy[i].ridden = false;
                                riding = 0;
                                if (enemy[i].extype != 0)
                                    playeraccx += enemy[i].acc.X;
                            }
                        }
                    }
                    #endregion

                    #region horizontal collision

                    // mapy3 (Y+35) is the middle body row. walljump is cleared here and set again
                    // only where a wall is found in this call.
                    mapy3 = (Convert.ToInt32(playerposition.Y) + 35) / 40;
                    walljump = 0;
                    // && binds tighter than ||, so the direction test is any one of: not riding
                    // and facing false, combined speed to the right, or the landedon block moving
                    // right. landedon still holds last call's value at this point. A solid tile
                    // right of playermapx at the head, middle or next row stops the player at
                    // playermapx*50+3. A solid tile one row below the head also sets walljump -1.
                    // playeraccx is zeroed only when facing is false.
                    if ((riding == 0 && !facing || playeraccx + enemy[riding].acc.X > 0 || enemy[landedon].acc.X > 0) && (mapchar[playermapx + 1, mapy3] < 91 || mapchar[playermapx + 1, mapy3 + 1] < 91 || mapchar[playermapx + 1, playermapy] < 91))
                    {
                        if (mapchar[playermapx + 1, playermapy + 1] < 91)
                        {
                            walljump = -1;
                            walljumptimer = 0;
                        }
                        playerposition.X = playermapx * 50 + 3;
                        if (!facing)
                            playeraccx = 0;
                    }
                    else if ((riding == 0 && facing || playeraccx + enemy[riding].acc.X < 0 || enemy[landedon].acc.X < 0) && (mapchar[playermapx, mapy3] < 91 || mapchar[playermapx, mapy3 + 1] < 91 || mapchar[playermapx, playermapy] < 91))
                    {
                        // Mirror case for the left column: walljump becomes 1, X is placed at
                        // (playermapx+1)*50-1, and speed is zeroed only when facing is true.
                        if (mapchar[playermapx, playermapy + 1] < 91)
                        {
                            walljump = 1;
                            walljumptimer = 0;
                        }
                        playerposition.X = (playermapx + 1) * 50 - 1;
                        if (facing)
                            playeraccx = 0;
                    }

                    // When both foot cells are passable (91..160, a range that includes the lava
                    // codes) and nothing is ridden, the player is airborne. Falling faster than 5
                    // also sets tieflop to 6.
                    if (mapchar[playerfallxleft, playerfally + 1] > 90 && mapchar[playerfallxleft, playerfally + 1] < 161 && mapchar[playerfallxright, playerfally + 1] > 90 && mapchar[playerfallxright, playerfally + 1] < 161)
                        if (riding == 0)
                        {
                            jump = true;
                            if (playeraccy > 5)
                                tieflop = 6;
                        }
                    #endregion

                    #region enemy horizontal collision
                    // For blocks of types 21, 23, 24, 26, 28, 29, 30 and 32, a falling or still
                    // player whose feet at Y+80 lie within the top 12 px of the block counts as
                    // grounded.
                    for (i = enemy[0].freq + 1; i <= enemy[0].freq + objectno; i++)
                    {
                        if (enemy[i].isalive)
                        {
                            if (enemy[i].type == 21 || enemy[i].type == 23 || enemy[i].type == 24 || enemy[i].type == 26 || enemy[i].type == 28 || enemy[i].type == 29 || enemy[i].type == 30 || enemy[i].type == 32)
                            {
                                if (playeraccy >= 0)
                                {
                                    if (playerposition.X + 50 > enemy[i].position.X && playerposition.X < enemy[i].position.X + enemy[i].width && playerposition.Y + 80 > enemy[i].position.Y && playerposition.Y + 80 < enemy[i].position.Y + 12)
                                    {
                                        jump = false;
                                    }
                                }
                            }
                        }
                    }

                    // Pushing state and landedon are reset and then rebuilt. landedon ends as the
                    // highest index whose top 15 px contain the feet, because later matches
                    // overwrite earlier ones.
                    k = 0;
                    l = 0;
                    m = 0;
                    n = 0;
                    ispushing = 0;
                    blockbeingpushed = 0;
                    landedon = 0;
                    for (i = enemy[0].freq + 1; i <= enemy[0].freq + objectno; i++)
                    {
                        if (enemy[i].isalive)
                        {
                            if (enemy[i].type == 21 || enemy[i].type == 23 || enemy[i].type == 24 || enemy[i].type == 26 || enemy[i].type == 28 || enemy[i].type == 29 || enemy[i].type == 30 || enemy[i].type == 32)
                            {
                                if (playeraccy >= 0)
                                {
                                    if (playerposition.X + 50 > enemy[i].position.X && playerposition.X < enemy[i].position.X + enemy[i].width && playerposition.Y + 80 > enemy[i].position.Y && playerposition.Y + 80 < enemy[i].position.Y + 15)
                                        landedon = i;
                                }
                            }
                        }
                    }

                    // sorted is indexed by entry number and has 102 slots, so enemy[0].freq +
                    // objectno must stay at most 101. Each outer pass marks the unsorted entry
                    // with the smallest Y, and atatop stays 0 once none is left.
                    bool[] sorted = new bool[102];

                    for (i = enemy[0].freq + 1; i <= enemy[0].freq + objectno; i++)
                    {
                        int atatop = 0;
                        double lowesty = 100000;
                        for (int highlow = 1; highlow <= enemy[0].freq + objectno; highlow++)
                        {
                            if (enemy[highlow].position.Y < lowesty && !sorted[highlow])
                            {
                                atatop = highlow;
                                lowesty = enemy[highlow].position.Y;
                            }
                        }
                        sorted[atatop] = true;

                        if (enemy[i].isalive)
                        {
                            // Crush check for solid types 21, 23, 24 and 26. If the head Y lies in
                            // the block's bottom band (20 to 5 px above its lower edge) while the
                            // body overlaps it horizontally with 12 px inner margins, a grounded
                            // player takes the deathpause path when pausingallowed is true.
                            if (enemy[i].type == 21 || enemy[i].type == 23 || enemy[i].type == 24 || enemy[i].type == 26)
                            {
                                if (playerposition.X + 38 > enemy[i].position.X && playerposition.X + 12 < enemy[i].position.X + enemy[i].width && playerposition.Y < enemy[i].position.Y + enemy[i].height - 5 && playerposition.Y > enemy[i].position.Y + enemy[i].height - 20)
                                {
                                    if (jump == false)
                                        if (pausingallowed == true)
                                        {
                                            deathpause = 1;
                                            freezed = 2;
                                        }
                                }
                            }
                        }
                        if (enemy[i].isalive)
                        {
                            // Types 28, 29, 30 and 32 have only a top surface; the other four
                            // types are solid on all sides. For solid ones, a block edge within 20
                            // px of X+52 or of X-2 sets walljump to -1 or 1, as a tile wall does.
                            if (enemy[i].type == 21 || enemy[i].type == 23 || enemy[i].type == 24 || enemy[i].type == 26 || enemy[i].type == 28 || enemy[i].type == 29 || enemy[i].type == 30 || enemy[i].type == 32)
                            {
                                if (enemy[i].type != 28 && enemy[i].type != 29 && enemy[i].type != 30 && enemy[i].type != 32)
                                {
                                    if (playerposition.X + 52 > enemy[i].position.X && playerposition.X + 52 < enemy[i].position.X + 20 && playerposition.Y + 75 > enemy[i].position.Y && playerposition.Y < enemy[i].position.Y + enemy[i].height)
                                    {
                                        walljump = -1;
                                        walljumptimer = 0;
                                    }
                                    if (playerposition.X - 2 < enemy[i].position.X + enemy[i].width && playerposition.X - 2 > enemy[i].position.X + enemy[i].width - 20 && playerposition.Y + 75 > enemy[i].position.Y && playerposition.Y < enemy[i].position.Y + enemy[i].height)
                                    {
                                        walljump = 1;
                                        walljumptimer = 0;
                                    }
                                }

                                // Contact flags are reset for each block, so the responses below
                                // act only on the block just tested.
                                k = 0;
                                l = 0;
                                m = 0;
                                n = 0;

                                #region enemy top collision
                                // Top contact lifts the player 1 px at a time until the feet leave
                                // the block's top band. Types 21, 23, 24, 26 and 30 always allow
                                // this, as does the block stood on last call (o). Otherwise types
                                // 28, 29 and 32 catch only a player falling at least as fast as
                                // the block. Type 24 uses a fixed 15 px band. Other types use 12 -
                                // acc.Y, so a block rising at 3 widens the band to 15 and one
                                // sinking at 3 narrows it to 9.
                                if (o == i || (enemy[i].type != 28 && enemy[i].type != 29 && enemy[i].type != 32))
                                {
                                    if (playeraccy >= 0)
                                    {
                                        if (enemy[i].type == 24)
                                        {
                                            while (playerposition.X + 50 > enemy[i].position.X && playerposition.X < enemy[i].position.X + enemy[i].width && playerposition.Y + 80 > enemy[i].position.Y && playerposition.Y + 80 < enemy[i].position.Y + 15)
                                            {
                                                playerposition.Y -= 1;
                                                k = 1;
                                            }
                                        }
                                        else
                                        {
                                            while (playerposition.X + 50 > enemy[i].position.X && playerposition.X < enemy[i].position.X + enemy[i].width && playerposition.Y + 80 > enemy[i].position.Y && playerposition.Y + 80 < enemy[i].position.Y + (12 - enemy[i].acc.Y))
                                            {
                                                playerposition.Y -= 1;
                                                k = 1;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (playeraccy >= 0 && playeraccy >= enemy[i].acc.Y)
                                    {
                                        while (playerposition.X + 50 > enemy[i].position.X && playerposition.X < enemy[i].position.X + enemy[i].width && playerposition.Y + 80 > enemy[i].position.Y && playerposition.Y + 80 < enemy[i].position.Y + (12 - enemy[i].acc.Y))
                                        {
                                            playerposition.Y -= 1;
                                            k = 1;
                                        }
                                    }
                                }
                                #endregion

                                #region enemy bottom collision
                                // Bottom contact applies to solid types only. With the head
                                // between 10 px above and 5 px below the underside and a ridden
                                // type 4 or 7, the player goes 5 px under the block and the ridden
                                // enemy moves to Y + playerheight - 3; flyhithead is set.
                                // Separately, the head is pushed down 1 px at a time out of the
                                // band 20 to 5 px above the underside.
                                if (enemy[i].type != 28 && enemy[i].type != 29 && enemy[i].type != 30 && enemy[i].type != 32)
                                {
                                    if (playerposition.X + 45 > enemy[i].position.X && playerposition.X + 5 < enemy[i].position.X + enemy[i].width && playerposition.Y < enemy[i].position.Y + enemy[i].height + 5 && playerposition.Y > enemy[i].position.Y + enemy[i].height - 10)
                                    {
                                        if (enemy[riding].type == 4 || enemy[riding].type == 7)
                                        {
                                            playerposition.Y = enemy[i].position.Y + enemy[i].height + 5;
                                            enemy[riding].position.Y = playerposition.Y + playerheight - 3;
                                            flyhithead = true;
                                        }
                                    }
                                    while (playerposition.X + 45 > enemy[i].position.X && playerposition.X + 5 < enemy[i].position.X + enemy[i].width && playerposition.Y < enemy[i].position.Y + enemy[i].height - 5 && playerposition.Y > enemy[i].position.Y + enemy[i].height - 20)
                                    {
                                        playerposition.Y += 1;
                                        l = 1;
                                    }
                                }
                                #endregion

                                #region enemy left side collision
                                // Side pushes count only when the body overlaps the block's outer
                                // 20 px on that side. Overlap with its leftmost 20 px moves the
                                // player left 1 px at a time (m), and overlap with its rightmost
                                // 20 px moves the player right (n).
                                if (enemy[i].type != 28 && enemy[i].type != 29 && enemy[i].type != 30 && enemy[i].type != 32)
                                {
                                    while (playerposition.X + 50 > enemy[i].position.X && playerposition.X + 50 < enemy[i].position.X + 20 && playerposition.Y + 80 > enemy[i].position.Y && playerposition.Y < enemy[i].position.Y + enemy[i].height)
                                    {
                                        playerposition.X -= 1;
                                        m = 1;
                                    }
                                }
                                #endregion

                                #region enemy right side collision
                                if (enemy[i].type != 28 && enemy[i].type != 29 && enemy[i].type != 30 && enemy[i].type != 32)
                                {
                                    while (playerposition.X < enemy[i].position.X + enemy[i].width && playerposition.X > enemy[i].position.X + enemy[i].width - 20 && playerposition.Y + 80 > enemy[i].position.Y && playerposition.Y < enemy[i].position.Y + enemy[i].height)
                                    {
                                        playerposition.X += 1;
                                        n = 1;
                                    }
                                }
                                #endregion

                                // After a side hit the player sits flush against the block, at
                                // block X - 50 or at block X + width. Sideways speed is lost and a
                                // wall-jump direction is set. When airborne, the block's vertical
                                // speed is added so the player slides with it. A type 23 starts
                                // its timer at 1 on any first contact.
                                if (m == 1)
                                {
                                    if (enemy[i].type == 23 && enemy[i].timer == 0)
                                        enemy[i].timer = 1;
                                    playeraccx = 0;
                                    walljump = -1;
                                    walljumptimer = 0;
                                    playerposition.X = enemy[i].position.X - 50;
                                    if (jump == true)
                                        playerposition.Y += enemy[i].acc.Y;
                                }

                                if (n == 1)
                                {
                                    if (enemy[i].type == 23 && enemy[i].timer == 0)
                                        enemy[i].timer = 1;
                                    playeraccx = 0;
                                    walljump = 1;
                                    walljumptimer = 0;
                                    playerposition.X = enemy[i].position.X + enemy[i].width - 0;
                                    if (jump == true)
                                        playerposition.Y += enemy[i].acc.Y;
                                }

                                // Landing on a block makes the player grounded and points ridingy
                                // at that block for the next call. Landings at speed 4 or more
                                // raise the same dust as on tiles, and type 32 also starts its
                                // timer. Y puts the feet 2 px below the block top plus its
                                // vertical speed (Y+80 = top + 2 + acc.Y), so contact holds while
                                // it moves.
                                if (k == 1)
                                {
                                    if ((enemy[i].type == 23 || enemy[i].type == 32) && enemy[i].timer == 0)
                                        enemy[i].timer = 1;
                                    jump = false;
                                    walljumptimer = 0;
                                    ridingy = i;
                                    if (playeraccy >= 4)
                                        for (int x = -20; x <= 20; x += 4)
                                        {
                                            particleData = new ParticleData();
                                            particleData.position.X = playerposition.X + rand.Next(-5, 40);
                                            particleData.position.Y = playerposition.Y + 70 + rand.Next(-5, 5);
                                            particleData.acc = new Vector2(x / 20.0f, (-rand.Next(5, 10) / 5.0f));
                                            particleData.scale = 0.6f;
                                            particleData.fade = 0.3f;
                                            if (playeraccy >= 4)
                                                particleList.Add(particleData);
                                        }
                                    playeraccy = 0;
                                    playerposition.Y = enemy[i].position.Y - 78 + enemy[i].acc.Y;
                                    // The block's sideways motion is copied to the player unless
                                    // an earlier block in this loop was recorded in
                                    // blockbeingpushed. A moving type 24 carries only 0.8 of its
                                    // speed.
                                    if (blockbeingpushed == 0)
                                    {
                                        if (enemy[i].type == 24 && enemy[i].acc.X != 0)
                                            playerposition.X += enemy[i].acc.X * 0.8f;
                                        else
                                            playerposition.X += enemy[i].acc.X;
                                    }
                                }

                                // Hitting a block's underside sets hithead and reverses speed
                                // scaled by 0.4, so rising at -10 becomes 4 downward. Y is set 3
                                // px above the block's lower edge.
                                if (l == 1)
                                {
                                    if (enemy[i].type == 23 && enemy[i].timer == 0)
                                        enemy[i].timer = 1;
                                    hithead = true;
                                    playeraccy = playeraccy * -0.4f;
                                    playerposition.Y = enemy[i].position.Y + enemy[i].height - 3;
                                }

                                //figure out if player is pushing a blockStone
                                if (enemy[i].type == 24 && istryingtomove && jump == false && riding == 0 && carrying == 0)//check player isn't jumping nor riding
                                {
                                    // Pushing a type 24 needs input, ground, no ride and no
                                    // carried enemy. With the block on the player's right (m) and
                                    // facing false, ispushing is 2. Any entry of types 21, 23, 24
                                    // or 26 within 20 px past its right edge, overlapping it
                                    // vertically with 5 px margins, blocks the push. Otherwise the
                                    // block's speed grows by 1 per call, up to 3 plus the speed of
                                    // the block under the player, and playeraccx matches it.
                                    // Example: 2.5 on still ground becomes 3.5, capped to 3.
                                    bool movingIntoSolid = false;
                                    if (m == 1 && facing == false)
                                    {
                                        ispushing = 2;
                                        for (int j0 = 1; j0 <= enemy[0].freq + objectno; j0++)
                                            if (enemy[j0].type == 21 || enemy[j0].type == 23 || enemy[j0].type == 24 || enemy[j0].type == 26)//only solid blocksStone are going to stop BigFrog & CarryingFrog from just retracing back and forth on another blockStone
                                                if (enemy[i].position.X + enemy[i].width + 1 > enemy[j0].position.X && enemy[i].position.X + enemy[i].width < enemy[j0].position.X + 20 && enemy[i].position.Y + enemy[i].height - 5 > enemy[j0].position.Y && enemy[i].position.Y + 5 < enemy[j0].position.Y + enemy[j0].height)
                                                    movingIntoSolid = true;
                                        if (movingIntoSolid == false)
                                        {
                                            enemy[i].acc.X += 1;
                                            if (enemy[i].acc.X > 3 + enemy[landedon].acc.X) //maximum push speed
                                                enemy[i].acc.X = 3 + enemy[landedon].acc.X;
                                            playeraccx = enemy[i].acc.X;
                                            blockbeingpushed = i;
                                        }
                                    }
                                    else if (n == 1 && facing == true)
                                    {
                                        // Mirror for a block on the player's left while facing
                                        // true: ispushing is 1, the scan looks within 20 px left
                                        // of the block, and speed falls by 1 per call down to -3
                                        // plus the ground block's speed.
                                        ispushing = 1;
                                        for (int j0 = 1; j0 <= enemy[0].freq + objectno; j0++)
                                            if (enemy[j0].type == 21 || enemy[j0].type == 23 || enemy[j0].type == 24 || enemy[j0].type == 26)
                                                if (enemy[i].position.X < enemy[j0].position.X + enemy[j0].width + 1 && enemy[i].position.X > enemy[j0].position.X + enemy[j0].width - 20 && enemy[i].position.Y + enemy[i].height - 5 > enemy[j0].position.Y && enemy[i].position.Y + 5 < enemy[j0].position.Y + enemy[j0].height)
                                                    movingIntoSolid = true;
                                        if (movingIntoSolid == false)
                                        {
                                            enemy[i].acc.X -= 1;
                                            if (enemy[i].acc.X < -3 + enemy[landedon].acc.X)
                                                enemy[i].acc.X = -3 + enemy[landedon].acc.X;
                                            playeraccx = enemy[i].acc.X;
                                            blockbeingpushed = i;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    #endregion

                }
                #endregion

                #region vertical
                else //crouching = true
                {
                    // Crouching branch: sideways speed decays by 10% per call on the ground and 4%
                    // in the air. Ten grounded calls leave about 0.35 of the speed.
                    if (jump == false)
                        playeraccx = playeraccx * 0.9f;
                    else
                        playeraccx = playeraccx * 0.96f;

                    playerfallxleft = (Convert.ToInt32(playerposition.X) + 8) / 50;
                    playerfallxright = (Convert.ToInt32(playerposition.X) + 40) / 50;
                    mapx2 = (Convert.ToInt32(playerposition.X) + 22) / 50;
                    // playermapx looks 2 px left of X here rather than 1. mapy4 (Y+60) is the only
                    // row checked for lava under the crouched body.
                    playermapx = (Convert.ToInt32(playerposition.X) - 2) / 50;
                    playermapy = (Convert.ToInt32(playerposition.Y) + 4) / 40;
                    playerfally = Convert.ToInt32(playerposition.Y + 40) / 40;
                    mapy4 = (Convert.ToInt32(playerposition.Y) + 60) / 40;

                    #region if the player is colliding against the side of a swinging enemy
                    // Same correction for a moving support as when standing, but tested at row
                    // playerfally (Y+40) instead of the head row.
                    if (enemy[ridingy].acc.Y > 0)
                    {
                        if (playeraccx > 0)
                            if (mapchar[playerfallxright, playerfally] < 91)
                            {
                                playerposition.X = playerfallxright * 50 - 43;
                                playerfallxright = (Convert.ToInt32(playerposition.X) + 40) / 50;
                            }

                        if (playeraccx < 0)
                            if (mapchar[playerfallxleft, playerfally] < 91)
                            {
                                playerposition.X = playerfallxleft * 50 + 43;
                                playerfallxleft = (Convert.ToInt32(playerposition.X) + 8) / 50;
                            }
                    }
                    #endregion

                    #region deal with player being directly over lava
                    // While crouched, only the centre column at row Y+60 is checked for codes
                    // 156..160.
                    if (mapchar[mapx2, mapy4] > 155 && mapchar[mapx2, mapy4] < 161)
                    {
                        if (pausingallowed == true)
                        {
                            deathpause = 1;
                            freezed = 2;
                        }
                    }
                    #endregion

                    // flyhithead uses the row at Y+45 instead of Y-4.
                    mapy2 = (Convert.ToInt32(playerposition.Y) + 45) / 40;

                    #region deal with flying head on solid blocks
                    if (mapchar[playerfallxleft, mapy2] < 91 || mapchar[playerfallxright, mapy2] < 91)
                    {
                        flyhithead = true;
                    }
                    #endregion

                    #region head collision
                    mapx3 = Convert.ToInt32(playerposition.X + 12) / 50;
                    mapx4 = Convert.ToInt32(playerposition.X + 36) / 50;

                    // Head tests use row Y+50 (mapy5), but a hit still snaps Y to
                    // (playermapy+1)*40-4 from the standing head row. The bump sound plays after
                    // the death test.
                    mapy5 = Convert.ToInt32(playerposition.Y + 50) / 40;
                    if (playeraccy <= 0)
                    {
                        if (mapchar[playerfallxleft, mapy5] < 91 || mapchar[playerfallxright, mapy5] < 91)
                        {
                            if (jump == false)
                                if (pausingallowed == true)
                                    if (mapchar[mapx3, mapy5] < 91 || mapchar[mapx4, mapy5] < 91)
                                    {
                                        deathpause = 1;
                                        freezed = 2;
                                    }
                            soundhithead1.Play(MathHelper.Clamp(-playeraccy / 20, 0, 1), 0, 0);
                            hithead = true;
                            playeraccy = -playeraccy * 0;
                            playerposition.Y = (playermapy + 1) * 40 - 4;
                            playermapy = (Convert.ToInt32(playerposition.Y) + 4) / 40;
                        }
                    }
                    #endregion

                    #region feet collision (and diagonal beginnings of slopes)
                    // Feet tests match the standing branch, except the dust starts at X+0..X+34
                    // instead of X-5..X+39.
                    if (playeraccy >= 0)
                    {
                        if (mapchar[playerfallxleft, playerfally + 1] < 91 || mapchar[playerfallxright, playerfally + 1] < 91)
                        {
                            playerposition.Y = playerfally * 40 - 40;
                            jump = false;
                            walljumptimer = 0;
                            if (playeraccy >= 4)
                                for (int x = -20; x <= 20; x += 4)
                                {
                                    particleData = new ParticleData();
                                    particleData.position.X = playerposition.X + rand.Next(0, 35);
                                    particleData.position.Y = playerposition.Y + 70 + rand.Next(-5, 5);
                                    particleData.acc = new Vector2(x / 20.0f, (-rand.Next(5, 10) / 5.0f));
                                    particleData.scale = 0.6f;
                                    particleData.fade = 0.3f;
                                    particleList.Add(particleData);
                                }
                            playeraccy = 0;
                        }
                        else if (mapchar[playerfallxleft, playerfally + 1] > 160 || mapchar[playerfallxright, playerfally + 1] > 160)
                        {
                            if (playerposition.Y - playeraccy - enemy[ridingy].acc.Y - 2 < playerfally * 40 - 40)
                            {
                                playerposition.Y = playerfally * 40 - 40;
                                jump = false;
                                walljumptimer = 0;
                                if (playeraccy >= 4)
                                    for (int x = -20; x <= 20; x += 4)
                                    {
                                        particleData = new ParticleData();
                                        particleData.position.X = playerposition.X + rand.Next(0, 35);
                                        particleData.position.Y = playerposition.Y + 70 + rand.Next(-5, 5);
                                        particleData.acc = new Vector2(x / 20.0f, (-rand.Next(5, 10) / 5.0f));
                                        particleData.scale = 0.6f;
                                        particleData.fade = 0.3f;
                                        particleList.Add(particleData);
                                    }
                                playeraccy = 0;
                                if (enemy[riding].acc.Y > 0)
                                {
                                    enemy[riding].ridden = false;
                                    riding = 0;
                                }
                            }
                        }
                    }

                    #endregion

                    #region vertical platforms
                    //first check vertically
                    o = ridingy;
                    ridingy = 0;
                    // Ridden enemies are tracked with the same full playerheight overlap as
                    // standing, not a crouched height.
                    for (i = 1; i <= enemy[0].freq; i++)
                    {
                        if (enemy[i].ridden == true)
                        {
                            if (playerposition.X + playerwidth - 12 > enemy[i].position.X && playerposition.X < enemy[i].position.X + enemy[i].width - 10 && playerposition.Y < enemy[i].position.Y && playerposition.Y + playerheight + 5 > enemy[i].position.Y)
                            {
                                playerposition.Y = enemy[i].position.Y - playerheight + 4;
                                if (enemy[i].type == 7)
                                    playerposition.Y = enemy[i].position.Y - playerheight + 2;
                                if (enemy[i].acc.Y > 0)
                                {
                                    playeraccy = enemy[i].acc.Y;
                                }
                                if (enemy[i].type == 12)
                                    playerposition.X += enemy[i].acc.X * 0.8f;
                                else
                                    playerposition.X += enemy[i].acc.X + ridingxfudge;
                                jump = false;
                                walljumptimer = 0;
                                riding = i;
                                ridingy = i;
                            }
                            else
                            {
                                jump = true;
                                enemy[i].ridden = false;
                                riding = 0;
                                if (enemy[i].extype != 0)
                                    playeraccx += enemy[i].acc.X;
                            }
                        }
                    }
                    #endregion

                    #region horizontal collision

                    // Wall tests use only rows (Y+21)/40+1 and (Y+55)/40. walljump is cleared and
                    // never set in this branch. X is placed at playermapx*50+3 or
                    // (playermapx+1)*50-2.
                    mapy3 = (Convert.ToInt32(playerposition.Y) + 21) / 40;
                    mapy5 = Convert.ToInt32(playerposition.Y + 55) / 40;
                    walljump = 0;
                    if ((riding == 0 && !facing || playeraccx + enemy[riding].acc.X > 0 || enemy[landedon].acc.X > 0) && (mapchar[playermapx + 1, mapy3 + 1] < 91 || mapchar[playermapx + 1, mapy5] < 91))
                    {
                        playerposition.X = playermapx * 50 + 3;
                        if (!facing)
                            playeraccx = 0;
                    }
                    else if ((riding == 0 && facing || playeraccx + enemy[riding].acc.X < 0 || enemy[landedon].acc.X < 0) && (mapchar[playermapx, mapy3 + 1] < 91 || mapchar[playermapx, mapy5] < 91))
                    {
                        playerposition.X = (playermapx + 1) * 50 - 2;
                        if (facing)
                            playeraccx = 0;
                    }

                    // Passable cells under both feet make the player airborne; unlike the standing
                    // branch, tieflop is left unchanged.
                    if (mapchar[playerfallxleft, playerfally + 1] > 90 && mapchar[playerfallxleft, playerfally + 1] < 161 && mapchar[playerfallxright, playerfally + 1] > 90 && mapchar[playerfallxright, playerfally + 1] < 161)
                        if (riding == 0)
                            jump = true;
                    #endregion

                    #region enemy horizontal collision
                    for (i = enemy[0].freq + 1; i <= enemy[0].freq + objectno; i++)
                    {
                        if (enemy[i].isalive)
                        {
                            if (enemy[i].type == 21 || enemy[i].type == 23 || enemy[i].type == 24 || enemy[i].type == 26 || enemy[i].type == 28 || enemy[i].type == 29 || enemy[i].type == 30 || enemy[i].type == 32)
                            {
                                if (playeraccy >= 0)
                                {
                                    if (playerposition.X + 50 > enemy[i].position.X && playerposition.X < enemy[i].position.X + enemy[i].width && playerposition.Y + 80 > enemy[i].position.Y && playerposition.Y + 80 < enemy[i].position.Y + 12)
                                    {
                                        jump = false;
                                    }
                                }
                            }
                        }
                    }

                    // ispushing, blockbeingpushed and landedon are neither reset nor rebuilt here,
                    // and no sorting pass or block pushing runs. Those fields keep their last
                    // values while crouched.
                    k = 0;
                    l = 0;
                    m = 0;
                    n = 0;
                    for (i = enemy[0].freq + 1; i <= enemy[0].freq + objectno; i++)
                    {
                        if (enemy[i].isalive)
                        {
                            if (enemy[i].type == 21 || enemy[i].type == 23 || enemy[i].type == 24 || enemy[i].type == 26)
                            {
                                // The crush check uses Y+40 as the head line against the block's
                                // bottom band.
                                if (playerposition.X + 38 > enemy[i].position.X && playerposition.X + 12 < enemy[i].position.X + enemy[i].width && playerposition.Y + 40 < enemy[i].position.Y + enemy[i].height - 5 && playerposition.Y + 40 > enemy[i].position.Y + enemy[i].height - 20)
                                {
                                    if (jump == false)
                                        if (pausingallowed == true)
                                        {
                                            deathpause = 1;
                                            freezed = 2;
                                        }
                                }
                            }
                        }
                        if (enemy[i].isalive)
                        {
                            if (enemy[i].type == 21 || enemy[i].type == 23 || enemy[i].type == 24 || enemy[i].type == 26 || enemy[i].type == 28 || enemy[i].type == 29 || enemy[i].type == 30 || enemy[i].type == 32)
                            {
                                k = 0;
                                l = 0;
                                m = 0;
                                n = 0;

                                #region enemy top collision
                                // The top contact band is a fixed 17 px for every type. One-way
                                // types 28, 29 and 32 follow the same rule as when standing.
                                if (o == i || (enemy[i].type != 28 && enemy[i].type != 29 && enemy[i].type != 32))
                                {
                                    if (playeraccy >= 0)
                                    {
                                        while (playerposition.X + 50 > enemy[i].position.X && playerposition.X < enemy[i].position.X + enemy[i].width && playerposition.Y + 80 > enemy[i].position.Y && playerposition.Y + 80 < enemy[i].position.Y + 17)
                                        {
                                            playerposition.Y -= 1;
                                            k = 1;
                                        }
                                    }
                                }
                                else
                                {
                                    if (playeraccy >= 0 && playeraccy >= enemy[i].acc.Y)
                                    {
                                        while (playerposition.X + 50 > enemy[i].position.X && playerposition.X < enemy[i].position.X + enemy[i].width && playerposition.Y + 80 > enemy[i].position.Y && playerposition.Y + 80 < enemy[i].position.Y + 17)
                                        {
                                            playerposition.Y -= 1;
                                            k = 1;
                                        }
                                    }
                                }
                                #endregion

                                #region enemy bottom collision
                                // Bottom contact measures from Y+35 and Y+40. A ridden type 4 or 7
                                // puts Y 40 px above the block's lower edge and moves the ridden
                                // enemy under the player.
                                if (enemy[i].type != 28 && enemy[i].type != 29 && enemy[i].type != 30 && enemy[i].type != 32)
                                {
                                    if (playerposition.X + 45 > enemy[i].position.X && playerposition.X + 5 < enemy[i].position.X + enemy[i].width && playerposition.Y + 35 < enemy[i].position.Y + enemy[i].height - 5 && playerposition.Y + 35 > enemy[i].position.Y + enemy[i].height - 20)
                                    {
                                        if (enemy[riding].type == 4 || enemy[riding].type == 7)
                                        {
                                            playerposition.Y = enemy[i].position.Y + enemy[i].height - 40;
                                            enemy[riding].position.Y = playerposition.Y + playerheight - 3;
                                            flyhithead = true;
                                        }
                                    }
                                    while (playerposition.X + 45 > enemy[i].position.X && playerposition.X + 5 < enemy[i].position.X + enemy[i].width && playerposition.Y + 40 < enemy[i].position.Y + enemy[i].height - 5 && playerposition.Y + 40 > enemy[i].position.Y + enemy[i].height - 20)
                                    {
                                        playerposition.Y += 1;
                                        l = 1;
                                    }
                                }
                                #endregion

                                #region enemy left side collision
                                if (enemy[i].type != 28 && enemy[i].type != 29 && enemy[i].type != 30 && enemy[i].type != 32)
                                {
                                    // Side bands use Y+40 as the top of the body.
                                    while (playerposition.X + 50 > enemy[i].position.X && playerposition.X + 50 < enemy[i].position.X + 20 && playerposition.Y + 80 > enemy[i].position.Y && playerposition.Y + 40 < enemy[i].position.Y + enemy[i].height)
                                    {
                                        playerposition.X -= 1;
                                        m = 1;
                                    }
                                }
                                #endregion

                                #region enemy right side collision
                                if (enemy[i].type != 28 && enemy[i].type != 29 && enemy[i].type != 30 && enemy[i].type != 32)
                                {
                                    while (playerposition.X < enemy[i].position.X + enemy[i].width && playerposition.X > enemy[i].position.X + enemy[i].width - 20 && playerposition.Y + 80 > enemy[i].position.Y && playerposition.Y + 40 < enemy[i].position.Y + enemy[i].height)
                                    {
                                        playerposition.X += 1;
                                        n = 1;
                                    }
                                }
                                #endregion

                                // Side hits snap the player flush and stop sideways speed, but set
                                // no walljump while crouched.
                                if (m == 1)
                                {
                                    if (enemy[i].type == 23 && enemy[i].timer == 0)
                                        enemy[i].timer = 1;
                                    playeraccx = 0;
                                    playerposition.X = enemy[i].position.X - 50;
                                    if (jump == true)
                                        playerposition.Y += enemy[i].acc.Y;
                                }

                                if (n == 1)
                                {
                                    if (enemy[i].type == 23 && enemy[i].timer == 0)
                                        enemy[i].timer = 1;
                                    playeraccx = 0;
                                    playerposition.X = enemy[i].position.X + enemy[i].width + 0;
                                    if (jump == true)
                                        playerposition.Y += enemy[i].acc.Y;
                                }

                                // Landing works as when standing, except the block's sideways
                                // motion is copied without the blockbeingpushed check.
                                if (k == 1)
                                {
                                    if ((enemy[i].type == 23 || enemy[i].type == 32) && enemy[i].timer == 0)
                                        enemy[i].timer = 1;
                                    jump = false;
                                    walljumptimer = 0;
                                    ridingy = i;
                                    if (playeraccy >= 4)
                                        for (int x = -20; x <= 20; x += 4)
                                        {
                                            particleData = new ParticleData();
                                            particleData.position.X = playerposition.X + rand.Next(0, 35);
                                            particleData.position.Y = playerposition.Y + 70 + rand.Next(-5, 5);
                                            particleData.acc = new Vector2(x / 20.0f, (-rand.Next(5, 10) / 5.0f));
                                            particleData.scale = 0.6f;
                                            particleData.fade = 0.3f;
                                            if (playeraccy >= 4)
                                                particleList.Add(particleData);
                                        }
                                    playeraccy = 0;
                                    playerposition.Y = enemy[i].position.Y - 78 + enemy[i].acc.Y;
                                    if (enemy[i].type == 24 && enemy[i].acc.X != 0)
                                        playerposition.X += enemy[i].acc.X * 0.8f;
                                    else
                                        playerposition.X += enemy[i].acc.X;
                                }

                                // An underside hit zeroes vertical speed and puts Y 45 px above
                                // the block's lower edge. When riding a type 7, the player and
                                // that enemy both get downward speed 5, with the enemy placed at Y
                                // + playerheight.
                                if (l == 1)
                                {
                                    if (enemy[i].type == 23 && enemy[i].timer == 0)
                                        enemy[i].timer = 1;
                                    hithead = true;
                                    playeraccy = playeraccy * 0;
                                    playerposition.Y = enemy[i].position.Y + enemy[i].height - 45;
                                    if (enemy[riding].type == 7)
                                    {
                                        playeraccy = 5;
                                        enemy[riding].position.Y = playerposition.Y + playerheight + 0;
                                        enemy[riding].acc.Y = 5;
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
                #endregion
            }
        }
    }
}
