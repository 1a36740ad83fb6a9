/*
 * Loads every audio clip, font and texture the game uses into fields of this Game1 partial class,
 * picks background art for the current world and seeds that world's weather particles. It reads
 * `this.world` and `this.raining` to choose which backgrounds and how many particles of which kind
 * to create. Both must be set before this runs, and `weatherList` must already exist.
 * `this.engine` is used on the first line, so it must be set by then too. The method ends by
 * starting the looping sound instances silently, so other code only has to change their volume.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Called by the XNA framework once the graphics device exists. This is why the SpriteBatch
        /// can be built here. The ContentManager (`base.Content`) owns every asset loaded below,
        /// and each asset name must match one built by the content pipeline or Load throws
        /// ContentLoadException.
        /// </summary>
        protected override void LoadContent()
        {
            // Reads the "Default" category through `this.engine`. If `engine` is still null at
            // this point, this line throws before any asset is loaded.
            this.musicCategory = this.engine.GetCategory("Default");
            // `this.song` is assigned eight times in a row and only the last assignment,
            // "j_songintro", survives this method. ContentManager caches each asset by name, so
            // the earlier songs stay loaded and a later Load with the same name returns the cached
            // object.
            this.song = base.Content.Load<Song>("jw_All I Have");
            this.song = base.Content.Load<Song>("jw_Apple Jack");
            this.song = base.Content.Load<Song>("jw - Pompeii");
            this.song = base.Content.Load<Song>("JW -ImLettingGo");
            this.song = base.Content.Load<Song>("JW - ShadowsInTheMoonligh");
            this.song = base.Content.Load<Song>("jw_Pancakes");
            this.song = base.Content.Load<Song>("jw_PillowFight");
            this.song = base.Content.Load<Song>("j_songintro");
            // The asset name is the pipeline name and often differs from the field name.
            // "j_airhorn" is loaded again into `soundhorn` further down, and the cache hands back
            // the same SoundEffect both times.
            this.soundmenuyes = base.Content.Load<SoundEffect>("j_airhorn");
            this.soundmenuyesb = base.Content.Load<SoundEffect>("j_menuyesa");
            this.soundmenuyesc = base.Content.Load<SoundEffect>("j_menuyesb");
            this.soundmenuchop = base.Content.Load<SoundEffect>("j_fruitchop");
            this.soundmenuno = base.Content.Load<SoundEffect>("j_menuno2");
            this.soundmenumove = base.Content.Load<SoundEffect>("j_menumove2");
            // Four separate jump clips are loaded into distinct fields (`soundjump`, `soundjump1`,
            // `soundjump2`, `soundjump3`). Nothing in this method chooses between them.
            this.soundjump = base.Content.Load<SoundEffect>("jumpy");
            this.soundjump1 = base.Content.Load<SoundEffect>("jump1");
            this.soundjump2 = base.Content.Load<SoundEffect>("jump2");
            this.soundjump3 = base.Content.Load<SoundEffect>("jump3");
            this.soundland = base.Content.Load<SoundEffect>("land");
            this.soundlandgrass = base.Content.Load<SoundEffect>("landgrass");
            this.soundlift = base.Content.Load<SoundEffect>("j_throw2");
            this.soundliftswish = base.Content.Load<SoundEffect>("j_liftswish");
            this.soundthrow = base.Content.Load<SoundEffect>("j_throw1");
            this.soundthrowgrunt = base.Content.Load<SoundEffect>("j_grunt1");
            this.soundcrash1 = base.Content.Load<SoundEffect>("j_crash1");
            this.soundpop1 = base.Content.Load<SoundEffect>("j_pop1");
            this.soundbounce1 = base.Content.Load<SoundEffect>("j_bounce1");
            this.soundspinout = base.Content.Load<SoundEffect>("j_spinout2");
            this.soundmultiplyer = base.Content.Load<SoundEffect>("j_multiplyer3");
            this.soundhithead1 = base.Content.Load<SoundEffect>("j_hithead2");
            this.soundpigjump = base.Content.Load<SoundEffect>("j_pigjump");
            this.soundlaser = base.Content.Load<SoundEffect>("j_laser1");
            this.soundfireball = base.Content.Load<SoundEffect>("j_fireball1");
            this.soundrip = base.Content.Load<SoundEffect>("j_Rip");
            this.soundteddythrow = base.Content.Load<SoundEffect>("j_teddythrow");
            this.soundvanish = base.Content.Load<SoundEffect>("j_vanish");
            this.soundscreenwipe = base.Content.Load<SoundEffect>("j_screenwipe2");
            this.soundchimes = base.Content.Load<SoundEffect>("j_chimes");
            this.soundmultiplytone = base.Content.Load<SoundEffect>("j_multiplytone");
            this.soundgo = base.Content.Load<SoundEffect>("j_go");
            this.soundvictory1 = base.Content.Load<SoundEffect>("j_victory_thud");
            // "j_timer" is loaded here and again just before `timerstop` is created. The second
            // Load returns the cached SoundEffect, so `soundtimer` refers to the same object
            // either way.
            this.soundtimer = base.Content.Load<SoundEffect>("j_timer");
            this.soundscratch1 = base.Content.Load<SoundEffect>("j_scratch1");
            this.soundenemyimpact = base.Content.Load<SoundEffect>("j_enemyimpact");
            this.soundspikein = base.Content.Load<SoundEffect>("j_spikein");
            this.soundspikeout = base.Content.Load<SoundEffect>("j_spikeout");
            // These three fields are named without the "sound" prefix but are plain SoundEffects
            // like the rest.
            this.bulbon = base.Content.Load<SoundEffect>("j_bulbon");
            this.bulboff = base.Content.Load<SoundEffect>("j_bulboff");
            this.bulbding = base.Content.Load<SoundEffect>("j_bulbding");
            this.soundcoinding = base.Content.Load<SoundEffect>("j_coinding3");
            // CreateInstance returns a SoundEffectInstance with its own play state, volume and
            // looping flag. Every field built this way can be paused, stopped or faded on its own,
            // unlike a fire-and-forget SoundEffect.Play.
            this.coinding = this.soundcoinding.CreateInstance();
            this.soundtimer = base.Content.Load<SoundEffect>("j_timer");
            this.timerstop = this.soundtimer.CreateInstance();
            this.soundslide = base.Content.Load<SoundEffect>("j_slide");
            this.slidedown = this.soundslide.CreateInstance();
            this.soundwmloop = base.Content.Load<SoundEffect>("j_wmloop");
            // `wmloop`, `bushloop`, `smloop` and `pushloop` are the four instances set to loop and
            // started silently at the end of this method.
            this.wmloop = this.soundwmloop.CreateInstance();
            this.soundbushloop = base.Content.Load<SoundEffect>("j_bushloop");
            this.bushloop = this.soundbushloop.CreateInstance();
            this.soundsmloop = base.Content.Load<SoundEffect>("j_spaceman_beepy");
            this.smloop = this.soundsmloop.CreateInstance();
            this.soundintrosteps = base.Content.Load<SoundEffect>("j_introsteps");
            this.soundintrowindow = base.Content.Load<SoundEffect>("j_introwindow");
            this.soundtaperew = base.Content.Load<SoundEffect>("j_taperew");
            this.soundtapestop = base.Content.Load<SoundEffect>("j_tapestop");
            // Takes a second instance from the same "j_slide" effect that feeds `slidedown`.
            // Because the two are separate instances, `pushloop` can loop in the background while
            // `slidedown` plays and stops independently.
            this.pushloop = this.soundslide.CreateInstance();
            this.soundfruitding = base.Content.Load<SoundEffect>("j_fruit");
            // `fruitding` and `coinding` are instances rather than bare effects. Code holding them
            // can check or stop a ding that is already playing instead of stacking copies.
            this.fruitding = this.soundfruitding.CreateInstance();
            this.soundhorn = base.Content.Load<SoundEffect>("j_airhorn");
            this.soundcrumble = base.Content.Load<SoundEffect>("j_crumble");
            this.soundpandasteps = base.Content.Load<SoundEffect>("j_pandasteps");
            this.soundswitchon = base.Content.Load<SoundEffect>("j_buttonon");
            this.soundswitchoff = base.Content.Load<SoundEffect>("j_buttonoff");
            this.eyehit = base.Content.Load<SoundEffect>("j_horn2");
            this.eyegrow = base.Content.Load<SoundEffect>("j_eyegrow");
            this.balloonfart = base.Content.Load<SoundEffect>("j_balloonfart");
            // A parameterless Random takes a time-based seed, so the weather layout generated
            // below differs from one run to the next. It is used only for the particle lists in
            // this method.
            Random rand = new Random();
            // SpriteBatch needs a live GraphicsDevice, which exists by the time LoadContent is
            // called and not earlier in the constructor.
            this.spriteBatch = new SpriteBatch(base.GraphicsDevice);
            this.specfont = base.Content.Load<SpriteFont>("specfont");
            // The euphoric3d fonts come in three sizes (8, 18, 28), each with a matching
            // "_background" variant loaded into its own field.
            this.euphoric3d8 = base.Content.Load<SpriteFont>("font_euphoric3d_8");
            this.euphoric3d8background = base.Content.Load<SpriteFont>("font_euphoric3d_8_background");
            this.euphoric3d18 = base.Content.Load<SpriteFont>("font_euphoric3d_18");
            this.euphoric3d28 = base.Content.Load<SpriteFont>("font_euphoric3d_28");
            this.euphoric3d18background = base.Content.Load<SpriteFont>("font_euphoric3d_18_background");
            this.euphoric3d28background = base.Content.Load<SpriteFont>("font_euphoric3d_28_background");
            this.apposmall = base.Content.Load<SpriteFont>("font_appo_paint_small");
            this.appobigger = base.Content.Load<SpriteFont>("font_appo_paint_bigger");
            this.swansea = base.Content.Load<SpriteFont>("swansea");
            this.newfont = base.Content.Load<SpriteFont>("newfont");
            this.newfontscore = base.Content.Load<SpriteFont>("newfontscore");
            this.jom = base.Content.Load<SpriteFont>("jom");
            // From here on the textures are loaded regardless of world: menus, player animation
            // sheets, enemies and props.
            this.textbacking = base.Content.Load<Texture2D>("textbacking");
            this.titletext = base.Content.Load<Texture2D>("titletext");
            this.pressstart = base.Content.Load<Texture2D>("pressstart");
            this.welsanex = base.Content.Load<Texture2D>("welsanex");
            this.colourcloud = base.Content.Load<Texture2D>("colourcloud");
            this.howtoplay = base.Content.Load<Texture2D>("howtoplay");
            this.difficulty = base.Content.Load<Texture2D>("difficulty");
            this.buzzsaw = base.Content.Load<Texture2D>("buzzsaw");
            this.buzzsawshade = base.Content.Load<Texture2D>("buzzsawshade");
            this.sawpivot = base.Content.Load<Texture2D>("sawpivot");
            this.sawarm = base.Content.Load<Texture2D>("sawarm");
            this.switchy = base.Content.Load<Texture2D>("switch");
            this.switchbase = base.Content.Load<Texture2D>("switchbase");
            this.bigpandaright1 = base.Content.Load<Texture2D>("bigpandarightbump1");
            this.bigpandaleft1 = base.Content.Load<Texture2D>("bigpandaleftbump1");
            this.bigpandaright2 = base.Content.Load<Texture2D>("bigpandarightbump2");
            this.bigpandaleft2 = base.Content.Load<Texture2D>("bigpandaleftbump2");
            this.rock1 = base.Content.Load<Texture2D>("rock1");
            this.rockdiamond = base.Content.Load<Texture2D>("rockdiamond");
            this.rockspot = base.Content.Load<Texture2D>("rockspot");
            this.rockthin = base.Content.Load<Texture2D>("rockthin");
            this.rockshade = base.Content.Load<Texture2D>("rockshade");
            this.rockshadeside = base.Content.Load<Texture2D>("rockshadeside");
            this.castlestraw = base.Content.Load<Texture2D>("castlestraw");
            this.crumble = base.Content.Load<Texture2D>("crumble");
            this.crumblethin = base.Content.Load<Texture2D>("crumblethin");
            this.thinblock = base.Content.Load<Texture2D>("thinblock");
            this.stabbyblock = base.Content.Load<Texture2D>("stabbyblock");
            this.eyeboss = base.Content.Load<Texture2D>("eyeboss");
            this.eyebossshade = base.Content.Load<Texture2D>("eyebossshade");
            this.appleboss2 = base.Content.Load<Texture2D>("appleboss2");
            this.applebossshine = base.Content.Load<Texture2D>("applebossshine");
            this.appleshadow = base.Content.Load<Texture2D>("appleshadow");
            this.knife = base.Content.Load<Texture2D>("knife");
            this.ybutton = base.Content.Load<Texture2D>("ybutton");
            // The player running sheets load from "3rd" and "3rdflip", so the right- and
            // left-facing frames are two separate textures rather than one texture drawn flipped.
            this.playerrunright = base.Content.Load<Texture2D>("3rd");
            this.idletouchleft = base.Content.Load<Texture2D>("idletouchleft");
            this.idletouchright = base.Content.Load<Texture2D>("idletouchright");
            this.playerrunleft = base.Content.Load<Texture2D>("3rdflip");
            this.playerjumpright = base.Content.Load<Texture2D>("newjumpright2");
            this.playerjumpleft = base.Content.Load<Texture2D>("newjumpleft2");
            this.walljumpright = base.Content.Load<Texture2D>("walljumpright");
            this.walljumpleft = base.Content.Load<Texture2D>("walljumpleft");
            this.rollanim = base.Content.Load<Texture2D>("roll");
            this.crouchanimright = base.Content.Load<Texture2D>("crouchingright");
            this.crouchanimleft = base.Content.Load<Texture2D>("crouchingleft");
            this.crouchleft = base.Content.Load<Texture2D>("crouchleft");
            this.playercarryingright = base.Content.Load<Texture2D>("playercarryingright");
            this.playerarmsright = base.Content.Load<Texture2D>("playerarmsright2");
            this.playercarryingleft = base.Content.Load<Texture2D>("playercarryingleft");
            this.playerarmsleft = base.Content.Load<Texture2D>("playerarmsleft2");
            this.idleleftcarry = base.Content.Load<Texture2D>("idleleftcarry");
            this.idlerightcarry = base.Content.Load<Texture2D>("idlerightcarry");
            this.carryjumpleft = base.Content.Load<Texture2D>("carryjumpleft");
            this.carryjumpright = base.Content.Load<Texture2D>("carryjumpright");
            this.pickup = base.Content.Load<Texture2D>("pickup");
            this.playerthrow = base.Content.Load<Texture2D>("playerthrow");
            this.fallapart = base.Content.Load<Texture2D>("fallapart");
            this.pushleft = base.Content.Load<Texture2D>("pushleft");
            this.pushright = base.Content.Load<Texture2D>("pushright");
            // `enemy0` and `enemy4` are numbered fields whose assets are "washmachine" and
            // "bubblewobble". Only these two numbers are assigned in this method.
            this.enemy0 = base.Content.Load<Texture2D>("washmachine");
            this.pandaleft = base.Content.Load<Texture2D>("pandaleft");
            this.pandaright = base.Content.Load<Texture2D>("pandaright");
            this.spacemanleft = base.Content.Load<Texture2D>("spacemanleft");
            this.spacemanright = base.Content.Load<Texture2D>("spacemanright");
            this.spacemanrotate = base.Content.Load<Texture2D>("spacemanrotate");
            this.pillar = base.Content.Load<Texture2D>("pillar2");
            this.enemy4 = base.Content.Load<Texture2D>("bubblewobble");
            this.bubbleunder = base.Content.Load<Texture2D>("bubbleunder");
            this.eyeopen = base.Content.Load<Texture2D>("eyeopen");
            this.eyeunder = base.Content.Load<Texture2D>("eyeunder");
            this.pigleft = base.Content.Load<Texture2D>("pigleft");
            this.pigright = base.Content.Load<Texture2D>("pigright");
            this.pigfall = base.Content.Load<Texture2D>("pigfall");
            this.pigleap = base.Content.Load<Texture2D>("piglleap");
            this.teddyleft = base.Content.Load<Texture2D>("teddyleft");
            this.teddyright = base.Content.Load<Texture2D>("teddyright");
            this.teddythrowleft = base.Content.Load<Texture2D>("teddythrowleft");
            this.teddythrowright = base.Content.Load<Texture2D>("teddythrowright");
            this.owlturn = base.Content.Load<Texture2D>("owlturnneo2");
            this.ghostfire = base.Content.Load<Texture2D>("ghostfire");
            this.bushleft = base.Content.Load<Texture2D>("bushleft2");
            this.bushright = base.Content.Load<Texture2D>("bushright2");
            this.sun = base.Content.Load<Texture2D>("sun");
            // Each world value gets its own block. A world value other than 1, 2 or 3 skips all
            // three, leaving the background fields and `weatherList` as they were before this
            // call.
            if (this.world == 1)
            {
                this.grassybig = base.Content.Load<Texture2D>("fieldbig");
                this.grassysmall = base.Content.Load<Texture2D>("fieldsmall");
                // World 1 takes its ghostly ground layer from the beach asset, the same one world
                // 3 uses.
                this.grassyghostly = base.Content.Load<Texture2D>("beachghostly");
                this.clouds1 = base.Content.Load<Texture2D>("cloudsfield");
                this.clouds2 = base.Content.Load<Texture2D>("clouds2");
                this.back1 = base.Content.Load<Texture2D>("field1");
                this.back2 = base.Content.Load<Texture2D>("field2");
                this.back3 = base.Content.Load<Texture2D>("field3");
                this.back4 = base.Content.Load<Texture2D>("field4");
                // The day, night and sunset skies load the same three assets in every world. Only
                // the ground, cloud and back layers differ between worlds.
                this.backday = base.Content.Load<Texture2D>("beachsky");
                this.backnight = base.Content.Load<Texture2D>("nightsky");
                this.backsunset = base.Content.Load<Texture2D>("beachsunset");
                this.turbineshaft = base.Content.Load<Texture2D>("turbineshaft");
                this.turbineblades = base.Content.Load<Texture2D>("turbineblades");
                // In world 1 the particle style depends on `raining`: 171 dry particles or 351
                // rain particles.
                if (!this.raining)
                {
                    // The bound is inclusive, so `i` runs from 0 to 170 and adds 171 entries.
                    // Random.Next excludes its upper bound, so X falls in 0–2559 and Y in 0–1799.
                    for (int i = 0; i <= 170; i++)
                    {
                        weatherData theNewData = new weatherData();
                        theNewData.position.X = rand.Next(0, 2560);
                        theNewData.position.Y = rand.Next(0, 1800);
                        // `scale` is an integer from -20 to 4, so most of these particles get a
                        // zero or negative scale. `acc.Y` is -2 to 1, and `acc.X` is -2 or -1,
                        // never zero or positive.
                        theNewData.scale = rand.Next(-20, 5);
                        theNewData.acc.Y = rand.Next(-2, 2);
                        theNewData.acc.X = rand.Next(-2, 0);
                        // Entries are appended, so anything already in `weatherList` before this
                        // call stays in the list alongside the new ones.
                        this.weatherList.Add(theNewData);
                    }
                }
                else
                {
                    // Rain branch: the inclusive bound gives 351 drops. This is the same rain
                    // recipe that worlds 2 and 3 use.
                    for (int i = 0; i <= 350; i++)
                    {
                        weatherData theNewData = new weatherData();
                        theNewData.position.X = rand.Next(0, 2560);
                        theNewData.position.Y = rand.Next(0, 1800);
                        theNewData.scale = rand.Next(2, 4);
                        // Fall speed is divided by scale, which is 2 or 3. A roll of 40 with scale
                        // 2 gives 20, while a roll of 42 with scale 3 gives 14, so bigger drops
                        // come out slower here. `acc.X` is a fixed -3 for every drop.
                        theNewData.acc.Y = rand.Next(35, 45) / theNewData.scale;
                        theNewData.acc.X = -3f;
                        this.weatherList.Add(theNewData);
                    }
                }
            }
            // World 2 fills the layer fields differently from worlds 1 and 3. `back3` and
            // `clouds2` are not assigned here, and `back5` and `shaft` are assigned only in this
            // branch.
            if (this.world == 2)
            {
                this.grassybig = base.Content.Load<Texture2D>("forestbig");
                this.grassysmall = base.Content.Load<Texture2D>("forestsmall");
                this.grassyghostly = base.Content.Load<Texture2D>("forestghostly");
                this.back1 = base.Content.Load<Texture2D>("trees1part1");
                // In this world `turbineshaft` and `turbineblades` hold the second parts of the
                // two tree layers. Code that draws these fields will show trees rather than a
                // turbine when world is 2.
                this.turbineshaft = base.Content.Load<Texture2D>("trees1part2");
                this.back2 = base.Content.Load<Texture2D>("trees2part1");
                this.turbineblades = base.Content.Load<Texture2D>("trees2part2");
                this.back4 = base.Content.Load<Texture2D>("treeshorizon");
                this.back5 = base.Content.Load<Texture2D>("treesnew");
                this.backday = base.Content.Load<Texture2D>("beachsky");
                this.backnight = base.Content.Load<Texture2D>("nightsky");
                this.backsunset = base.Content.Load<Texture2D>("beachsunset");
                this.clouds1 = base.Content.Load<Texture2D>("cloudslow");
                this.shaft = base.Content.Load<Texture2D>("shaft");
                if (!this.raining)
                {
                    // Dry world 2 creates 41 particles (0 through 40 inclusive), far fewer than
                    // the rain branch.
                    for (int i = 0; i <= 40; i++)
                    {
                        weatherData theNewData = new weatherData();
                        theNewData.position.X = rand.Next(0, 2560);
                        theNewData.position.Y = rand.Next(0, 1800);
                        theNewData.scale = rand.Next(0, 5);
                        // Dividing by 10f keeps the result fractional. A roll of 10–29 gives
                        // `acc.Y` from 1.0 to 2.9, so every particle has a positive Y value.
                        theNewData.acc.Y = rand.Next(10, 30) / 10f;
                        // A roll of -20 to 19 divided by 15f gives `acc.X` from about -1.33 to
                        // about 1.27. Unlike world 1, this sideways value can be either sign.
                        theNewData.acc.X = rand.Next(-20, 20) / 15f;
                        this.weatherList.Add(theNewData);
                    }
                }
                else
                {
                    // Same rain recipe as world 1: 351 drops, X 0–2559, Y 0–1799, scale 2 or 3.
                    for (int i = 0; i <= 350; i++)
                    {
                        weatherData theNewData = new weatherData();
                        theNewData.position.X = rand.Next(0, 2560);
                        theNewData.position.Y = rand.Next(0, 1800);
                        theNewData.scale = rand.Next(2, 4);
                        theNewData.acc.Y = rand.Next(35, 45) / theNewData.scale;
                        theNewData.acc.X = -3f;
                        this.weatherList.Add(theNewData);
                    }
                }
            }
            // World 3 loads three cloud layers and three back layers, including "cliff",
            // "beachsand" and "beachsea".
            if (this.world == 3)
            {
                this.grassybig = base.Content.Load<Texture2D>("beachbig");
                this.grassysmall = base.Content.Load<Texture2D>("beachsmall");
                this.grassyghostly = base.Content.Load<Texture2D>("beachghostly");
                this.clouds1 = base.Content.Load<Texture2D>("clouds1");
                this.clouds2 = base.Content.Load<Texture2D>("clouds2");
                this.clouds3 = base.Content.Load<Texture2D>("clouds3");
                this.back1 = base.Content.Load<Texture2D>("cliff");
                this.back2 = base.Content.Load<Texture2D>("beachsand");
                this.back3 = base.Content.Load<Texture2D>("beachsea");
                this.backday = base.Content.Load<Texture2D>("beachsky");
                this.backnight = base.Content.Load<Texture2D>("nightsky");
                this.backsunset = base.Content.Load<Texture2D>("beachsunset");
                this.turbineshaft = base.Content.Load<Texture2D>("turbineshaft");
                this.turbineblades = base.Content.Load<Texture2D>("turbineblades");
                // World 3 has no dry-weather branch. When `raining` is false it adds no particles,
                // and `weatherList` keeps only what it held before.
                if (this.raining)
                {
                    // Heaviest rain of the three worlds: 0 through 500 inclusive gives 501 drops,
                    // using the same speed formula as the other rain branches.
                    for (int i = 0; i <= 500; i++)
                    {
                        weatherData theNewData = new weatherData();
                        theNewData.position.X = rand.Next(0, 2560);
                        theNewData.position.Y = rand.Next(0, 1800);
                        theNewData.scale = rand.Next(2, 4);
                        theNewData.acc.Y = rand.Next(35, 45) / theNewData.scale;
                        theNewData.acc.X = -3f;
                        this.weatherList.Add(theNewData);
                    }
                }
            }
            // Intro sequence textures are loaded for every world, after the world-specific block.
            this.introtext = base.Content.Load<Texture2D>("introtext");
            this.introgp = base.Content.Load<Texture2D>("introgp");
            this.introdesk = base.Content.Load<Texture2D>("introdesk");
            this.introdesk2 = base.Content.Load<Texture2D>("introdesk2");
            this.introdesk3 = base.Content.Load<Texture2D>("introdesk3");
            this.introscreen = base.Content.Load<Texture2D>("introscreen");
            this.introboss = base.Content.Load<Texture2D>("introboss");
            this.introcanteen = base.Content.Load<Texture2D>("introcanteen");
            this.introcopier = base.Content.Load<Texture2D>("introcopier");
            this.introview = base.Content.Load<Texture2D>("introview");
            this.introwindow = base.Content.Load<Texture2D>("introwindow");
            this.introbroken = base.Content.Load<Texture2D>("introbroken");
            this.introoffice = base.Content.Load<Texture2D>("introoffice");
            this.introoffice2 = base.Content.Load<Texture2D>("introoffice2");
            this.introhead = base.Content.Load<Texture2D>("introhead");
            this.intronude = base.Content.Load<Texture2D>("intronude");
            this.introclothed = base.Content.Load<Texture2D>("introclothed");
            this.introclothes = base.Content.Load<Texture2D>("introclothes");
            this.introrun = base.Content.Load<Texture2D>("introrun");
            this.intropast1 = base.Content.Load<Texture2D>("intropast1");
            this.intropast2 = base.Content.Load<Texture2D>("intropast2");
            this.intropast3 = base.Content.Load<Texture2D>("intropast3");
            this.stabby = base.Content.Load<Texture2D>("stabby");
            // Several fields load assets with different names, for example `endarrow` from
            // "arrowoutline", `pauseappleconfirm` from "thoughtbubble3" and `thatsallfolks` from
            // "clockwipe". Search by asset name when replacing art.
            this.endarrow = base.Content.Load<Texture2D>("arrowoutline");
            this.targgem = base.Content.Load<Texture2D>("targgemoutline");
            this.stuffing = base.Content.Load<Texture2D>("stuffing2");
            this.stuffingglow = base.Content.Load<Texture2D>("stuffing");
            // Laser and fireball each get a second texture (`lasersolid`/`laserburst` and
            // `fireballglow`) loaded into separate fields next to the main sprite.
            this.laser = base.Content.Load<Texture2D>("laser2");
            this.lasersolid = base.Content.Load<Texture2D>("lasersolid");
            this.laserburst = base.Content.Load<Texture2D>("laserburst");
            this.fireball = base.Content.Load<Texture2D>("fireball2");
            this.fireballglow = base.Content.Load<Texture2D>("fireballglow");
            this.smoke1 = base.Content.Load<Texture2D>("smoke1");
            this.coin1 = base.Content.Load<Texture2D>("coinspin");
            this.fruits = base.Content.Load<Texture2D>("fruits");
            this.sparky = base.Content.Load<Texture2D>("spark");
            // `raindrop`, `snowflake`, `leaf` and `petals` are all loaded whatever the world or
            // weather flag, so no weather texture is missing after this method.
            this.raindrop = base.Content.Load<Texture2D>("raindrop");
            this.spritey = base.Content.Load<Texture2D>("spriteyell");
            this.spritew = base.Content.Load<Texture2D>("spritew2");
            this.snowflake = base.Content.Load<Texture2D>("snowflake");
            this.halo = base.Content.Load<Texture2D>("halo2");
            this.leaf = base.Content.Load<Texture2D>("leaf4");
            this.starspin = base.Content.Load<Texture2D>("starspin");
            this.coloureddeath = base.Content.Load<Texture2D>("coloureddeath");
            this.hotspot = base.Content.Load<Texture2D>("hotspot");
            this.petals = base.Content.Load<Texture2D>("petals");
            this.multfont = base.Content.Load<Texture2D>("multfont2");
            this.ajglow = base.Content.Load<Texture2D>("ajglow");
            this.victory = base.Content.Load<Texture2D>("victory2");
            this.readysteadygo = base.Content.Load<Texture2D>("readysteadygo2");
            // The field names keep the "gague" spelling of their asset names, so references must
            // use that spelling as it stands.
            this.multgague = base.Content.Load<Texture2D>("multgague1");
            this.multgagueback = base.Content.Load<Texture2D>("multgagueback");
            this.gaugebacking = base.Content.Load<Texture2D>("gaugebacking");
            this.colourgauge = base.Content.Load<Texture2D>("colourgauge");
            this.colourgaugebackground = base.Content.Load<Texture2D>("colourgaugebackground");
            this.rewindarrow = base.Content.Load<Texture2D>("rewindarrow");
            this.rewindarrow2 = base.Content.Load<Texture2D>("rewindarrow2");
            this.newmenu = base.Content.Load<Texture2D>("newmenu2");
            this.pausemenuw = base.Content.Load<Texture2D>("pausemenuw");
            this.writing = base.Content.Load<Texture2D>("writing");
            this.titlemenu = base.Content.Load<Texture2D>("mainmenu");
            this.pauseappleconfirm = base.Content.Load<Texture2D>("thoughtbubble3");
            this.menuarrow = base.Content.Load<Texture2D>("menuarrow2");
            this.controllerdiagram = base.Content.Load<Texture2D>("controllerdiagram2");
            // Three lightbulb textures (`lightbulb`, `lightbulbon2`, `lightbulbon3`) pair with the
            // `bulbon`, `bulboff` and `bulbding` sounds loaded earlier.
            this.lightbulb = base.Content.Load<Texture2D>("lightbulb");
            this.lightbulbon2 = base.Content.Load<Texture2D>("lightbulbon2");
            this.lightbulbon3 = base.Content.Load<Texture2D>("lightbulbon3");
            // The fade and gradient overlays are full-screen textures loaded once here rather than
            // generated at run time.
            this.fadetowhite = base.Content.Load<Texture2D>("fadetowhite");
            this.screenwhitegradient = base.Content.Load<Texture2D>("screenwhitegradient");
            this.screenwhitegradient2 = base.Content.Load<Texture2D>("screenwhitegradient2");
            this.fadetoblack = base.Content.Load<Texture2D>("fadetoblack");
            this.thatsallfolks = base.Content.Load<Texture2D>("clockwipe");
            this.poundsign = base.Content.Load<Texture2D>("poundsign");
            // IsLooped must be set before the first Play. XNA throws InvalidOperationException if
            // it is changed on an instance that has already played.
            this.wmloop.IsLooped = true;
            // Play is called before Volume drops to 0, so each loop is already running silently by
            // the end of this method. Making one audible only needs a later change to Volume, with
            // no restart.
            this.wmloop.Play();
            this.wmloop.Volume = 0f;
            this.bushloop.IsLooped = true;
            this.bushloop.Play();
            this.bushloop.Volume = 0f;
            // The same start-silent pattern applies to all four loop instances: `wmloop`,
            // `bushloop`, `smloop` and `pushloop`.
            this.smloop.IsLooped = true;
            this.smloop.Play();
            this.smloop.Volume = 0f;
            // `pushloop` shares its SoundEffect with `slidedown`, but looping and silencing it
            // here leaves `slidedown`'s own state untouched.
            this.pushloop.IsLooped = true;
            this.pushloop.Play();
            this.pushloop.Volume = 0f;
        }
    }
}
