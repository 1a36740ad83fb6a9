/*
 * Advances one frame of enemy recovery and death animations, bullets, pickups and short-lived
 * visual effects for the game, plus rewind steps that run bullets and pickups backwards. The map
 * is a grid of 50-pixel-wide, 40-pixel-tall cells in mapchar, and any cell value below 91 is
 * treated as solid. Enemies of types 21, 23, 24 and 26 also block bullets and pickups, and pickups
 * additionally rest on types 28, 29 and 32. Every list is walked by index and its value-type
 * entries are copied out, changed and written back. Effects spawned here are added to particleList
 * and sparkList, which updateparticles and updatesparks later move and expire.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;


namespace MyFirstGameTutorialSample
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Runs each frame for one enemy: detects ceiling contact, plays out the squash animation,
        /// and after a fixed timer restores the enemy's normal type and walking speed from extype.
        /// The shared fields enemyfallxleft and enemyfallxright are overwritten here, so callers
        /// must not rely on their previous values afterwards.
        /// </summary>
        public void updateenemy12(int i, Random rand)
        {
            // Converts the enemy's left and right pixel edges to map columns by dividing by the
            // 50-pixel cell width. For example, X = 130 with width 40 gives columns 2 and 3.
            enemyfallxleft = Convert.ToInt32(enemy[i].position.X) / 50;
            enemyfallxright = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width) / 50;
            // The row comes from the enemy's top edge, so the test below looks at the cell the
            // enemy's head occupies.
            int enemyfally = Convert.ToInt32(enemy[i].position.Y) / 40;

            // If either top corner is inside a solid cell, the head-hit flag is raised. The code
            // never clears it here, so it stays set until other code resets it.
            if (mapchar[enemyfallxleft, enemyfally] < 91 || mapchar[enemyfallxright, enemyfally] < 91)
            {
                enemy[i].hithead = true;
            }

            // While squishy is positive, both squash scales grow by squashyacc, which drops by
            // 0.01 per frame. The growth therefore slows, turns into shrinking, and ends when
            // squishy falls to zero or below and is pinned at 0.
            if (enemy[i].squishy > 0)
            {
                enemy[i].squishx += enemy[i].squashyacc;
                enemy[i].squishy += enemy[i].squashyacc;
                enemy[i].squashyacc -= 0.01f;
            }
            else
                enemy[i].squishy = 0;

            // freq counts frames since the last reset. It passes 200 on the 201st call after being
            // zeroed, and that triggers the recovery below.
            enemy[i].freq += 1;
            if (enemy[i].freq > 200)
            {
                enemy[i].freq = 0;

                // Recovery drops back to the stored base type and clears vertical speed, spin and
                // the thrown flag, so the enemy restarts cleanly from its original behaviour.
                enemy[i].type = enemy[i].extype;
                enemy[i].acc.Y = 0;
                enemy[i].rotate = 0;
                enemy[i].thrown = false;

                // Base type 2 also gets an upward start of -3. It then falls through the next test
                // and receives a walking speed of 1 as well.
                if (enemy[i].extype == 2)
                    enemy[i].acc.Y = -3;
                // The sign of the horizontal speed always follows facing: true walks right
                // (positive X), false walks left.
                if (enemy[i].extype == 0 || enemy[i].extype == 2 || enemy[i].extype == 11)
                {
                    if (enemy[i].facing)
                        enemy[i].acc.X = 1;
                    else
                        enemy[i].acc.X = -1;
                }
                // This chain is separate from the one above. Base types 1, 3, 4, 5 and 10 get
                // their own speeds here: 2, 0, 1 with the jump flag, 0, and 3 respectively.
                if (enemy[i].extype == 1)
                {
                    if (enemy[i].facing)
                        enemy[i].acc.X = 2;
                    else
                        enemy[i].acc.X = -2;
                }
                else if (enemy[i].extype == 3 || enemy[i].extype == 5)
                    enemy[i].acc.X = 0;
                else if (enemy[i].extype == 4)
                {
                    enemy[i].jump = true;
                    if (enemy[i].facing)
                        enemy[i].acc.X = 1;
                    else
                        enemy[i].acc.X = -1;
                }
                else if (enemy[i].extype == 10)
                {
                    if (enemy[i].facing)
                        enemy[i].acc.X = 3;
                    else
                        enemy[i].acc.X = -3;
                    // Base type 10 also restarts its fire counter and animation, so it resumes
                    // from its first frame.
                    enemy[i].fire = 0;
                    enemy[i].animframe = 0;
                    enemy[i].animdelay = 0;
                }
            }
        }


        /// <summary>
        /// Animates a dying enemy each frame: it falls under gravity, spins faster and faster,
        /// stretches sideways, squashes vertically and fades out. Once transparency goes below
        /// zero, isalive is cleared.
        /// </summary>
        public void updateenemy13(int i, Random rand)
        {
            // Gravity adds 0.5 pixels per frame to the fall speed. Multiplying by 0.995 trims
            // horizontal speed by 0.5% each frame.
            enemy[i].acc.Y += 0.50f;
            enemy[i].acc.X *= 0.995f;
            enemy[i].position.X += enemy[i].acc.X;
            enemy[i].position.Y += enemy[i].acc.Y;

            // squashyacc serves as spin speed here. A positive value grows by 0.006 per frame and
            // any other value falls by 0.007, so the spin speeds up in whichever direction it
            // started.
            if (enemy[i].squashyacc > 0)
            {
                enemy[i].squashyacc += 0.006f;
            }
            else
            {
                enemy[i].squashyacc -= 0.007f;
            }
            enemy[i].rotate += enemy[i].squashyacc;
            // Fading by 0.012 per frame means an enemy starting at transparency 1.0 drops below
            // zero after 84 calls.
            enemy[i].transparent -= 0.012f;
            enemy[i].squishx += 0.05f;
            enemy[i].squishy -= 0.05f;

            if (enemy[i].transparent < 0.0f)
            {
                enemy[i].isalive = false;
            }
        }


        // FX

        public void landingdust(int i, Random rand)
        {
            // Dust is spawned only when the enemy is within the 1280x720 view, widened by 30
            // pixels horizontally and 40 vertically, measured against the camera. Landings off
            // screen add no particles.
            if (enemy[i].position.X - camera.X > -30 && enemy[i].position.X - camera.X < 1280 + 30)
                if (enemy[i].position.Y - camera.Y > -40 && enemy[i].position.Y - camera.Y < 720 + 40)
                {
                    // c runs from -20 to 20 in steps of 4, which makes 11 particles. Each one's
                    // sideways speed is c/20, so they fan out evenly from -1 to +1.
                    for (int c = -20; c <= 20; c += 4)
                    {
                        ParticleData particle = new ParticleData();
                        // Each particle starts somewhere within 40 pixels to the right of the
                        // enemy's left edge, and 6 to 10 pixels above its feet.
                        particle.position.X = enemy[i].position.X + rand.Next(0, 40);
                        particle.position.Y = enemy[i].position.Y + enemy[i].height + rand.Next(-10, -5);
                        // rand.Next(5, 10) returns 5 to 9, so the upward speed ranges from -1.0 to
                        // -1.8 pixels per frame.
                        particle.acc = new Vector2(c / 20f, -(rand.Next(5, 10)) / 5f);
                        particle.scale = 0.6f;
                        particle.fade = 0.3f;
                        particleList.Add(particle);
                    }
                }
        }


        /// <summary>
        /// Moves every bullet one step and removes any bullet that leaves the map or hits a solid
        /// cell or a blocking enemy. Each hit spawns an effect: sparks when a type 5 bullet hits
        /// anything or any bullet hits an enemy, and a round puff of particles when another bullet
        /// type hits a wall.
        /// </summary>
        public void updatebullets(Random rand)
        {
            for (int i = 0; i < bulletList.Count; i++)
            {
                bulletData b = bulletList[i];
                // freq counts the frames a bullet has lived. reversebullets counts it back down to
                // decide when a rewound bullet is removed.
                b.freq = b.freq + 1;
                b.position.X += b.acc.X;
                b.position.Y += b.acc.Y;
                b.rotate += 0.2f;
                bulletList[i] = b;

                // Bullets beyond the map's pixel width (mapdimx * 50) or left of 0 are dropped.
                if (b.position.X > mapdimx * 50 || b.position.X < 0 )
                {
                    // Stepping i back keeps the loop from skipping the bullet that slides into
                    // this slot after the removal.
                    bulletList.RemoveAt(i);
                    i--;
                    continue;
                }
                // Vertically, a bullet must stay between Y = 80 and 20 pixels above the map's
                // bottom edge (mapdimy * 40 - 20).
                if (b.position.Y > mapdimy * 40 - 20 || b.position.Y < 80)
                {
                    bulletList.RemoveAt(i);
                    i--;
                    continue;
                }

                // Type 5 bullets are tested at offsets of 30 and 25 pixels to the right of their
                // position, while other bullets use a single point 5 pixels in.
                if (b.type == 5)
                {
                    // These results go into shared fields, replacing whatever an earlier enemy
                    // update left there.
                    enemyfallxleft = Convert.ToInt32(b.position.X + 30) / 50;
                    enemyfally = Convert.ToInt32(b.position.Y + 5) / 40;
                    // A hit is registered if either of the two points 30 and 25 pixels ahead is in
                    // a solid cell.
                    if (mapchar[enemyfallxleft, enemyfally] < 91 || mapchar[Convert.ToInt32(b.position.X + 25) / 50, enemyfally] < 91)
                    {
                        // Fifteen sparks burst from the point of impact at random angles and
                        // speeds.
                        for (int c = 1; c <= 15; c++) // Spark go BOOM
                        {
                            sparkData spark = new sparkData();
                            // Angles are in radians. Moving right gives 160..439 / 90, about 1.78
                            // to 4.88 rad, so the cosine is mostly negative and sparks spray back
                            // to the left. Moving left gives -140..139 / 90, about -1.56 to 1.54
                            // rad, which sprays them to the right. A bullet with zero horizontal
                            // speed keeps angle 0.
                            if (b.acc.X > 0)
                                spark.rotate = (rand.Next(160, 440)) / 90.0f;
                            if (b.acc.X < 0)
                                spark.rotate = ( rand.Next(-140, 140)) / 90.0f;
                            spark.position.X = b.position.X + 25 + rand.Next(0, 4);
                            spark.position.Y = b.position.Y + rand.Next(0, 4);
                            spark.hotspot.X = spark.position.X;
                            spark.hotspot.Y = spark.position.Y;
                            // The speed is 5 to 9 pixels per frame, split into X and Y by the
                            // angle's cosine and sine.
                            int speed = rand.Next(5, 10);
                            spark.acc.X = speed * (float)Math.Cos(spark.rotate);
                            spark.acc.Y = speed * (float)Math.Sin(spark.rotate);
                            // A fade of 3 lasts 7 calls of updatesparks, at 0.5 per call, before
                            // it drops below zero.
                            spark.fade = 3f;
                            sparkList.Add(spark);
                        }

                        // The bullet is removed after its sparks are spawned, and i steps back so
                        // the next bullet is not skipped.
                        bulletList.RemoveAt(i);
                        i--;
                    }
                    else
                    {
                        // check against enemies
                        for (int z = enemy[0].freq + 1; z <= enemy[0].freq + objectno; z++)
                        {
                            // The enemy scan covers objectno slots, starting just after the index
                            // stored in enemy[0].freq. Dead slots are skipped.
                            if (enemy[z].isalive)
                            {

                                // Only enemies of these four types stop bullets. Other enemy types
                                // are passed through.
                                if (enemy[z].type == 21 || enemy[z].type == 23
                                    || enemy[z].type == 24 || enemy[z].type == 26)
                                {

                                    // This is a point-in-rectangle test using strict inequalities,
                                    // so a point lying exactly on an enemy's edge does not count
                                    // as a hit.
                                    if (b.position.X + 30 > enemy[z].position.X
                                        && b.position.X + 30 < enemy[z].position.X + enemy[z].width
                                        && b.position.Y + 5 < enemy[z].position.Y + enemy[z].height
                                        && b.position.Y + 5 > enemy[z].position.Y)
                                    {
                                        for (int c = 1; c <= 15; c++) // Spark go BOOM
                                        {
                                            sparkData spark = new sparkData();
                                            if (b.acc.X > 0)
                                                spark.rotate = (rand.Next(160, 440)) / 90.0f;
                                            if (b.acc.X < 0)
                                                spark.rotate = (rand.Next(-140, 140)) / 90.0f;
                                            spark.position.X = b.position.X + 25 + rand.Next(0, 4);
                                            spark.position.Y = b.position.Y + rand.Next(0, 4);
                                            spark.hotspot.X = spark.position.X;
                                            spark.hotspot.Y = spark.position.Y;
                                            int speed = rand.Next(5, 10);
                                            spark.acc.X = speed * (float)Math.Cos(spark.rotate);
                                            spark.acc.Y = speed * (float)Math.Sin(spark.rotate);
                                            spark.fade = 3f;
                                            sparkList.Add(spark);
                                        }

                                        // After removing the bullet and stepping i back, break
                                        // stops the enemy scan so the removed bullet is not tested
                                        // again.
                                        bulletList.RemoveAt(i);
                                        i--;
                                        break;
                                    }
                                }
                                
                            }
                        }
                        
                    }
                }
                else
                {
                    // Non-type-5 bullets probe a single point 5 pixels in from their top-left
                    // corner.
                    enemyfallxleft = Convert.ToInt32(b.position.X + 5) / 50;
                    enemyfally = Convert.ToInt32(b.position.Y + 5) / 40;
                    if (mapchar[enemyfallxleft, enemyfally] < 91)
                    {
                        // The wall-hit puff adds 20 particles, all starting at the bullet's
                        // position.
                        for (int c = 1; c <= 20; c++) // Spark Puff
                        {
                            ParticleData particle = new ParticleData();
                            particle.position.X = b.position.X;
                            particle.position.Y = b.position.Y;
                            // The speed is 0 to 19, divided by 7, giving up to about 2.7 pixels
                            // per frame.
                            float speed = rand.Next(0, 20);
                            // Angles of 0 to 599 divided by 90 cover 0 to about 6.66 radians,
                            // which is slightly more than a full turn, so the puff spreads in
                            // every direction.
                            float rot = (rand.Next(0, 600)) / 90.0f;
                            particle.acc.X = (speed / 7f) * (float)Math.Cos(rot);
                            particle.acc.Y = (speed / 7f) * (float)Math.Sin(rot);
                            particle.scale = 0.6f;
                            particle.fade = 0.3f;
                            particleList.Add(particle);
                        }

                        bulletList.RemoveAt(i);
                        i--;
                    }
                    else
                    {
                        // check against enemies
                        for (int z = enemy[0].freq + 1; z <= enemy[0].freq + objectno; z++)
                        {
                            if (enemy[z].isalive)
                            {
                                if (enemy[z].type == 21 || enemy[z].type == 23
                                    || enemy[z].type == 24 || enemy[z].type == 26)
                                {

                                    // The enemy hit point for these bullets is 5 pixels in. The
                                    // sparks below still start at the +25 pixel offset used for
                                    // type 5 bullets.
                                    if (b.position.X + 5 > enemy[z].position.X
                                        && b.position.X + 5 < enemy[z].position.X + enemy[z].width
                                        && b.position.Y + 5 < enemy[z].position.Y + enemy[z].height
                                        && b.position.Y + 5 > enemy[z].position.Y)
                                    {
                                        for (int c = 1; c <= 15; c++) // Spark go BOOM
                                        {
                                            sparkData spark = new sparkData();
                                            if (b.acc.X > 0)
                                                spark.rotate = (rand.Next(160, 440)) / 90.0f;
                                            if (b.acc.X < 0)
                                                spark.rotate = (rand.Next(-140, 140)) / 90.0f;
                                            spark.position.X = b.position.X + 25 + rand.Next(0, 4);
                                            spark.position.Y = b.position.Y + rand.Next(0, 4);
                                            spark.hotspot.X = spark.position.X;
                                            spark.hotspot.Y = spark.position.Y;
                                            int speed = rand.Next(5, 10);
                                            spark.acc.X = speed * (float)Math.Cos(spark.rotate);
                                            spark.acc.Y = speed * (float)Math.Sin(spark.rotate);
                                            spark.fade = 3f;
                                            sparkList.Add(spark);
                                        }

                                        bulletList.RemoveAt(i);
                                        i--;
                                        break;

                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Rewinds bullets by undoing their movement and spin and counting their freq back down.
        /// Bullets whose count reaches zero or less are removed from the list.
        /// </summary>
        public void reversebullets(Random rand) // Reverse
        {
            // Each call rewinds two frames, so rewinding runs twice as fast as normal play.
            for (int d = 0; d <= 1; d++)
            {
                for (int i = 0; i < bulletList.Count; i++)
                {
                    bulletData b = bulletList[i];
                    b.freq = b.freq - 1;
                    b.position.X -= b.acc.X;
                    b.position.Y -= b.acc.Y;
                    b.rotate -= 0.2f;
                    bulletList[i] = b;

                    // freq at or below zero means the bullet has been rewound back to the frame it
                    // was fired, so it is taken out of the list.
                    if (b.freq <= 0)
                    {
                        bulletList.RemoveAt(i);
                    }
                }
            }
        }


        /// <summary>
        /// Moves each dust or puff particle, grows it and fades it, dropping it once its fade goes
        /// below zero.
        /// </summary>
        public void updateparticles()
        {
            for (int i = 0; i < particleList.Count; i++)
            {
                ParticleData particle = particleList[i];
                particle.position.X += particle.acc.X;
                particle.position.Y += particle.acc.Y;
                // With the 0.3 fade and 0.6 scale used in this file, a particle lasts roughly 15
                // to 16 frames and grows to about 0.9 scale.
                particle.fade -= 0.02f;
                particle.scale += 0.02f;
                particleList[i] = particle;

                if (particle.fade < 0)
                    particleList.RemoveAt(i);
            }
        }


        /// <summary>
        /// Moves each fungus entry along its fixed rotate angle with a speed that keeps decreasing.
        /// The entry travels outward, slows, reverses and speeds back, and is removed once its
        /// speed falls below -3.
        /// </summary>
        public void updatefungus()
        {
            for (int i = 0; i < fungusList.Count; i++)
            {
                FungusData fungus = fungusList[i];
                // A positive speed drops by 0.1 per frame, but once negative it drops by 0.4. For
                // example, starting at 1 it slows to zero in about ten frames, then needs only
                // about eight more to pass -3.
                if(fungus.acc < 0)
                    fungus.acc = fungus.acc - 0.4f;
                else
                    fungus.acc = fungus.acc - 0.1f;
                fungus.position.X += fungus.acc * 0.5f * (float)Math.Cos(fungus.rotate); 
                fungus.position.Y += fungus.acc * 0.5f * (float)Math.Sin(fungus.rotate);
                fungusList[i] = fungus;

                // Entries are removed once their speed falls below -3.
                if (fungus.acc < -3)
                    fungusList.RemoveAt(i);
            }
        }


        /// <summary>
        /// Updates all pickups. Type 0 entries (coins) stay in place, while other types (fruit)
        /// fall, bounce off solid cells and off the top, bottom and sides of blocking enemies, and
        /// fade. Any uncollected pickup touching the player's hitbox is collected: a sound plays,
        /// the score rises by an amount set by difflevel, and got is set. Collected entries then
        /// rise and fade out.
        /// </summary>
        public void updatecoins(Random rand)
        {
            // The shared coin animation frame cycles through 0 to 10, advancing once every three
            // calls.
            coindelay++;
            if (coindelay > 2)
            {
                coindelay = 0;
                coinframe++;
                if (coinframe > 10) coinframe = 0;
            }

            for (int i = 0; i < coinList.Count; i++)
            {
                coinData coin = coinList[i];
                if (!coin.got)
                {
                    // Only non-zero types get physics. Type 0 coins keep their position and fade
                    // until they are collected.
                    if (coin.type != 0)
                    {
                        // Air drag multiplies horizontal speed by 0.995 each frame, and gravity
                        // adds 0.5 to the fall speed.
                        coin.acc.X *= 0.995f;
                        coin.acc.Y += 0.5f;
                        coin.position.X += coin.acc.X;
                        coin.position.Y += coin.acc.Y;
                        // frame acts as a tilt that follows delay. With delay 0 it eases toward
                        // +5, with 1 toward -5, and with 2 back toward 0. Each bounce below
                        // toggles delay between 0 and 1, and from 2 it resets to 0.
                        if (coin.delay == 0)
                        {
                            coin.frame += 1;
                            if (coin.frame > 5) coin.frame = 5;
                        }
                        else if (coin.delay == 1)
                        {
                            coin.frame -= 1;
                            if (coin.frame < -5) coin.frame = -5;
                        }
                        else
                        {
                            if (coin.frame < 0) coin.frame += 1;
                            else if (coin.frame > 0) coin.frame -= 1;
                        }

                        // Falling more than 160 pixels below the map bottom puts the pickup back
                        // at Y = 40. Going above 40 undoes the step and reverses the vertical
                        // speed at half strength.
                        if (coin.position.Y > mapdimy * 40 + 160)
                            coin.position.Y = 40;
                        else if (coin.position.Y < 40)
                        {
                            coin.position.Y -= coin.acc.Y;
                            coin.acc.Y = -coin.acc.Y * 0.5f;
                        }

                        // Horizontal positions are clamped: left of 10 jumps to 70, and past 40
                        // pixels short of the right edge is pulled back to 60 pixels short.
                        if (coin.position.X < 10)
                        {
                            coin.position.X = 70;
                        }
                        else if (coin.position.X > mapdimx * 50 - 40)
                        {
                            coin.position.X = mapdimx * 50 - 60;
                        }

                        // The fall speed is capped at 20 pixels per frame, which limits how far a
                        // pickup can move into a cell in one step.
                        if (coin.acc.Y > 20)
                            coin.acc.Y = 20;
                        // The pickup is treated as a 32x32 box. The three columns are its left
                        // edge, centre (+16) and right edge (+32).
                        int xpos = Convert.ToInt32(coin.position.X) / 50;
                        int xpos1 = Convert.ToInt32(coin.position.X + 16) / 50;
                        int xpos2 = Convert.ToInt32(coin.position.X + 32) / 50;

                        // The three rows are its top, a point 11 pixels down used for side checks,
                        // and its bottom (+32).
                        int ypos = Convert.ToInt32(coin.position.Y) / 40;
                        int ypos1 = Convert.ToInt32(coin.position.Y + 11) / 40;
                        int ypos2 = Convert.ToInt32(coin.position.Y + 32) / 40;

                        // Moving right or standing still tests the right edge, and moving left
                        // tests the left edge. On a hit the step is undone and the speed reversed,
                        // keeping 90% of it.
                        if (coin.acc.X >= 0 && mapchar[xpos2, ypos1] < 91)
                        {
                            coin.position.X -= coin.acc.X;
                            coin.acc.X = -coin.acc.X * 0.9f;
                            if (coin.delay == 0) coin.delay = 1; else coin.delay = 0;
                        }
                        else if (coin.acc.X <= 0 && mapchar[xpos, ypos1] < 91)
                        {
                            coin.position.X -= coin.acc.X;
                            coin.acc.X = -coin.acc.X * 0.9f;
                            if (coin.delay == 0) coin.delay = 1; else coin.delay = 0;
                        }
                        // Moving up or standing still tests the top centre point, so a ceiling hit
                        // undoes the step and bounces back down at 0.9.
                        if (coin.acc.Y <= 0 && mapchar[xpos1, ypos] < 91)
                        {
                            coin.position.Y -= coin.acc.Y;
                            coin.acc.Y = -coin.acc.Y * 0.9f;
                            if (coin.delay == 0) coin.delay = 1; else coin.delay = 0;
                        }
                        else if (coin.acc.Y >= 0)
                        {
                            // Landing places the box's bottom on the cell's top edge. For example,
                            // ypos2 = 5 puts Y at 5*40-32 = 168.
                            if (mapchar[xpos1, ypos2] < 91) // bounce
                            {
                                coin.position.Y = ypos2 * 40 - 32; ;
                                // Bounce strength is 0.5 + type/70, so a type of 7 rebounds at 0.6
                                // of its speed. Horizontal speed is cut to 80% on each landing.
                                coin.acc.Y = -coin.acc.Y * (0.5f + coin.type / 70.0f);
                                coin.acc.X = coin.acc.X * 0.8f;
                                if (coin.delay == 0) coin.delay = 1; else coin.delay = 0;
                            }
                            else if (mapchar[xpos1, ypos2] > 160) // pass thru UL
                            {
                                // Cells above 160 are landed on only when the previous position (Y
                                // minus this frame's speed) was above the landing line, so a
                                // pickup rising from below passes through. These landings sit one
                                // pixel higher and set delay to 2, which levels the tilt.
                                if (coin.position.Y - coin.acc.Y < ypos2 * 40 - 32)
                                {
                                    coin.position.Y = ypos2 * 40 - 33;
                                    coin.acc.Y = -coin.acc.Y * (0.5f + coin.type / 70.0f);
                                    coin.acc.X = coin.acc.X * 0.8f;
                                    coin.delay = 2;
                                }
                            }
                        }

                        // The enemy scan uses the same index range as the bullet checks.
                        for (int z = enemy[0].freq + 1; z <= enemy[0].freq + objectno; z++)
                        {
                            if (enemy[z].isalive)
                            {

                                // These seven types act as platforms for pickups. The last three
                                // support them only from above and below, because the side tests
                                // further down skip them.
                                if (enemy[z].type == 21 || enemy[z].type == 23 || enemy[z].type == 24
                                    || enemy[z].type == 26 || enemy[z].type == 28 || enemy[z].type == 29
                                    || enemy[z].type == 32)
                                {

                                    // A top landing happens when the box's bottom edge is within
                                    // the enemy's top 25 pixels and the two overlap horizontally.
                                    if (coin.position.X + 32 > enemy[z].position.X
                                        && coin.position.X < enemy[z].position.X + enemy[z].width
                                        && coin.position.Y + 32 > enemy[z].position.Y
                                        && coin.position.Y + 32 < enemy[z].position.Y + 25)
                                    {
                                        coin.position.Y = enemy[z].position.Y - 32;
                                        coin.acc.Y = -coin.acc.Y * (0.5f + coin.type / 70.0f);
                                        coin.acc.X = coin.acc.X * 0.8f;
                                        // Adding the enemy's vertical speed keeps the pickup
                                        // moving with a rising or falling enemy.
                                        coin.position.Y += enemy[z].acc.Y;
                                        // When the pickup's vertical speed is within 0.5 of the
                                        // enemy's, so it is effectively resting, it also takes the
                                        // enemy's horizontal speed and rides along.
                                        if (coin.acc.Y > enemy[z].acc.Y - 0.5f && coin.acc.Y < enemy[z].acc.Y + 0.5f)
                                            coin.acc.X = enemy[z].acc.X;
                                        if (coin.delay == 0) coin.delay = 1; else coin.delay = 0;
                                    }
                                    // If the top of the box is within the enemy's bottom 25
                                    // pixels, the pickup is pushed below the enemy and its
                                    // vertical speed reversed at 0.9.
                                    if (coin.position.X + 32 > enemy[z].position.X
                                        && coin.position.X < enemy[z].position.X + enemy[z].width
                                        && coin.position.Y < enemy[z].position.Y + enemy[z].height
                                        && coin.position.Y > enemy[z].position.Y + enemy[z].height - 25)
                                    {
                                        coin.position.Y = enemy[z].position.Y + enemy[z].height;
                                        coin.acc.Y = -coin.acc.Y * 0.9f;
                                        if (coin.delay == 0) coin.delay = 1; else coin.delay = 0;
                                    }
                                    if (enemy[z].type != 28 && enemy[z].type != 29 && enemy[z].type != 32)
                                    {
                                        // The side tests use 25-pixel bands at the enemy's left
                                        // and right edges, push the pickup outside the enemy and
                                        // reverse its horizontal speed at 0.9.
                                        if (coin.position.X + 32 > enemy[z].position.X
                                            && coin.position.X + 32 < enemy[z].position.X + 25
                                            && coin.position.Y + 32 > enemy[z].position.Y
                                            && coin.position.Y < enemy[z].position.Y + enemy[z].height)
                                        {
                                            coin.position.X = enemy[z].position.X - 32;
                                            coin.acc.X = -coin.acc.X * 0.9f;
                                            if (coin.delay == 0) coin.delay = 1; else coin.delay = 0;
                                        }
                                        else if (coin.position.X < enemy[z].position.X + enemy[z].width
                                            && coin.position.X > enemy[z].position.X + enemy[z].width - 25
                                            && coin.position.Y + 32 > enemy[z].position.Y
                                            && coin.position.Y < enemy[z].position.Y + enemy[z].height)
                                        {
                                            coin.position.X = enemy[z].position.X + enemy[z].width;
                                            coin.acc.X = -coin.acc.X * 0.9f;
                                            if (coin.delay == 0) coin.delay = 1; else coin.delay = 0;
                                        }
                                    }
                                }
                            }

                        }

                        // Fruit loses 0.01 fade per frame, so one starting at 1.0 disappears after
                        // about 100 frames unless it is collected first.
                        coin.fade -= 0.01f;
                    }

                    // The copy is written back before the removal and collection checks, so the
                    // physics changes stick either way.
                    coinList[i] = coin;
                    // Pickups whose fade has fallen below zero are removed without being
                    // collected. Otherwise the pickup's 32x32 box is tested against the player's
                    // box, whose top edge is lowered by 35 pixels while crouching.
                    if (coin.fade < 0)
                        coinList.RemoveAt(i);
                    else if ((!crouching && ((playerposition.X + playerwidth - 15 > coin.position.X) && (coin.position.X + 32 > playerposition.X + 5) && (playerposition.Y + playerheight - 20 > coin.position.Y) && (coin.position.Y + 32 > playerposition.Y + 0)))
                        || (crouching && ((playerposition.X + playerwidth - 15 > coin.position.X) && (coin.position.X + 32 > playerposition.X + 5) && (playerposition.Y + playerheight - 20 > coin.position.Y) && (coin.position.Y + 32 > playerposition.Y + 35))))
                    {
                        // Has been collected or has been destroyed
                        if (coin.type == 0)
                        {
                            // If the sound is still playing, the instance is stopped, disposed and
                            // replaced with a new one, so rapid pickups always restart the sound
                            // from the beginning.
                            if (coinding.State == SoundState.Playing)
                            {
                                coinding.Stop();
                                coinding.Dispose();
                                coinding = soundcoinding.CreateInstance();
                            }
                            coinding.Play();
                            coinding.Volume = 0.3f;
                        }
                        else
                        {
                            if (fruitding.State == SoundState.Playing)
                            {
                                fruitding.Stop();
                                fruitding.Dispose();
                                fruitding = soundfruitding.CreateInstance();
                            }
                            fruitding.Play();
                            fruitding.Volume = 0.15f;
                        }
                        

                        // Points depend on difficulty: at levels 0, 1 and 2, coins give 50, 100
                        // and 150 and fruit gives 10, 20 and 30.
                        if (difflevel == 0)
                        {
                            if (coin.type == 0)
                                score += 50;
                            else
                                score += 10;
                        }
                        else if (difflevel == 1)
                        {
                            if (coin.type == 0)
                                score += 100;
                            else
                                score += 20;
                        }
                        if (difflevel == 2)
                        {
                            if (coin.type == 0)
                                score += 150;
                            else
                                score += 30;
                        }

                        // hiscore follows the score as it rises.
                        if (score > hiscore)
                            hiscore = score;

                        // Setting got makes the next calls take the collected branch below.
                        coin.got = true;
                        coinList[i] = coin;
                    }
                }
                else
                {
                    // Collected entries rise 4 pixels and lose 0.07 fade per frame.
                    if (coin.type == 0) // score on collect
                    {
                        coin.position.Y -= 4f;
                        coin.fade -= 0.07f;
                        coinList[i] = coin;
                        // Coins are removed only at a fade of -26. Starting from 1.0 that takes
                        // about 386 frames, which keeps them in the list long enough for
                        // reversecoins to bring them back.
                        if (coin.fade <= -26)
                            coinList.RemoveAt(i);
                    }
                    else // fruit on collect
                    {
                        coin.position.Y -= 4f;
                        coin.fade -= 0.07f;
                        coinList[i] = coin;
                        // Fruit is removed as soon as its fade reaches zero.
                        if (coin.fade <= 0)
                            coinList.RemoveAt(i);
                    }
                }

            }
        }


        /// <summary>
        /// Rewinds pickups: the shared animation frame runs backwards, uncollected fruit fades
        /// away, and collected coins are moved back down until they are restored. Score is not
        /// changed here.
        /// </summary>
        public void reversecoins(Random rand)
        {
            // The frame steps back once every two calls and wraps from 0 to 10.
            coindelay++;
            if (coindelay > 1)
            {
                coindelay = 0;
                coinframe--;
                if (coinframe < 0) coinframe = 10;
            }

            for (int i = 0; i < coinList.Count; i++)
            {
                coinData coin = coinList[i];
                if (!coin.got)
                {
                    // During a rewind, uncollected fruit is capped at 0.40 fade and fades by 0.01
                    // per call, so it disappears within about 40 calls and is removed.
                    if (coin.type != 0)
                    {
                        if (coin.fade > 0.40) coin.fade = 0.40f;
                        coin.fade -= 0.01f;
                    }
                    coinList[i] = coin;
                    if (coin.fade < 0)
                        coinList.RemoveAt(i);
                }
                else
                {
                    // Two steps per call undo the rise and fade of a collected coin.
                    if (coin.type == 0) // score on collect = Re-collect
                    {
                        for (int f = 0; f <= 1; f++)
                        {
                            if (coin.got)
                            {
                                coin.fade += 0.07f;
                                coin.position.Y += 4f;
                            }
                            // When fade reaches 1, it is clamped and got is cleared, so the coin
                            // can be collected again. The got check above then blocks any further
                            // movement during this call.
                            if (coin.fade >= 1)
                            {
                                coin.fade = 1;
                                coin.got = false;
                            }
                        }
                        
                    }
                    coinList[i] = coin;
                }
            }
        }


        /// <summary>
        /// Moves each spark in a straight line and drops it once its fade goes below zero.
        /// </summary>
        public void updatesparks()
        {
            for (int i = 0; i < sparkList.Count; i++)
            {
                sparkData spark = sparkList[i];
                spark.position.X += spark.acc.X;
                spark.position.Y += spark.acc.Y;
                // Sparks fade by 0.5 per frame, so the 3.0 fade used in this file lasts 7 calls.
                spark.fade -= 0.5f;
                sparkList[i] = spark;

                if (spark.fade < 0)
                    sparkList.RemoveAt(i);
            }
        }


        /// <summary>
        /// Grows each death halo by 20% of its own scale per frame and removes it once the scale
        /// passes 4.
        /// </summary>
        public void updatedeathhalo()
        {
            for (int i = 0; i < deathhaloList.Count; i++)
            {
                deathhaloData deathhalo = deathhaloList[i];
                // Growth compounds: starting at 1.0, the scale reaches about 3.58 after 7 calls
                // and about 4.30 after 8, which is when the halo is removed.
                deathhalo.scale += deathhalo.scale/5;
                deathhaloList[i] = deathhalo;

                if (deathhalo.scale > 4f)
                {
                    deathhaloList.RemoveAt(i);
                }
            }
        }


        /// <summary>
        /// Moves drifting petals under damping, gravity and a constant sideways push set by rotate,
        /// steps their animation and fades them out.
        /// </summary>
        public void updatepetals()
        {
            for (int i = 0; i < petalList.Count; i++)
            {
                petalData petal = petalList[i];
                // Damping by 0.96 and adding 0.13 makes the fall speed settle where v = 0.96v +
                // 0.13, which is 3.25 pixels per frame.
                petal.acc.X *= 0.96f;
                petal.acc.Y *= 0.96f;
                petal.acc.Y += 0.13f;
                // The sideways push is rotate/70 - 0.07, which is zero at a rotate of 4.9. With
                // damping, the drift settles at 25 times the push, so a rotate of 0 drifts left at
                // 1.75 pixels per frame.
                petal.acc.X += (petal.rotate / 70f - 0.07f); 
                petal.position.X += petal.acc.X;
                petal.position.Y += petal.acc.Y;
                petal.fade -= 0.01f;
                petal.delay += 1;
                // The animation frame advances every second call and cycles through 0 to 9.
                if (petal.delay > 1)
                {
                    petal.delay = 0;
                    petal.frame += 1;
                    if (petal.frame == 10) petal.frame = 0;
                }
                
                petalList[i] = petal;

                if (petal.fade < 0)
                    petalList.RemoveAt(i);
            }
        }


        /// <summary>
        /// Grows each multiplier popup and fades it, removing it once the fade drops below zero.
        /// </summary>
        public void updatemultiply()
        {
            for (int i = 0; i < multiplyList.Count; i++)
            {
                multiplyData m = multiplyList[i];
                // Starting from a fade of 1.0, a popup lasts about 25 updates and grows by about
                // 1.25 in size.
                m.size += 0.05f;
                m.fade -= 0.04f;
                multiplyList[i] = m;

                if (m.fade < 0)
                {
                    multiplyList.RemoveAt(i);
                }
            }
        }

    }
}
