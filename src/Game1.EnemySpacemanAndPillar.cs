using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;


namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
         // and this code runs for individual enemies
        public void updateenemy2(int i, Random rand)
        {
            bool thudded = false;

            // Tiles are 50 px wide and 40 px tall. The 3 px inset keeps an enemy standing flush
            // against a wall from reading that wall's column as its own.
            enemyfallxleft = (Convert.ToInt32(enemy[i].position.X)+3) / 50;
            enemyfallxright = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width-3) / 50;

            // The wall probe row is taken 30 px below the top, and the row under it is tested too.
            int enemyyy = Convert.ToInt32(enemy[i].position.Y + 30) / 40;
                      
            enemyfally = Convert.ToInt32(enemy[i].position.Y + enemy[i].height) / 40;
            int enemyyhead = Convert.ToInt32(enemy[i].position.Y) / 40; //used to see whether theyve hit their head!
          

            //seeing if what you've collided with is another block, SEEING IF ITS LESS THAN 91 BASICALLY
            if (enemy[i].acc.X > 0 && (mapchar[enemyfallxright, enemyyy] < 91 || mapchar[enemyfallxright, enemyyy+1] < 91))
            {
                //reverse 						
                enemy[i].position.X -= enemy[i].acc.X;
                // Undoing the last step pulls the probe back out of the wall before the turn.
                enemy[i].acc.X = -1;
                
                // It hops only when both probed rows in front are solid and its top is at 80 px or
                // lower. A single solid tile just makes it wait.
                if (enemy[i].position.Y >= 80 && mapchar[enemyfallxright, enemyyy] < 91 && mapchar[enemyfallxright, enemyyy + 1] < 91)
                {
                    // The -3 is held while fire freezes movement, and it lifts the enemy only once
                    // the count passes 20.
                    enemy[i].acc.Y = -3;
                    //sort the timer out after hitting an object
                    enemy[i].fire = 1;
                }
                else
                    enemy[i].fire = 16; //the counter counts up from here, so the thing waits for a split second before moving off again

                // Recomputed after the step back, so the head and floor probes below use the
                // corrected column.
                enemyfallxright = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width - 3) / 50;
            }
            else
                if (enemy[i].acc.X < 0 && (mapchar[enemyfallxleft, enemyyy] < 91 || mapchar[enemyfallxleft, enemyyy + 1] < 91))
                {
                    enemy[i].position.X -= enemy[i].acc.X;
                    enemy[i].acc.X = 1;
                    if (enemy[i].position.Y >= 80 && mapchar[enemyfallxleft, enemyyy] < 91 && mapchar[enemyfallxleft, enemyyy + 1] < 91)
                    {
                        enemy[i].acc.Y = -3;
                        enemy[i].fire = -1;
                    }
                    else
                        enemy[i].fire = -16;

                    // Recomputed after the step back, so the head and floor probes below use the
                    // corrected column.
                    enemyfallxleft = (Convert.ToInt32(enemy[i].position.X) +3) / 50;

                }

            // GO THROUGH ALL THE OBJECTS AND SEE WHETHER WE'VE RUN INTO A BLOCK SIDEWAYS
            for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; j++)
            {
                // Objects sit at indices enemy[0].freq+1 through enemy[0].freq+objectno inclusive.
                if (enemy[j].isalive)
                {
                    // Types 21, 23, 24 and 26 are treated as solid blocks here and in every loop
                    // below; 28, 29 and 32 are springs.
                    if (enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26)
                    {
                        //Go through the other ones to see what it's collided with
                        //head

                        if (enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X + enemy[i].width < enemy[j].position.X + 20 && (enemy[i].position.Y + enemy[i].height) -10 > enemy[j].position.Y && enemy[i].position.Y + 10 < enemy[j].position.Y + enemy[j].height)
                        {
                            //undo the effects of the collision...
                            enemy[i].position.X = enemy[j].position.X - enemy[i].width;
                            enemy[i].acc.X = -3;
                            enemy[i].fire = 16;

                        }
                        //tail
                        if (enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.X > enemy[j].position.X + enemy[j].width - 20 && (enemy[i].position.Y + enemy[i].height) -10 > enemy[j].position.Y && enemy[i].position.Y + 10 < enemy[j].position.Y + enemy[j].height)
                        {
                            //undo the effects of the collision...
                            enemy[i].position.X = enemy[j].position.X + enemy[j].width+1;
                            enemy[i].acc.X = 3;
                            enemy[i].fire = -16;
                        }
                    }
                }
            }
            //head hitting a solid tile above
            if (mapchar[enemyfallxleft, enemyyhead] < 91 || mapchar[enemyfallxright, enemyyhead] < 91)
            {
                if (enemy[i].onscreen)
                {
                    thudded = true; //so that if you land on the tile straight after, you dont also hear the landing

                    // Volume grows with upward speed: an acc.Y of -3 gives 0.2, capped at 0.6 from
                    // -9 on.
                    soundhithead1.Play(MathHelper.Clamp((-enemy[i].acc.Y) / 15f, 0, 0.6f), 0, 0);
                } 
                // It bounces down at a fifth of its upward speed, and its top is snapped to just
                // below the solid row.
                enemy[i].acc.Y *= -0.2f;
                enemy[i].position.Y = (enemyyhead + 1) * 40;
                
                //for animation and next tiles reasons
                enemyfally = Convert.ToInt32(enemy[i].position.Y + enemy[i].height) / 40; 
            }

            //ok this is head hitting the underside of another block
            for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; j++)
            {
                if (enemy[j].isalive)
                {
                    if ((enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26) && i != j)
                    {
                        //head
                        if (enemy[i].position.X + enemy[i].width - 5 > enemy[j].position.X && enemy[i].position.X + 5 < enemy[j].position.X + enemy[j].width && (enemy[i].position.Y < enemy[j].position.Y + enemy[j].height) && (enemy[i].position.Y > enemy[j].position.Y + enemy[j].height - 10))
                        {
                            // This only handles a top within 10 px of the block's underside;
                            // deeper overlaps are not moved here.
                            enemy[i].position.Y = enemy[j].position.Y + enemy[j].height;
                            enemy[i].acc.Y *= -0.2f;
                            
                        }

                    }
                }
            }

            //when you're riding the enemy and hit your head, push it back down under you
            if (enemy[i].ridden && hithead == true)
            {
                // Pins the enemy under the player's feet and gives the player the same downward
                // speed, so both move down at 1 together.
                enemy[i].acc.Y = 1;
                playeraccy = enemy[i].acc.Y;
                enemy[i].position.Y = playerposition.Y + playerheight; 
            }

            //if colliding with the top of the map
            //SOUND
            if (enemy[i].position.Y <= 40)
            {
                if (enemy[i].onscreen)
                    soundhithead1.Play(MathHelper.Clamp((-enemy[i].acc.Y) / 15f, 0, 0.6f), 0, 0);                
                // Pushed 2 px down with a downward speed of 1. An enemy wrapped from the bottom
                // arrives at 0 and is caught here.
                enemy[i].position.Y+=2;
                enemy[i].acc.Y =1;
                enemyfally = Convert.ToInt32(enemy[i].position.Y + enemy[i].height) / 40;
               
            }

            //WARNING this runs thousands of times a sec , lol
            if (mapchar[enemyfallxleft, enemyfally] < 91 || mapchar[enemyfallxleft, enemyfally] > 160 || mapchar[enemyfallxright, enemyfally] < 91 || mapchar[enemyfallxright, enemyfally] > 160) //if standing on a solid block or on the bad stuff at the bottom
            {
                // This snaps only when the bottom was above this tile row's top edge one step of
                // acc.Y ago, so an enemy already inside the row is not lifted out of it.
                if (enemy[i].position.Y + enemy[i].height - enemy[i].acc.Y < enemyfally * 40)
                {
                    // Volume is acc.Y/7, so landing at the cap of 4 gives about 0.57.
                    if (enemy[i].onscreen && !thudded) //so that it doesnt sound twice
                        soundlandgrass.Play(MathHelper.Clamp((enemy[i].acc.Y) / 7, 0, 1f), 0, 0);
                    enemy[i].position.Y = enemyfally * 40 - enemy[i].height;

          
                    // Every landing sets -3, so this enemy keeps hopping instead of resting.
                    enemy[i].acc.Y =-3;
                    enemy[i].landed = true;

                    landingdust(i, rand);

                }

            }
            
            //landing on top of other blocks and springs
            for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; j++)
            {
                if (enemy[j].isalive)
                {
                    if ((enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26) && i != j)
                    {
                        //Go through the other ones to see what it's collided with
                        if (enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.Y + enemy[i].height > enemy[j].position.Y && (enemy[i].position.Y + enemy[i].height) < enemy[j].position.Y + 20)
                        {
                            // It lands only when its bottom is within the top 20 px of the block;
                            // lower overlaps are ignored.
                            enemy[i].position.Y = enemy[j].position.Y - enemy[i].height;
                            enemy[i].acc.Y=-3;                         
                            enemy[i].landed = true;
                            landingdust(i, rand);
                        }

                    }                        
                    else
                        //springs, only when falling at least as fast as the spring
                        if ((enemy[j].type == 28 || enemy[j].type == 29 || enemy[j].type == 32) && i != j)
                    {
                        if (enemy[i].acc.Y >= enemy[j].acc.Y && enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.Y + enemy[i].height > enemy[j].position.Y && (enemy[i].position.Y + enemy[i].height) < enemy[j].position.Y + 20)
                        {
                            enemy[i].position.Y = enemy[j].position.Y - enemy[i].height;
                            enemy[i].acc.Y = -3;
                            enemy[i].landed = true;
                            landingdust(i, rand);
                        }
                    }
                }
            }
            
            
            //fell out of the bottom of the level, go back to top

            if (enemy[i].position.Y > mapdimy * 40 + 40) enemy[i].position.Y = 0;


            //fire - counts up or down while the enemy waits after bumping into something
            if (enemy[i].fire > 0)
            {
                //make it stand still
                enemy[i].acc.X =0;
                // The sign of fire records which wall was hit. It is positive after a wall on the
                // right, so the enemy sets off left at -1 once the count passes 25. Starting from
                // 16 that wait is 10 frames; starting from 1 it is 25.
                enemy[i].fire++;
                if (enemy[i].fire > 25)
                {
                    enemy[i].fire=0;
                    
                        enemy[i].acc.X =-1;
                }
            }
            else
                if (enemy[i].fire < 0)
                {
                    //make it stand still
                    enemy[i].acc.X = 0;
                    enemy[i].fire--;

                    if (enemy[i].fire < -25)                       
                    {
                        enemy[i].fire = 0;
                        enemy[i].acc.X =1;
                    }
                }

            //move the enemy around etc IE just lots of acceleration stuff
            if (enemy[i].fire == 0 || (enemy[i].fire > 20 || enemy[i].fire < -20))
            {
                // This whole block, including the move and the squash, runs only when fire is 0 or
                // past ±20. An enemy that has just bumped into something freezes in place with no
                // gravity until its counter passes 20. Gravity is 0.05 a frame, capped at 4. With
                // the -3 set on every landing, the enemy rises about 88 px over 60 frames before
                // falling again.
                enemy[i].acc.Y += 0.05f;
                if (enemy[i].acc.Y > 4)
                    enemy[i].acc.Y = 4;

                // Speed grows by 5% a frame up to the clamp of 3. Starting from 1 it reaches 3 on
                // the 23rd frame (1.05^22 is about 2.93, 1.05^23 about 3.07).
                enemy[i].acc.X *= 1.05f;

            //cap the speed
            enemy[i].acc.X = MathHelper.Clamp(enemy[i].acc.X, -3, 3);
            enemy[i].position.X += enemy[i].acc.X;
            enemy[i].position.Y += enemy[i].acc.Y;

                //work out the squash
                if (enemy[i].squishy > 0)
                {
                    // Squash grows by squashyacc while squashyacc drops by 0.01 a frame, so it
                    // swells and then shrinks. Once squishy is 0 or below, it is held at 0.
                    enemy[i].squishx += enemy[i].squashyacc;
                    enemy[i].squishy += enemy[i].squashyacc;
                    enemy[i].squashyacc -= 0.01f;
                }
                else
                    enemy[i].squishy = 0;

        }
           
            
        }

         /// <summary>
         /// Physics for a falling, bouncing object with gravity 0.6 capped at 15. It rides blocks
         /// and springs and opens its spikes near the player. Every mapchar lookup assumes the
         /// probed column and row are inside the map.
         /// </summary>
         public void updateenemy3(int i)
        {
            enemyfallxleft = Convert.ToInt32(enemy[i].position.X) / 50;
            enemyfallxright = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width) / 50;

            enemyfally = Convert.ToInt32(enemy[i].position.Y + enemy[i].height) / 40;
            int enemyyy = Convert.ToInt32(enemy[i].position.Y+15) / 40;
            int enemyyhead = Convert.ToInt32(enemy[i].position.Y) / 40;

            //head first, fairly firm thingo
            int enemyxlefthead = (Convert.ToInt32(enemy[i].position.X) + 15) / 50;
            int enemyxrighthead = (Convert.ToInt32(enemy[i].position.X) + enemy[i].width - 15) / 50;

            
            if (mapchar[enemyxlefthead, enemyyhead] < 91 || mapchar[enemyxrighthead, enemyyhead] < 91)
            {
                // This method only sets hithead and never clears it.
                enemy[i].hithead = true;
            }

            for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; j++)
            {
                if (enemy[j].isalive)
                {
                    if ((enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26) && i != j)
                    {
                        //head first, fairly firm thingo
                        if (enemy[i].position.X + enemy[i].width - 15 > enemy[j].position.X && enemy[i].position.X + 15 < enemy[j].position.X + enemy[j].width && (enemy[i].position.Y < enemy[j].position.Y + enemy[j].height) && (enemy[i].position.Y > enemy[j].position.Y + enemy[j].height - 15))
                        {
                            enemy[i].hithead = true;                           
                        }
                    }
                }
            }

                {

                    //gravity, when going up or when there is nothing solid underneath
                    if (enemy[i].acc.Y < 0 || (mapchar[enemyfallxleft, enemyfally] > 90 && mapchar[enemyfallxleft, enemyfally] < 161 && mapchar[enemyfallxright, enemyfally] > 90 && mapchar[enemyfallxright, enemyfally] < 161))
                    {

                        // Gravity applies while rising, or while both floor probes are over
                        // passable tiles (91 to 160).
                        enemy[i].acc.Y += 0.6f;
                        if (enemy[i].acc.Y > 15)
                            enemy[i].acc.Y = 15;
                    }


                // Either probe over a tile under 91 or over 160 counts as ground. The landing
                // sound has volume acc.Y/30 capped at 0.6 and pitch acc.Y/10 - 1 held in -0.9 to
                // 0, so landing at 5 gives 0.17 and -0.5.
                if ((mapchar[enemyfallxleft, enemyfally] < 91 || mapchar[enemyfallxleft, enemyfally] > 160 || mapchar[enemyfallxright, enemyfally] < 91 || mapchar[enemyfallxright, enemyfally] > 160))
                    {
                        //and enemyfally is our new tile 
                        if (enemy[i].onscreen)
                            soundlandgrass.Play(MathHelper.Clamp((enemy[i].acc.Y) / 30f, 0, 0.6f), MathHelper.Clamp((enemy[i].acc.Y) / 10 - 1, -0.9f, 0f), 0);


                        // It bounces back at 0.4 of the landing speed, so 15 becomes -6. Any
                        // landing slower than 0.625 ends under 0.25 and is zeroed further down,
                        // which stops the bouncing.
                        enemy[i].position.Y = enemyfally * 40 - enemy[i].height;
                        enemy[i].acc.Y *= -0.4f;
                        enemy[i].landed = true;
                    }
                    else
                    {
                        // In the air, horizontal speed halves every frame, so 3 becomes 0.375
                        // after three frames.
                        enemy[i].acc.X *= 0.5f;
                    }

                    //options to land upon 
                    for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; j++)
                    {
                        if (enemy[j].isalive)
                        {
                            if ((enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26) && i != j)
                            {
                                //Go through the other ones to see what it's collided with
                                if (enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.Y + enemy[i].height > enemy[j].position.Y && (enemy[i].position.Y + enemy[i].height) < enemy[j].position.Y + 20)
                                {
                                    // The 2 px overlap keeps the bottom inside the block, so this
                                    // same test still holds next frame while riding it. Vertical
                                    // speed follows the platform at 70%.
                                    enemy[i].position.Y = enemy[j].position.Y - enemy[i].height + 2;
                                    //for the moving platform type effect 
                                    enemy[i].acc.Y = enemy[j].acc.Y * 0.7f;


                                    //tell the game it has landed
                                    enemy[i].landed = true;

                                    //stop any jitters if you step on the same object
                                    if (enemy[i].acc.Y > -0.25 && enemy[i].acc.Y < 0.25)
                                        enemy[i].acc.Y = 0;

                                    //decide if we want to go along with the speed of what we're standing on
                                    if (enemy[j].acc.X < -0.1 || enemy[j].acc.X > 0.1)
                                    {
                                        // Only platforms moving faster than 0.1 either way carry
                                        // the rider. For type 24, animdelay is read as an index
                                        // into enemy: full speed is copied if that enemy's acc.X
                                        // is 0, otherwise 80%.
                                        if (enemy[j].type == 24 && enemy[j].animdelay > 0)
                                        {
                                            if (enemy[enemy[j].animdelay].acc.X == 0)
                                                enemy[i].acc.X = enemy[j].acc.X * 1;
                                            else
                                                enemy[i].acc.X = enemy[j].acc.X * 0.8f;
                                        }
                                        else
                                            if (enemy[j].animdelay > 0) //keep up with the acceleration
                                        {
                                            enemy[i].acc.X = enemy[j].acc.X;
                                        }
                                        else
                                            if (enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 26 || enemy[j].type == 28 || enemy[j].type == 29 || enemy[j].type == 32)
                                            {
                                                enemy[i].acc.X = enemy[j].acc.X;
                                            }
                                            else
                                            {
                                                // blockbeingpushed is compared with the block index.
                                                // Riding that block copies its full speed; any other
                                                // copies 80%.
                                                if (blockbeingpushed == j)
                                                    enemy[i].acc.X = enemy[j].acc.X;
                                                else
                                                    enemy[i].acc.X = enemy[j].acc.X * 0.8f;
                                            }

                                    }

                                }

                            }
                            else
                            {
                                //so that you still land on the spring
                                if ((enemy[j].type == 28 || enemy[j].type == 29 || enemy[j].type == 32) && i != j)
                                {
                                    //Go through the other ones to see what it's collided with
                                    if (enemy[i].acc.Y >= enemy[j].acc.Y && enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X < enemy[j].position.X + enemy[j].width && enemy[i].position.Y + enemy[i].height > enemy[j].position.Y && (enemy[i].position.Y + enemy[i].height) < enemy[j].position.Y + 20)
                                    {

                                        // The same landing and carry rules as for blocks, taken
                                        // only while falling at least as fast as the spring.
                                        enemy[i].position.Y = enemy[j].position.Y - enemy[i].height + 2;
                                        enemy[i].acc.Y = enemy[j].acc.Y * 0.7f;
                                        enemy[i].landed = true;

                                        //stop any jitters if you step on the same object
                                        if (enemy[i].acc.Y > -0.25 && enemy[i].acc.Y < 0.25)
                                            enemy[i].acc.Y = 0;

                                        //decide if we want to go along with the speed of what we're standing on
                                        if (enemy[j].acc.X < -0.1 || enemy[j].acc.X > 0.1)
                                        {
                                            if (enemy[j].type == 24 && enemy[j].animdelay > 0)
                                            {
                                                if (enemy[enemy[j].animdelay].acc.X == 0)
                                                    enemy[i].acc.X = enemy[j].acc.X * 1;
                                                else
                                                    enemy[i].acc.X = enemy[j].acc.X * 0.8f;
                                            }
                                            else
                                                if (enemy[j].animdelay > 0)
                                            {
                                                enemy[i].acc.X = enemy[j].acc.X;
                                            }
                                            else
                                                if (enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 26 || enemy[j].type == 28 || enemy[j].type == 29 || enemy[j].type == 32)
                                                {
                                                    enemy[i].acc.X = enemy[j].acc.X;
                                                }
                                                else
                                                {
                                                    if (blockbeingpushed == j)
                                                        enemy[i].acc.X = enemy[j].acc.X;
                                                    else
                                                        enemy[i].acc.X = enemy[j].acc.X * 0.8f;
                                                }
                                        }

                                    }

                                }
                            }
                        }
                    }


                    // Any vertical speed under 0.25 either way is zeroed and counts as landed,
                    // including the turning point at the top of a bounce.
                    if (enemy[i].acc.Y > -0.25 && enemy[i].acc.Y < 0.25)
                    {
                        enemy[i].acc.Y = 0;
                        enemy[i].landed = true;
                    }


                }

                //fell out of the bottom of the level, go back to top

                if (enemy[i].position.Y > mapdimy * 40 + 40) enemy[i].position.Y = 0;
            
                    //hit the block going to the left
                    if (enemy[i].acc.X <= 0.0f && (mapchar[enemyfallxleft, enemyyy] < 91 || mapchar[enemyfallxleft, enemyyy + 1] < 91))
                    {
                        // At an acc.X of exactly 0, both wall checks run. This one snaps to the
                        // right edge of the wall tile on the left.
                        enemy[i].acc.X = 0;

                        //correct the closing of the gap
                        enemy[i].position.X = (enemyfallxleft + 1) * 50;
                    }
                    //hit the block going to the right
                    if (enemy[i].acc.X >= 0.0f && (mapchar[enemyfallxright, enemyyy] < 91 || mapchar[enemyfallxright, enemyyy + 1] < 91))
                    {
                        enemy[i].acc.X = 0;
                        // Snaps one px left of the wall tile on the right.
                        enemy[i].position.X = enemyfallxright * 50 - enemy[i].width - 1;

                    }

            //stop it overlapping other blocks sideways
            for (int j = enemy[0].freq + 1; j <= enemy[0].freq + objectno; j++)
            {
                if (enemy[j].isalive)
                {
                    // Only the position is pushed out of the block here; speed is kept.
                    if ((enemy[j].type == 21 || enemy[j].type == 23 || enemy[j].type == 24 || enemy[j].type == 26) && i != j)
                    {
                        //head
                        if (enemy[i].position.X + enemy[i].width > enemy[j].position.X && enemy[i].position.X + enemy[i].width < enemy[j].position.X + 20 && (enemy[i].position.Y + enemy[i].height) - 10 > enemy[j].position.Y && enemy[i].position.Y + 10 < enemy[j].position.Y + enemy[j].height)
                        {
                            //undo the effects of the collision...
                            enemy[i].position.X = enemy[j].position.X - enemy[i].width;

                        }
                        //tail
                        if (enemy[i].position.X  < enemy[j].position.X + enemy[j].width && enemy[i].position.X  > enemy[j].position.X + enemy[j].width - 20 && (enemy[i].position.Y + enemy[i].height) - 10 > enemy[j].position.Y && enemy[i].position.Y + 10 < enemy[j].position.Y + enemy[j].height)
                        {
                            //undo the effects of the collision...
                            enemy[i].position.X = enemy[j].position.X + enemy[j].width;

                        }
                    }
                    
                    
                }
            }
            
                //move it
                enemy[i].position.X += enemy[i].acc.X;
                enemy[i].position.Y += enemy[i].acc.Y;

                //work out the squash
                if (enemy[i].squishy > 0)
                {
                    enemy[i].squishx += enemy[i].squashyacc;
                    enemy[i].squishy += enemy[i].squashyacc;
                    enemy[i].squashyacc -= 0.01f;

                }
                else
                    enemy[i].squishy = 0;



            //standard stuff, animating enemies at 1/2 speed now!
                enemy[i].animdelay++;
            // animframe steps once every second call and stays within 0 to 3. The player box is
            // ±200 px across and ±150 px up and down from the object's top-left. The spike sounds
            // play only at frame 2: out when rising to it, in when falling to it.
            if (enemy[i].animdelay >= 2)
            {
                enemy[i].animdelay = 0;

                //spikes come out when the player is near and go back in when the player is away
                if (enemy[i].position.X > playerposition.X - 200 && enemy[i].position.X < playerposition.X + 200 && enemy[i].position.Y > playerposition.Y - 150 && enemy[i].position.Y < playerposition.Y + 150)
                {
                    enemy[i].animframe++;
                    if (enemy[i].animframe == 2)
                        soundspikeout.Play(MathHelper.Clamp(0.1f, 0, 1f), 0, 0);

                }
                else
                {
                    enemy[i].animframe--;
                    if (enemy[i].animframe == 2)
                        soundspikein.Play(MathHelper.Clamp(0.1f, 0, 1f), 0, 0);

                }

                if (enemy[i].animframe < 0)
                    enemy[i].animframe = 0;
                else
                    if (enemy[i].animframe > 3)
                        enemy[i].animframe = 3;

            }
        }
    }
}
