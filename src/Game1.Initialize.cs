/*
 * Sets up the game before content loads. The constructor asks for a 1280 by 720 back buffer and
 * the content root. Initialize opens the XACT audio engine with its wave and sound banks and puts
 * the game in its splash-and-title state. It also writes default options and empty level records,
 * fills the fixed per-level tables, and allocates the enemy arrays and effect lists.
 * base.Initialize runs only after all of these exist, and BeginDraw clears to black before each
 * frame.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        WaveBank waveBank;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            Content.RootDirectory = "Content";
        }

        protected override void Initialize()
        {
            // The engine must exist before the banks, since both take it; the paths are plain file
            // paths under Content, not content-pipeline asset names.
            engine = new AudioEngine("Content/AppleJack2.xgs");
            waveBank = new WaveBank(engine, "Content/Wave Bank.xwb");
            soundBank = new SoundBank(engine, "Content/Sound Bank.xsb");

            // the splash runs first, then the title; the world is not drawn or updated under it
            titlescreenon = true;
            splashscreen = 1;
            titlescreenfadein = 1f;
            freezed = 3;
            world = 3;
            hassaved = true;
            // 2560 is twice the 1280-pixel back buffer width.
            screenwipe = 2560;
            victorymessage = 180;
            exitpos = 1; // no level is loaded yet, so no victory count behind the title
            applemenuy = -400; // the menus slide down from here; "press start" sits at 560 only then
            IsMouseVisible = true;

            // options, as a new save file writes them
            musicvol = 10;
            ambientvol = 10;
            soundvol = 10;
            brightness = 5;
            vibesonoff = true;
            autosaveonoff = true;
            mouseswitch = 1;
            resolutionx = 1280;
            resolutiony = 720;
            upchar = "W";
            downchar = "S";
            leftchar = "A";
            rightchar = "D";
            jumpchar = "Space";
            throwchar = "E";
            aimchar = "LeftShift";
            rewindchar = "R";
            playerno = PlayerIndex.One;
            starspindelay = 1;
            playerwidth = 50;
            playerheight = 80;

            // records of levels 0-61, as a new save file writes them
            scores100 = new int[62];
            diff100 = new int[62];
            bestcombo = new int[62];
            bestcoins = new int[62];
            fewestdeaths = new int[62];
            for (int i = 0; i <= 61; i++)
            {
                bestcoins[i] = 999;
                fewestdeaths[i] = 999;
            }

            // level tables: 0 day, 1 sunset, 2 night
            dayarray = new int[] { 0,
                0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 2, 0, 1, 0, 0, 0, 1, 2,
                0, 0, 0, 0, 0, 1, 0, 0, 2, 0, 0, 0, 0, 1, 0, 0, 2, 0, 1, 2,
                0, 0, 0, 0, 1, 0, 0, 0, 0, 2, 0, 0, 1, 0, 0, 0, 0, 2, 1, 2, 2, 1 };
            rainarray = new bool[63];
            rainarray[17] = true;
            rainarray[27] = true;
            rainarray[41] = true;
            rainarray[53] = true;
            // the best combo each level's enemies allow: x1 for the first, doubling for each more in one chain
            maxcombo = new int[] { 0,
                2, 512, 0, 0, 16, 128, 4, 8, 8, 16, 2, 512, 64, 2, 1, 32, 512, 32, 32, 0,
                0, 16, 8, 16, 4, 4, 0, 16, 8, 4, 1, 2, 8, 1, 0, 2, 1, 0, 4, 1024,
                0, 8, 0, 4, 2, 4, 0, 4, 4, 4, 1024, 4, 4, 8, 4, 2, 4, 0, 2, 4, 0, 0 };
            // These start at zero; loadmap sets the current level's entry by counting map codes 94
            // and 95 each time it reads a map.
            maxcoins = new int[63];
            redtext = new float[] { 0.2f, 0.4f, 0.1f, 0.5f, 0f };
            greentext = new float[] { 0.5f, 0.25f, 0.3f, 0.1f, 0f };
            bluetext = new float[] { 0.1f, 0.1f, 0.6f, 0.1f, 0f };
            appheight = new int[37];
            crack1 = new int[1, 21, 21];
            cracktype = new int[100];
            block1 = new int[21, 21];
            for (int i = 0; i <= 20; i++)
                for (int j = 0; j <= 20; j++)
                    block1[i, j] = 1;

            // There are 100 slots each; drawenemy reads slot 0's freq as the count, so at most 99
            // enemies fit.
            enemy = new enemydata[100];
            enemy2 = new enemydata[100];
            bodypart = new Vector2[6];
            bodypartacc = new Vector2[6];
            bodypartrotate = new float[6];
            buttonpushed = new int[5];
            switchonoff = new bool[5];
            switchonscreen = new bool[5];
            switchblockonscreen = new bool[5];
            blurposition = new Vector2[5];
            eyeblur = new Vector2[4];

            weatherList = new List<weatherData>();
            weather2List = new List<weather2Data>();
            particleList = new List<ParticleData>();
            bulletList = new List<bulletData>();
            coinList = new List<coinData>();
            coinList2 = new List<coinData2>();
            sparkList = new List<sparkData>();
            petalList = new List<petalData>();
            deathhaloList = new List<deathhaloData>();
            infoList = new List<infoData>();
            multiplyList = new List<multiplyData>();
            fungusList = new List<FungusData>();
            playerReList = new List<playerRe>();

            // In XNA, base.Initialize calls LoadContent, so everything above is ready before
            // content loads.
            base.Initialize();
        }

        // The game's own art covers the whole screen each frame; the blank placeholders don't.
        protected override bool BeginDraw()
        {
            GraphicsDevice.Clear(Color.Black);
            return base.BeginDraw();
        }
    }
}
