/*
 * Classifies one enemy from the map tiles around grid cell (x, y): a shadow flag from its left and
 * right neighbours, and a colour index 0 to 4 from the tile above. Each call also updates shared
 * Game1 state: the gaugetype flag and running per-colour counters that are incremented, never
 * reset here.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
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

        #region Methods

        /// <summary>
        /// x-1, x+1 and y-1 are read unchecked, so x needs a neighbour on each side and y must be
        /// at least 1, or IndexOutOfRangeException follows.
        /// </summary>
        public void whatcolour(int j, int x, int y)
        {
            #region Shadows
            // Order matters: 108 left with 111 right sets shadow, while the reverse pair does not.
            if (mapchar[x - 1, y] == 108 && mapchar[x + 1, y] == 111)
            {
                enemy[j].shadow = true;
                shadowkin++;
            }
            else
                enemy[j].shadow = false;
            #endregion


            #region Colour Detection
            // Only one branch runs, so each call adds exactly one to red, blue, green, yellow or
            // nocolour.
            if (mapchar[x, y - 1] == 108)
            {
                gaugetype = true;
                red++;
                enemy[j].colour = 0;
            }
            else if (mapchar[x, y - 1] == 109)
            {
                gaugetype = true;
                blue++;
                enemy[j].colour = 1;
            }
            else if (mapchar[x, y - 1] == 110)
            {
                gaugetype = true;
                green++;
                enemy[j].colour = 2;
            }
            else if (mapchar[x, y - 1] == 111)
            {
                gaugetype = true;
                yellow++;
                enemy[j].colour = 3;
            }
            else
            {
                // Any tile code other than 108 to 111 above the cell gives colour 4 and clears
                // gaugetype.
                gaugetype = false;
                nocolour++;
                enemy[j].colour = 4;
            }
            #endregion
        }

        #endregion
    }
    }
