#region Using Statements
using System;
using System.IO;
using Microsoft.Xna.Framework;
#endregion

namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        // Each level is a text file in Content/levels: its first line gives rows and columns,
        // then each line "t CODE ROW COL [ROW2 COL2]" fills a cell or a rectangle of the tile
        // layer and "o CODE ROW COL [ROW2 COL2]" one of the object layer (stored as code + 210).
        public short[,] loadmap(short[,] m)
        {
            m = readmap("t", 0);
            maxcoins[level] = 0;
            foreach (short code in m)
            {
                if (code == 94 || code == 95) maxcoins[level]++;
            }
            return m;
        }

        public short[,] loadmapobj(short[,] m)
        {
            return readmap("o", 210);
        }

        short[,] readmap(string layer, int add)
        {
            using (StreamReader reader = new StreamReader(TitleContainer.OpenStream("Content/levels/level" + level + ".txt")))
            {
                string[] size = reader.ReadLine().Split(' ');
                short[,] map = new short[int.Parse(size[0]), int.Parse(size[1])];
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] p = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (p.Length < 4 || p[0] != layer) continue;
                    int row = int.Parse(p[2]), col = int.Parse(p[3]);
                    int row2 = p.Length > 5 ? int.Parse(p[4]) : row, col2 = p.Length > 5 ? int.Parse(p[5]) : col;
                    for (int y = row; y <= row2; y++)
                        for (int x = col; x <= col2; x++)
                            map[y, x] = (short)(int.Parse(p[1]) + add);
                }
                return map;
            }
        }
    }
}
