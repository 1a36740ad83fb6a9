/*
 * Runs one frame of player input, rewind, physics and camera for a platformer, sharing all state
 * through fields of the partial Game1 class. UpdateSprite first turns keyboard, gamepad and mouse
 * state into press flags and clamped stick vectors. Those flags then drive, in this order: the
 * death pause, the rewind that restores snapshots from playerReList, and, unless rewinding, the
 * recording of a new snapshot. After that come jumping, pickup and throwing, aiming, running,
 * crouching and wall jumps, the per-type enemy and object updates, and finally the camera. The
 * order matters because later steps read flags and positions written by earlier ones.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace MyFirstGameTutorialSample
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
	
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {


        private void UpdateSprite(GameTime gameTime)
        {
			
		// A fresh Random is made on every call and passed to the helper updates below, so every
		// random choice in this frame draws from this one instance.
		System.Random rnd = new System.Random();
		
            KeyboardState keyboardState = Keyboard.GetState();
			GamePadState padState = GamePad.GetState(playerno);
			
			MouseState mouseState = Mouse.GetState();

            // These local flags start false each frame and are set only when a pressed key's name
            // matches one of the configurable key strings such as upchar or jumpchar.
            bool keyup = false;
            bool keydown = false;
            bool keyleft = false;
            bool keyright = false;

            bool keyjump = false;
            bool keythrow = false;
			bool keyaim = false;
			bool keyrewind = false;
			
			// With mouseswitch equal to 1, the left button jumps and the right button throws; any
			// other value swaps the two buttons.
			if (mouseswitch == 1) 
			{
			mousejump = mouseState.LeftButton == ButtonState.Pressed;
			mousethrow = mouseState.RightButton == ButtonState.Pressed;
			}
			else
			{
			mousethrow = mouseState.LeftButton == ButtonState.Pressed;
			mousejump = mouseState.RightButton == ButtonState.Pressed;
			}
				
			// Holding the throw mouse button counts frames in chuckycounter. When empty-handed, it
			// also asks for a pickup at once and sets havepickedup, so releasing the button does
			// not throw as well.
			if (mousethrow == true) 
			{
			if (carrying == 0) 
			{
			keythrow = true;
			havepickedup = true;
			}
			chuckycounter += 1;
			}
			
			pressed = keyboardState.GetPressedKeys();
			// Key names are compared as strings through Keys.ToString(), so the configured strings
			// must match the enum names exactly.
			for (int i = 0; i < pressed.Length; i++) {
			if (pressed.Length > 0) {
			if (pressed[i].ToString() == upchar) keyup = true;
			if (pressed[i].ToString() == downchar) keydown = true;
			if (pressed[i].ToString() == leftchar) keyleft = true;
			if (pressed[i].ToString() == rightchar) keyright = true;
			if (pressed[i].ToString() == jumpchar) keyjump = true;
			if (pressed[i].ToString() == throwchar) keythrow = true;
			if (pressed[i].ToString() == aimchar) keyaim = true;
			if (pressed[i].ToString() == rewindchar) keyrewind = true;
			
			// The throw key also bumps chuckycounter. Only the mouse flag keeps the counter alive
			// at the check below, so a keyboard press has its counter cleared again in the same
			// frame and never reaches the aiming threshold.
			if (pressed[i].ToString() == throwchar) 
			{
			if (carrying == 0) 
			{
			keythrow = true;
			}
			chuckycounter += 1;
			}
			
			if (pressed[i].ToString() == aimchar && showmainmenu == false) keyaim = true;
			}
			}
			
			// A mouse hold longer than 10 frames turns into aiming. When something is carried,
			// havepickedup is cleared so the release throws. On the release frame the counter is
			// still above 10, so aim and throw both fire and the throw goes along the aim
			// direction.
			if ((chuckycounter > 10) && (showmainmenu == false)) 
			{
			keyaim = true;
			if (carrying != 0) havepickedup = false;
			}
			
	        // The counter survives only while the mouse throw button stays down. On the first
	        // frame without it, a pending throw is issued unless this hold began with a pickup,
	        // and the counter resets.
	        if (chuckycounter > 0) {
						
			bool keepchuckycounter = false;
			
			if (mousethrow == true) keepchuckycounter = true;
			
			if (keepchuckycounter == false) {
			if (havepickedup == false) keythrow = true;
		
			havepickedup = false;
			chuckycounter = 0;
			}
			}
						
			// Scales duckbuffer into the lstick.Y level that counts as pressing down; for example,
			// duckbuffer 5 gives a threshold of 0.5.
			float duckthreshold = duckbuffer * 0.1f;
			
			// togglefullscreen is a one-shot request that is consumed here. On frames without a
			// request, applemenufudgeb is cleared instead.
			if (togglefullscreen == true) {
			    graphics.ToggleFullScreen();
				togglefullscreen = false;
			} else applemenufudgeb = false;
			
			// toggleres is also one-shot: the stored resolution is copied into the preferred back
			// buffer size and applied once.
			if (toggleres == true) {
					toggleres = false;
					
					graphics.PreferredBackBufferWidth = resolutionx;
					graphics.PreferredBackBufferHeight = resolutiony;
					graphics.ApplyChanges();
					
			}

            // Jump is the union of the bound key, the bound up key, the Up arrow, pad A and the
            // mouse jump button. The first pad A press switches playingwithpad on, and nothing
            // here turns it back off.
            if (keyjump == true || keyup == true || keyboardState.IsKeyDown(Keys.Up) == true || padState.IsButtonDown(Buttons.A) == true || mousejump == true)
            {
                
                pressjump = true;
				
				if (playingwithpad == false) {
				if (padState.IsButtonDown(Buttons.A) == true) playingwithpad = true;
				}
            }
            else pressjump = false;

            if (keythrow == true || padState.IsButtonDown(Buttons.X) == true)
            {
                presspickup = true;
            }
            else presspickup = false;

            // The first aiming frame clears the mouse offset and centres the cursor. Every aiming
            // frame then adds the cursor's distance from the centre and recentres it, so mousepx
            // and mousepy accumulate relative motion, clamped to ±300. The mouse state is re-read
            // after the first centring, so that frame adds zero.
            if (padState.IsButtonDown(Buttons.LeftTrigger) == true || padState.IsButtonDown(Buttons.RightTrigger) == true || keyaim == true)
            {
			if (aiming == false) {
			    mousepx = 0;
			mousepy = 0;
			Mouse.SetPosition(graphics.GraphicsDevice.PresentationParameters.BackBufferWidth / 2, graphics.GraphicsDevice.PresentationParameters.BackBufferHeight / 2);
			mouseState = Mouse.GetState(); }
			mousepx += mouseState.X - (graphics.GraphicsDevice.PresentationParameters.BackBufferWidth / 2);
			mousepy += mouseState.Y - (graphics.GraphicsDevice.PresentationParameters.BackBufferHeight / 2);
			Mouse.SetPosition(graphics.GraphicsDevice.PresentationParameters.BackBufferWidth / 2, graphics.GraphicsDevice.PresentationParameters.BackBufferHeight / 2);
			if (mousepx > 300) mousepx = 300;
			else if (mousepx < -300) mousepx = -300;
			if (mousepy > 300) mousepy = 300;
			else if (mousepy < -300) mousepy = -300;
                presstrigger = true;
			}
            else 
			{
			presstrigger = false;
			}

            // Right counts as pressed if any of these sources is active, including a left-stick or
            // lstick X above 0.5. The menu flag mirrors the game flag.
            if (keyright == false && keyboardState.IsKeyDown(Keys.Right) == false && padState.IsButtonDown(Buttons.DPadRight) == false && padState.ThumbSticks.Left.X <= 0.5 && lstick.X <= 0.5)
            {
                pressright = false;
                menuright = false;
            }
            else
            {
                pressright = true;
                menuright = true;
            }


            if (keyleft == false && keyboardState.IsKeyDown(Keys.Left) == false && padState.IsButtonDown(Buttons.DPadLeft) == false && padState.ThumbSticks.Left.X >= -0.5 && lstick.X >= -0.5)
            {
                pressleft = false;
                menuleft = false;
            }
            else
            {
                pressleft = true;
                menuleft = true;
            }

            // Unlike menudown below, ducking also accepts either shoulder button, and its lstick.Y
            // limit is duckthreshold instead of a fixed 0.5.
            if (keydown == false && keyboardState.IsKeyDown(Keys.Down) == false && padState.IsButtonDown(Buttons.DPadDown) == false && padState.IsButtonDown(Buttons.RightShoulder) == false && padState.IsButtonDown(Buttons.LeftShoulder) == false && padState.ThumbSticks.Left.Y >= -0.5 && lstick.Y <= duckthreshold)
            {
				pressdown = false;
            }
            else
            {
                pressdown = true;
            }
			
			// Maps the clamped mouse offset into −1..1; for example, mousepx 150 gives 0.5.
			Vector2 mousesticks = new Vector2(mousepx/300f, mousepy/300f);
			
			// Each axis sums pad stick, lstick or rstick, and mouse input, then clamps to −1..1.
			// The left pad stick's Y is negated here, while the right stick's Y is added as is.
			moveleftstick = new Vector2(MathHelper.Clamp(padState.ThumbSticks.Left.X + lstick.X + mousesticks.X, -1f, 1f),MathHelper.Clamp((-padState.ThumbSticks.Left.Y + lstick.Y + mousesticks.Y), -1f, 1f));
			moverightstick = new Vector2(MathHelper.Clamp(padState.ThumbSticks.Right.X + rstick.X + mousesticks.X, -1f, 1f),MathHelper.Clamp((padState.ThumbSticks.Right.Y + rstick.Y + mousesticks.Y), -1f, 1f));

			
			// Checked every frame: while the window is inactive the media player is muted and the
			// music category paused, and both are restored once it becomes active again.
			if (this.IsActive == false) {
            if (minimised == false) minimised = true;
            MediaPlayer.IsMuted = true;
			musicCategory.Pause();
            }
            else
            {
			MediaPlayer.IsMuted = false;
            musicCategory.Resume();
			minimised = false;
            }
			
            // Escape or Start opens the menu. A left click also does, but only on the title screen
            // before the main menu shows. Escape raises menucancel as well.
            if (keyboardState.IsKeyDown(Keys.Escape) == true || padState.IsButtonDown(Buttons.Start) == true || (titlescreenon == true && showmainmenu == false && mouseState.LeftButton == ButtonState.Pressed))
            {
                menustart = true;
            }
            else menustart = false;

            if (keyboardState.IsKeyDown(Keys.Enter) == true || padState.IsButtonDown(Buttons.A) == true)
            {
                menuconfirm = true;
            }
            else menuconfirm = false;

            if (keyboardState.IsKeyDown(Keys.Escape) == true || mouseState.RightButton == ButtonState.Pressed || padState.IsButtonDown(Buttons.B) == true)
            {
                menucancel = true;
            }
            else menucancel = false;


            if (keydown == false && keyboardState.IsKeyDown(Keys.Down) == false && padState.IsButtonDown(Buttons.DPadDown) == false && padState.ThumbSticks.Left.Y >= -0.5 && lstick.Y <= 0.5)
            {
                menudown = false;
            }
            else
            {
                menudown = true;
            }

            if (keyup == false && keyboardState.IsKeyDown(Keys.Up) == false && padState.IsButtonDown(Buttons.DPadUp) == false && padState.ThumbSticks.Left.Y <= 0.5 && lstick.Y >= -0.5)
            {
                menuup = false;
            }
            else
            {
                menuup = true;
            }

// The horizontal speed cap is ±6, widened to ±8 during a wall jump. It is applied before this
// frame's acceleration below, so the speed actually moved can exceed it by one step, for example 6
// + 0.4 = 6.4.
if (walljumptimer == 0) playeraccx = MathHelper.Clamp(playeraccx, -6.0f, 6.0f);
 else playeraccx = MathHelper.Clamp(playeraccx, -8.0f, 8.0f);
			
			// The death pause advances only when it is already nonzero and no rewind is running.
			// Its first frame plays a scratch and silences music. Once it passes 60, music volume
			// returns to musicvol/10 (musicvol 7 gives 0.7), the death is tallied, isdead is set
			// and rewinding is disabled.
			if (isrewinding == false && deathpause > 0) {

			if (deathpause == 1) {
			soundscratch1.Play(0.6f , 0.0f, 0.0f);
			MediaPlayer.Volume = 0.0f;
			}
			
			deathpause += 1;

			pausingallowed = false;
			
			if (deathpause > 60) {
			    MediaPlayer.Volume = 1.0f * (musicvol/10f);
				tallydead += 1;
				deathpause = 0;
				isdead = 1;
				ballinplay = false;
				pausingallowed = false;
				flashbacktimer = 0;
				enableflashback = false;
			    }
			}

			// Rewinding needs a flashback left, no victory timer, an enabled flashback, a live
			// player and Y or the rewind key held. Each frame it lowers the snapshot index by 1
			// and drains flashbacktimer by 2. freezed = 2 skips the normal simulation block below.
			if (flashbacksleft > 0 && victorytimer == 0 && enableflashback == true && isdead == 0 && (padState.IsButtonDown(Buttons.Y) || keyrewind == true))
			{
			// The tape sound starts only when rewinding begins from the full index of 180.
			if (flashback == 180) {
			rewindinstance = soundtaperew.CreateInstance();
			rewindinstance.Play();
			rewindinstance.Volume = 0.9f;
			}
			MediaPlayer.Volume = 0.0f;
			
			freezed = 2;
            flashback -= 1;
			flashbacktimer -= 2;
			isrewinding = true;
			pausingallowed = false;
			multspin = -15;
			multimer = 0;

			// Reaching index 0 ends the rewind. Sounds stop, music returns and the index points at
			// the newest remaining snapshot again. On difflevel 1 no further rewinds are allowed.
			if (flashback == 0) {
			soundtapestop.Play(0.9f , 0.0f, 0.0f);
			if (rewindinstance.State == SoundState.Playing) {
			rewindinstance.Stop();
			}
            rewindinstance.Dispose();
			 MediaPlayer.Volume = 1.0f * (musicvol/10f);
			isrewinding = false;
			freezed = 0;
			flashback = playerReList.Count - 1;
			enableflashback = false;
			flashbacktimer = 0;
			deathpause = 0;
			pausingallowed = true;
			pausebeforerewind = 200;

			if (difflevel == 1) flashbacksleft = 0;

			}
			}
			else if (isrewinding == true) {
			soundtapestop.Play(0.9f , 0.0f, 0.0f);
			if (rewindinstance.State == SoundState.Playing) {
			rewindinstance.Stop();
			}
            rewindinstance.Dispose();
			MediaPlayer.Volume = 1.0f * (musicvol/10f);
			isrewinding = false;
			flashback = playerReList.Count - 1;
			enableflashback = false;
			flashbacktimer = 0;
			deathpause = 0;
			pausingallowed = true;
			freezed = 0;
			
			if (difflevel == 1) flashbacksleft = 0;
			}
		
			
			// The index was already decremented above, so each frame restores an older snapshot
			// and then removes it from the list. Every field copied here must match the one
			// recorded below; a field added to playerRe needs both copies.
			if (isrewinding == true) {
			reversecoins(rnd);
			reversebullets(rnd);
			playerRe playera = playerReList[flashback];
			playerposition = playera.position;
						playeraccx = playera.acc.X;
						playeraccy = playera.acc.Y;
						jump = playera.jump;
						riding = playera.riding;
						carrying = playera.carrying;
						ispushing = playera.ispushing;
						cameraloop = playera.cameraloop;
						cameraloopacc = playera.cameraloopacc;
						loop = playera.loop;
						red = playera.red;
						blue = playera.blue;
						green = playera.green;
						yellow = playera.yellow;
						nocolour = playera.nocolour;
						shadowkin = playera.shadowkin;
						crouching = playera.crouching;
						inprocessofcrouching = playera.inprocessofcrouching;
						lowerenemy = playera.lowerenemy;
						aiming = playera.aiming;
						facing = playera.facing;
						score = playera.score;
						hiscore = playera.hiscore;
						camera = playera.camera;
						cameraacc = playera.cameraacc;
						runframe = playera.runframe;
						animdelay = playera.animdelay;
						touchframe = playera.touchframe;
						pickupframe = playera.pickupframe;
						throwframe = playera.throwframe;
						throwframetimer = playera.throwframetimer;

			// Slots 1..enemy[0].freq hold enemies, and the next objectno slots hold objects. Both
			// ranges are saved and restored together.
			for (int i = 1; i <= enemy[0].freq + objectno; i++) {
						enemy[i].type = playera.type[i];
						enemy[i].extype = playera.extype[i];
						enemy[i].position = playera.enposition[i];
						enemy[i].acc = playera.enacc[i];
						enemy[i].jump = playera.enjump[i];
						enemy[i].isalive = playera.isalive[i];
						enemy[i].ridden = playera.enridden[i];
						enemy[i].carrying = playera.encarrying[i];
						enemy[i].thrown = playera.thrown[i];
						enemy[i].width = playera.width[i];
						enemy[i].height = playera.height[i];
						enemy[i].freq = playera.freq[i];
						enemy[i].rotate = playera.rotate[i];
						enemy[i].transparent = playera.transparent[i];
						enemy[i].fire = playera.fire[i];
						enemy[i].squishx = playera.squishx[i];
						enemy[i].squishy = playera.squishy[i];
						enemy[i].squashyacc = playera.squashyacc[i];
						enemy[i].animframe = playera.animframe[i];
						enemy[i].animdelay = playera.enanimdelay[i];
						enemy[i].facing = playera.enfacing[i];
						enemy[i].colour = playera.colour[i];
						enemy[i].onscreen = playera.onscreen[i];
						enemy[i].onblock = playera.onblock[i];
						enemy[i].angle = playera.angle[i];
						enemy[i].angleacc = playera.angleacc[i];
						enemy[i].radius = playera.radius[i];
						enemy[i].timer = playera.timer[i];
						enemy[i].speed = playera.speed[i];
						enemy[i].landed = playera.landed[i];
						enemy[i].hithead = playera.hithead[i];
						enemy[i].shadow = playera.shadow[i];
						enemy[i].speed2 = playera.speed2[i];
						}
						playerReList.RemoveAt(flashback);
			}

		// Values 0 and 1 of freezed run this block. Enemy and object updates further down
		// additionally need freezed to be 0.
		if (freezed < 2) {

			// Keeps the cursor at the window centre while focused, so each frame's mouse offset is
			// measured from there.
			if (this.IsActive == true) {
			Mouse.SetPosition(graphics.GraphicsDevice.PresentationParameters.BackBufferWidth / 2, graphics.GraphicsDevice.PresentationParameters.BackBufferHeight / 2);
			}
			
			// Counts play time while victorymessage equals 180, treating 60 calls as one second
			// and 60 seconds as one minute.
			if (victorymessage == 180) 
			{
			tallyframes += 1;
			if (tallyframes >= 60) {
			tallyframes = 0;
			tallysec += 1;
			}
			if (tallysec >= 60) {
			tallysec = 0;
			tallymin += 1;
			}			
			}

			// While pausing is allowed, flashbacktimer charges one per frame. Above 365 it holds
			// at 365 and makes rewinding available, so a reset timer needs about 365 frames of
			// play.
			if (pausingallowed == true) {
			    flashbacktimer += 1;
				if (flashbacktimer > 365) {
				flashbacktimer = 365;
				enableflashback = true;
				}
				}

            // A snapshot is recorded on every second call. The index is capped at 180. The oldest
            // entry is dropped once the list holds more than 180, so at most 181 snapshots, about
            // 362 frames, are kept.
            rewinddelay += 1;
            if (rewinddelay > 1)
            {
                rewinddelay = 0;
                flashback += 1;
                if (flashback > 180) flashback = 180;
                if (playerReList.Count > 180)
                {
                    //Remove the oldest position
                    playerReList.RemoveAt(0);
                }
                //Add the new player position
                playerRe playerbackup = new playerRe();
                playerbackup.position = playerposition;
                playerbackup.acc = new Vector2(playeraccx, playeraccy);
                playerbackup.jump = jump;
                playerbackup.riding = riding;
				playerbackup.carrying = carrying;
				playerbackup.ispushing = ispushing;
				playerbackup.red = red;
				playerbackup.blue = blue;
				playerbackup.green = green;
				playerbackup.yellow = yellow;
				playerbackup.nocolour = nocolour;
				playerbackup.shadowkin = shadowkin;
				playerbackup.crouching = crouching;
				playerbackup.inprocessofcrouching = inprocessofcrouching;
				playerbackup.lowerenemy = lowerenemy;
				playerbackup.aiming = aiming;
				playerbackup.facing = facing;
				playerbackup.score = score;
				playerbackup.hiscore = hiscore;
				playerbackup.cameraloop = cameraloop;
				playerbackup.cameraloopacc = cameraloopacc;
				playerbackup.loop = loop;
				playerbackup.camera = camera;
				playerbackup.cameraacc = cameraacc;
				playerbackup.runframe = runframe;
				playerbackup.animdelay = animdelay;
				playerbackup.touchframe = touchframe;
				playerbackup.pickupframe = pickupframe;
				playerbackup.throwframe = throwframe;
				playerbackup.throwframetimer = throwframetimer;
				
				for (int i = 1; i <= enemy[0].freq + objectno; i++) {
						playerbackup.type[i] = enemy[i].type;
						playerbackup.extype[i] = enemy[i].extype;
						playerbackup.enposition[i] = enemy[i].position;
						playerbackup.enacc[i] = enemy[i].acc;
						playerbackup.enjump[i] = enemy[i].jump;
						playerbackup.isalive[i] = enemy[i].isalive;
						playerbackup.enridden[i] = enemy[i].ridden;
						playerbackup.encarrying[i] = enemy[i].carrying;
						playerbackup.thrown[i] = enemy[i].thrown;
						playerbackup.width[i] = enemy[i].width;
						playerbackup.height[i] = enemy[i].height;
						playerbackup.freq[i] = enemy[i].freq;
						playerbackup.rotate[i] = enemy[i].rotate;
						playerbackup.transparent[i] = enemy[i].transparent;
						playerbackup.fire[i] = enemy[i].fire;
						playerbackup.squishx[i] = enemy[i].squishx;
						playerbackup.squishy[i] = enemy[i].squishy;
						playerbackup.squashyacc[i] = enemy[i].squashyacc;
						playerbackup.animframe[i] = enemy[i].animframe;
						playerbackup.enanimdelay[i] = enemy[i].animdelay;
						playerbackup.enfacing[i] = enemy[i].facing;
						playerbackup.colour[i]= enemy[i].colour;
						playerbackup.onscreen[i] = enemy[i].onscreen;
						playerbackup.onblock[i] = enemy[i].onblock;
						playerbackup.angle[i] = enemy[i].angle;
						playerbackup.angleacc[i] = enemy[i].angleacc;
						playerbackup.radius[i] = enemy[i].radius;
						playerbackup.timer[i] = enemy[i].timer;
						playerbackup.speed[i] = enemy[i].speed;
						playerbackup.landed[i] = enemy[i].landed;
						playerbackup.hithead[i] = enemy[i].hithead;
						playerbackup.shadow[i] = enemy[i].shadow;
						playerbackup.speed2[i] = enemy[i].speed2;
				}
                playerReList.Add(playerbackup);
            }

            // A new jump needs the player grounded, jump released since the last one (jumpfudge),
            // not aiming and isdead below 60. Take-off speed is −14.3, or −13.2 while carrying, or
            // −8.3 from a crouch.
            if (pressjump == true) { //Jump player
                
                if (jump == false && jumpfudge == false &&
					aiming == false && isdead < 60) {
				
					soundjump.Play(0.4f , 0.0f, 0.0f);
				
                    if (crouching == false)
                    {
                    	jump = true;
						if (carrying == 0) playeraccy = -14.3f;
						else playeraccy = -13.2f;
                    	jumpfudge = true;
                    	riding = 0;
					}
					else {
						jump = true;
						playeraccy = -8.3f;
						jumpfudge = true;
						riding = 0;
						
					}
                    
			} else
			{
				// Holding jump while still rising faster than 6 adds 0.4 upward each frame. With
				// gravity's 0.8 this halves the slowdown: −14.3 becomes −14.7, then −13.9.
				if (playeraccy < -6.0f) 
				{
				
				lowjump = true;
				
				if (walljumptimer == 0) playeraccy -= 0.4f; else playeraccy *= 1.032f;
					
				}
			}
			}
			else
			{
				// Releasing jump during the held boost cuts the upward speed to 70%, so a short
				// press gives a lower jump.
				if (lowjump == true) {
					lowjump = false;
					//hold down jump for higher jump
					playeraccy *= 0.7f;
				}
				jumpfudge = false;
			}
			
			if (presspickup == true) {
			
			// A plain throw needs no aiming and the player below Y 90. The vertical speed is the
			// player's own, scaled by 1.5 when rising slower than 5. Horizontal speed is ±8 plus
			// 1.5 times the player's, and the sign depends on facing.
			if (aiming == false && carrying > 0 && throwfudge == false && playerposition.Y > 90f) {
			enemy[carrying].carrying = false;
			enemy[carrying].thrown = true;
			pickupframe = -1;
			throwfudge = true;
            inprocessofcrouching = 0;
			
			aim.X = enemy[carrying].acc.X;
			if (playeraccy > -5f) {
			enemy[carrying].acc.Y = playeraccy * 1.5f;
			} else enemy[carrying].acc.Y = playeraccy;
			
			if (facing == false) {
			enemy[carrying].acc.X = 8f + (playeraccx * 1.5f);
			if (enemy[carrying].acc.Y < -7f) throwframe = 7;
			else if (enemy[carrying].acc.Y > 3f) throwframe = 1;
			else throwframe = 0;
            }
			else
			{
			enemy[carrying].acc.X = -8f + (playeraccx * 1.5f);
			if (enemy[carrying].acc.Y < -7f) throwframe = 5;
			else if (enemy[carrying].acc.Y > 3f) throwframe = 3;
			else throwframe = 4;
			}
			
			// Throw speed sets the sound pitch: standing still facing right gives (8, 0), speed 8
			// and pitch about −0.03. Speeds above 16.5 add a grunt.
			float throwthrough = Convert.ToSingle(Math.Sqrt((enemy[carrying].acc.X * enemy[carrying].acc.X) + (enemy[carrying].acc.Y * enemy[carrying].acc.Y)));
			
			soundthrow.Play(0.2f , -0.3f + (throwthrough / 30f), 0.0f);
			if (throwthrough > 16.5f) soundthrowgrunt.Play(0.2f , 0.6f, 0.0f);
	
			carrying = 0;
			
			}
			
			
			// Picks up the entity being ridden. throwfudge is already true after a throw in the
			// same press, so throwing and picking up cannot chain until the button is released.
			if (aiming == false && riding > 0 && carrying == 0 && crouching == false && throwfudge == false) {
			soundliftswish.Play(0.2f , -0.3f , 0.0f);
			if (rnd.Next(0, 2) == 1) soundlift.Play(0.2f , 0.65f , 0.0f);
			carrying = riding;
			enemy[carrying].carrying = true;
			riding = 0;
            inprocessofcrouching = 0;
			
			// A carried entity is switched to type 9, which the enemy dispatch below sends to
			// updateenemy9. Its animation frame depends on extype.
			enemy[carrying].type = 9;
			enemy[carrying].thrown = false;
			enemy[carrying].ridden = false;
			enemy[carrying].squishx = 0;
			enemy[carrying].squishy = 0;
			
			if (enemy[carrying].extype == 0) {
			enemy[carrying].animframe = 3;
			}
			else if (enemy[carrying].extype == 1) {
			enemy[carrying].animframe = 3;
			}
			else if (enemy[carrying].extype == 6) {
			enemy[carrying].animframe = 3;
			}
			else if (enemy[carrying].extype == 7) {
			enemy[carrying].animframe = 0;
			}
			else if (enemy[carrying].extype == 8)
			{
			enemy[carrying].animframe = 1;
			enemy[carrying].jump = false;
			}
			else if (enemy[carrying].extype == 10) 
			{
			enemy[carrying].animframe = 3;
			enemy[carrying].animdelay = 0;
			enemy[carrying].fire = 10;
			}
			
			// Downward motion stops and upward motion is kept. jump is set so gravity takes over
			// again on the next step.
			if (playeraccy >= 0) playeraccy = 0;
			throwfudge = true;
			jump = true;
			pickupframe = 1;
			}
			}
			else throwfudge = false;
			
			if (presstrigger == true) {
			
			if (keyup == true || keyboardState.IsKeyDown(Keys.Up) == true || padState.IsButtonDown(Buttons.DPadUp) == true)
            {
				// The digital aim moves 0.04 per frame in each pressed direction, and its length
				// is capped at 1.
				digiaim.Y -= 0.04f;
            }
			else if (keydown == true || keyboardState.IsKeyDown(Keys.Down) == true || padState.IsButtonDown(Buttons.DPadDown) == true)
            {
				digiaim.Y += 0.04f;
            }
			
			if (keyleft == true || keyboardState.IsKeyDown(Keys.Left) == true || padState.IsButtonDown(Buttons.DPadLeft) == true) {
				digiaim.X -= 0.04f;
			}
			else if (keyright == true || keyboardState.IsKeyDown(Keys.Right) == true || padState.IsButtonDown(Buttons.DPadRight) == true) {
				digiaim.X += 0.04f;
			}
			
			if (digiaim.Length() > 1f) digiaim.Normalize();
			
			aiming = true;
			// Combined aim is capped at length 1 and then scaled to 1.05. An aimed throw therefore
			// reaches at most 1.05 × 25 = 26.25, just above the 24 grunt threshold.
			aim = moveleftstick + digiaim;
			if (aim.Length() > 1f) aim.Normalize();
			
			aim *= 1.05f;
			
			if (aim.X > 0) facing = false;
				else if (aim.X < 0) facing = true;
			
			// An aimed throw happens only on the ground. It launches the carried entity at aim ×
			// 25 and chooses one of eight throw frames from the aim's direction zones.
			if (carrying > 0 && jump == false && presspickup == true) {
			
			aiming = false;
			enemy[carrying].carrying = false;
			enemy[carrying].thrown = true;
			throwfudge = true;
			enemy[carrying].acc.X = aim.X * 25;
			enemy[carrying].acc.Y = aim.Y * 25;
			
			float throwthrough = Convert.ToSingle(Math.Sqrt((enemy[carrying].acc.X * enemy[carrying].acc.X) + (enemy[carrying].acc.Y * enemy[carrying].acc.Y)));
			
			soundthrow.Play(0.2f , -0.3f + (throwthrough / 40f), 0.0f);
			if (throwthrough > 24f) soundthrowgrunt.Play(0.2f , 0.6f, 0.0f);
			
			if (aim.X > 0.2) {
			if (aim.Y > 0.3) throwframe = 1;
			else if (aim.Y < -0.3) throwframe = 7;
			else throwframe = 0;
			}
			else if (aim.X < -0.2) {
			if (aim.Y > 0.3) throwframe = 3;
			else if (aim.Y < -0.3) throwframe = 5;
			else throwframe = 4;
			}
			else {
			if (aim.Y > 0f) throwframe = 2;
			else throwframe = 6;
			}
			
			carrying = 0;
			}
			
			}
			else
			{
			// Outside aiming the digital aim resets to a slight upward bias, so a fresh aim starts
			// pointing up.
			aiming = false;
			digiaim.X = 0f;
			digiaim.Y = -0.1f;
			mousepx = 0;
			mousepy = 0;
			}

            // Running needs no loop sequence, no aiming and throwframe equal to 10. On the ground
            // it accelerates by 0.4. In the air it accelerates by 0.2, or by 0.4 when reversing.
            // Right is checked first, so right wins when both are held.
            if (loop == false && aiming == false && throwframe == 10 && pressright == true)
            {
				istryingtomove = true;
				if (jump == false) {
				playeraccx += 0.4f;
				tieflop = 6;
				}
				else
				{
				if (playeraccx < 0) playeraccx += 0.4f; else
				playeraccx += 0.2f;
				}
				if (walljumptimer == 0) facing = false;
            }

            else if (loop == false && aiming == false && throwframe == 10 && pressleft == true)
            {
				if (jump == false) {
				playeraccx -= 0.4f;
				tieflop = 6;
				}
				else
				{
				if (playeraccx > 0) playeraccx -= 0.4f; else
				playeraccx -= 0.2f;
				}
                	if (walljumptimer == 0) facing = true;
					istryingtomove = true;
            }

            else
            {
				// With no input, speed decays by ×0.8 on the ground, ×0.9 in the air or ×0.98
				// during a wall jump, and snaps to 0 below 0.2. For example, 6 on the ground goes
				// 4.8, then 3.84.
				istryingtomove = false;
				
				if (jump == false) playeraccx *= 0.8f;
				else
				{
				if (walljumptimer == 0) playeraccx *= 0.9f;
				else playeraccx *= 0.98f;
				}
					
				if (Math.Abs(playeraccx) < 0.2f) playeraccx = 0;
            }

	// Crouching starts only on the ground with nothing carried and no aiming.
	if (aiming == false && carrying == 0 && pressdown == true) {
		if (crouching == false && jump == false) {
		runframe = 0;
		animdelay = 0;
		crouching = true;
		inprocessofcrouching = 1;
		}

		} else if (loop == false && playerposition.Y > 60f && crouching == true) {

// Map cells are 50 wide and 40 tall. The player's box spans X+5 to X+45, so X = 120 checks columns
// 2 and 3 in its own row and the one below. Any value below 91 there keeps the crouch.
playerfallxleft = (Convert.ToInt32(playerposition.X) + 5) / 50;
playerfallxright = (Convert.ToInt32(playerposition.X) + 45) / 50;
playermapy = Convert.ToInt32(playerposition.Y) / 40;

		bool keepcrouching = false;
		if (mapchar[playerfallxleft,playermapy] < 91 || mapchar[playerfallxright,playermapy] < 91 || mapchar[playerfallxleft,playermapy+1] < 91 || mapchar[playerfallxright,playermapy+1] < 91) {
		keepcrouching = true;
		}

		// Objects of types 21, 23, 24 or 26 that overlap the player's box also prevent standing
		// up.
		for (int i = enemy[0].freq + 1; i <= enemy[0].freq + objectno; i++)
			    {
				if (enemy[i].isalive == true)
				{
					if (enemy[i].type == 21 || enemy[i].type == 23 || enemy[i].type == 24 || enemy[i].type == 26) {
					if (
					((playerposition.X + 45) > enemy[i].position.X) && ((playerposition.X + 5) < (enemy[i].position.X + enemy[i].width)) && ((playerposition.Y + 0) < enemy[i].position.Y + enemy[i].height - 5f) && ((playerposition.Y + 40) > enemy[i].position.Y)
					)
					{
					keepcrouching = true;
					}
					}
				}
				}

		if (keepcrouching == false) {
		crouching = false;
        inprocessofcrouching = -1;
		runframe = 0;
		}
		}


            if (jump == true)
            {
            	// Gravity adds 0.8 per frame, or 0.6 during a wall jump, with a terminal speed of
            	// 11. While falling at terminal speed, camerastiffen grows to at most 18, which
            	// shortens the camera's Y easing divisor below.
            	if (walljumptimer == 0) playeraccy += 0.8f; else playeraccy += 0.6f;
                if (playeraccy > 11)
                {
                    playeraccy = 11;
                    camerastiffen += 0.8f;
                    if (camerastiffen > 18) camerastiffen = 18;
                }
                else camerastiffen = 0;

                // walljump is nonzero when touching a wall, and its sign gives the side. Any
                // horizontal motion into it grabs the wall, cuts falling speed to 70% each frame
                // and loops the slide sound.
                if (walljump != 0 && carrying == 0)
                {
                    if (playeraccx != 0)
                    {
                        playerwallgrab = true;
			touchframe = 0;
			if (playeraccy > 0) playeraccy *= 0.7f;

			if (slidedown.State != SoundState.Playing) {
			slidedown.IsLooped = true;
			slidedown.Play();
			slidedown.Volume = 1.0f;
			}

                    }
                    // A wall jump sets a 39-frame walljumptimer, −9 vertical and ±8 horizontal
                    // away from the wall. The sound choice uses 0..4: two values each for the
                    // first two sounds and one value for the last.
                    if (pressjump == true && loop == false && playerposition.Y > 60)
                    {
			if (jumpfudge == false) {
                        blurposition[0] = playerposition;
                        blurposition[1] = playerposition;
                        blurposition[2] = playerposition;
                        blurposition[3] = playerposition;
                        blurposition[4] = playerposition;
			walljumptimer = 1;
			jumpfudge = true;
			playeraccy = -9f;

                        if (walljump == 1)
                        {
			    playeraccx = 8;
                            facing = false;

				int jumpsound = rnd.Next(0, 5);
				if (jumpsound < 2) soundjump2.Play(0.4f , 0.7f , 0.0f);
				else if (jumpsound < 4) soundjump3.Play(0.4f , 0.5f , 0.0f);
				else soundjump1.Play(0.4f , 0.7f , 0.0f);

            	// Emits 11 dust particles, i = −10..10 in steps of 2, with vertical speeds from
            	// −1.5 to −0.5 and horizontal speeds from 1.25 to 2.375.
            	for (int i = -10; i <= 10; i += 2)
        	{
        		ParticleData parta = new ParticleData();
		parta.position.X = playerposition.X - 5;
		parta.acc = new Vector2((rnd.Next(10, 20) / 8f), (i / 20f) - 1f);
		parta.position.Y = playerposition.Y + 60 + rnd.Next(-20, 20);
				parta.scale = 0.5f;
				parta.fade = 0.6f;
				particleList.Add(parta);
			}

                        }
                        else if (walljump == -1)
                        {
			    playeraccx = -8;
                            facing = true;

				int jumpsound = rnd.Next(0, 5);
				if (jumpsound < 2) soundjump2.Play(0.4f , 0.7f , 0.0f);
				else if (jumpsound < 4) soundjump3.Play(0.4f , 0.5f , 0.0f);
				else soundjump1.Play(0.4f , 0.7f , 0.0f);

            	for (int i = -10; i <= 10; i += 2)
        	{
        		ParticleData parta = new ParticleData();
		parta.position.X = playerposition.X + 35;
		parta.acc = new Vector2(-(rnd.Next(10, 20) / 8f), (i / 20f) - 1f);
		parta.position.Y = playerposition.Y + 60 + rnd.Next(-20, 20);
				parta.scale = 0.5f;
				parta.fade = 0.6f;
				particleList.Add(parta);
			}

                        }
                        }
                    }

                }

            }
            else camerastiffen = 0;
			
			// The slide instance is stopped, disposed and replaced with a fresh one, so it is
			// ready to loop from the start on the next wall contact.
			if (walljump == 0 || jump == false || istryingtomove == false) {
			if (slidedown.State == SoundState.Playing) {
			slidedown.Stop();
			slidedown.Dispose();
			slidedown = soundslide.CreateInstance();	
			}
			}

            // The wall-jump timer counts from 1 and clears at 40, so its effects last 39 frames.
            if (walljumptimer != 0)
            {
                walljumptimer += 1;
                if (walljumptimer == 40)
                {
                    walljumptimer = 0;
                }
            }
			
            playerposition.X += playeraccx;
            playerposition.Y += playeraccy;
			
			// Running advances one of 14 frames every second call. Pushing advances one of 8
			// frames every fourth call, with loop volume set to block speed clamped to 4, divided
			// by 4.1.
			if (crouching == false) {

			if (ispushing == 0) {
			pushloop.Volume = 0f;
			animdelay += 1;
			if (animdelay > 1f)
			{
			    animdelay = 0;
			    runframe += 1;
			    if (runframe > 13) runframe = 0;
			}
			}
			else
			{

			pushloop.Volume = Math.Abs((MathHelper.Clamp(enemy[blockbeingpushed].acc.X, -4.0f, 4.0f) / 4.1f));
			animdelay += 1;

			if (animdelay > 3f)
			{
			    animdelay = 0;
			    runframe += 1;
			    if (runframe > 7) runframe = 0;
			}
			}

			} else
			{

			// The crouch-walk cycle wraps across 16 frames. Moving right steps it backward every 3
			// calls and moving left forward every 3 calls, relying on animdelay staying a whole
			// number.
			if (runframe == 16) runframe = 0;
			 else if (runframe == -1) runframe = 15;
			 
			if (playeraccx > 0.5f)
			{
			animdelay += 1f;
			if (animdelay == 3f)
			{
			animdelay = 0;
			runframe -= 1;
			}
			}
			else if (playeraccx < -0.5f)
			{
			animdelay -= 1f;
			if (animdelay == -1f)
			{
			animdelay = 2;
			runframe += 1;
			}
			}
			
			}

		if (freezed == 0) {

		ridingxfudge = 0f;
		int asdf = rnd.Next(0, 10);

            // Landing and head-hit flags are cleared before each enemy's per-type update sets them
            // again. Types outside 0..13 are not updated here.
            for (int i = 1; i <= enemy[0].freq; i++)
            {
		    enemy[i].landed = false;
		    enemy[i].hithead = false;

				if (enemy[i].isalive == true)
				{

                        // Shadow entities spawn fungus only on frames where the snapshot counter
                        // just reset, which is every second call.
                        if (enemy[i].shadow == true && rewinddelay == 0)
                        {
			FungusData fungus = new FungusData();
		fungus.acc = rnd.Next(20, 30) / 10f;
		fungus.rotate = rnd.Next(0, 628) / 9f;
		fungus.position.X = enemy[i].position.X + 10 + rnd.Next(0, 20);
		fungus.position.Y = enemy[i].position.Y + 10 + rnd.Next(0, 50);
		fungusList.Add(fungus);
                        }
			switch (enemy[i].type)
			{
			case 0: updateenemy0(i, rnd);			break;
			case 1: updateenemy1(i, rnd);			break;
			case 2: updateenemy2(i, rnd);			break;
			case 3: updateenemy3(i);			break;
			case 4: updateenemy4(i);			break;
			case 5: updateenemy5(i, rnd);			break;
			case 6: updateenemy6(i, rnd);			break;
			case 7: updateenemy7(i, rnd);			break;
			case 8: updateenemy8(i);			break;
			case 9: updateenemy9(i, rnd);			break;
			case 10: updateenemy10(i);			break;
			case 11: updateenemy11(i, rnd);			break;
			case 12: updateenemy12(i, rnd);			break;
			case 13: updateenemy13(i, rnd);			break;
			}

				}
            }

			multimer -= 1;
			updatecoins(rnd);
			updatebullets(rnd);
			updateparticles();
			updatefungus();
			updatesparks();
			updatepetals();
			updatedeathhalo();
			updatemultiply();
			// Weather is updated only while raining outside the title screen.
			if (freezed == 0 && titlescreenon == false && raining == true) updateweather2(rnd);

            // Collision runs outside the loop sequence while the ball is in play. Hit tests also
            // need pausingallowed, which is false during the death pause and rewinding.
            if (loop == false && ballinplay == true)
            {
           collisions(rnd);

		if (pausingallowed == true) {
		isplayerhit();
		isbulletshit();
		}
            }


			for (int i = enemy[0].freq + 1; i <= enemy[0].freq + objectno; i++) {
			switch(enemy[i].type) {
			case 25: obj5(i);	break; 
			}
			}

			// Types 12 and 24 slide horizontally with 0.8 friction per frame, and type 24 is
			// capped at ±6.
			for (int i = 1; i <= enemy[0].freq + objectno; i++) {
			switch(enemy[i].type) { 
			case 24:
			enemy[i].acc.X *= 0.8f;
			enemy[i].acc.X = MathHelper.Clamp(enemy[i].acc.X, -6.0f, 6.0f);
			enemy[i].position.X += enemy[i].acc.X;
			break;
			case 12: 
			enemy[i].acc.X *= 0.8f;
			enemy[i].position.X += enemy[i].acc.X;
			break;
			}
			}

			// Objects update from top to bottom (smallest Y first) by repeated selection. Equal Y
			// values go in index order. An entity at Y 100000 or beyond is never picked, and slot
			// 0 is dispatched in its place.
			bool[] alreadydone = new bool[102];
			for (int j = 1; j <= enemy[0].freq + objectno; j++) {

				int whichone = 0;
				double lowest = 100000.0;
				for (int i = 1; i <= enemy[0].freq + objectno; i++)
				{
				if (enemy[i].position.Y < lowest && alreadydone[i] == false) {
				whichone = i;
				lowest = enemy[i].position.Y;
				}
				}
				alreadydone[whichone] = true;

			switch (enemy[whichone].type)
			{
			case 12: obj4(whichone, rnd);	break;
			case 21: obj1(whichone);		break;
			case 22: obj2(whichone);		break;
			case 23: obj3(whichone, rnd);	break;
			case 24: obj4(whichone, rnd);	break;
			case 26: obj6(whichone);  		break;
			case 27: obj7(whichone);  		break;
			case 28: obj8(whichone);  		break;
			case 29: obj9(whichone);  		break;
			case 30: obj10(whichone, rnd);	break;
			case 31: obj11(whichone);	 	break;
			case 32: obj12(whichone, rnd);	break;
			case 33: obj13(whichone, rnd);	break;
			case 34: obj14(whichone, rnd);	break;
			}

			}


			// switchonoff is cleared each frame, so it must be set again every frame for a switch
			// to stay on. buttonpushed ramps by 2 toward 10 or 0, taking 5 frames. Sounds play
			// only on the edge frames and only while on screen.
			for (int i = 0; i <= 4; i++) {
			    if (switchonoff[i] == true) {
				if (buttonpushed[i] == 0 && switchonscreen[i] == true && freezed == 0) soundswitchon.Play(0.5f, 0f, 0f);
				if (buttonpushed[i] == 0 && switchblockonscreen[i] == true && freezed == 0) soundvanish.Play(0.5f, 0f, 0f);
			    buttonpushed[i] += 2;
				if (buttonpushed[i] > 10) buttonpushed[i] = 10;
			} else {
			if (buttonpushed[i] == 10 && switchonscreen[i] == true && freezed == 0) soundswitchoff.Play(0.5f, 0f, 0f);
			if (buttonpushed[i] == 10 && switchblockonscreen[i] == true && freezed == 0) soundvanish.Play(0.5f, 0f, 0f);
			buttonpushed[i] -= 2;
				if (buttonpushed[i] < 0) buttonpushed[i] = 0;
			}
			switchonoff[i] = false;
			}
			}

            // Falling below the map's last row starts the loop sequence. For mapdimy 30 that
            // happens at Y 1160, with cameraloop starting at 450.
            if (loop == false && playerposition.Y > mapdimy * 40 - 40)
            {
                loop = true;
                cameraloop = mapdimy * 40 - 750;
            }

            // Upward motion above Y 40 is reflected into downward motion, acting as a ceiling.
            if (playeraccy < 0 && playerposition.Y < 40)
            {
                playeraccy = -playeraccy;
            }

            if (loop == true)
            {
                if (cameraloop >= 0)
                {
                    loop = true;
		    cameraacc.X = cameraacc.X + ((playerposition.X - cameraacc.X) / 15);
                    cameraacc = new Vector2(cameraacc.X, cameraloop + 400);

			// The loop camera accelerates upward while above a midpoint and slows below it: half
			// of (mapdimy × 40 − 750), capped at 475. For mapdimy 30 that is 225. Clamping to
			// −30.2..−3 keeps it always moving up.
			if (((mapdimy * 40 - 750) / 2) < 475) {
			if (cameraloop > (mapdimy * 40 - 750) / 2) cameraloopacc -= 1;
			else cameraloopacc += 1;
			}
			else {
			if (cameraloop > 475f) cameraloopacc -= 1;
			else cameraloopacc += 1;
			}

			cameraloopacc = MathHelper.Clamp(cameraloopacc, -30.2f, -3f);
                    cameraloop += cameraloopacc;

                    // Takes back 60% of this frame's horizontal move, so the player drifts at 40%
                    // speed during the loop.
                    playerposition.X -= playeraccx * 0.6f;

                }
                else
                {
                    // When cameraloop drops below 0, the player reappears at Y −30 with no
                    // horizontal speed and normal play resumes.
                    cameraloop = 400;
                    cameraloopacc = 0;
                    playeraccx = 0;
                    playerposition.Y = -30;
                    loop = false;
                    freezed = 0;
                }

            }
            else
            {
			if (aiming == false) {
			// The platform offsets step by 1 per frame toward the landed entity's vertical speed ×
			// 40 and the player's speed × 20, so the camera leads motion smoothly.
			if (enemy[landedon].acc.Y * 40 > platformstiffeny) platformstiffeny += 1;
			else if (enemy[landedon].acc.Y * 40 < platformstiffeny) platformstiffeny -= 1;
			if (playeraccx * 20 > platformstiffenx) platformstiffenx += 1;
			else if (playeraccx * 20 < platformstiffenx) platformstiffenx -= 1;

                // The camera eases 1/20 of the way toward the player plus right-stick look (up to
                // 250) and the offsets. The Y divisor shrinks with camerastiffen to as low as 2.
                cameraacc.X = cameraacc.X + ((playerposition.X - cameraacc.X + (padState.ThumbSticks.Right.X * 250) + platformstiffenx) / 20);
                cameraacc.Y = cameraacc.Y + ((playerposition.Y - cameraacc.Y +(-padState.ThumbSticks.Right.Y * 250) + platformstiffeny) / (20 - camerastiffen));
			}
			else
			{
			// While aiming, the camera looks up to 250 ahead along the aim and eases more slowly,
			// with a divisor of 30.
			cameraacc.X = cameraacc.X + ((playerposition.X - cameraacc.X + ((digiaim.X + moveleftstick.X) * 250)) / 30);
                cameraacc.Y = cameraacc.Y + ((playerposition.Y - cameraacc.Y + ((digiaim.Y + moveleftstick.Y) * 250)) / (30 - camerastiffen));
			}
            }
			
			if (iscamerashaking > 0) {
			// Shake amplitude falls linearly with the remaining count. Sine and cosine at
			// different rates give an uneven wobble.
			cameraacc.X += shakeamount * iscamerashaking * Convert.ToSingle(Math.Sin(iscamerashaking * 1f));
			cameraacc.Y += shakeamount * iscamerashaking * Convert.ToSingle(Math.Cos(iscamerashaking * 2f));
			iscamerashaking -= 1;
			if (iscamerashaking < 1) iscamerashaking = 0;
			}
			
			

            // Converts the focus point to a top-left camera offset and clamps it inside the map.
            // Maps 26 columns wide use different X bounds.
            camera = new Vector2(cameraacc.X - 640, cameraacc.Y - 320);

            if (mapdimx == 26) camera.X = MathHelper.Clamp(camera.X, 34f, mapdimx * 50 - 1300);
             else camera.X = MathHelper.Clamp(camera.X, 50f, mapdimx * 50 - 1285);

            camera.Y = MathHelper.Clamp(camera.Y, 80f, mapdimy * 40 - 683);
        }


        }
    }
}
