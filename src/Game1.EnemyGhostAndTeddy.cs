/*
 * Two per-frame update routines, each for one entry of the shared enemy array picked by index i.
 * updateenemy8 steers a flying enemy toward a point 250 pixels above the player and counts a fire
 * timer while it overlaps no solid tile or box. When that timer peaks, it launches an aimed type 8
 * bullet. updateenemy10 walks an enemy along the tile grid mapchar (50-pixel columns, 40-pixel
 * rows), turning at walls and ledges, standing on boxes and platforms and applying gravity; on a
 * timed cycle it stops and throws a horizontal type 10 bullet. Both overwrite the shared scratch
 * fields enemyfallxleft, enemyfallxright and enemyfally and append to bulletList.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace MyFirstGameTutorialSample {
	public partial class Game1 : Microsoft.Xna.Framework.Game {

		public void updateenemy8(int i) {
			// Nothing moves or animates unless facing is true. Steering changes acceleration by
			// 0.1 per frame toward the target, so the enemy drifts and overshoots instead of
			// snapping to it.
			if (enemy[i].facing) {
				if (enemy[i].position.X > playerposition.X) {
					enemy[i].acc.X -= 0.1f;
				} else {
					enemy[i].acc.X += 0.1f;
				}
				if (enemy[i].position.Y > playerposition.Y - 250) {
					enemy[i].acc.Y -= 0.1f;
				} else {
					enemy[i].acc.Y += 0.1f;
				}
				// While ridden, fire is zeroed every frame so it never shoots, and vertical speed
				// is held between 1 and 8 so it sinks.
				if (enemy[i].ridden == true) {
					enemy[i].fire = 0;
					enemy[i].acc.Y = MathHelper.Clamp(enemy[i].acc.Y, 1f, 8f);
				}
				// Downward speed above 3 is knocked back by 1 each frame, e.g. 3.5 becomes 2.5,
				// before the general -3..8 clamp.
				if (enemy[i].acc.Y > 3) {
					enemy[i].acc.Y -= 1;
				}
				enemy[i].acc.X = MathHelper.Clamp(enemy[i].acc.X, -4, 4);
				enemy[i].acc.Y = MathHelper.Clamp(enemy[i].acc.Y, -3, 8);
				// Position is clamped to the map area before it is turned into cell indices below.
				enemy[i].position.X = MathHelper.Clamp(enemy[i].position.X, 50f, mapdimx * 50 - 40f);
				enemy[i].position.Y = MathHelper.Clamp(enemy[i].position.Y, 60f, mapdimy * 40 + 40f);
				// Cells are X/50 and Y/40, e.g. X 120, Y 95 gives column 2, row 2.
				enemyfallxleft = Convert.ToInt32(enemy[i].position.X) / 50;
				enemyfallxright = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width) / 50;
				int enemyfalldown;
				enemyfalldown = Convert.ToInt32(enemy[i].position.Y) / 40;
				enemyfally = Convert.ToInt32(enemy[i].position.Y + enemy[i].height - 0) / 40;
				enemy[i].jump = false;
				// Here jump means "overlapping a cell below 91": the top and bottom rows are
				// tested at the left column, the next column and the right column.
				if (mapchar[enemyfallxleft, enemyfalldown] < 91 || mapchar[enemyfallxleft + 1, enemyfalldown] < 91 || mapchar[enemyfallxright, enemyfalldown] < 91 || mapchar[enemyfallxleft, enemyfally] < 91 || mapchar[enemyfallxleft + 1, enemyfally] < 91 || mapchar[enemyfallxright, enemyfally] < 91) {
					enemy[i].jump = true;
				}
				// Entries freq+1 through freq+objectno of the array are scanned, and types 21, 23,
				// 24 and 26 count as boxes; overlapping one also blocks the fire timer.
				for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; ++j) {
					if (enemy[j].isalive == true) {
						if ((enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26) && i != j) {
							if (enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.Y + enemy[i].height > enemy[j].position.Y && enemy[i].position.Y < enemy[j].position.Y + enemy[j].height) {
								enemy[i].jump = true;
							}
						}
					}
				}
				if (enemy[i].jump == false) {
					++enemy[i].fire;
				}
				++enemy[i].animdelay;
				// Above 170 the wind-up frames advance every 6 frames and then loop 12 to 15 every
				// 9 frames. Otherwise frames above 5 step back every 3 frames and frames 0 to 5
				// loop every 4.
				if (enemy[i].fire > 170 && enemy[i].ridden == false) {
					if (enemy[i].animframe > 11) {
						if (enemy[i].animdelay > 8) {
							enemy[i].animdelay = 0;
							++enemy[i].animframe;
							if (enemy[i].animframe >= 16) enemy[i].animframe = 12;
						}
					} else {
						if (enemy[i].animdelay > 5) {
							enemy[i].animdelay = 0;
							++enemy[i].animframe;
						}
					}
				} else {
					if (enemy[i].animframe > 5) {
						if (enemy[i].animdelay > 2) {
							enemy[i].animdelay = 0;
							--enemy[i].animframe;
						}
					} else {
						if (enemy[i].animdelay > 3) {
							enemy[i].animdelay = 0;
							++enemy[i].animframe;
							if (enemy[i].animframe >= 6) enemy[i].animframe = 0;
						}
					}
				}
				// After a shot fire restarts at a random 0 to 99, so the next shot needs 241 minus
				// that many clear frames, e.g. 201 after a restart at 40. The shot also kicks the
				// enemy upward by 2.
				if (enemy[i].fire > 240) {
					Random rand = new Random();
					enemy[i].fire = rand.Next(0, 100);
					enemy[i].acc.Y -= 2;
					enemy[i].animframe = 9;
					if (enemy[i].onscreen == true) soundfireball.Play(0.1f, 0.0f, 0.0f);
					bulletData bullet1 = new bulletData();
					bullet1.freq = 0;
					bullet1.type = 8;
					bullet1.width = 22;
					bullet1.height = 22;
					bullet1.position.X = enemy[i].position.X + 30;
					bullet1.position.Y = enemy[i].position.Y + 35;
					// Atan2 takes the X difference first, so the angle is measured from the
					// downward Y axis: a player straight below gives angle 0 and a velocity of (0,
					// 6).
					double angle = Math.Atan2(playerposition.X - enemy[i].position.X, playerposition.Y - enemy[i].position.Y);
					bullet1.rotate = Convert.ToSingle(-angle);
					bullet1.acc.X = Convert.ToSingle(6 * Math.Sin(angle));
					bullet1.acc.Y = Convert.ToSingle(6 * Math.Cos(angle));
					// Vertical bullet speed is made non-negative, so the bullet never travels
					// upward even when the player is above.
					if (bullet1.acc.Y < 0) {
						bullet1.acc.Y *= -1;
					}
					bulletList.Add(bullet1);
				}
				if (enemy[i].acc.Y < 0) {
					// hithead here is the shared field, not the enemy's own. When it is set while
					// a ridden enemy rises, the enemy stops and is placed just below the player,
					// whose vertical speed is zeroed too.
					if (enemy[i].ridden == true && hithead == true) {
						enemy[i].acc.Y = 0;
						playeraccy = enemy[i].acc.Y;
						enemy[i].position.Y = playerposition.Y + playerheight;
						enemy[i].jump = false;
					}
				}
				if (enemy[i].position.Y > mapdimy * 40 + 40) enemy[i].position.Y = 0; // Send off of the bottom? Teleport to the top!
				enemy[i].position.X += enemy[i].acc.X;
				enemy[i].position.Y += enemy[i].acc.Y;
				// squashyacc falls by 0.01 per frame, so both scales grow, then shrink, until
				// squishy reaches zero; only squishy is reset then.
				if (enemy[i].squishy > 0) {
					enemy[i].squishx += enemy[i].squashyacc;
					enemy[i].squishy += enemy[i].squashyacc;
					enemy[i].squashyacc -= 0.01f;
				} else enemy[i].squishy = 0;
			}
		}

		public void updateenemy10(int i) {
			// Extra samples: the centre column at X+25, a row 10 pixels below the top, and columns
			// inset 15 pixels for the head test.
			enemyfallxleft = Convert.ToInt32(enemy[i].position.X) / 50;
			int enemyfallxcenter = Convert.ToInt32(enemy[i].position.X + 25) / 50;
			enemyfallxright = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width) / 50;
			int enemyfallyup = Convert.ToInt32(enemy[i].position.Y + 10) / 40;
			enemyfally = Convert.ToInt32(enemy[i].position.Y + enemy[i].height) / 40;
			int enemyfalldown = Convert.ToInt32(enemy[i].position.Y) / 40;
			int enemyendxleft = (Convert.ToInt32(enemy[i].position.X) + 15) / 50;
			int enemyendxright = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width - 15) / 50;
			// A solid cell above the inset columns sets hithead; this routine only ever sets it,
			// never clears it.
			if (mapchar[enemyendxleft, enemyfalldown] < 91 || mapchar[enemyendxright, enemyfalldown] < 91) {
				enemy[i].hithead = true;
			}
			// A box whose underside lies within 15 pixels below the enemy's top also counts as
			// hitting its head.
			for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; ++j) {
				if (enemy[j].isalive == true) {
					if ((enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26) && i != j) {
						if (enemy[i].position.X + enemy[i].width - 15 > enemy[j].position.X && enemy[i].position.X + 15 < enemy[j].position.X + enemy[j].width && enemy[i].position.Y < enemy[j].position.Y + enemy[j].height && enemy[i].position.Y > enemy[j].position.Y + enemy[j].height - 15) {
							enemy[i].hithead = true;
						}
					}
				}
			}
			if (enemy[i].acc.X > 0) {
				// Cells 91 to 160 are open (the enemy falls through them); any other value is
				// ground or wall. The empty branch leaves the enemy alone when its trailing foot
				// has no open cell under it but the centre column does.
				if (!(mapchar[enemyfallxleft, enemyfally] > 90 && mapchar[enemyfallxleft, enemyfally] < 161) && (mapchar[enemyfallxcenter, enemyfally] > 90 && mapchar[enemyfallxcenter, enemyfally] < 161)) { // If it turns out we're gonna fall off...
				} else if (mapchar[enemyfallxright, enemyfallyup] < 91 || mapchar[enemyfallxright, enemyfallyup + 1] < 91 || (!(mapchar[enemyfallxleft, enemyfally] > 90 && mapchar[enemyfallxleft, enemyfally] < 161) && (mapchar[enemyfallxright, enemyfally] > 90 && mapchar[enemyfallxright, enemyfally] < 161))) {
					enemy[i].position.X -= enemy[i].acc.X;
					enemy[i].acc.X = -3;
					enemy[i].facing = false;
					enemyfallxright = Convert.ToInt32(enemy[i].position.X) / 50;
				}
			} else if (enemy[i].acc.X < 0) {
				if (!(mapchar[enemyfallxright, enemyfally] > 90 && mapchar[enemyfallxright, enemyfally] < 161) && (mapchar[enemyfallxcenter, enemyfally] > 90 && mapchar[enemyfallxcenter, enemyfally] < 161)) { // If it turns out we're gonna fall off...
				} else if (mapchar[enemyfallxleft, enemyfallyup] < 91 || mapchar[enemyfallxleft, enemyfallyup + 1] < 91 || (!(mapchar[enemyfallxright, enemyfally] > 90 && mapchar[enemyfallxright, enemyfally] < 161) && (mapchar[enemyfallxleft, enemyfally] > 90 && mapchar[enemyfallxleft, enemyfally] < 161))) {
					enemy[i].position.X -= enemy[i].acc.X;
					enemy[i].acc.X = 3;
					enemy[i].facing = true;
					enemyfallxleft = Convert.ToInt32(enemy[i].position.X) / 50;
				}
			}
			// Gravity of 0.6 per frame applies while rising or when both feet are over open cells,
			// capped at 15.
			if (enemy[i].acc.Y < 0 || ((mapchar[enemyfallxleft, enemyfally] > 90 && mapchar[enemyfallxleft, enemyfally] < 161) && (mapchar[enemyfallxright, enemyfally] > 90 && mapchar[enemyfallxright, enemyfally] < 161))) {
				enemy[i].acc.Y += 0.6f;
				if (enemy[i].acc.Y > 15) {
					enemy[i].acc.Y = 15;
				}
			}
			// Side hits against boxes test a 20-pixel band at the box edge, snap the enemy flush
			// and bounce it at speed 3. This loop does not skip j equal to i.
			for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; ++j) {
				if (enemy[j].isalive == true) {
					if (enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26) {
						if (enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X + enemy[i].width < enemy[j].position.X + 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[j].position.Y && enemy[i].position.Y + 10 < enemy[j].position.Y + enemy[j].height) { // Hit a box from the left...
							enemy[i].position.X = enemy[j].position.X - enemy[i].width;
							enemy[i].acc.X = -3;
							enemy[i].facing = false;
						}
						if (enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.X > enemy[j].position.X + enemy[j].width - 20 && enemy[i].position.Y + enemy[i].height - 10 > enemy[j].position.Y && enemy[i].position.Y + 10 < enemy[j].position.Y + enemy[j].height) { // Hit a box from the right...
							enemy[i].position.X = enemy[j].position.X + enemy[j].width;
							enemy[i].acc.X = 3;
							enemy[i].facing = true;
						}
					}
				}
			}
			for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; ++j) {
				if (enemy[j].isalive == true) {
					if ((enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26) && i != j) { // Box!
						// Feet within the top 20 pixels of a box count as standing on it. The
						// enemy sits 2 pixels into the top, is carried by the box's X speed (0.8
						// of it for a type 24 with animdelay 1), copies its Y speed, and passes
						// the X speed to ridingxfudge when ridden.
						if (enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.Y + enemy[i].height > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 20) { // Hit a box from the top...
							enemy[i].position.Y = enemy[j].position.Y - enemy[i].height + 2;
							if (enemy[j].type == 24 && enemy[j].animdelay == 1) {
								enemy[i].position.X += enemy[j].acc.X * 0.8f; // ...but it can move!!
							} else {
								enemy[i].position.X += enemy[j].acc.X;
							}
							if (enemy[i].ridden == true) ridingxfudge = enemy[j].acc.X;
							enemy[i].acc.Y = enemy[j].acc.Y * 1.0f;
							enemy[i].landed = true;
							if (enemy[i].acc.X > 0) {
								// Moving past a box edge by up to 10 pixels turns the enemy around
								// so it does not walk off the box.
								if (enemy[i].position.X + enemy[i].width > enemy[j].position.X + enemy[j].width && enemy[i].position.X + enemy[i].width < enemy[j].position.X + enemy[j].width + 10 && enemy[i].position.Y + enemy[i].height + 10 > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 20) { // There might be a wall...
									enemy[i].position.X -= enemy[i].acc.X;
									enemy[i].acc.X = -3;
									enemy[i].facing = false;
								}
							} else if (enemy[i].acc.X < 0) {
								if (enemy[i].position.X < enemy[j].position.X && enemy[i].position.X > enemy[j].position.X - 10 && enemy[i].position.Y + enemy[i].height + 10 > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 20) { // There might be a wall...
									enemy[i].position.X -= enemy[i].acc.X;
									enemy[i].acc.X = 3;
									enemy[i].facing = true;
								}
							}
						}
					} else if ((enemy[j].type == 28 || enemy[j].type == 29 || enemy[j].type == 32) && i != j) { // Fall Away Platform or Replay Button or Fall Away Platform (Visible)
						// Platforms of types 28, 29 and 32 are only landed on while the enemy
						// falls at least as fast as the platform, so a rising enemy passes
						// through.
						if (enemy[i].acc.Y >= enemy[j].acc.Y && enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.Y + enemy[i].height > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 20) { // Hit a platform from the top...
							enemy[i].position.Y = enemy[j].position.Y - enemy[i].height + 2;
							if (enemy[j].type == 24 && enemy[j].animdelay == 1) {
								enemy[i].position.X += enemy[j].acc.X * 0.8f; // ...but it can move!!
							} else {
								enemy[i].position.X += enemy[j].acc.X;
							}
							if (enemy[i].ridden == true) ridingxfudge = enemy[j].acc.X;
							enemy[i].acc.Y = enemy[j].acc.Y * 1.0f;
							enemy[i].landed = true;
							if (enemy[i].acc.X > 0) {
								if (enemy[i].position.X + enemy[i].width > enemy[j].position.X + enemy[j].width && enemy[i].position.X + enemy[i].width < enemy[j].position.X + enemy[j].width + 10 && enemy[i].position.Y + enemy[i].height + 10 > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 20) { // There might be a wall...
									enemy[i].position.X -= enemy[i].acc.X;
									enemy[i].acc.X = -3;
									enemy[i].facing = false;
								}
							} else if (enemy[i].acc.X < 0) {
								if (enemy[i].position.X < enemy[j].position.X && enemy[i].position.X > enemy[j].position.X - 10 && enemy[i].position.Y + enemy[i].height + 10 > enemy[j].position.Y && enemy[i].position.Y + enemy[i].height < enemy[j].position.Y + 20) { // There might be a wall...
									enemy[i].position.X -= enemy[i].acc.X;
									enemy[i].acc.X = 3;
									enemy[i].facing = true;
								}
							}
						}
					}
				}
			}
			if (enemy[i].acc.Y > 0) {
				// Landing needs a foot on a non-open cell and the bottom to have crossed that
				// row's top this frame. E.g. bottom 404 with speed 6 was 398 last frame, under
				// 400, so the bottom snaps to 400. Otherwise gravity is added again.
				if (mapchar[enemyfallxleft, enemyfally] < 91 || mapchar[enemyfallxleft, enemyfally] > 160 || mapchar[enemyfallxright, enemyfally] < 91 || mapchar[enemyfallxright, enemyfally] > 160) {
					if (enemy[i].position.Y + enemy[i].height - enemy[i].acc.Y < enemyfally * 40) {
						// Landing sound volume is speed/30 capped at 0.6; pitch is speed/10 minus
						// 1, held between -0.9 and 0.
						if (enemy[i].onscreen == true) soundlandgrass.Play(MathHelper.Clamp(enemy[i].acc.Y / 30, 0f, 0.6f), MathHelper.Clamp((enemy[i].acc.Y / 10) - 1f, -0.9f, 0f), 0.0f);
						enemy[i].position.Y = enemyfally * 40 - enemy[i].height;
						enemy[i].acc.Y = 0;
						enemy[i].landed = true;
					} else {
						enemy[i].acc.Y += 0.6f;
					}
				}
			}
			// Vertical speeds within 0.25 of zero are snapped to 0 and count as landed, including
			// after standing on a box.
			if (enemy[i].acc.Y > -0.25 && enemy[i].acc.Y < 0.25) {
				enemy[i].acc.Y = 0;
				enemy[i].landed = true;
			}
			if (enemy[i].position.Y > mapdimy * 40 + 40) enemy[i].position.Y = 0; // Send off of the bottom? Teleport to the top!
			enemy[i].acc.X = MathHelper.Clamp(enemy[i].acc.X, -3, 3);
			enemy[i].position.X += enemy[i].acc.X;
			enemy[i].position.Y += enemy[i].acc.Y;
			// Once fire passes 200 it jumps to -90 and a throw cycle runs while it counts back up.
			// Below -30 the enemy brakes by 0.8 per frame; at -28 it throws; at -2 it resumes
			// walking.
			++enemy[i].fire;
			if (enemy[i].fire > 200) {
				enemy[i].fire = -90;
				enemy[i].animdelay = 0;
				enemy[i].animframe = 0;
			}
			if (enemy[i].fire < 0) {
				++enemy[i].animdelay;
				// Throw frames advance every 5 frames and stop at 16; the sound plays on reaching
				// frame 6.
				if (enemy[i].animdelay >= 5) {
					enemy[i].animdelay = 0;
					++enemy[i].animframe;
					if (enemy[i].animframe > 16) enemy[i].animframe = 16;
					if (enemy[i].animframe == 6 && enemy[i].onscreen == true) soundrip.Play(0.2f, 0.0f, 0.0f);
				}
				if (enemy[i].fire < -30) {
					enemy[i].acc.X *= 0.8f;
				} else if (enemy[i].fire == -2) {
					Random rand = new Random();
					enemy[i].fire = rand.Next(0, 100);
					if (enemy[i].facing == false) {
						enemy[i].acc.X = -1;
						enemy[i].position.X += 12;
					} else enemy[i].acc.X = 1;
					enemy[i].animdelay = 0;
					enemy[i].animframe = 0;
				}
				if (enemy[i].fire == -28) {
					if (enemy[i].onscreen == true) soundteddythrow.Play(0.4f, 0.0f, 0.0f);
					// The thrown bullet is 22 by 22, starts 35 pixels below the enemy's top and
					// flies level at 10 pixels per frame, from offset 8 when facing left or 34
					// when facing right.
					bulletData bullet1 = new bulletData();
					bullet1.freq = 0;
					bullet1.type = 10;
					bullet1.acc.Y = 0;
					bullet1.width = 22;
					bullet1.height = 22;
					bullet1.position.Y = enemy[i].position.Y + 35;
					if (enemy[i].facing == false) {
						bullet1.position.X = enemy[i].position.X + 8;
						bullet1.acc.X = -10;
					} else {
						bullet1.position.X = enemy[i].position.X + 34;
						bullet1.acc.X = 10;
					}
					bulletList.Add(bullet1);
				}
			} else {
				// Walking speed regains 6 percent per frame until it reaches 3: from 1 it takes
				// about 19 frames (1.06^19 ≈ 3.03). Walk frames loop 0 to 8, one step every 4
				// frames.
				if (enemy[i].acc.X < 3 && enemy[i].acc.X > -3) {
					enemy[i].acc.X *= 1.06f;
				}
				++enemy[i].animdelay;
				if (enemy[i].animdelay >= 4) {
					enemy[i].animdelay = 0;
					++enemy[i].animframe;
					if (enemy[i].animframe >= 9) enemy[i].animframe = 0;
				}
			}
			if (enemy[i].squishy > 0) {
				enemy[i].squishx += enemy[i].squashyacc;
				enemy[i].squishy += enemy[i].squashyacc;
				enemy[i].squashyacc -= 0.01f;
			} else enemy[i].squishy = 0;
		}
	}
}
