/*
 * Mutable value type that keeps current and initial positions, an acc vector, integer type, width,
 * height and freq, a rotate angle and isalive, which is false by default.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace MyFirstGameTutorialSample
{
	public struct bulletData
	{
		public int type;
		public Vector2 position;
		public Vector2 initialposition;
		public Vector2 acc;
		public bool isalive;
		public int width;
		public int height;
		public int freq;
		public float rotate;
	}
}
