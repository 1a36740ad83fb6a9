/*
 * Draws the game's bullets, particle effects, coins and fruit, sparks, halos, petals, multiplier
 * pop-ups and the HUD through the shared spriteBatch. Each world object is turned into a screen
 * position by subtracting camera from its position. Because the methods only issue Draw calls,
 * they must run between a Begin and End on spriteBatch. Some state is changed here as well as
 * drawn: the stuffing animation counters and the multiplier timer (multimer, multstartend,
 * multspin, tallymult). Their pace therefore follows how often these methods are called, and the
 * methods that take a Random use it for per-draw jitter.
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
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
		public void drawbullet()
		{
			// Advances the stuffing animation every second call: the delay counts 1, 2, then
			// resets to 0 and steps the frame.
			stuffingdelay++;
			if (stuffingdelay > 1)
			{
				stuffingdelay = 0;
				stuffingframe++;

				// Wraps after frame 12, giving 13 frames stacked 20 px apart in the sheet, so
				// frame 12 reads rows 240 to 259.
				if (stuffingframe == 13)
					stuffingframe = 0;
			}

			for (int i = 0; i < bulletList.Count; i++)
			{
				bulletData bullet = bulletList[i];
				// Adding half the bullet's size gives its centre on screen, and each sprite's
				// origin is then pinned to that centre.
				Vector2 drawposition = new Vector2(bullet.position.X - camera.X + bullet.width / 2, bullet.position.Y - camera.Y + bullet.height / 2);

				if (bullet.type == 10)
				{
					// Facing follows the sign of acc.X: positive draws unflipped, and zero or
					// negative draws mirrored.
					if (bullet.acc.X > 0)
					{
						spriteBatch.Draw(stuffingglow, drawposition, null, Color.White, 0, new Vector2(24, 15), 1.3f, SpriteEffects.None, 1);
						spriteBatch.Draw(stuffing, drawposition, new Rectangle(0, stuffingframe * 20, 37, 20), Color.White, 0, new Vector2(18 + 1, 10), 1, SpriteEffects.None, 1);
					}
					else
					{
						spriteBatch.Draw(stuffingglow, drawposition, null, Color.White, 0, new Vector2(24, 15), 1.3f, SpriteEffects.FlipHorizontally, 1);
						spriteBatch.Draw(stuffing, drawposition, new Rectangle(0, stuffingframe * 20, 37, 20), Color.White, 0, new Vector2(18 + 1, 10), 1, SpriteEffects.FlipHorizontally, 1);
					}
				}
				else if (bullet.type == 5)
				{
					// different texture for the rotate lasers
					if (bullet.rotate < 7)
					{
						// Four burst copies sit at the bullet's starting point and 20, 40 and 60
						// px further along its direction of travel. As rotate grows they fade and
						// widen. At rotate 3 the nearest copy is fully transparent and drawn at
						// scale 2, while farther copies start smaller and fade more slowly because
						// their divisors run 4 to 6.
						if (bullet.acc.X < 0)
						{
							spriteBatch.Draw(laserburst, new Vector2(bullet.initialposition.X - camera.X, bullet.initialposition.Y - camera.Y), null, new Color(1, 1, 1, 1 - bullet.rotate/3), 0, new Vector2(5, 10), 1 + bullet.rotate/3, SpriteEffects.None, 1);
							spriteBatch.Draw(laserburst, new Vector2(bullet.initialposition.X - camera.X - 20, bullet.initialposition.Y - camera.Y), null, new Color(1, 1, 1, 1 - bullet.rotate/4), 0, new Vector2(5, 10), 0.7f + bullet.rotate/3, SpriteEffects.None, 1);
							spriteBatch.Draw(laserburst, new Vector2(bullet.initialposition.X - camera.X - 40, bullet.initialposition.Y - camera.Y), null, new Color(1, 1, 1, 1 - bullet.rotate/5), 0, new Vector2(5, 10), 0.4f + bullet.rotate/3, SpriteEffects.None, 1);
							spriteBatch.Draw(laserburst, new Vector2(bullet.initialposition.X - camera.X - 60, bullet.initialposition.Y - camera.Y), null, new Color(1, 1, 1, 1 - bullet.rotate/6), 0, new Vector2(5, 10), 0.1f + bullet.rotate/3, SpriteEffects.None, 1);
						}
						else
						{
							spriteBatch.Draw(laserburst, new Vector2(bullet.initialposition.X - camera.X, bullet.initialposition.Y - camera.Y), null, new Color(1, 1, 1, 1 - bullet.rotate / 3), 0, new Vector2(5, 10), 1 + bullet.rotate / 3, SpriteEffects.None, 1);
							spriteBatch.Draw(laserburst, new Vector2(bullet.initialposition.X - camera.X + 20, bullet.initialposition.Y - camera.Y), null, new Color(1, 1, 1, 1 - bullet.rotate / 4), 0, new Vector2(5, 10), 0.7f + bullet.rotate / 3, SpriteEffects.None, 1);
							spriteBatch.Draw(laserburst, new Vector2(bullet.initialposition.X - camera.X + 40, bullet.initialposition.Y - camera.Y), null, new Color(1, 1, 1, 1 - bullet.rotate / 5), 0, new Vector2(5, 10), 0.4f + bullet.rotate / 3, SpriteEffects.None, 1);
							spriteBatch.Draw(laserburst, new Vector2(bullet.initialposition.X - camera.X + 60, bullet.initialposition.Y - camera.Y), null, new Color(1, 1, 1, 1 - bullet.rotate / 6), 0, new Vector2(5, 10), 0.1f + bullet.rotate / 3, SpriteEffects.None, 1);
						}
					}

					// The solid beam is drawn for every type 5 bullet whatever its rotate value,
					// stretched 1.3 times horizontally about the same origin as the laser texture.
					spriteBatch.Draw(lasersolid, drawposition, null, new Color(1f, 1f, 1f, 1f), 0, new Vector2(29, 5), new Vector2(1.3f, 1), SpriteEffects.None, 1);
				}
				else if (bullet.type == 8)
				{
					// The fireball spins about its centre (18,18) by bullet.rotate radians.
					spriteBatch.Draw(fireball, new Vector2(drawposition.X, drawposition.Y), null, new Color(1f, 1f, 1f, 1f), bullet.rotate, new Vector2(18, 18), 1, SpriteEffects.None, 1);
				}
			}
		}


		public void drawblurry(Random rand)
		{
			for (int i = 0; i < bulletList.Count; i++)
			{
				bulletData bullet = bulletList[i];

				// Each bullet gets 43 overlapping draws (j from 0 to 42) at random offsets to
				// build a shimmering blur. Types other than 5 and 8 still run the loop but draw
				// nothing.
				for (int j = 0; j <= 42; j++)
				{
					Vector2 drawposition;
					
					if(bullet.type == 5)
					{
						// Random.Next excludes its upper bound, so x jitter spans -8..7 and y
						// jitter spans -2..1.
						drawposition = new Vector2(bullet.position.X - camera.X + rand.Next(-8, 8) + bullet.width / 2, bullet.position.Y - camera.Y + rand.Next(-2, 2) + bullet.height / 2);
						spriteBatch.Draw(laser, drawposition, null, new Color(1f, 1f, 1f, 1f), 0, new Vector2(29, 5), 1, SpriteEffects.None, 1);
					}
					else if (bullet.type == 8) // fireball
					{
						drawposition = new Vector2(bullet.position.X - camera.X + rand.Next(-3, 3) + bullet.width / 2, bullet.position.Y - camera.Y + rand.Next(-3, 3) + bullet.height / 2);
						// The glow is shifted 7 px up and left of the jittered centre, whose
						// jitter spans -3..2 on each axis.
						spriteBatch.Draw(fireballglow, new Vector2(drawposition.X - 7, drawposition.Y - 7), null, new Color(1f, 1f, 1f, 1f), 0, new Vector2(11, 11), 1, SpriteEffects.None, 1);
					}
					else if (bullet.type == 10)
					{
					}
				}
			}
		}

		public void drawparticles()
		{
			for (int i = 0; i < particleList.Count; i++)
			{
				ParticleData particle = particleList[i];

				Vector2 drawposition = new Vector2(particle.position.X - camera.X, particle.position.Y - camera.Y);
				// Smoke is placed by its top-left corner, with particle.fade as alpha and
				// particle.scale as size.
				spriteBatch.Draw(smoke1, drawposition, null, new Color(1, 1, 1, particle.fade), 0, new Vector2(0, 0), particle.scale, SpriteEffects.None, 1);
			}
		}


		public void drawfungus()
		{
			for (int i = 0; i < fungusList.Count; i++)
			{
				FungusData particle = fungusList[i];

				Vector2 drawposition = new Vector2(particle.position.X - camera.X, particle.position.Y - camera.Y);
				// The fungus blob is solid black and shrinks as the absolute value of acc grows,
				// reaching zero size when that value is 3.
				spriteBatch.Draw(smoke1, drawposition, null, new Color(0f, 0f, 0f, 1f), 0, new Vector2(0, 0), (3 - Math.Abs(particle.acc)) / 5, SpriteEffects.None, 1);
			}
		}

		public void drawcoins()
		{
			for (int i = 0; i < coinList.Count; i++)
			{
				coinData particle = coinList[i];

				Vector2 drawposition = new Vector2(particle.position.X - camera.X, particle.position.Y - camera.Y);

				switch (particle.type)
				{
					case 70: break;
					case 35: break;
					case 105: break;
					case 140: break;
					case 0: break; // coin
				}

				if (particle.type == 0) // for coins
				{
					// Coins come from a horizontal sheet with 60 px steps chosen by the shared
					// coinframe, so every coin animates in step.
					spriteBatch.Draw(coin1, drawposition, new Rectangle(coinframe * 60, 0, 51, 50), new Color(1, 1, 1, particle.fade), 0, new Vector2(0, 0), 0.85f, SpriteEffects.None, 1);
				}
				else
				{
					// Fruit types index a 40 px strip from type 1, so type 14 reads from x = 520.
					// The sprite rotates about its centre by frame/20 radians, and types 14 and 15
					// start 0.6 radians further back.
					if (particle.type == 14 || particle.type == 15)
						spriteBatch.Draw(fruits, new Vector2(drawposition.X + 12, drawposition.Y + 11), new Rectangle((particle.type - 1) * 40, 0, 40, 40), new Color(1, 1, 1, particle.fade), particle.frame / 20f - 0.6f, new Vector2(20, 20), 1.3f, SpriteEffects.None, 1);
					else
						spriteBatch.Draw(fruits, new Vector2(drawposition.X + 12, drawposition.Y + 11), new Rectangle((particle.type - 1) * 40, 0, 40, 40), new Color(1, 1, 1, particle.fade), particle.frame / 20f, new Vector2(20, 20), 1.3f, SpriteEffects.None, 1);
				}
			}
		}

		public void drawsparks(Random rand)
		{
			for (int i = 0; i < sparkList.Count; i++)
			{
				sparkData particle = sparkList[i];

				// The hotspot glow grows as fade drops: at fade 4 it is fully opaque but has zero
				// size, and at fade 0 it is invisible at scale 2.
				spriteBatch.Draw(hotspot, new Vector2(particle.hotspot.X - camera.X, particle.hotspot.Y - camera.Y), null, new Color(1, 1, 1, particle.fade/4), 0, new Vector2(13, 13), (4-particle.fade)/2, SpriteEffects.None, 1);

				// Thirteen jittered copies (offsets -2..1) of the spark, each rotated about
				// (25,0), make it flicker.
				for (int j = 0; j <= 12; j++)
				{
					Vector2 drawposition = new Vector2(particle.position.X - camera.X + rand.Next(-2, 2), particle.position.Y - camera.Y + rand.Next(-2, 2));
					spriteBatch.Draw(sparky, drawposition, null, new Color(1, 1, 1, particle.fade), particle.rotate, new Vector2(25, 0), 1, SpriteEffects.None, 1);
				}
			}
		}

		public void drawdeathhalo()
		{
			for (int i = 0; i < deathhaloList.Count; i++)
			{
				deathhaloData particle = deathhaloList[i];

				Vector2 drawposition = new Vector2(particle.position.X - camera.X, particle.position.Y - camera.Y);
				// The halo is centred on (63,63) and drawn at twice its scale value. It fades as
				// it grows, so at scale 9 it is transparent at 18 times size.
				spriteBatch.Draw(coloureddeath, drawposition, null, new Color(particle.red, particle.green, particle.blue, 1 - particle.scale/9), 0, new Vector2(63, 63), particle.scale*2, SpriteEffects.None, 1);
			}
		}


		public void drawpetals()
		{
			for (int i = 0; i < petalList.Count; i++)
			{
				petalData particle = petalList[i];

				Vector2 drawposition = new Vector2(particle.position.X - camera.X, particle.position.Y - camera.Y);
				// Petal frames are 40 px apart, but only 39 px are read so the neighbouring cell
				// is not sampled. Rotation is about the top-left corner.
				spriteBatch.Draw(petals, drawposition, new Rectangle(particle.frame * 40, 0, 39, 39), new Color(particle.red, particle.green, particle.blue, particle.fade), particle.rotate, new Vector2(0, 0), 1, SpriteEffects.None, 1);
			}
		}


		public void drawmultiply(Random rand)
		{
			for (int i = 0; i < multiplyList.Count; i++)
			{
				multiplyData particle = multiplyList[i];

				Vector2 drawposition = new Vector2(particle.position.X - camera.X, particle.position.Y - camera.Y);
				// Each multiplier type is one 350x150 row, drawn centred on its position at half
				// the fade value as alpha.
				spriteBatch.Draw(multfont, drawposition, new Rectangle(0, particle.type*150, 350, 150), new Color(1, 1, 1, particle.fade/2), 0, new Vector2(175, 75), particle.size, SpriteEffects.None, 1);
			}
		}

		public void drawhud()
		{
			// The score and pound sign are each drawn twice: first a translucent black copy 4 px
			// left and 4 px down as a drop shadow, then the red version on top.
			spriteBatch.Draw(poundsign, new Vector2(56, 54), null, new Color(0, 0, 0, 0.4f), 0, new Vector2(0, 0), new Vector2(1, 1), SpriteEffects.None, 1);  // black one
			spriteBatch.Draw(poundsign, new Vector2(60, 50), null, new Color(1, 0.3f, 0.3f, 1), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
			spriteBatch.DrawString(newfontscore, score.ToString(), new Vector2(96, 59), new Color(0, 0, 0, 0.4f), 0, new Vector2(0, 0), 0.9f, SpriteEffects.None, 1);
			spriteBatch.DrawString(newfontscore, score.ToString(), new Vector2(100, 55), new Color(1, 0.3f, 0.3f, 1), 0, new Vector2(0, 0), 0.9f, SpriteEffects.None, 1);

			// The colour gauge is skipped when level is 40 and whenever exitpos is non-zero.
			if (level != 40) // dont show if end scene
			{
				if (exitpos == 0) // only draw for normal level
				{
					// With gaugetype set, the four colour counts are printed around the wide gauge
					// background.
					if (gaugetype)
					{
						spriteBatch.Draw(colourgauge, new Vector2(600, 50), new Rectangle(90, 0, 85, 85), new Color(1, 1, 1, 0.9f), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1); // colour wheel background thingy
						spriteBatch.DrawString(newfontscore, red.ToString(), new Vector2(621, 58), new Color(1f, 1f, 1f, 1f), 0, new Vector2(0, 0), 0.7f, SpriteEffects.None, 0.5f);
						spriteBatch.DrawString(newfontscore, blue.ToString(), new Vector2(657, 93), new Color(1f, 1f, 1f, 1f), 0, new Vector2(0, 0), 0.7f, SpriteEffects.None, 0.5f);
						spriteBatch.DrawString(newfontscore, green.ToString(), new Vector2(656, 55), new Color(0f, 0f, 0f, 1f), 0, new Vector2(0, 0), 0.7f, SpriteEffects.None, 0.5f);
						spriteBatch.DrawString(newfontscore, yellow.ToString(), new Vector2(621, 93), new Color(0f, 0f, 0f, 1f), 0, new Vector2(0, 0), 0.7f, SpriteEffects.None, 0.5f);

					}
					else
					{
						if (shadowkin == 0)
						{
							spriteBatch.Draw(colourgauge, new Vector2(615, 50), new Rectangle(15, 8, 65, 65), new Color(1, 1, 1, 0.9f), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1); // colour wheel background thingy
							// Two-digit counts are drawn smaller and 6 px further left so they
							// still fit the small gauge.
							if (nocolour < 10)
								spriteBatch.DrawString(newfontscore, nocolour.ToString(), new Vector2(638, 60), Color.Black, 0, new Vector2(0, 0), 0.9f, SpriteEffects.None, 0.5f);
							else
								spriteBatch.DrawString(newfontscore, nocolour.ToString(), new Vector2(632, 62), Color.Black, 0, new Vector2(0, 0), 0.8f, SpriteEffects.None, 0.5f);
						}
						else
						{
							spriteBatch.Draw(colourgauge, new Vector2(600, 50), new Rectangle(190, 8, 107, 66), new Color(1, 1, 1, 0.9f), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1); // colour wheel background thingy
							// The count is split into two figures: nocolour minus shadowkin in
							// black, and shadowkin in white.
							spriteBatch.DrawString(newfontscore, (nocolour - shadowkin).ToString(), new Vector2(620, 65), Color.Black, 0, new Vector2(0, 0), 0.8f, SpriteEffects.None, 0.5f);
							spriteBatch.DrawString(newfontscore, shadowkin.ToString(), new Vector2(665, 61), Color.White, 0, new Vector2(0, 0), 0.8f, SpriteEffects.None, 0.5f);
						}
					}
				}
				else
				{
				}
			}

			if (flashbacksleft > 0)
			{
				// The icon's tint follows flashbacktimer: at 300 it is white, and at 365 red and
				// blue reach 0, leaving pure green. It also spins at flashbacktimer/15 radians
				// over a translucent shadow offset 4 px.
				float flashtint = (flashbacktimer - 300)/ 65f;
				Color flashcolour = new Color(1 - flashtint, 1, 1 - flashtint,1);
				// draw
				spriteBatch.Draw(colourgauge, new Vector2(1151, 78), new Rectangle(360, 0, 64, 64), new Color(0,0,0,0.3f), flashbacktimer / 15f, new Vector2(35, 30), 1, SpriteEffects.None, 1);
				spriteBatch.Draw(colourgauge, new Vector2(1155, 74), new Rectangle(360, 0, 64, 64), flashcolour, flashbacktimer / 15f, new Vector2(35, 30), 1, SpriteEffects.None, 1);
			}

			// Recharging happens here in the draw path, so the 30 calls from 0 to 600 depend on
			// the draw rate.
			if (multimerrecharge) // add 20 each frame up to 600, then stop recharging
			{
				multimer += 20;

				if (multimer > 600)
				{
					multimer = 600;
					multimerrecharge = false; // start to fall!
				}
			}

			// multstartend ramps between 0 and 20 by one per call and is used as the scale factor
			// multstartend/20, so the gauge grows in while multimer is positive and shrinks out
			// after it runs out.
			if (multimer > 0)
			{
				multstartend++;

				if (multstartend > 20)
					multstartend = 20;
			}
			else // goodbye
			{
				multstartend--;
				if (multstartend < 0)
					multstartend = 0;
			}

			if (multstartend > 0)
			{
				//draw back, then draw
				if (multspin != -15)
					multspin += 2;

				// multspin climbs by 2 until it passes 15 and becomes -15, which the check above
				// then holds fixed. The label scale |multspin/15| therefore settles at 1.
				if (multspin > 15)
					multspin = -15;

				// play the sound if need be!
				if (!multimerrecharge && multimer == 202)
				{
					// The warning sound triggers only when the draining timer equals exactly 202.
					// A playing instance is stopped, disposed and replaced with a fresh one from
					// soundtimer. Otherwise the sound plays only if isdead is 0.
					if (timerstop.State == SoundState.Playing) // stop if already playing
					{
						timerstop.Stop();
						timerstop.Dispose();
						timerstop = soundtimer.CreateInstance(); // build a new instance!
					}
					else if (isdead == 0) // PLAY!
					{
						timerstop.Play(); // HERE WE GO
						timerstop.Volume = 0.5f;
					}
				}

				// draw
				float shadowstep = multimer / 95f / 30f;
				float shadowangle = -shadowstep;
				for (int i = 1; i < 30; i++)
				{
					shadowangle += shadowstep;
					// The shadow fan is offset 4 px left and 4 px down at 0.2 alpha and is drawn
					// before the white fan so it sits underneath.
					spriteBatch.Draw(multgague, new Vector2(446, 89), null, new Color(0,0,0,0.2f), shadowangle, new Vector2(0, 31), multstartend / 20f, SpriteEffects.None, 1);
				}

				float gaugestep = multimer / 95f / 30f;
				float gaugeangle = -gaugestep;
				for (int i = 1; i < 30; i++)
				{
					gaugeangle += gaugestep;
					spriteBatch.Draw(multgague, new Vector2(450, 85), null, new Color(1f, 1f, 1f, 1f), gaugeangle, new Vector2(0, 31), multstartend / 20f, SpriteEffects.None, 1);
				}
				spriteBatch.Draw(multgagueback, new Vector2(450, 85), null, new Color(1f, 1f, 1f, 1f), 0, new Vector2(12, 31), multstartend / 20f, SpriteEffects.None, 1);

				string multtext = "!?!?!";
				Color multcolour = new Color(1, 0.1f, 0.1f, 1);

				// The label shows half of multiplyer, so 2 reads "x1" and 1024 reads "x512". Any
				// other value keeps the red "!?!?!" default.
				switch (multiplyer)
				{
					case 2: multtext = "x1";  multcolour = new Color(1, 1, 0.5f, 1); break;
					case 4: multtext = "x2"; multcolour = new Color(1, 1, 0.5f, 1); break;
					case 8: multtext = "x4"; multcolour = new Color(1, 0.9f, 0.1f, 1); break;
					case 16: multtext = "x8"; multcolour = new Color(1, 0.8f, 0.3f, 1); break;
					case 32: multtext = "x16"; multcolour = new Color(1, 0.8f, 0.4f, 1); break;
					case 64: multtext = "x32"; multcolour = new Color(1, 0.7f, 0.5f, 1); break;
					case 128: multtext = "x64"; multcolour = new Color(1, 0.6f, 0.5f, 1); break;
					case 256: multtext = "x128"; multcolour = new Color(1, 0.4f, 0.4f, 1); break;
					case 512: multtext = "x256"; multcolour = new Color(1, 0.1f, 0.1f, 1); break;
					case 1024: multtext = "x512"; multcolour = new Color(1, 0.1f, 0.1f, 1); break;
				}

				// This is an integer half-width estimate at about 14 px per character, used as the
				// origin to centre the text on x = 450. For "x16" it gives 3*14/2 = 21.
				int offset = multtext.Length*14/2;

				spriteBatch.DrawString(euphoric3d18background, multtext, new Vector2(450, 75), multcolour, 0, new Vector2(offset, 5), Math.Abs(multspin / 15f) * (multstartend / 20f), SpriteEffects.None, 1);
				spriteBatch.DrawString(euphoric3d18, multtext, new Vector2(450, 75), Color.Black, 0, new Vector2(offset, 5), Math.Abs(multspin / 15f) * (multstartend / 20f), SpriteEffects.None, 1);

				// tallymult keeps the highest multiplier seen while the gauge is visible.
				if (tallymult < multiplyer) // and store it for the ending screen to use for tallies!
					tallymult = multiplyer;
			}
			else
				multimer = 0; // while we are here...
		}
    }
}
