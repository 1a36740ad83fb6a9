using System;
using Microsoft.Xna.Framework;

namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        public short[,] loadmap(short[,] m)
        {
            return m;
        }

        public short[,] loadmapobj(short[,] m)
        {
            return m;
        }
    }
}
