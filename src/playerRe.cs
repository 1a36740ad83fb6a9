/*
 * A plain data holder with no behaviour. It has single player and camera values, plus arrays of
 * 100 that follow enemydata's per-enemy fields under the same names or en-prefixed ones.
 * Initialize keeps a list of these in playerReList.
 */
using Microsoft.Xna.Framework;

namespace MyFirstGameTutorialSample
{
	public class playerRe
	{
		public Vector2 position;
		public Vector2 acc;
		public bool jump;
		public int riding;
		public int carrying;
		public int ispushing;
		public int red;
		public int blue;
		public int green;
		public int yellow;
		public int nocolour;
		public int shadowkin;
		public bool crouching;
		public int inprocessofcrouching;
		public int lowerenemy;
		public bool aiming;
		public bool facing;
		public int score;
		public int hiscore;
		public float cameraloop;
		public float cameraloopacc;
		public bool loop;
		public Vector2 camera;
		public Vector2 cameraacc;
		public int runframe;
		public float animdelay;
		public int touchframe;
		public int pickupframe;
		public int throwframe;
		public int throwframetimer;
		/// <summary>
		/// Each new instance allocates all its arrays at 100 slots, the same size as the enemy
		/// array, so slot i can line up with enemy[i].
		/// </summary>
		public int[] type = new int[100];
		public int[] extype = new int[100];
		public Vector2[] enposition = new Vector2[100];
		public Vector2[] enacc = new Vector2[100];
		public bool[] enjump = new bool[100];
		public bool[] isalive = new bool[100];
		public bool[] enridden = new bool[100];
		public bool[] encarrying = new bool[100];
		public bool[] thrown = new bool[100];
		public int[] width = new int[100];
		public int[] height = new int[100];
		/// <summary>
		/// This follows enemydata's freq, whose slot 0 drawenemy reads as the enemy count.
		/// </summary>
		public int[] freq = new int[100];
		public float[] rotate = new float[100];
		public float[] transparent = new float[100];
		public int[] fire = new int[100];
		public float[] squishx = new float[100];
		public float[] squishy = new float[100];
		public float[] squashyacc = new float[100];
		public int[] animframe = new int[100];
		public int[] enanimdelay = new int[100];
		public bool[] enfacing = new bool[100];
		public int[] colour = new int[100];
		public bool[] onscreen = new bool[100];
		public int[] onblock = new int[100];
		public float[] angle = new float[100];
		public float[] angleacc = new float[100];
		public int[] radius = new int[100];
		public int[] timer = new int[100];
		public float[] speed = new float[100];
		public bool[] landed = new bool[100];
		public bool[] hithead = new bool[100];
		public bool[] shadow = new bool[100];
		public Vector2[] speed2 = new Vector2[100];
	}
}
