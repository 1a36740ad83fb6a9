/*
 * Mutable value type with a position, fade, an ideaon flag, four text fields infoa to infod and a
 * number, and the strings start as null.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace MyFirstGameTutorialSample
{
	public struct infoData
	{
		public Vector2 position;
		public float fade;
		public bool ideaon;
		public string infoa;
		public string infob;
		public string infoc;
		public string infod;
		public int number;
	}
}
