/*
 * Nested inside the partial Game1 class, so code outside Game1 names it Game1.weatherData, and it
 * holds a position, an acc and a scale.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace MyFirstGameTutorialSample
{
	public partial class Game1
	{
	public struct weatherData
	{
		public Vector2 position;
		public Vector2 acc;
		public float scale;
	}
	}
}
