/*
 * Mutable value type that gathers all per-enemy values: type and extype codes, position and acc
 * vectors, flags such as isalive, ridden, carrying and thrown, and size, animation, squash, angle,
 * timer and speed values. Assigning an instance to a variable copies all of it, so changes to the
 * copy leave the source unchanged.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;

namespace MyFirstGameTutorialSample
{
	public struct enemydata
	{
		public int type;
		public int extype;
		public Vector2 position;
		public Vector2 acc;
		public bool jump;
		public bool isalive;
		public bool ridden;
		public bool carrying;
		public bool thrown;
		public int width;
		public int height;
		public int freq;
		public float rotate;
		public float transparent;
		public int fire;
		public float squishx;
		public float squishy;
		public float squashyacc;
		public int animframe;
		public int animdelay;
		public bool facing;
		public int colour;
		public bool onscreen;
		public int onblock;
		public float angle;
		public float angleacc;
		public int radius;
		public int timer;
		public float speed;
		public bool landed;
		public bool hithead;
		public bool shadow;
		public Vector2 speed2;
	}
}
