/*
 * Mutable value type holding position and acc vectors, fade and rotate, separate red, green and
 * blue floats, and frame and delay integers.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace MyFirstGameTutorialSample
{
	public struct petalData
	{
		public Vector2 position;
		public Vector2 acc;
		public float fade;
		public float rotate;
		public float red;
		public float green;
		public float blue;
		public int frame;
		public int delay;
	}
}
