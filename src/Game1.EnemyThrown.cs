/*
 * Updates one enemy while the player carries it or after it is thrown, then tests it against every
 * other enemy. While carried, it is pinned over the player and lifted through a pickup animation
 * driven by the shared pickupframe counter, and it is released as thrown when isdead is set. A
 * thrown enemy falls under gravity and moves in three substeps against the tile grid (mapchar) and
 * against the block objects stored after enemy[0].freq in the enemy array. It bounces, flips
 * upright on landing, and becomes type 12 once slow and supported. On overlap with another enemy,
 * a same-colour pair pops both, updates colour counters and the multiplier, and spawns coins,
 * petals, a halo and sparks; different colours only bounce apart.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
		/// <summary>
		/// i indexes the enemy array and rand drives the dust, coin, petal, particle and spark
		/// effects; playerfallx*, playermapy and playerfally are shared fields that this method
		/// overwrites as scratch tile coordinates.
		/// </summary>
		public void updateenemy9(int i, Random rand) //extype 0, 1, 6, 10
		{
			// X is centred over the player using the enemy's width, so width 49 gives
			// playerposition.X + 3 and width 59 gives playerposition.X - 2; extype 6 uses a fixed
			// offset of 12 instead.
			if (enemy[i].carrying == true)
			{
				if (enemy[i].extype == 6) 	enemy[i].position.X= playerposition.X + 12;
				else 						enemy[i].position.X = playerposition.X + 3 - (enemy[i].width - 49) * 0.5f;
				// The carried enemy always faces the opposite way to the player.
				if (facing == true)			enemy[i].facing = false;
				else						enemy[i].facing = true;
				// Frames 1 to 3 raise the player 4 and the enemy 3 each; frames 4 to 7 raise the
				// player 3 and the enemy 4; frames 8 to 14 raise only the enemy by 3. That adds up
				// to 24 pixels for the player and 46 for the enemy. Frame 0 moves nothing, and
				// state -1 instead sets Y from the player, lowerenemy and the squish of
				// enemy[riding].
				if (pickupframe > 0)
				{
					if (pickupframe < 4)
					{
						playerposition.Y -= 4;
						enemy[i].position.Y -= 3;
					}
					else if (pickupframe < 8)
					{
						playerposition.Y -= 3;
						enemy[i].position.Y -= 4;
					}
					else enemy[i].position.Y -= 3;
				}
				else if (pickupframe == -1) enemy[i].position.Y = playerposition.Y + lowerenemy * 9 - enemy[i].height + 26 + enemy[riding].squishy * 70f;
				// The counter advances every frame from 0. After frame 14 it becomes -1, which
				// ends the lift, and the enemy is turned upside down (rotate 3.14) for the landing
				// checks further down.
				if (pickupframe >= 0)
				{
					pickupframe++;
					if (pickupframe > 14)
					{
						enemy[i].rotate = 3.14f;
						pickupframe = -1;
					}
				}
				// When the player dies, the enemy is dropped as a thrown enemy. If it is above the
				// screen top, it restarts at Y 0 falling slowly.
				if (isdead != 0)
				{
					carrying = 0;
					enemy[i].carrying = false;
					enemy[i].thrown = true;
					if (enemy[i].position.Y < 0f)
					{
						enemy[i].position.Y = 0f;
						enemy[i].acc.Y = 1;
					}
				}
				// A carried enemy is never held higher than Y -40, and its vertical speed is
				// cleared there.
				if (enemy[i].position.Y < -40)
				{
					enemy[i].position.Y = -40;
					enemy[i].acc.Y = 0;
				}
			}
			if (enemy[i].thrown == true)
			{
				// Gravity adds 0.6 per frame up to a terminal speed of 20, while horizontal speed
				// decays by half a percent per frame.
				enemy[i].acc.Y += 0.6f;
				enemy[i].acc.X *= 0.995f;
				if (enemy[i].acc.Y > 20f) enemy[i].acc.Y = 20;
				// The squash spring grows both squish values by squashyacc while squashyacc slowly
				// falls, until squishy drops to zero or below and is clamped.
				if (enemy[i].squishy > 0)
				{
					enemy[i].squishx += enemy[i].squashyacc;
					enemy[i].squishy += enemy[i].squashyacc;
					enemy[i].squashyacc -= 0.01f;
				}
				else enemy[i].squishy = 0;
				// The division is undone by the multiply after the loop. For example, acc.Y 18
				// moves 6 per substep, well under the 40-pixel tile height, so one step cannot
				// skip a solid row.
				enemy[i].acc /= 3;//couple of goes, so can't pass through walls
				for (int j = 0; j < 3; j++)
				{
					// Falling below the map bottom (mapdimy * 40 + 40) wraps the enemy back to Y
					// 0.
					if (enemy[i].position.Y > mapdimy * 40 + 40) enemy[i].position.Y = 0;
					// A rising enemy is stopped at Y 80 and turned downward at the same speed.
					if (enemy[i].acc.Y < 0 && enemy[i].position.Y < 80)
					{
						enemy[i].position.Y = 80;
						enemy[i].acc.Y = Math.Abs(enemy[i].acc.Y);
					}
					enemy[i].position += enemy[i].acc;
					if (enemy[i].acc.X > 0) enemy[i].facing = true;
					else enemy[i].facing = false;
					// Tiles are 50 wide and 40 tall. For X 120 and width 49, left is 2, mid is
					// (120 + 24) / 50 = 2 and right is 169 / 50 = 3; the head row samples 10
					// pixels below the top.
					playerfallxleft = (Convert.ToInt32(enemy[i].position.X)) / 50;
					playerfallxmid = (Convert.ToInt32(enemy[i].position.X + enemy[i].width / 2)) / 50;
					playerfallxright = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width / 1) / 50;
					int playeryheadpoint = (Convert.ToInt32(enemy[i].position.Y + 10)) / 40; //coordinates for upper block interactions
					playermapy = (Convert.ToInt32(enemy[i].position.Y)) / 40;
					playerfally = (Convert.ToInt32(enemy[i].position.Y + enemy[i].height)) / 40;
					// mapchar values below 91 count as solid. A wall in the right column at the
					// head row or the row below pushes the enemy 2 pixels left of that column and
					// reverses X speed at 90 percent. freq flips between 0 and 1 on this and each
					// later bounce.
					if (mapchar[playerfallxright, playeryheadpoint] < 91 || mapchar[playerfallxright, playeryheadpoint + 1] < 91)
					{
						soundhithead1.Play(MathHelper.Clamp(enemy[i].acc.X / 10f, 0f, 1f), MathHelper.Clamp(-enemy[i].acc.X / 20f, 0f, 1f), 0);
						enemy[i].position.X = playerfallxright * 50 - enemy[i].width - 2;
						enemy[i].acc.X = -enemy[i].acc.X * 0.9f;
						playerfallxright = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width / 1) / 50;
						if (enemy[i].freq == 0) enemy[i].freq = 1;
						else enemy[i].freq = 0;
						enemy[i].facing = true;
					}
					else if (mapchar[playerfallxleft, playeryheadpoint] < 91 || mapchar[playerfallxleft, playeryheadpoint + 1] < 91)
					{
						soundhithead1.Play(MathHelper.Clamp(-enemy[i].acc.X / 10f, 0f, 1f), MathHelper.Clamp(-enemy[i].acc.X / 20f, 0f, 1f), 0);
						enemy[i].position.X = (playerfallxleft + 1) * 50 + 2;
						enemy[i].acc.X = -enemy[i].acc.X * 0.9f;
						playerfallxleft = (Convert.ToInt32(enemy[i].position.X)) / 50;
						if (enemy[i].freq == 0) enemy[i].freq = 1;
						else enemy[i].freq = 0;
						enemy[i].facing = false;
					}
					// Hitting a solid tile above is only tested while rising. The enemy is placed
					// just under that row and sent down at 90 percent speed.
					if (enemy[i].acc.Y < 0 && (mapchar[playerfallxleft, playermapy] < 91 || mapchar[playerfallxmid, playermapy] < 91 || mapchar[playerfallxright, playermapy] < 91))
					{
						soundhithead1.Play(MathHelper.Clamp(-enemy[i].acc.Y / 10f, 0f, 1f), MathHelper.Clamp(-enemy[i].acc.Y / 20f, 0f, 1f), 0);
						enemy[i].acc.Y = -enemy[i].acc.Y * 0.9f;
						enemy[i].position.Y = (playermapy + 1) * 40;
						if (enemy[i].freq == 0) enemy[i].freq = 1;
						else enemy[i].freq = 0;
						enemy[i].hithead = true;
					}
					// Landing on a solid tile snaps the feet to the top of the row, keeps half the
					// speed as an upward bounce and keeps 80 percent of X speed. Dust only appears
					// for landings faster than 1 per substep.
					if (enemy[i].acc.Y > 0 && (mapchar[playerfallxleft, playerfally] < 91 || mapchar[playerfallxmid, playerfally] < 91 || mapchar[playerfallxright, playerfally] < 91))
					{
						soundlandgrass.Play(MathHelper.Clamp(enemy[i].acc.Y / 7, 0f, 1f), 0, 0);
						soundhithead1.Play(MathHelper.Clamp(enemy[i].acc.Y / 10f, 0f, 1f), MathHelper.Clamp(enemy[i].acc.Y / 20f, 0f, 1f), 0);
						enemy[i].position.Y = playerfally * 40 - enemy[i].height;
						if (enemy[i].acc.Y > 1) landingdust(i, rand);
						enemy[i].acc.Y = -enemy[i].acc.Y / 2;
						enemy[i].acc.X *= 0.8f;
						enemy[i].landed = true;
						// An enemy still upside down from the pickup (rotate above 2) is turned
						// upright, starts the squash spring and is shifted left by 8 for extype 6
						// or 4 for extypes 0, 1 and 10.
						if (enemy[i].rotate > 2)
						{
							enemy[i].rotate -= 3.14f;
							enemy[i].squishx = 0.01f;
							enemy[i].squishy = 0.01f;
							enemy[i].squashyacc = 0.045f;
							if (enemy[i].extype == 6) enemy[i].position.X -= 8;
							else if (enemy[i].extype == 0 || enemy[i].extype == 1 || enemy[i].extype == 10) enemy[i].position.X -= 4;
						}
					}
					else if ((mapchar[playerfallxleft, playerfally] > 160 || mapchar[playerfallxmid, playerfally] > 160 || mapchar[playerfallxright, playerfally] > 160) && (enemy[i].acc.Y > 0))
					{
						// This checks the previous substep's feet position. Height 50 on row 10
						// (top 400) lands only if the old Y was below 355, so an enemy rising
						// through the platform passes it.
						if (enemy[i].position.Y - enemy[i].acc.Y < playerfally * 40 - enemy[i].height + 5)
						{
							soundlandgrass.Play(MathHelper.Clamp(enemy[i].acc.Y / 14, 0f, 1f), 0, 0);
							enemy[i].position.Y = playerfally * 40 - enemy[i].height;
							if (enemy[i].acc.Y > 1) landingdust(i, rand);
							enemy[i].acc.Y = -enemy[i].acc.Y / 2;
							enemy[i].acc.X *= 0.8f;
							enemy[i].landed = true;
							if (enemy[i].freq == 0) enemy[i].freq = 1;
							else enemy[i].freq = 0;
							if (enemy[i].rotate > 2)
							{
								enemy[i].rotate -= 3.14f;
								enemy[i].squishx = 0.01f;
								enemy[i].squishy = 0.01f;
								enemy[i].squashyacc = 0.045f;
								if (enemy[i].extype == 6) enemy[i].position.X -= 8;
								else if (enemy[i].extype == 0 || enemy[i].extype == 1 || enemy[i].extype == 10) enemy[i].position.X -= 4;
							}
						}
					}
					// y keeps the last block contact found in this substep: 1 is the block's left
					// face, 2 its right face, 3 its top and 4 its underside. The response for it
					// runs once after the loop.
					int y = 0; //interactions with dialogue / landing on block
					// Block objects sit at indices enemy[0].freq + 1 through enemy[0].freq +
					// objectno, after the enemies.
					for (int o = enemy[0].freq + 1; o <= enemy[0].freq + objectno; o++)
					{
						if (enemy[o].isalive == true)
						{
							if (enemy[o].type == 21 || enemy[o].type == 23 || enemy[o].type == 24 || enemy[o].type == 26)
							//normal blocks, also prevents carrying and handles other situation, as already done above
							{
								if (enemy[i].acc.Y >= 0)
								{//player is falling
									// Only feet within the block's top 25 pixels count. The enemy
									// is nudged up one pixel at a time until clear, and landed is
									// only set on the last substep.
									while (enemy[i].position.X + enemy[i].width > enemy[o].position.X && enemy[i].position.X < enemy[o].position.X + enemy[o].width && enemy[i].position.Y + enemy[i].height > enemy[o].position.Y && enemy[i].position.Y + enemy[i].height < enemy[o].position.Y + 25)
									//must go at start as the below not until top on block reached
									{
										enemy[i].position.Y -= 1;
										y = 3;
										enemy[i].onblock = o;
										if (j == 2) enemy[i].landed = true;
									}
								}
								else if (enemy[i].acc.Y < 0)
								{
									if (enemy[o].type != 28 && enemy[o].type != 29 && enemy[o].type != 32) //can jump up through platforms
									while (enemy[i].position.X + enemy[i].width > enemy[o].position.X && enemy[i].position.X < enemy[o].position.X + enemy[o].width && enemy[i].position.Y < enemy[o].position.Y + enemy[o].height && enemy[i].position.Y > enemy[o].position.Y + enemy[o].height - 25)
									{
										enemy[i].position.Y += 1;
										y = 4;
										if (j == 2) enemy[i].hithead = true;
									}
								}
								if (enemy[o].type != 28 && enemy[o].type != 29 && enemy[o].type != 32 ) //platforms can't be walked into
									{
										// A right edge inside the block's first 25 pixels puts the
										// enemy flush against the block's left side. A type 24
										// block takes on the enemy's X speed, so it gets pushed.
										if (enemy[i].position.X + enemy[i].width > enemy[o].position.X && enemy[i].position.X + enemy[i].width < enemy[o].position.X + 25 && enemy[i].position.Y + enemy[i].height > enemy[o].position.Y && enemy[i].position.Y < enemy[o].position.Y + enemy[o].height)
										{
											enemy[i].position.X = enemy[o].position.X - enemy[i].width;
											y = 1;
											if (enemy[o].type == 24) enemy[o].acc.X = enemy[i].acc.X;
										}
										// This mirrors the left-face case for the block's right
										// side.
										if (enemy[i].position.X < enemy[o].position.X + enemy[o].width && enemy[i].position.X > enemy[o].position.X + enemy[o].width - 25 && enemy[i].position.Y + enemy[i].height > enemy[o].position.Y && enemy[i].position.Y < enemy[o].position.Y + enemy[o].height)
										{
											enemy[i].position.X = enemy[o].position.X + enemy[o].width;
											y = 2;
											if (enemy[o].type == 24) enemy[o].acc.X = enemy[i].acc.X;
										}
									}
							}
							else if (enemy[o].type == 28 || enemy[o].type == 29 || enemy[o].type == 32)
							{
								// Platforms 28, 29 and 32 are only landed on from above, and only
								// while the enemy falls at least as fast as the platform moves,
								// which lets a moving platform catch it.
								if(enemy[i].acc.Y >= enemy[o].acc.Y)
								{
									while (enemy[i].position.X + enemy[i].width > enemy[o].position.X && enemy[i].position.X < enemy[o].position.X + enemy[o].width && enemy[i].position.Y + enemy[i].height > enemy[o].position.Y && enemy[i].position.Y + enemy[i].height < enemy[o].position.Y + 25)
										{
											enemy[i].position.Y -= 1;
											y = 3;
											enemy[i].onblock = o;
											if (j == 2) enemy[i].landed = true;
										}
								}
							}
						}
					}
					if (y == 1)
					{
						enemy[i].position.X -= 0;
						// A left-face contact reverses X speed at 90 percent and turns the enemy
						// to face left.
						enemy[i].acc.X =- enemy[i].acc.X * 0.9f;
						enemy[i].facing = false;
					}
					if (y == 2)
					{
						enemy[i].position.X += 0;
						// A right-face contact reverses X speed at 90 percent and turns the enemy
						// to face right.
						enemy[i].acc.X =- enemy[i].acc.X * 0.9f;
						enemy[i].facing = true;
					}
					if (y == 3)
					{
						// The push-out loop can leave the feet just above the block, so one pixel
						// is given back to keep contact. The block's own acc is then added, so a
						// moving block carries the enemy.
						enemy[i].position.Y+= 1;
						enemy[i].acc.Y =- enemy[i].acc.Y/2;
						enemy[i].acc.X *= 0.8f;
						enemy[i].landed = true;
						enemy[i].position += enemy[(enemy[i].onblock)].acc;
						if (enemy[i].rotate > 2)
						{
							enemy[i].rotate -= 3.14f;
							enemy[i].squishx = 0.01f;
							enemy[i].squishy = 0.01f;
							enemy[i].squashyacc = 0.045f;
							if (enemy[i].extype == 6) enemy[i].position.X -= 8;
							else if (enemy[i].extype == 0 || enemy[i].extype == 1 || enemy[i].extype == 10) enemy[i].position.X -= 4;
						}
					}
					if (y == 4)
					{
						// An underside hit pushes the enemy 5 pixels down and reverses its
						// vertical speed at 90 percent.
						enemy[i].position.Y+= 5;
						enemy[i].acc.Y =- enemy[i].acc.Y * 0.9f;
						if (enemy[i].freq == 0) enemy[i].freq = 1;
						else enemy[i].freq = 0;
					}
				}
				// The bounces applied during the substeps are kept. Only the scale is restored, so
				// the next frame starts from the full velocity.
				enemy[i].acc *= 3;//cancel out as going to pass through walls
				// Both speed parts must lie within plus or minus 0.25. The enemy settles as type
				// 12 if it stands on a solid tile or has its landed flag set, and its facing is
				// taken from the sign of its last X speed.
				if (enemy[i].acc.Y > -0.25 && enemy[i].acc.Y < 0.25 && enemy[i].acc.X > -0.25 && enemy[i].acc.X < 0.25)
				{
					if (mapchar[playerfallxleft, playerfally] < 91 || mapchar[playerfallxmid, playerfally] < 91 || mapchar[playerfallxright, playerfally] < 91 || enemy[i].landed == true)
					{
						if 		(enemy[i].acc.X >= 0)	enemy[i].facing = true;
						else							enemy[i].facing = false;
						enemy[i].type = 12;
						enemy[i].thrown = false;
						enemy[i].freq =  0;
						enemy[i].acc.Y = 0;
						enemy[i].acc.X = 0;
						enemy[i].rotate = 0;
					}
					else if ((mapchar[playerfallxleft, playerfally] > 160 || mapchar[playerfallxmid, playerfally] > 160 || mapchar[playerfallxright, playerfally] > 160))
					{
						// On a one-way platform it settles only if it reached the row from above,
						// using the same 5-pixel test as the landing above.
						if (enemy[i].position.Y - enemy[i].acc.Y < playerfally * 40- enemy[i].height + 5)
						{
							if 		(enemy[i].acc.X >= 0)	enemy[i].facing = true;
							else							enemy[i].facing = false;
							enemy[i].type = 12;
							enemy[i].thrown = false;
							enemy[i].freq =  0;
							enemy[i].acc.Y = 0;
							enemy[i].acc.X = 0;
							enemy[i].rotate = 0;
						}
					}
				}
			}
			// Enemies are indices 1 through enemy[0].freq. The tests skip pairs while the player
			// is dead, pairs where either colour is 5 or more, already popped targets (type 13),
			// and carried enemies.
			for (int o = 1; o <= enemy[0].freq; o++) //enemies run into each other
			{
				if (isdead == 0 && enemy[o].colour < 5 && enemy[i].colour < 5 && o != i && enemy[o].type != 13 && enemy[i].carrying == false && enemy[o].carrying == false) //last happens twice in other function
				{
					if (enemy[i].position.X + enemy[i].width > enemy[o].position.X && enemy[o].position.X + enemy[o].width > enemy[i].position.X && enemy[i].position.Y + enemy[i].height > enemy[o].position.Y && enemy[o].position.Y + enemy[o].height > enemy[i].position.Y )
					{
						// The enemy that was hit is also made thrown, so it flies off under the
						// same physics.
						enemy[o].type = 9;
						enemy[o].thrown = true;
						// Stepping back half a move separates the pair before new velocities are
						// set. Atan2(x, y) measures angles from the +Y axis, so sine gives X and
						// cosine gives Y below.
						enemy[i].position.X -= enemy[i].acc.X / 2;
						enemy[i].position.Y -= enemy[i].acc.Y / 2;
						float heading1 = Convert.ToSingle((Math.Atan2(enemy[i].acc.X, enemy[i].acc.Y)));
						Vector2 diffg = (enemy[o].position - enemy[i].position);
						float heading = Convert.ToSingle((Math.Atan2(diffg.X, diffg.Y)));
						// Both enemies leave at (|acc| + 1) * 0.8, so an incoming speed of 9 gives
						// 8.
						float speed = (enemy[i].acc.Length() + 1) * 0.8f;
						// heading2 reflects i's incoming direction across the line between the two
						// enemies and reverses it. The other enemy is sent along that line, away
						// from i.
						float heading2 = heading + 3.14f + (heading - heading1);
						enemy[i].acc.X = speed * (float)(Math.Sin(heading2));
						enemy[i].acc.Y = speed * (float)(Math.Cos(heading2));
						enemy[o].acc.X = speed * (float)(Math.Sin(heading));
						enemy[o].acc.Y = speed * (float)(Math.Cos(heading));
						enemy[i].position.X += enemy[i].acc.X;
						enemy[i].position.Y += enemy[i].acc.Y;
						enemy[o].position.X += enemy[o].acc.X;
						if (enemy[i].freq == 0)
							enemy[i].freq = 1;
						else
							enemy[i].freq = 0;
						// Only a same-colour pair pops. Each colour index 0 to 4 has its own
						// remaining-count field, and shadow enemies also lower shadowkin.
						if (enemy[i].colour == enemy[o].colour)
						{
							soundcrash1.Play(speed / 90f, 0, 0);
							soundpop1.Play(speed / 30f, 0, 0);
							soundspinout.Play(0.5f, 0, 0);
							// A playing timer sound is stopped, disposed and replaced with a fresh
							// instance from soundtimer, so it can be started again later.
							if (timerstop.State == SoundState.Playing)
							{
								timerstop.Stop();
								timerstop.Dispose();
								timerstop = soundtimer.CreateInstance();
							}
							if (vibesonoff) isvibrating = 20;
							iscamerashaking = 40;
							shakeamount = speed / 9;
							if (enemy[i].colour == 0) red--;
							else if (enemy[i].colour == 1) blue--;
							else if (enemy[i].colour == 2) green--;
							else if (enemy[i].colour == 3) yellow--;
							else if (enemy[i].colour == 4) nocolour--;
							if (enemy[i].shadow == true) shadowkin--;
							if (enemy[o].colour == 0) red--;
							else if (enemy[o].colour == 1) blue--;
							else if (enemy[o].colour == 2) green--;
							else if (enemy[o].colour == 3) yellow--;
							else if (enemy[o].colour == 4) nocolour--;
							if (enemy[o].shadow == true) shadowkin--;
							// While multimer runs, each pop doubles the multiplier, giving 2, 4, 8
							// and so on up to 2048, because 1024 still passes the 1500 test. Once
							// multimer has expired, the multiplier restarts at 2.
							if (multimer > 0 && multiplyer < 1500) multiplyer *= 2;
							else if (multimer <= 0) multiplyer = 2;
							// If any coloured enemies remain, the timer is set to recharge.
							// Otherwise, when exitpos is 0, the timer is cleared and pausing is
							// switched off.
							if (nocolour + red + blue + green + yellow >= 1) //treasure chest changes
							{
								multimerrecharge = true;
								if (multiplyer == 9) multspin = -15;
								else multspin = -14;
							}
							else if (exitpos == 0)
							{
								multimer = 0;
								multimerrecharge = false;
								pausingallowed = false;
								if (timerstop.State == SoundState.Playing)
								{
									timerstop.Stop();
									timerstop.Dispose();
									timerstop = soundtimer.CreateInstance();
								}
							}
							// Colours 13 and 23 are at least 5, so both popped enemies are left
							// out of this overlap test from now on.
							enemy[i].type = 13;
							enemy[o].type = 13;
							enemy[i].thrown = false;
							enemy[o].thrown = false;
							enemy[i].ridden = false;
							enemy[o].ridden = false;
							riding = 0;
							enemy[i].squashyacc = 0.2f;
							enemy[o].squashyacc = -0.1f;
							// One coin per multiplier point spawns at the pair's midpoint, so a
							// multiplier of 8 gives 8 coins. Each coin gets a speed from 4.0 to
							// 19.9 in a random direction, with 6 subtracted from its Y speed.
							for (int n = 1; n <= multiplyer; n++)
							{
								coinData thiscoin = new coinData();
								thiscoin.position.X = ((enemy[o].position.X - enemy[i].position.X) / 2 + enemy[i].position.X);
								thiscoin.position.Y = ((enemy[o].position.Y - enemy[i].position.Y) / 2 + enemy[i].position.Y);
								float speed123 = rand.Next(40, 200) / 10f;
								float heading123 = rand.Next(0, 600) / 90f;
								thiscoin.fade = 4;
								thiscoin.frame = rand.Next(-10, 10);
								thiscoin.type = rand.Next(1, 17);
								thiscoin.acc.X = speed123 * (float)(Math.Cos(heading123));
								thiscoin.acc.Y = (speed123 * (float)(Math.Sin(heading123))) - 6;
								coinList.Add(thiscoin);
							}
							// 50 petals take i's colour, which equals o's here. Colour 4 mixes
							// red, blue, green and yellow by petal frame in pairs of frames.
							for (int n = 1; n <= 50; n++)
							{
								petalData thispetal = new petalData();
								thispetal.position.X = ((enemy[o].position.X - enemy[i].position.X) / 2 + enemy[i].position.X);
								thispetal.position.Y = ((enemy[o].position.Y - enemy[i].position.Y) / 2 + enemy[i].position.Y);
								int speed1234 = rand.Next(-15, 15);
								thispetal.rotate = rand.Next(0, 600) / 90f;
								thispetal.acc.X = speed1234 * (float)(Math.Cos(thispetal.rotate));
								thispetal.acc.Y = (speed1234 * (float)(Math.Sin(thispetal.rotate))) - 10;
								thispetal.frame = rand.Next(0, 8);
								thispetal.fade = 2;
								if (enemy[i].colour == 0)
								{
									thispetal.red = 1;
									thispetal.green = 0;
									thispetal.blue = 0;
								}
								else if (enemy[i].colour == 1)
								{
									thispetal.red = 0;
									thispetal.green = 0;
									thispetal.blue = 1;
								}
								else if (enemy[i].colour == 2)
								{
									thispetal.red = 0;
									thispetal.green = 1;
									thispetal.blue = 0;
								}
								else if (enemy[i].colour == 3)
								{
									thispetal.red = 1;
									thispetal.green = 1;
									thispetal.blue = 0;
								}
								else if (enemy[i].colour == 4)
								{
									if (thispetal.frame < 2)
									{
										thispetal.red = 1;
										thispetal.green = 0;
										thispetal.blue = 0;
									}
									else if (thispetal.frame < 4)
									{
										thispetal.red = 0;
										thispetal.green = 0;
										thispetal.blue = 1;
									}
									else if (thispetal.frame < 6)
									{
										thispetal.red = 0;
										thispetal.green = 1;
										thispetal.blue = 0;
									}
									else
									{
										thispetal.red = 1;
										thispetal.green = 1;
										thispetal.blue = 0;
									}
								}
								petalList.Add(thispetal);
							}
							// The halo uses the same colours, except that colour 4 gives white.
							deathhaloData newdata = new deathhaloData();
							newdata.position.X = ((enemy[o].position.X - enemy[i].position.X) / 2 + enemy[i].position.X);
							newdata.position.Y = ((enemy[o].position.Y - enemy[i].position.Y) / 2 + enemy[i].position.Y);
							newdata.scale = 0.4f;
							if (enemy[i].colour == 0)
							{
								newdata.red = 1;
								newdata.green = 0;
								newdata.blue = 0;
							}
							else if (enemy[i].colour == 1)
							{
								newdata.red = 0;
								newdata.green = 0;
								newdata.blue = 1;
							}
							else if (enemy[i].colour == 2)
							{
								newdata.red = 0;
								newdata.green = 1;
								newdata.blue = 0;
							}
							else if (enemy[i].colour == 3)
							{
								newdata.red = 1;
								newdata.green = 1;
								newdata.blue = 0;
							}
							else if (enemy[i].colour == 4)
							{
								newdata.red = 1;
								newdata.green = 1;
								newdata.blue = 1;
							}
							deathhaloList.Add(newdata);
							// The badge type follows the power of two, from 4 as type 0 to 1024 as
							// type 8, and values above 2000 use type 9. The tone pitch is (type -
							// 2) / 7, so type 0 gives -2/7 and type 9 gives 1.
							if (multiplyer > 2)
							{
								multiplyData thisdata = new multiplyData();
								thisdata.position.X = ((enemy[o].position.X - enemy[i].position.X) / 2 + enemy[i].position.X) + 25;
								thisdata.position.Y = ((enemy[o].position.Y - enemy[i].position.Y) / 2 + enemy[i].position.Y) + 40;
								thisdata.size = 0.5f;
								thisdata.fade = 2f;
								if (multiplyer == 4) thisdata.type = 0;
								else if (multiplyer == 8) thisdata.type = 1;
								else if (multiplyer == 16) thisdata.type = 2;
								else if (multiplyer == 32) thisdata.type = 3;
								else if (multiplyer == 64) thisdata.type = 4;
								else if (multiplyer == 128) thisdata.type = 5;
								else if (multiplyer == 256) thisdata.type = 6;
								else if (multiplyer == 512) thisdata.type = 7;
								else if (multiplyer == 1024) thisdata.type = 8;
								else if (multiplyer > 2000) thisdata.type = 9;
								multiplyList.Add(thisdata);
								soundmultiplyer.Play(0.8f, 0, 0);
								soundmultiplytone.Play(0.5f, (thisdata.type - 2) / 7f, 0);
								// Reaching 2048 moves the multiplier to 2049. That value fails the
								// doubling test and stays above 2000, so the extra type 9 badge is
								// added only once.
								if (multiplyer == 2048)
								{
									multiplyer = 2049;
									multiplyData thisdata2 = new multiplyData();
									thisdata2.size = 0.5f;
									thisdata2.fade = 2f;
									thisdata2.type = 9;
									multiplyList.Add(thisdata2);
								}
							}
							enemy[i].colour = 13;
							enemy[o].colour = 23;
						}
						else
						{
							// Different colours only bounce apart, with softer sound and a smaller
							// camera shake than a pop.
							if (enemy[i].extype == 10) enemy[i].animframe = 0;
							if (enemy[o].extype == 10) enemy[o].animframe = 0;
							soundbounce1.Play(MathHelper.Clamp(-0.15f + speed / 20, 0f, 1f), -0.2f + MathHelper.Clamp(speed / 30, 0f, 1f), 0);//doesn't work to less volume, works to less pan forward/right
							if (vibesonoff) isboinging = 1;
							shakeamount = speed / 30;
							soundenemyimpact.Play(MathHelper.Clamp(-0.15f + speed / 30, 0f, 1f), 0, 0);
						}
						// 40 slow dust particles spawn 25 right and 40 below the pair's midpoint
						// for every collision.
						for (int n = 1; n <= 40; n++)
						{
							ParticleData newdata = new ParticleData();
							newdata.position.X = (((enemy[o].position.X - enemy[i].position.X) / 2 + enemy[i].position.X) + 25);
							newdata.position.Y = (((enemy[o].position.Y - enemy[i].position.Y) / 2 + enemy[i].position.Y) + 40);
							int speed12 = rand.Next(1, 3);
							float heading12 = rand.Next(0, 600) / 90f;
							newdata.acc.X = speed12 * (float)(Math.Cos(heading12));
							newdata.acc.Y = speed12 * (float)(Math.Sin(heading12));
							newdata.scale = 0.6f;
							newdata.fade = 0.4f;
							particleList.Add(newdata);
						}
						// Faster collisions spawn 2 sparks per unit of rounded speed. Each spark's
						// speed is drawn from speedint - 10 to speedint - 6, so speed 4.2 gives 8
						// sparks with speeds from -6 to -2, moving opposite to their rotate angle.
						int speedint = Convert.ToInt32(speed);
						if (speed > 3)
						{
							for (int n = 1; n <= speedint * 2; n++)
							{
								sparkData newdata = new sparkData();
								newdata.rotate = (rand.Next(0, 600) / 90f);
								newdata.position.X = (((enemy[o].position.X - enemy[i].position.X) / 2 + enemy[i].position.X) + 25) + rand.Next(0, 4) ;
								newdata.position.Y = (((enemy[o].position.Y - enemy[i].position.Y) / 2 + enemy[i].position.Y) + 40) + rand.Next(0, 4);
								newdata.hotspot.X = newdata.position.X;
								newdata.hotspot.Y = newdata.position.Y;
								int speed12 = rand.Next(speedint - 10, speedint - 5);
								newdata.acc.X = speed12 * (float)(Math.Cos(newdata.rotate));
								newdata.acc.Y = speed12 * (float)(Math.Sin(newdata.rotate));
								newdata.fade = 3;
								sparkList.Add(newdata);
							}
						}
					}
				}
			}
		}
	}
}
