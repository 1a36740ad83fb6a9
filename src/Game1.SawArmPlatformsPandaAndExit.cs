/*
 * Runs one frame of movement and player interaction for several kinds of map object, each stored
 * in the shared enemy array and picked by index i. Every method looks up the tile-map codes in
 * mapcharobj under the object's four corners. Tiles 38 to 45 steer the object, tiles 46 to 50, 55
 * and 56 set its speed, and tiles 51 and 52 rescale its step. Each method then adds its own
 * effect: a rotating kill circle with fading, crushing of objects beneath, switch-controlled
 * visibility, a panda with camera shake and footsteps, or a line that flags the player. They share
 * playerposition, crouching, pausingallowed, deathpause and freezed, plus the object count in
 * enemy[0].freq and objectno.
 */
#region Using Statements
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input.Touch;

#endregion


namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Game
    {
		#region Objects that Behave Differently on Player Collision and Keypresses in Respective Maps
        /// <summary>
        /// Unlike the other movers here, this one reads the tiles before it moves, so the step
        /// taken this frame uses the acc just computed from the tiles at the old position. It then
        /// swings a kill point around the object and fades the object while other live objects
        /// overlap that point.
        /// </summary>
        public void obj7(int i) // Falling Down Fire
        {
            // Tiles are 50 wide and 40 high, so the four lookups test the cells under the
            // top-left, top-right, bottom-left and bottom-right of a 50x40 box. Example: at (120,
            // 85) the cells are [2,2], [3,2], [2,3] and [3,3]. Convert.ToInt32 rounds the float
            // before the integer division.
            int x1 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
            int x2 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
            int x3 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];
            int x4 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];
            // Steering only happens when at least one corner lies on a direction tile. Otherwise
            // speed2 keeps the value from the last turn.
            if ((x1 >= 38 && x1 <= 45) || (x2 >= 38 && x2 <= 45) || (x3 >= 38 && x3 <= 45) || (x4 >= 38 && x4 <= 45)) // if on a direction changing tile then change the speed2 accordingly
            {
                bool value = false;
                // An object whose fire value is 20 to 34 turns only when one of its corners is on
                // a tile equal to that value while another corner is on a direction tile. Any
                // other fire value lets every direction tile turn it.
                if (enemy[i].fire >= 20 && enemy[i].fire <= 34)
                {
                    if (x1 == enemy[i].fire || x2 == enemy[i].fire || x3 == enemy[i].fire || x4 == enemy[i].fire)
                        value = true;
                }
                else
                    value = true;

                if (value)
                {
                    // In screen coordinates Y grows downward, so 38 is up, 39 down, 40 left, 41
                    // right, and 42 to 45 are diagonals that use 0.8 of the speed vertically.
                    // These checks are independent ifs, so if several corners hold different
                    // direction tiles, the highest code wins.
                    if (x1 == 38 || x2 == 38 || x3 == 38 || x4 == 38)
                        enemy[i].speed2 = new Vector2(0, -enemy[i].speed);
                    if (x1 == 39 || x2 == 39 || x3 == 39 || x4 == 39)
                        enemy[i].speed2 = new Vector2(0, enemy[i].speed);
                    if (x1 == 40 || x2 == 40 || x3 == 40 || x4 == 40)
                        enemy[i].speed2 = new Vector2(-enemy[i].speed, 0);
                    if (x1 == 41 || x2 == 41 || x3 == 41 || x4 == 41)
                        enemy[i].speed2 = new Vector2(enemy[i].speed, 0);
                    if (x1 == 42 || x2 == 42 || x3 == 42 || x4 == 42)
                        enemy[i].speed2 = new Vector2(enemy[i].speed, -0.8f * enemy[i].speed);
                    if (x1 == 43 || x2 == 43 || x3 == 43 || x4 == 43)
                        enemy[i].speed2 = new Vector2(enemy[i].speed, 0.8f * enemy[i].speed);
                    if (x1 == 44 || x2 == 44 || x3 == 44 || x4 == 44)
                        enemy[i].speed2 = new Vector2(-enemy[i].speed, 0.8f * enemy[i].speed);
                    if (x1 == 45 || x2 == 45 || x3 == 45 || x4 == 45)
                        enemy[i].speed2 = new Vector2(-enemy[i].speed, -0.8f * enemy[i].speed);

                }
            }


            // First match wins, in the order 46, 47, 48, 49, 55, 56, then 50 (stop). Speed only
            // feeds speed2 at a direction tile, so a new speed changes the motion only from the
            // next turn onward.
            if (x1 == 46 || x2 == 46 || x3 == 46 || x4 == 46)
                enemy[i].speed = 1f;
            else if (x1 == 47 || x2 == 47 || x3 == 47 || x4 == 47)
                enemy[i].speed = 2f;
            else if (x1 == 48 || x2 == 48 || x3 == 48 || x4 == 48)
                enemy[i].speed = 3f;
            else if (x1 == 49 || x2 == 49 || x3 == 49 || x4 == 49)
                enemy[i].speed = 4f;
            else if (x1 == 55 || x2 == 55 || x3 == 55 || x4 == 55)
                enemy[i].speed = 5f;
            else if (x1 == 56 || x2 == 56 || x3 == 56 || x4 == 56)
                enemy[i].speed = 6f;
            else if (x1 == 50 || x2 == 50 || x3 == 50 || x4 == 50)          // Stop
                enemy[i].speed = 0f;

            // The per-frame step is rebuilt from speed2 every frame, so the scaling below never
            // accumulates across frames.
            enemy[i].acc = enemy[i].speed2;

            // The outer test skips a zero step, which has no direction to normalize. Tile 51 sets
            // the step length to 1 and tile 52 sets it to 2, whatever the speed. Example: speed 3
            // on tile 42 gives (3, -2.4), length about 3.84; on tile 51 this becomes about (0.78,
            // -0.62).
            if (enemy[i].acc.X != 0 || enemy[i].acc.Y != 0)
            if (x1 == 51 || x2 == 51 || x3 == 51 || x4 == 51)
                enemy[i].acc.Normalize();                                       // Same speed for diagonal movement
            else if (x1 == 52 || x2 == 52 || x3 == 52 || x4 == 52)              // Diagonal speed increment
            {
                enemy[i].acc.Normalize();
                enemy[i].acc *= 2;
            }

            // The move happens after the tile lookups, so the tiles read this frame are those at
            // the position before the move.
            enemy[i].position += enemy[i].acc;

            // angleacc falls by 0.6 per frame and wraps back by about 2π, so it stays roughly
            // within 0 to 6.28.
            enemy[i].angleacc -= 0.6f;
            if (enemy[i].angleacc < 0)
                enemy[i].angleacc += 6.28f;
            // angle grows by rotate every frame with no wrap. Sin and Cos below accept any angle.
            enemy[i].angle += enemy[i].rotate;

            Vector2 temppos = new Vector2(0, 0);

            // Generating Circles Around the Object That Kill The Player
            temppos.X = enemy[i].position.X + enemy[i].width * Convert.ToSingle(Math.Sin(enemy[i].angle));
            // The kill point sits width pixels from position along angle, so it traces a circle of
            // radius width around the object's position as angle grows.
            temppos.Y = enemy[i].position.Y + enemy[i].width * Convert.ToSingle(Math.Cos(enemy[i].angle));
            
            // A standing player is tested at six points, X offsets 10 and 40 crossed with Y
            // offsets 5, 40 and 75. A crouching player drops the upper rows and uses Y offsets 45
            // and 75 only, four points in all.
            if (crouching == false)
            {
                // For Standing
                for (int j = 10; j <= 40; j += 30)
                {
                    for (int k = 5; k <= 75; k += 35)
                    {
                        Vector2 temp = new Vector2(playerposition.X + j - temppos.X, playerposition.Y + k - temppos.Y);
                        // The kill distance is 8 pixels less than the object's radius. With radius
                        // 30, a sample point must come within 22 pixels of the kill point.
                        if (temp.Length() < enemy[i].radius - 8)
                        {
                            // The death is only triggered while pausingallowed is set. Every hit
                            // in this frame writes the same values, so several touching points
                            // behave like one.
                            if (pausingallowed)
                            {
                                deathpause = 1;
                                freezed = 2;
                            }
                        }
                    }
                }
            }
            else
            {
                // For Crouching
                for (int j = 10; j <= 40; j += 30)
                {
                    // The Y step of 30 gives exactly the two rows 45 and 75 that a crouching
                    // player keeps.
                    for (int k = 45; k <= 75; k += 30)
                    {
                        Vector2 temp = new Vector2(playerposition.X + j - temppos.X, playerposition.Y + k - temppos.Y);
                        if (temp.Length() < enemy[i].radius - 8)
                        {
                            if (pausingallowed)
                            {
                                deathpause = 1;
                                freezed = 2;
                            }
                        }
                    }
                }
            }


            // To Generate A Transparent Effect For Light Enlarger
            for (int j = 1; j <= enemy[0].freq; j++)
            {
                // The scan covers indices 1 to enemy[0].freq only, and it stops at the first live
                // object whose centre lies within the full radius of the kill point.
                bool value = false;
                if (enemy[j].isalive)
                {
                    Vector2 temp = new Vector2(enemy[j].position.X + enemy[j].width / 2 - temppos.X, enemy[j].position.Y + enemy[j].height / 2 - temppos.Y);
                    if (temp.Length() < enemy[i].radius)
                        value = true;
                }

                // While an overlap is found, this -0.02 and the +0.01 below net -0.01 per frame,
                // so transparency settles near 0.75. Without an overlap it rises by 0.01 per frame
                // until it passes 1.
                if (value && enemy[i].transparent > 0.75f)
                    enemy[i].transparent -= 0.02f;

                if (value)
                    break;
            }
            if (enemy[i].transparent < 1)
                enemy[i].transparent += 0.01f;
        }
        /// <summary>
        /// Moves, steers by tiles the same way as obj7, then crushes standing objects it lands on.
        /// There is no player check here.
        /// </summary>
        public void obj8(int i) // Falling Down Clash Fire Left
        {
            // Moving before the tile lookups means the tiles under the new position steer the next
            // frame's step.
            enemy[i].position += enemy[i].acc;
            int x1 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
            int x2 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
            int x3 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];
            int x4 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];
            if ((x1 >= 38 && x1 <= 45) || (x2 >= 38 && x2 <= 45) || (x3 >= 38 && x3 <= 45) || (x4 >= 38 && x4 <= 45)) // if on a direction changing tile then change the speed2 accordingly
            {
                bool value = false;
                if (enemy[i].fire >= 20 && enemy[i].fire <= 34)
                {
                    if (x1 == enemy[i].fire || x2 == enemy[i].fire || x3 == enemy[i].fire || x4 == enemy[i].fire)
                        value = true;
                }
                else
                    value = true;

                if (value)
                {
                    if (x1 == 38 || x2 == 38 || x3 == 38 || x4 == 38)
                        enemy[i].speed2 = new Vector2(0, -enemy[i].speed);
                    if (x1 == 39 || x2 == 39 || x3 == 39 || x4 == 39)
                        enemy[i].speed2 = new Vector2(0, enemy[i].speed);
                    if (x1 == 40 || x2 == 40 || x3 == 40 || x4 == 40)
                        enemy[i].speed2 = new Vector2(-enemy[i].speed, 0);
                    if (x1 == 41 || x2 == 41 || x3 == 41 || x4 == 41)
                        enemy[i].speed2 = new Vector2(enemy[i].speed, 0);
                    if (x1 == 42 || x2 == 42 || x3 == 42 || x4 == 42)
                        enemy[i].speed2 = new Vector2(enemy[i].speed, -0.8f * enemy[i].speed);
                    if (x1 == 43 || x2 == 43 || x3 == 43 || x4 == 43)
                        enemy[i].speed2 = new Vector2(enemy[i].speed, 0.8f * enemy[i].speed);
                    if (x1 == 44 || x2 == 44 || x3 == 44 || x4 == 44)
                        enemy[i].speed2 = new Vector2(-enemy[i].speed, 0.8f * enemy[i].speed);
                    if (x1 == 45 || x2 == 45 || x3 == 45 || x4 == 45)
                        enemy[i].speed2 = new Vector2(-enemy[i].speed, -0.8f * enemy[i].speed);

                }
            }

            if (x1 == 46 || x2 == 46 || x3 == 46 || x4 == 46)
                enemy[i].speed = 1f;
            else if (x1 == 47 || x2 == 47 || x3 == 47 || x4 == 47)
                enemy[i].speed = 2f;
            else if (x1 == 48 || x2 == 48 || x3 == 48 || x4 == 48)
                enemy[i].speed = 3f;
            else if (x1 == 49 || x2 == 49 || x3 == 49 || x4 == 49)
                enemy[i].speed = 4f;
            else if (x1 == 55 || x2 == 55 || x3 == 55 || x4 == 55)
                enemy[i].speed = 5f;
            else if (x1 == 56 || x2 == 56 || x3 == 56 || x4 == 56)
                enemy[i].speed = 6f;
            else if (x1 == 50 || x2 == 50 || x3 == 50 || x4 == 50)          // Stop
                enemy[i].speed = 0f;

            enemy[i].acc = enemy[i].speed2;

            if (enemy[i].acc.X != 0 || enemy[i].acc.Y != 0)
            if (x1 == 51 || x2 == 51 || x3 == 51 || x4 == 51)
                enemy[i].acc.Normalize();                                 // Same speed for diagonal movement
            else if (x1 == 52 || x2 == 52 || x3 == 52 || x4 == 52)        // Diagonal speed increment
            {
                enemy[i].acc.Normalize();
                enemy[i].acc *= 2;
            }

            // Unlike the transparency scan in obj7, this covers indices 1 to enemy[0].freq +
            // objectno. Only live objects of type 12 or lower, other than this one, can be
            // crushed.
            for (int j = 1; j <= enemy[0].freq + objectno; j++)
            {
                if (enemy[j].isalive) // If Standing Objects Are There, CRUSH THEM ALL
                {
                    if (enemy[j].type <= 12 && i != j)
                    {
                        // Besides horizontal overlap, the mover's top edge must lie inside the
                        // lowest 15 pixels of object j. Example: j at Y 200 with height 80 is hit
                        // when the mover's Y is strictly between 265 and 280.
                        if (enemy[i].position.X + enemy[i].width > enemy[j].position.X &&
                            enemy[i].position.X < enemy[j].position.X + enemy[j].width &&
                            enemy[i].position.Y < enemy[j].position.Y + enemy[j].height &&
                            enemy[i].position.Y > enemy[j].position.Y + enemy[j].height - 15)
                        {
                            // Only objects with hithead set are crushed. They switch to type 13,
                            // lose the thrown state, and are handed to crushedup.
                            if (enemy[j].hithead)
                            {
                                enemy[j].type = 13;
                                enemy[j].thrown = false;
                                crushedup(j);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Behaves like obj8, but only while the switch of its colour lets it show. When hidden it
        /// is marked not alive and neither moves nor crushes.
        /// </summary>
        public void obj9(int i) // On_Off_Switch_-_Fire --ONCLASH--
        {
            // Appear Only When Reqd
            bool hide = false;
            // Normally an object hides when the switch for its colour (0 to 4) is on. With
            // invertswitch set, it hides when that switch is off. A colour outside 0 to 4 never
            // hides.
            if (invertswitch == false)
            {
                if (enemy[i].colour == 0 && switchonoff[0])
                    hide = true;
                if (enemy[i].colour == 1 && switchonoff[1])
                    hide = true;
                if (enemy[i].colour == 2 && switchonoff[2])
                    hide = true;
                if (enemy[i].colour == 3 && switchonoff[3])
                    hide = true;
                if (enemy[i].colour == 4 && switchonoff[4])
                    hide = true;
            }
            else
            {
                if (enemy[i].colour == 0 && !switchonoff[0])
                    hide = true;
                if (enemy[i].colour == 1 && !switchonoff[1])
                    hide = true;
                if (enemy[i].colour == 2 && !switchonoff[2])
                    hide = true;
                if (enemy[i].colour == 3 && !switchonoff[3])
                    hide = true;
                if (enemy[i].colour == 4 && !switchonoff[4])
                    hide = true;
            }



            // isalive is rewritten every frame from the switch state, so toggling a switch makes
            // the object reappear at the position where it stopped.
            if (hide == false)
            {
                enemy[i].isalive = true;
                enemy[i].position += enemy[i].acc;
                int x1 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
                int x2 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
                int x3 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];
                int x4 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];
                if ((x1 >= 38 && x1 <= 45) || (x2 >= 38 && x2 <= 45) || (x3 >= 38 && x3 <= 45) || (x4 >= 38 && x4 <= 45)) // if on a direction changing tile then change the speed2 accordingly
                {
                    bool value = false;
                    if (enemy[i].fire >= 20 && enemy[i].fire <= 34)
                    {
                        if (x1 == enemy[i].fire || x2 == enemy[i].fire || x3 == enemy[i].fire || x4 == enemy[i].fire)
                            value = true;
                    }
                    else
                        value = true;

                    if (value)
                    {
                        if (x1 == 38 || x2 == 38 || x3 == 38 || x4 == 38)
                            enemy[i].speed2 = new Vector2(0, -enemy[i].speed);
                        if (x1 == 39 || x2 == 39 || x3 == 39 || x4 == 39)
                            enemy[i].speed2 = new Vector2(0, enemy[i].speed);
                        if (x1 == 40 || x2 == 40 || x3 == 40 || x4 == 40)
                            enemy[i].speed2 = new Vector2(-enemy[i].speed, 0);
                        if (x1 == 41 || x2 == 41 || x3 == 41 || x4 == 41)
                            enemy[i].speed2 = new Vector2(enemy[i].speed, 0);
                        if (x1 == 42 || x2 == 42 || x3 == 42 || x4 == 42)
                            enemy[i].speed2 = new Vector2(enemy[i].speed, -0.8f * enemy[i].speed);
                        if (x1 == 43 || x2 == 43 || x3 == 43 || x4 == 43)
                            enemy[i].speed2 = new Vector2(enemy[i].speed, 0.8f * enemy[i].speed);
                        if (x1 == 44 || x2 == 44 || x3 == 44 || x4 == 44)
                            enemy[i].speed2 = new Vector2(-enemy[i].speed, 0.8f * enemy[i].speed);
                        if (x1 == 45 || x2 == 45 || x3 == 45 || x4 == 45)
                            enemy[i].speed2 = new Vector2(-enemy[i].speed, -0.8f * enemy[i].speed);

                    }
                }


                if (x1 == 46 || x2 == 46 || x3 == 46 || x4 == 46)
                    enemy[i].speed = 1f;
                else if (x1 == 47 || x2 == 47 || x3 == 47 || x4 == 47)
                    enemy[i].speed = 2f;
                else if (x1 == 48 || x2 == 48 || x3 == 48 || x4 == 48)
                    enemy[i].speed = 3f;
                else if (x1 == 49 || x2 == 49 || x3 == 49 || x4 == 49)
                    enemy[i].speed = 4f;
                else if (x1 == 55 || x2 == 55 || x3 == 55 || x4 == 55)
                    enemy[i].speed = 5f;
                else if (x1 == 56 || x2 == 56 || x3 == 56 || x4 == 56)
                    enemy[i].speed = 6f;
                else if (x1 == 50 || x2 == 50 || x3 == 50 || x4 == 50)          // Stop
                    enemy[i].speed = 0f;

                enemy[i].acc = enemy[i].speed2;

                if (enemy[i].acc.X != 0 || enemy[i].acc.Y != 0)
                {
                    if (x1 == 51 || x2 == 51 || x3 == 51 || x4 == 51)
                        enemy[i].acc.Normalize();                    // Same speed for diagonal movement
                    else if (x1 == 52 || x2 == 52 || x3 == 52 || x4 == 52) // Diagonal speed increment
                    {
                        enemy[i].acc.Normalize();
                        enemy[i].acc *= 2;
                    }
                }

                // Same crush rule as obj8, including the 15-pixel band at the bottom of the
                // target.
                for (int j = 1; j <= enemy[0].freq + objectno; j++)
                {
                    if (enemy[j].isalive) // If Standing Objects Are There, CRUSH THEM ALL
                    {
                        if (enemy[j].type <= 12 && i != j)
                        {
                            if (enemy[i].position.X + enemy[i].width > enemy[j].position.X &&
                                enemy[i].position.X < enemy[j].position.X + enemy[j].width &&
                                enemy[i].position.Y < enemy[j].position.Y + enemy[j].height &&
                                enemy[i].position.Y > enemy[j].position.Y + enemy[j].height - 15)
                            {
                                if (enemy[j].hithead)
                                {
                                    enemy[j].type = 13;
                                    enemy[j].thrown = false;
                                    crushedup(j);
                                }
                            }
                        }
                    }
                }
            }
            else
                enemy[i].isalive = false;
        }
        /// <summary>
        /// Moves and steers like obj8, kills the player on contact with a box that depends on its
        /// facing, and drives the walk animation with camera shake, vibration and footstep sounds
        /// tied to set frames.
        /// </summary>
        public void obj10(int i, Random rand) // Falling Down Dumb Panda --ONCLASH--
        {
            int value = 0;
            enemy[i].position += enemy[i].acc;
            int x1 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
            int x2 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
            int x3 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];
            int x4 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];

            // Same tile steering as obj7, with the fire-value gate stored in tfire.
            if (x1 >= 38 && x1 <= 45 || x2 >= 38 && x2 <= 45 || x3 >= 38 && x3 <= 45 || x4 >= 38 && x4 <= 45)
            {
                bool tfire = false;
                if (enemy[i].fire >= 20 && enemy[i].fire <= 34)
                {
                    if (x1 == enemy[i].fire || x2 == enemy[i].fire || x3 == enemy[i].fire || x4 == enemy[i].fire) tfire = true;
                }
                else tfire = true;

                if (tfire)
                {
                    if (x1 == 38 || x2 == 38 || x3 == 38 || x4 == 38) enemy[i].speed2 = new Vector2(0, -enemy[i].speed);
                    if (x1 == 39 || x2 == 39 || x3 == 39 || x4 == 39) enemy[i].speed2 = new Vector2(0, enemy[i].speed);
                    if (x1 == 40 || x2 == 40 || x3 == 40 || x4 == 40) enemy[i].speed2 = new Vector2(-enemy[i].speed, 0);
                    if (x1 == 41 || x2 == 41 || x3 == 41 || x4 == 41) enemy[i].speed2 = new Vector2(enemy[i].speed, 0);
                    if (x1 == 42 || x2 == 42 || x3 == 42 || x4 == 42) enemy[i].speed2 = new Vector2(enemy[i].speed, -0.8f * enemy[i].speed);
                    if (x1 == 43 || x2 == 43 || x3 == 43 || x4 == 43) enemy[i].speed2 = new Vector2(enemy[i].speed, 0.8f * enemy[i].speed);
                    if (x1 == 44 || x2 == 44 || x3 == 44 || x4 == 44) enemy[i].speed2 = new Vector2(-enemy[i].speed, 0.8f * enemy[i].speed);
                    if (x1 == 45 || x2 == 45 || x3 == 45 || x4 == 45) enemy[i].speed2 = new Vector2(-enemy[i].speed, -0.8f * enemy[i].speed);

                }
            }

            // Same first-match speed table as the other movers. Tile 50 stops the panda.
            if (x1 == 46 || x2 == 46 || x3 == 46 || x4 == 46)
            { enemy[i].speed = 1f; }
            else if (x1 == 47 || x2 == 47 || x3 == 47 || x4 == 47)
            { enemy[i].speed = 2f; }
            else if (x1 == 48 || x2 == 48 || x3 == 48 || x4 == 48)
            { enemy[i].speed = 3f; }
            else if (x1 == 49 || x2 == 49 || x3 == 49 || x4 == 49)
            { enemy[i].speed = 4f; }
            else if (x1 == 55 || x2 == 55 || x3 == 55 || x4 == 55)
            { enemy[i].speed = 5f; }
            else if (x1 == 56 || x2 == 56 || x3 == 56 || x4 == 56)
            { enemy[i].speed = 6f; }
            else if (x1 == 50 || x2 == 50 || x3 == 50 || x4 == 50) enemy[i].speed = 0f;

            enemy[i].acc = enemy[i].speed2;

            if (enemy[i].acc.X != 0 || enemy[i].acc.Y != 0)
            if (x1 == 51 || x2 == 51 || x3 == 51 || x4 == 51)
            { enemy[i].acc.Normalize(); }
            else if (x1 == 52 || x2 == 52 || x3 == 52 || x4 == 52)
            { enemy[i].acc.Normalize();
                enemy[i].acc = enemy[i].acc * 2;
            }




            // if the player goes face to face into dumb panda then panda attacks
            if (enemy[i].acc.X > 0)
            {
                // Facing right (acc.X > 0), the hit box trims 60 pixels from the panda's right
                // edge. Otherwise, including when acc.X is 0, it trims 20 from the left edge.
                // Vertically the player's 80-pixel height must reach below the panda's top plus
                // 40.
                if (playerposition.X + 50 > enemy[i].position.X &&              // (Starts from tip of head)            (50 == 25(player's another frame width) + 25(punch width))
                    playerposition.X - 50 < enemy[i].position.X + enemy[i].width - 60 &&             // (50 == 25(player's another frame width) + 25(punch width))
                    playerposition.Y + 80 > enemy[i].position.Y + 40 && playerposition.Y < enemy[i].position.Y + enemy[i].height)
                {
                    if (pausingallowed)
                    {
                        deathpause = 1;
                        freezed = 2;
                    }
                }

            }
            else
            {
                // The 50-pixel widening on each side follows the inline notes. Only this left-side
                // trim differs from the branch above.
                if (playerposition.X + 50 > enemy[i].position.X + 20 &&              // (Starts from tip of head)            (50 == 25(player's another frame width) + 25(punch width))
                    playerposition.X - 50 < enemy[i].position.X + enemy[i].width &&             // (50 == 25(player's another frame width) + 25(punch width))
                    playerposition.Y + 80 > enemy[i].position.Y + 40 && playerposition.Y < enemy[i].position.Y + enemy[i].height)
                {
                    if (pausingallowed)
                    {
                        deathpause = 1;
                        freezed = 2;
                    }
                }
            }





            // The frame delay depends on the exact horizontal step: 1→10, 2→8, 3→7, 4→6, 5→5, 6→4.
            // Any other value, such as a fractional step after normalizing or a zero step, keeps
            // the default of 10. Example: speed 3 moving right advances the frame every 7 updates.
            int limit = 10;
            if (Math.Abs(enemy[i].acc.X) == 1)
                limit = 10;
            else if (Math.Abs(enemy[i].acc.X) == 2)
                limit = 8;
            else if (Math.Abs(enemy[i].acc.X) == 3)
                limit = 7;
            else if (Math.Abs(enemy[i].acc.X) == 4)
                limit = 6;
            else if (Math.Abs(enemy[i].acc.X) == 5)
                limit = 5;
            else if (Math.Abs(enemy[i].acc.X) == 6)
                limit = 4;

            // animdelay counts updates since the last frame change and resets when it reaches
            // limit.
            enemy[i].animdelay++;
            if (enemy[i].animdelay >= limit)
            {
                enemy[i].animdelay = 0;
                enemy[i].animframe++;

                // Frames 1 and 6 of the ten-frame cycle are footfalls. They shake the camera for
                // 20 and, if vibration is enabled, vibrate for 20.
                if (enemy[i].animframe == 1 || enemy[i].animframe == 6)
                {
                    if (vibesonoff)
                        isvibrating = 20;
                    iscamerashaking = 20;
                    // Shake strength is 400 divided by the horizontal distance from the panda's X
                    // + 100 to the player, capped at 0.8. Example: 1000 pixels gives 0.4, and any
                    // distance of 500 or less gives 0.8. A zero distance divides to infinity,
                    // which the clamp also caps at 0.8.
                    shakeamount = MathHelper.Clamp(400 / Math.Abs(enemy[i].position.X + 100 - playerposition.X), 0, 0.8f);
                }



                // animframe cycles through 0 to 9. The shake check above runs before this wrap.
                if (enemy[i].animframe >= 10)
                    enemy[i].animframe = 0;

                // Volume falls off linearly with horizontal distance: 750 pixels gives 0.5, and
                // 1500 or more gives 0 after the clamp.
                float sound_value = 1f - Math.Abs(playerposition.X - enemy[i].position.X) / 1500;
                sound_value = MathHelper.Clamp(sound_value, 0f, 1f);

                // The step sound plays on frames 2 and 7. Its pitch is rand.Next(-10, 10)/30, so
                // it ranges from about -0.33 to 0.3, with centred pan.
                if (enemy[i].animframe == 2 || enemy[i].animframe == 7)
                    soundpandasteps.Play(sound_value, (float)rand.Next(-10, 10) / 30, 0f);
            }

        }
        /// <summary>
        /// Moves and steers like obj8, then sets crossedline whenever the player overlaps its area
        /// widened horizontally. It never kills or crushes.
        /// </summary>
        public void obj11(int i) // Blue_Line -- NOTONCLASH --
        {
            enemy[i].position += enemy[i].acc;
            int x1 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
            int x2 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y) / 40];
            int x3 = mapcharobj[Convert.ToInt32(enemy[i].position.X) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];
            int x4 = mapcharobj[Convert.ToInt32(enemy[i].position.X + 50) / 50, Convert.ToInt32(enemy[i].position.Y + 40) / 40];
            if ((x1 >= 38 && x1 <= 45) || (x2 >= 38 && x2 <= 45) || (x3 >= 38 && x3 <= 45) || (x4 >= 38 && x4 <= 45)) // if on a direction changing tile then change the speed2 accordingly
            {
                bool value = false;
                if (enemy[i].fire >= 20 && enemy[i].fire <= 34)
                {
                    if (x1 == enemy[i].fire || x2 == enemy[i].fire || x3 == enemy[i].fire || x4 == enemy[i].fire)
                        value = true;
                }
                else
                    value = true;

                if (value)
                {
                    if (x1 == 38 || x2 == 38 || x3 == 38 || x4 == 38)
                        enemy[i].speed2 = new Vector2(0, -enemy[i].speed);
                    if (x1 == 39 || x2 == 39 || x3 == 39 || x4 == 39)
                        enemy[i].speed2 = new Vector2(0, enemy[i].speed);
                    if (x1 == 40 || x2 == 40 || x3 == 40 || x4 == 40)
                        enemy[i].speed2 = new Vector2(-enemy[i].speed, 0);
                    if (x1 == 41 || x2 == 41 || x3 == 41 || x4 == 41)
                        enemy[i].speed2 = new Vector2(enemy[i].speed, 0);
                    if (x1 == 42 || x2 == 42 || x3 == 42 || x4 == 42)
                        enemy[i].speed2 = new Vector2(enemy[i].speed, -0.8f * enemy[i].speed);
                    if (x1 == 43 || x2 == 43 || x3 == 43 || x4 == 43)
                        enemy[i].speed2 = new Vector2(enemy[i].speed, 0.8f * enemy[i].speed);
                    if (x1 == 44 || x2 == 44 || x3 == 44 || x4 == 44)
                        enemy[i].speed2 = new Vector2(-enemy[i].speed, 0.8f * enemy[i].speed);
                    if (x1 == 45 || x2 == 45 || x3 == 45 || x4 == 45)
                        enemy[i].speed2 = new Vector2(-enemy[i].speed, -0.8f * enemy[i].speed);

                }
            }

            if (x1 == 46 || x2 == 46 || x3 == 46 || x4 == 46)
                enemy[i].speed = 1f;
            else if (x1 == 47 || x2 == 47 || x3 == 47 || x4 == 47)
                enemy[i].speed = 2f;
            else if (x1 == 48 || x2 == 48 || x3 == 48 || x4 == 48)
                enemy[i].speed = 3f;
            else if (x1 == 49 || x2 == 49 || x3 == 49 || x4 == 49)
                enemy[i].speed = 4f;
            else if (x1 == 55 || x2 == 55 || x3 == 55 || x4 == 55)
                enemy[i].speed = 5f;
            else if (x1 == 56 || x2 == 56 || x3 == 56 || x4 == 56)
                enemy[i].speed = 6f;
            else if (x1 == 50 || x2 == 50 || x3 == 50 || x4 == 50)          // Stop
                enemy[i].speed = 0f;

            enemy[i].acc = enemy[i].speed2;

            if (enemy[i].acc.X != 0 || enemy[i].acc.Y != 0)
            if (x1 == 51 || x2 == 51 || x3 == 51 || x4 == 51)
                enemy[i].acc.Normalize();                                 // Same speed for diagonal movement
            else if (x1 == 52 || x2 == 52 || x3 == 52 || x4 == 52)        // Diagonal speed increment
            {
                enemy[i].acc.Normalize();
                enemy[i].acc *= 2;
            }


            // The line's box is widened by 80 pixels on each side horizontally, and the player is
            // treated as 40 wide and 80 high. Example: a line at X 500 with width 10 catches a
            // player whose X is strictly between 380 and 590.
            if (playerposition.X + 40 > enemy[i].position.X - 80 &&
                playerposition.X < enemy[i].position.X + enemy[i].width + 80 &&
                playerposition.Y + 80 > enemy[i].position.Y &&
                playerposition.Y < enemy[i].position.Y + enemy[i].height)
            {
                // The flag is only ever set here, never cleared, so it stays true after the first
                // overlap.
                crossedline = true;
            }
        }
        #endregion
    }
}
