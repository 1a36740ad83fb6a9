/*
 * Renders one frame at a fixed 1280x720 design size, scaled to the real back buffer. Unless the
 * title screen, end sequence or freezed value 3 is active, it draws one of three parallax
 * backgrounds chosen by world and tinted by timeofday, a flashback whitening overlay, objects
 * behind the tiles, the visible tile window, coins, weather, objects in front of the tiles, the
 * player pose and the aim trajectory. Enemies, other objects, particles and prompts are then drawn
 * in every state, followed by an additive batch, the HUD, menus, transitions and a brightness
 * overlay. Along the way it advances shared animation counters, cloud offsets, rumble and some
 * player motion fields, so each Draw call moves these on by one step.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Draw order is stacking order here, because the first and last batches use Immediate
        /// sorting. Every sprite pass below assumes the camera matrix built at the top. It also
        /// writes game state (stab, cloud offsets, playeraccx, runon, touchframe, isvibrating,
        /// playerwallgrab, collision), so skipping or repeating a Draw call changes animation
        /// timing.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            // A new Random is made each frame and handed to the rain, enemy, object, spark and
            // menu helpers, so they all draw from one shared generator this frame.
            Random r = new Random();
            // All drawing is authored in 1280x720 units. The ratios turn that into the real back
            // buffer size; for a 1920x1080 buffer both come out as 1.5, and at 1280x720 both are
            // 1.
            float scalex = graphics.GraphicsDevice.PresentationParameters.BackBufferWidth / 1280f;
            float scaley = graphics.GraphicsDevice.PresentationParameters.BackBufferHeight / 720f;
            Vector3 scalevec = new Vector3(scalex, scaley, 1);
            // The scale matrix is passed as the transform to all three Begin calls, so every
            // helper can keep using design-resolution coordinates.
            Matrix cam = Matrix.CreateScale(scalevec);
            KeyboardState keyState = Keyboard.GetState();

            // Immediate mode with NonPremultiplied blending: each sprite is drawn on top of
            // earlier ones in call order, and a Color alpha fades straight-alpha textures. The
            // layer depth arguments given to Draw below have no effect on ordering in this mode.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, null, null, null, null, cam);
            // The world pass is skipped on the title screen, during the end sequence and while
            // freezed is 3. The title-screen branch at the end sets freezed to 3 every frame.
            if (freezed != 3 && !titlescreenon && !endsequence)
            {
                // The field gets the negative camera X and the preferred back buffer height minus
                // camera Y. It is stored here but not read later in this method.
                jungle = new Vector2(-camera.X, graphics.PreferredBackBufferHeight - camera.Y);

                int n = 0;
                // Tiles are 40 px tall, so this is how far the map extends below one 720-px
                // screen. For example, mapdimy 18 gives 0 and mapdimy 30 gives 480. In the
                // expression camera.Y - extraheight, 0 means the view touches the map's bottom
                // edge, and the value grows more negative as the camera climbs. Every vertical
                // parallax offset below is measured from there.
                int extraheight = mapdimy * 40 - 720;
                // These cloud and rain tint channels default to untinted. Each world overrides
                // them per time of day before they reach updaterain and the cloud colours.
                float fadecloudsr = 1f, fadecloudsg = 1f, fadecloudsb = 1f;
                Color blenda = Color.White;
                // The first background set is used for world 1 and also for level 62, whatever its
                // world. Level 62 also moves object type 34 into the earlier object pass.
                if (world == 1 || level == 62)
                {
                    #region Background Draw
                    // timeofday 1 gives a reddish tint and timeofday 2 a dark blue one. Any other
                    // value keeps plain white, and blenda then colours every layer of this
                    // background.
                    if (timeofday == 1)
                    {
                        blenda = new Color(1, 0.8f, 0.8f, 1);
                        fadecloudsr = 1f;
                        fadecloudsg = 0.8f;
                        fadecloudsb = 0.8f;
                    }
                    if (timeofday == 2)
                    {
                        blenda = new Color(0.4f, 0.4f, 0.7f, 1);
                        fadecloudsr = 0.4f;
                        fadecloudsg = 0.4f;
                        fadecloudsb = 0.7f;
                    }

                    Vector2 v = new Vector2();
                    // The sky offset uses 7% of the camera's height above the map bottom. It is
                    // negative when the camera is higher up.
                    v.Y = (camera.Y - extraheight) * 0.07f;
                    // The daytime sky stretches vertically as the camera rises. At v.Y = 0 the
                    // scale is clamp(200 * 0.0015) = 0.3, so the 720-px image covers 216 px. Once
                    // v.Y reaches about -467 the scale hits 1 and stays there; below 0.1 it cannot
                    // shrink.
                    if (timeofday == 0) spriteBatch.Draw(backday, new Vector2(0f, 0f), new Rectangle(0, 0, 1280, 720), Color.White, 0.0f, new Vector2(0f, 0f), new Vector2(1f, MathHelper.Clamp((200 - v.Y) * 0.0015f, 0.1f, 1f)), SpriteEffects.None, 1);
                    else if (timeofday == 1)
                    {
                        // The sunset sky scale is 0.5 at the map bottom and reaches 1 at v.Y =
                        // -250. The sun sprite moves down the screen by 6.6% of the camera's
                        // climb, so it appears to sink behind the horizon as the view rises.
                        spriteBatch.Draw(backsunset, new Vector2(0f, 0f), new Rectangle(0, 0, 1280, 720), new Color(1, 0.9f, 0.9f, 1), 0.0f, new Vector2(0f, 0f), new Vector2(1f, MathHelper.Clamp(0.5f - v.Y * 0.002f, 0.3f, 1f)), SpriteEffects.None, 1);
                        spriteBatch.Draw(sun, new Vector2(500, 0 - (camera.Y - extraheight) * 0.066f), null, new Color(1, 1, 1, 1), 0.0f, new Vector2(0f, 0f), new Vector2(1, 1), SpriteEffects.None, 1);
                    }
                    else if (timeofday == 2) spriteBatch.Draw(backnight, new Vector2(0f, MathHelper.Clamp(-v.Y - 200, -500f, 0f)), new Rectangle(0, 0, 1280, 720), Color.White, 0.0f, new Vector2(0f, 0f), new Vector2(1f, 1f), SpriteEffects.None, 1);
                    // Both drift offsets grow once per Draw call, so cloud speed follows the frame
                    // rate. Each offset wraps at its strip's copy spacing (1400 and 2200), which
                    // makes the reset line up with the next copy.
                    cloudmove1 += 0.05f;
                    if (cloudmove1 > 1400) cloudmove1 = 0;
                    cloudmove2 += 0.15f;
                    if (cloudmove2 > 2200) cloudmove2 = 0;
                    // The far cloud strip moves at 5% of the camera X. Three copies sit 1400
                    // apart, and the first one is skipped once v.X reaches 2340.
                    v.X = camera.X * 0.05f;
                    v.Y = (camera.Y - extraheight) * 0.07f;
                    if (v.X < 2340) spriteBatch.Draw(clouds1, new Vector2(-v.X - cloudmove1, 0 - v.Y), new Rectangle(0, 0, 1400, 165), blenda);
                    spriteBatch.Draw(clouds1, new Vector2(1400 - v.X - cloudmove1, 0 - v.Y), new Rectangle(0, 0, 1400, 165), blenda);
                    spriteBatch.Draw(clouds1, new Vector2(2800 - v.X - cloudmove1, 0 - v.Y), new Rectangle(0, 0, 1400, 165), blenda);
                    // The near cloud strip uses 10% parallax on both axes and sits 400 px higher.
                    // Its copies are spaced 2200 apart, while only 2040 px of the source is drawn.
                    v.X = camera.X * 0.1f;
                    v.Y = (camera.Y - extraheight) * 0.1f;
                    if (v.X < 1340) spriteBatch.Draw(clouds2, new Vector2(-v.X - cloudmove2, -400 - v.Y), new Rectangle(0, 0, 2040, 400), blenda);
                    spriteBatch.Draw(clouds2, new Vector2(2200 - v.X - cloudmove2, -400 - v.Y), new Rectangle(0, 0, 2040, 400), blenda);
                    spriteBatch.Draw(clouds2, new Vector2(4400 - v.X - cloudmove2, -400 - v.Y), new Rectangle(0, 0, 2040, 400), blenda);
                    v.X = camera.X * 0.07f;
                    v.Y = (camera.Y - extraheight) * 0.07f;

                    // back4 is squashed with the same 0.5 - v.Y * 0.002 scale as the sunset sky,
                    // but clamped to 0..1. The second copy starts at 1600 - v.X, which enters the
                    // 1280-wide screen exactly when v.X passes 320.
                    spriteBatch.Draw(back4, new Vector2(-v.X, 150 - v.Y), new Rectangle(0, 0, 1600, 450), blenda, 0.0f, new Vector2(0f, 0f), new Vector2(1f, MathHelper.Clamp(0.5f - v.Y * 0.002f, 0.0f, 1f)), SpriteEffects.None, 1);
                    if (v.X > 320) spriteBatch.Draw(back4, new Vector2(1600 - v.X, 150 - v.Y), new Rectangle(0, 0, 1600, 450), blenda, 0.0f, new Vector2(0f, 0f), new Vector2(1f, MathHelper.Clamp(0.5f - v.Y * 0.002f, 0.0f, 1f)), SpriteEffects.None, 1);
                    v.X = camera.X * 0.12f;
                    v.Y = (camera.Y - extraheight) * 0.12f;
                    // back3 copies are 2000 px wide. The first is dropped once its right edge
                    // (2000 - v.X) leaves the screen at v.X = 2000. The second appears when v.X
                    // passes 700 and is dropped at v.X = 4000, when its right edge reaches 0.
                    // Vertical scale is limited to 0.8.
                    if (v.X < 2000) spriteBatch.Draw(back3, new Vector2(-v.X, 140 - v.Y), new Rectangle(0, 0, 2000, 600), blenda, 0.0f, new Vector2(0f, 0f), new Vector2(1f, MathHelper.Clamp(0.6f - v.Y * 0.0005f, 0.0f, 0.8f)), SpriteEffects.None, 1);
                    if (v.X > 700 && v.X < 4000) spriteBatch.Draw(back3, new Vector2(2000 - v.X, 140 - v.Y), new Rectangle(0, 0, 2000, 600), blenda, 0.0f, new Vector2(0f, 0f), new Vector2(1f, MathHelper.Clamp(0.6f - v.Y * 0.0005f, 0.0f, 0.8f)), SpriteEffects.None, 1);
                    v.X = camera.X * 0.2f;
                    v.Y = (camera.Y - extraheight) * 0.2f;
                    // back2 copies are placed every 1400 px but span 2000 px, so neighbours
                    // overlap by 600. Copy k is drawn only while v.X > 1400k - 1280, when its left
                    // edge is on screen, and v.X < 1400k + 1400, when the next copy reaches the
                    // left edge. For example, v.X = 1500 draws only the copies at 1400 and 2800.
                    if (v.X < 1400) spriteBatch.Draw(back2, new Vector2(-v.X, 235 - v.Y), new Rectangle(0, 0, 2000, 600), blenda, 0.0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 1);
                    if (v.X > 120 && v.X < 2800) spriteBatch.Draw(back2, new Vector2(1400 - v.X, 235 - v.Y), new Rectangle(0, 0, 2000, 600), blenda, 0.0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 1);
                    if (v.X > 1520 && v.X < 4200) spriteBatch.Draw(back2, new Vector2(2800 - v.X, 235 - v.Y), new Rectangle(0, 0, 2000, 600), blenda, 0.0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 1);
                    if (v.X > 2920) spriteBatch.Draw(back2, new Vector2(4200 - v.X, 235 - v.Y), new Rectangle(0, 0, 2000, 600), blenda, 0.0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 1);
                    // The nearest layer uses half the camera speed and the same 1400-spaced window
                    // test as back2, with nine copies up to 11200. The last copy has no upper
                    // limit.
                    v.X = camera.X * 0.5f;
                    v.Y = (camera.Y - extraheight) * 0.5f;
                    if (v.X < 1400) spriteBatch.Draw(back1, new Vector2(-v.X, 300 - v.Y), new Rectangle(0, 0, 2000, 600), blenda, 0.0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 1);
                    if (v.X > 120 && v.X < 2800) spriteBatch.Draw(back1, new Vector2(1400 - v.X, 300 - v.Y), new Rectangle(0, 0, 2000, 600), blenda, 0.0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 1);
                    if (v.X > 1520 && v.X < 4200) spriteBatch.Draw(back1, new Vector2(2800 - v.X, 300 - v.Y), new Rectangle(0, 0, 2000, 600), blenda, 0.0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 1);
                    if (v.X > 2920 && v.X < 5600) spriteBatch.Draw(back1, new Vector2(4200 - v.X, 300 - v.Y), new Rectangle(0, 0, 2000, 600), blenda, 0.0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 1);
                    if (v.X > 4320 && v.X < 7000) spriteBatch.Draw(back1, new Vector2(5600 - v.X, 300 - v.Y), new Rectangle(0, 0, 2000, 600), blenda, 0.0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 1);
                    if (v.X > 5720 && v.X < 8400) spriteBatch.Draw(back1, new Vector2(7000 - v.X, 300 - v.Y), new Rectangle(0, 0, 2000, 600), blenda, 0.0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 1);
                    if (v.X > 7120 && v.X < 9800) spriteBatch.Draw(back1, new Vector2(8400 - v.X, 300 - v.Y), new Rectangle(0, 0, 2000, 600), blenda, 0.0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 1);
                    if (v.X > 8520 && v.X < 11200) spriteBatch.Draw(back1, new Vector2(9800 - v.X, 300 - v.Y), new Rectangle(0, 0, 2000, 600), blenda, 0.0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 1);
                    if (v.X > 9920) spriteBatch.Draw(back1, new Vector2(11200 - v.X, 300 - v.Y), new Rectangle(0, 0, 2000, 600), blenda, 0.0f, new Vector2(0f, 0f), 1f, SpriteEffects.None, 1);
                    // In this world, rain is updated every frame whether or not raining is set,
                    // and it is drawn over all background layers.
                    updaterain(r, fadecloudsr, fadecloudsg, fadecloudsb);
                    #endregion
                }
                else if (world == 2)
                {
                    #region Cyber Background Draw
                    // The cyber world resets the tints first, because this branch does not inherit
                    // the world-1 tint. cloudsblend is used only for the first back5 row further
                    // down.
                    blenda = new Color(1f, 1f, 1f, 1);
                    Color cloudsblend = new Color(1, 0.8f, 1, 1f);
                    fadecloudsr = 1f;
                    fadecloudsg = 1f;
                    fadecloudsb = 1f;

                    // At night only the blue cloud channel is dimmed, while the layer tint blenda
                    // goes dark blue.
                    if (timeofday == 1)
                    {
                        blenda = new Color(1, 0.8f, 0.8f, 1);
                        fadecloudsr = 1f;
                        fadecloudsg = 0.8f;
                        fadecloudsb = 0.8f;
                    }
                    if (timeofday == 2)
                    {
                        blenda = new Color(0.5f, 0.5f, 0.8f, 1);
                        fadecloudsr = 1f;
                        fadecloudsg = 1f;
                        fadecloudsb = 0.75f;
                    }

                    Vector2 v = new Vector2();
                    v.Y = (camera.Y - extraheight) * 0.05f;
                    if (timeofday == 0)
                    {
                        // Here the sky does not follow the camera. Day and sunset skies are always
                        // drawn at half height, and the night sky draws only its top 360 rows.
                        spriteBatch.Draw(backday, new Vector2(0f, 0f), new Rectangle(0, 0, 1280, 720), Color.White, 0.0f, new Vector2(0f, 0f), new Vector2(1f, 0.5f), SpriteEffects.None, 1);
                    }
                    else if (timeofday == 1)
                    {
                        spriteBatch.Draw(backsunset, new Vector2(0f, 0f), new Rectangle(0, 0, 1280, 720), new Color(1, 0.9f, 0.9f, 1), 0.0f, new Vector2(0f, 0f), new Vector2(1f, 0.5f), SpriteEffects.None, 1);
                        spriteBatch.Draw(sun, new Vector2(600, 200), null, new Color(1, 1, 1, 1), 0.0f, new Vector2(0f, 0f), new Vector2(1, 1), SpriteEffects.None, 1);
                    }
                    else if (timeofday == 2) spriteBatch.Draw(backnight, new Vector2(0f, 0f), new Rectangle(0, 0, 1280, 360), Color.White, 0.0f, new Vector2(0f, 0f), new Vector2(1f, 1f), SpriteEffects.None, 1);
                    // cloudmove2 is shared with the other worlds but wraps at 1280 here, matching
                    // the single 1280-wide cloud strip below. It is rounded to whole pixels so the
                    // two slices meet exactly.
                    cloudmove2 += 0.15f;
                    if (cloudmove2 > 1280) cloudmove2 = 0;
                    int cloudxint = Convert.ToInt32(cloudmove2);
                    if (timeofday == 2)
                    {
                        // The strip wraps by splitting the source. With cloudxint = 300, source
                        // 0..980 is drawn at screen x 300..1280 and source 980..1280 fills screen
                        // x 0..300. When cloudxint is 0 the second slice has zero width.
                        spriteBatch.Draw(clouds1, new Vector2(cloudxint, 63), new Rectangle(0, 0, 1280 - cloudxint, 467), blenda);
                        spriteBatch.Draw(clouds1, new Vector2(0, 63), new Rectangle(1280 - cloudxint, 0, cloudxint, 467), blenda);
                    }
                    else
                    {
                        spriteBatch.Draw(clouds1, new Vector2(cloudxint, 63), new Rectangle(0, 0, 1280 - cloudxint, 467), new Color(fadecloudsr, fadecloudsg, fadecloudsb));
                        spriteBatch.Draw(clouds1, new Vector2(0, 63), new Rectangle(1280 - cloudxint, 0, cloudxint, 467), new Color(fadecloudsr, fadecloudsg, fadecloudsb));
                    }


                    v.X = camera.X * 0.01f;
                    v.Y = (camera.Y - extraheight) * 0.01f;
                    // Instead of moving the sprite, this layer scrolls by sliding its source
                    // window. The window's x is 3% of camera X, and only the vertical position
                    // follows the camera.
                    spriteBatch.Draw(back4, new Vector2(0, 360 - v.Y), new Rectangle(Convert.ToInt32(v.X * 3), 0, 1280, 400), blenda);
                    // The blade layer is drawn only while the view is less than 6000 px above the
                    // map bottom (0.3 * -6000 = -1800).
                    if ((camera.Y - extraheight) * 0.3f > -1800)
                    {
                        v.X = camera.X * 0.25f;
                        v.Y = (camera.Y - extraheight) * 0.3f;
                        // The layer repeats every 2300 parallax px: a 1500-px back2 segment
                        // followed by an 800-px turbineblades segment. For each segment starting
                        // at s and ending at e, the destination x is clamp(s - v.X), the source x
                        // is clamp(v.X - s), and the width is clamp(e - v.X). For example, at v.X
                        // = 2000 the blades draw source 500..800 at screen 0..300, and the back2
                        // segment at 2300 fills from screen 300 onward. Source y is 750 + v.Y, so
                        // the window moves up the texture as the camera climbs.
                        if (v.X < 1540) spriteBatch.Draw(back2, new Vector2(0, 0), new Rectangle(Convert.ToInt32(v.X), 750 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(1500 - v.X, 0, 1280)), 720), blenda);
                        if (v.X > 1020 && v.X < 3820) spriteBatch.Draw(back2, new Vector2(Convert.ToInt32(MathHelper.Clamp(2300 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 2300, 0, 3280)), 750 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(3800 - v.X, 0, 1280)), 720), blenda);
                        if (v.X > 3240 && v.X < 6100) spriteBatch.Draw(back2, new Vector2(Convert.ToInt32(MathHelper.Clamp(4600 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 4600, 0, 3280)), 750 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(6100 - v.X, 0, 1280)), 720), blenda);
                        if (v.X > 5460 && v.X < 8260) spriteBatch.Draw(back2, new Vector2(Convert.ToInt32(MathHelper.Clamp(6900 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 6900, 0, 3280)), 750 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(8400 - v.X, 0, 1280)), 720), blenda);
                        if (v.X > 7680 && v.X < 10480) spriteBatch.Draw(back2, new Vector2(Convert.ToInt32(MathHelper.Clamp(9200 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 9200, 0, 3280)), 750 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(10700 - v.X, 0, 1280)), 720), blenda);
                        // The blade segments use the same clamping as the back2 segments, but
                        // their width is capped at 800, the length of the gap between back2
                        // segments.
                        if (v.X < 2340) spriteBatch.Draw(turbineblades, new Vector2(Convert.ToInt32(MathHelper.Clamp(1500 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 1500, 0, 3280)), 750 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(2300 - v.X, 0, 800)), 720), blenda);
                        if (v.X > 2520 && v.X < 4620) spriteBatch.Draw(turbineblades, new Vector2(Convert.ToInt32(MathHelper.Clamp(3800 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 3800, 0, 3280)), 750 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(4600 - v.X, 0, 800)), 720), blenda);
                        if (v.X > 4740 && v.X < 6900) spriteBatch.Draw(turbineblades, new Vector2(Convert.ToInt32(MathHelper.Clamp(6100 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 6100, 0, 3280)), 750 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(6900 - v.X, 0, 800)), 720), blenda);
                        if (v.X > 6960 && v.X < 9060) spriteBatch.Draw(turbineblades, new Vector2(Convert.ToInt32(MathHelper.Clamp(8400 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 8400, 0, 3280)), 750 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(9200 - v.X, 0, 800)), 720), blenda);
                        if (v.X > 9180 && v.X < 11280) spriteBatch.Draw(turbineblades, new Vector2(Convert.ToInt32(MathHelper.Clamp(10700 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 10700, 0, 3280)), 750 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(11500 - v.X, 0, 800)), 720), blenda);
                    }

                    // The nearer layer follows the camera at 60% and is drawn only while the view
                    // is within about 2083 px of the map bottom (1250 / 0.6). It uses the same
                    // 2300 period, with back1 segments and turbineshaft segments in the gaps, and
                    // its source rows start at 940 + v.Y.
                    if ((camera.Y - extraheight) * 0.6f > -1250)
                    {
                        v.X = camera.X * 0.6f;
                        v.Y = (camera.Y - extraheight) * 0.6f;
                        if (v.X < 2140) spriteBatch.Draw(back1, new Vector2(0, 0), new Rectangle(Convert.ToInt32(v.X), 940 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(1500 - v.X, 0, 1280)), 720), blenda);
                        if (v.X > 1020 && v.X < 3820) spriteBatch.Draw(back1, new Vector2(Convert.ToInt32(MathHelper.Clamp(2300 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 2300, 0, 3280)), 940 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(3800 - v.X, 0, 1280)), 720), blenda);
                        if (v.X > 3240 && v.X < 6100) spriteBatch.Draw(back1, new Vector2(Convert.ToInt32(MathHelper.Clamp(4600 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 4600, 0, 3280)), 940 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(6100 - v.X, 0, 1280)), 720), blenda);
                        if (v.X > 5460 && v.X < 8260) spriteBatch.Draw(back1, new Vector2(Convert.ToInt32(MathHelper.Clamp(6900 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 6900, 0, 3280)), 940 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(8400 - v.X, 0, 1280)), 720), blenda);
                        if (v.X > 7680 && v.X < 10480) spriteBatch.Draw(back1, new Vector2(Convert.ToInt32(MathHelper.Clamp(9200 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 9200, 0, 3280)), 940 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(10700 - v.X, 0, 1280)), 720), blenda);
                        if (v.X > 9900 && v.X < 12700) spriteBatch.Draw(back1, new Vector2(Convert.ToInt32(MathHelper.Clamp(11500 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 11500, 0, 3280)), 940 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(13000 - v.X, 0, 1280)), 720), blenda);
                        if (v.X < 2340) spriteBatch.Draw(turbineshaft, new Vector2(Convert.ToInt32(MathHelper.Clamp(1500 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 1500, 0, 3280)), 940 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(2300 - v.X, 0, 800)), 720), blenda);
                        if (v.X > 2520 && v.X < 4620) spriteBatch.Draw(turbineshaft, new Vector2(Convert.ToInt32(MathHelper.Clamp(3800 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 3800, 0, 3280)), 940 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(4600 - v.X, 0, 800)), 720), blenda);
                        if (v.X > 4740 && v.X < 6900) spriteBatch.Draw(turbineshaft, new Vector2(Convert.ToInt32(MathHelper.Clamp(6100 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 6100, 0, 3280)), 940 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(6900 - v.X, 0, 800)), 720), blenda);
                        if (v.X > 7060 && v.X < 9060) spriteBatch.Draw(turbineshaft, new Vector2(Convert.ToInt32(MathHelper.Clamp(8400 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 8400, 0, 3280)), 940 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(9200 - v.X, 0, 800)), 720), blenda);
                        if (v.X > 9280 && v.X < 11280) spriteBatch.Draw(turbineshaft, new Vector2(Convert.ToInt32(MathHelper.Clamp(10700 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 10700, 0, 3280)), 940 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(11500 - v.X, 0, 800)), 720), blenda);
                        if (v.X > 11400 && v.X < 13500) spriteBatch.Draw(turbineshaft, new Vector2(Convert.ToInt32(MathHelper.Clamp(13000 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 13000, 0, 3280)), 940 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(13800 - v.X, 0, 800)), 720), blenda);
                    }

                    // Depending on raining, rain is updated at one of two points. When it is not
                    // raining, rain is updated before the light shafts and back5 rows, so they
                    // cover it. When it is raining, the later call draws it over them.
                    if (!raining) updaterain(r, fadecloudsr, fadecloudsg, fadecloudsb);

                    // For the light shafts, v.Y uses 62% of the camera's height while v.X uses
                    // 50%. Each shaft scales v.X by its own factor, so the shafts slide at
                    // slightly different speeds.
                    v.X = camera.X * 0.5f;
                    v.Y = (camera.Y - extraheight) * 0.62f;
                    int indent = 0;
                    if (v.X < 2000)
                    {
                        // Shaft alpha is 0.5 plus a sine of camera X, so it swings from -0.5 to
                        // 1.5. Color clamps this to 0..1, so each shaft disappears for part of
                        // every cycle. Width scale follows a similar sine, so the beams widen and
                        // narrow as the player walks.
                        spriteBatch.Draw(shaft, new Vector2(indent + 500 - Convert.ToInt32(v.X * 0.9f), -700 - Convert.ToInt32(v.Y)), null, new Color(fadecloudsr, fadecloudsg, fadecloudsb, 0.5f + Convert.ToSingle(Math.Sin(camera.X / 400))), 0.3f, new Vector2(0, 0), new Vector2(0.9f + 0.5f * Convert.ToSingle(Math.Sin(camera.X / 400)), 1.1f), SpriteEffects.None, 1f);
                        spriteBatch.Draw(shaft, new Vector2(indent + 500 - Convert.ToInt32(v.X * 0.8f), -700 - Convert.ToInt32(v.Y)), null, new Color(fadecloudsr, fadecloudsg, fadecloudsb, 0.5f + Convert.ToSingle(Math.Sin(camera.X / 320))), 0.3f, new Vector2(0, 0), new Vector2(1.3f + 0.7f * Convert.ToSingle(Math.Sin(camera.X / 300)), 1.3f), SpriteEffects.None, 1f);
                        // indent moves the shared group of six shafts forward. It is 2000 for v.X
                        // between 2000 and 4300, 4500 between 4500 and 7000, and stays 0
                        // otherwise. For example, camera.X = 5000 gives v.X = 2500 and indent
                        // 2000, so the first shared shaft lands at 2000 + 1600 - 2250 = 1350.
                        indent = 0;
                    }
                    else if (v.X > 2000 && v.X < 4300) indent = 2000;
                    else if (v.X > 4500 && v.X < 7000) indent = 4500;

                    spriteBatch.Draw(shaft, new Vector2(indent + 1600 - Convert.ToInt32(v.X * 0.9f), -700 - Convert.ToInt32(v.Y)), null, new Color(fadecloudsr, fadecloudsg, fadecloudsb, 0.5f + Convert.ToSingle(Math.Sin(camera.X / 550))), 0.33f, new Vector2(0, 0), new Vector2(0.4f + 0.4f * Convert.ToSingle(Math.Sin(camera.X / 250)), 1.2f), SpriteEffects.None, 1f);
                    spriteBatch.Draw(shaft, new Vector2(indent + 1400 - Convert.ToInt32(v.X * 1f), -700 - Convert.ToInt32(v.Y)), null, new Color(fadecloudsr, fadecloudsg, fadecloudsb, 0.5f + Convert.ToSingle(Math.Sin(camera.X / 400))), 0.32f, new Vector2(0, 0), new Vector2(0.5f + 0.5f * Convert.ToSingle(Math.Sin(camera.X / 400)), 1.3f), SpriteEffects.None, 1f);
                    spriteBatch.Draw(shaft, new Vector2(indent + 1800 - Convert.ToInt32(v.X * 0.7f), -700 - Convert.ToInt32(v.Y)), null, new Color(fadecloudsr, fadecloudsg, fadecloudsb, 0.5f + Convert.ToSingle(Math.Sin(camera.X / 240))), 0.3f, new Vector2(0, 0), new Vector2(0.7f + 0.4f * Convert.ToSingle(Math.Sin(camera.X / 350)), 1.4f), SpriteEffects.None, 1f);
                    spriteBatch.Draw(shaft, new Vector2(indent + 1400 - Convert.ToInt32(v.X * 0.8f), -700 - Convert.ToInt32(v.Y)), null, new Color(fadecloudsr, fadecloudsg, fadecloudsb, 0.5f + Convert.ToSingle(Math.Sin(camera.X / 320))), 0.31f, new Vector2(0, 0), new Vector2(0.3f + 0.6f * Convert.ToSingle(Math.Sin(camera.X / 300)), 1.5f), SpriteEffects.None, 1f);
                    spriteBatch.Draw(shaft, new Vector2(indent + 1600 - Convert.ToInt32(v.X * 0.92f), -700 - Convert.ToInt32(v.Y)), null, new Color(fadecloudsr, fadecloudsg, fadecloudsb, 0.4f + Convert.ToSingle(Math.Sin(camera.X / 550))), 0.3f, new Vector2(0, 0), new Vector2(0.3f + 0.7f * Convert.ToSingle(Math.Sin(camera.X / 250)), 1.2f), SpriteEffects.None, 1f);
                    spriteBatch.Draw(shaft, new Vector2(indent + 1400 - Convert.ToInt32(v.X * 1.02f), -700 - Convert.ToInt32(v.Y)), null, new Color(fadecloudsr, fadecloudsg, fadecloudsb, 0.4f + Convert.ToSingle(Math.Sin(camera.X / 400))), 0.28f, new Vector2(0, 0), new Vector2(0.5f + 0.5f * Convert.ToSingle(Math.Sin(camera.X / 400)), 1.1f), SpriteEffects.None, 1f);

                    // The back5 rows appear only once the view is about 645 px or more above the
                    // map bottom (400 / 0.62). The doubled plus in their source y is a unary plus
                    // and does not change the value.
                    if ((camera.Y - extraheight) * 0.62f < -400)
                    {
                        v.X = camera.X * 0.62f;
                        v.Y = (camera.Y - extraheight) * 0.62f;
                        // This row uses 1860-px segments whose starts are 2300 apart in parallax
                        // space, with the same clamped destination, source and width pattern as
                        // the turbine layers. The first segment begins 600 px into the texture,
                        // and the row is tinted with cloudsblend.
                        if (v.X < 1260) spriteBatch.Draw(back5, new Vector2(0, 0), new Rectangle(Convert.ToInt32(v.X) + 600, 1630 + +Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(1250 - v.X, 0, 1280)), 720), cloudsblend);
                        if (v.X > 360 && v.X < 3570) spriteBatch.Draw(back5, new Vector2(Convert.ToInt32(MathHelper.Clamp(1700 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 1700, 0, 1850)), 1630 + +Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(3560 - v.X, 0, 1280)), 720), cloudsblend);
                        if (v.X > 2640 && v.X < 5880) spriteBatch.Draw(back5, new Vector2(Convert.ToInt32(MathHelper.Clamp(4000 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 4000, 0, 1850)), 1630 + +Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(5860 - v.X, 0, 1280)), 720), cloudsblend);
                        if (v.X > 4920 && v.X < 8160) spriteBatch.Draw(back5, new Vector2(Convert.ToInt32(MathHelper.Clamp(6300 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 6300, 0, 1850)), 1630 + +Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(8160 - v.X, 0, 1280)), 720), cloudsblend);
                        if (v.X > 7200 && v.X < 10800) spriteBatch.Draw(back5, new Vector2(Convert.ToInt32(MathHelper.Clamp(8600 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 8600, 0, 1850)), 1630 + +Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(10460 - v.X, 0, 1280)), 720), cloudsblend);
                        if (v.X > 9480 && v.X < 13000) spriteBatch.Draw(back5, new Vector2(Convert.ToInt32(MathHelper.Clamp(10900 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 10900, 0, 1850)), 1630 + +Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(12760 - v.X, 0, 1280)), 720), cloudsblend);

                        // The second back5 row moves a little faster (65%). It reads source rows
                        // from 1750 + v.Y and uses the shared blenda tint. Its first segment
                        // starts 270 px before the texture origin, and later segments begin at
                        // 2570 and every 2300 after that.
                        v.X = camera.X * 0.65f;
                        v.Y = (camera.Y - extraheight) * 0.65f;
                        if (v.X < 2130) spriteBatch.Draw(back5, new Vector2(0, 0), new Rectangle(Convert.ToInt32(v.X) - 270, 1750 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(2120 - v.X, 0, 1280)), 720), blenda);
                        if (v.X > 1230 && v.X < 4440) spriteBatch.Draw(back5, new Vector2(Convert.ToInt32(MathHelper.Clamp(2570 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 2570, 0, 1850)), 1750 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(4430 - v.X, 0, 1280)), 720), blenda);
                        if (v.X > 3510 && v.X < 6750) spriteBatch.Draw(back5, new Vector2(Convert.ToInt32(MathHelper.Clamp(4870 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 4870, 0, 1850)), 1750 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(6730 - v.X, 0, 1280)), 720), blenda);
                        if (v.X > 5790 && v.X < 9030) spriteBatch.Draw(back5, new Vector2(Convert.ToInt32(MathHelper.Clamp(7170 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 7170, 0, 1850)), 1750 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(9030 - v.X, 0, 1280)), 720), blenda);
                        if (v.X > 8070 && v.X < 11670) spriteBatch.Draw(back5, new Vector2(Convert.ToInt32(MathHelper.Clamp(9470 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 9470, 0, 1850)), 1750 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(11330 - v.X, 0, 1280)), 720), blenda);
                        if (v.X > 10350 && v.X < 13970) spriteBatch.Draw(back5, new Vector2(Convert.ToInt32(MathHelper.Clamp(11770 - v.X, 0, 1280)), 0), new Rectangle(Convert.ToInt32(MathHelper.Clamp(v.X - 11770, 0, 1850)), 1750 + Convert.ToInt32(v.Y), Convert.ToInt32(MathHelper.Clamp(13630 - v.X, 0, 1280)), 720), blenda);
                    }

                    if (raining) updaterain(r, fadecloudsr, fadecloudsg, fadecloudsb);
                    #endregion
                }
                else if (world == 3)
                {
                    #region Twisted Background Draw
                    // The twisted world also resets its tints, using a stronger red reduction for
                    // clouds at sunset than for the layers.
                    blenda = Color.White;
                    fadecloudsr = 1;
                    fadecloudsg = 1;
                    fadecloudsb = 1;
                    if (timeofday == 1)
                    {
                        blenda = new Color(1, 0.9f, 0.9f, 1);
                        fadecloudsr = 1f;
                        fadecloudsg = 0.7f;
                        fadecloudsb = 0.7f;
                    }
                    if (timeofday == 2)
                    {
                        blenda = new Color(0.4f, 0.4f, 0.7f, 1);
                        fadecloudsr = 0.4f;
                        fadecloudsg = 0.4f;
                        fadecloudsb = 0.7f;
                    }

                    Vector2 v = new Vector2();
                    v.Y = (camera.Y - extraheight) * 0.07f;
                    if (timeofday == 0) spriteBatch.Draw(backday, new Vector2(0f, 0f), new Rectangle(0, 0, 1280, 720), blenda, 0.0f, new Vector2(0f, 0f), new Vector2(1f, MathHelper.Clamp(0.5f - v.Y * 0.002f, 0.5f, 1f)), SpriteEffects.None, 1);
                    else if (timeofday == 1)
                    {
                        // The sunset sky here is shifted rather than stretched, like the world-1
                        // night sky, but it can move up as far as -820. The sun is drawn at 1.5x
                        // and sinks at 7% of the camera's climb.
                        spriteBatch.Draw(backsunset, new Vector2(0f, MathHelper.Clamp(-v.Y - 200, -820f, 0f)), new Rectangle(0, 0, 1280, 720), new Color(1, 1, 1, 1), 0.0f, new Vector2(0f, 0f), new Vector2(1f, 1f), SpriteEffects.None, 1);
                        spriteBatch.Draw(sun, new Vector2(450, 100 - (camera.Y - extraheight) * 0.07f), null, new Color(1, 1, 1, 1), 0.0f, new Vector2(0f, 0f), new Vector2(1.5f, 1.5f), SpriteEffects.None, 1);
                    }
                    else if (timeofday == 2) spriteBatch.Draw(backnight, new Vector2(0f, MathHelper.Clamp(-v.Y - 200, -500f, 0f)), new Rectangle(0, 0, 1280, 720), Color.White, 0.0f, new Vector2(0f, 0f), new Vector2(1f, 1f), SpriteEffects.None, 1);
                    cloudmove1 += 0.05f;
                    if (cloudmove1 > 1400) cloudmove1 = 0;
                    // cloudmove3 wraps at 1600, the spacing of the clouds3 copies. tide is a phase
                    // in radians that grows by 0.01 each frame; shiftup, its sine, stays between
                    // -1 and 1.
                    cloudmove3 += 0.1f;
                    if (cloudmove3 > 1600) cloudmove3 = 0;
                    cloudmove2 += 0.15f;
                    if (cloudmove2 > 2200) cloudmove2 = 0;
                    SpriteEffects cloudEffect = SpriteEffects.FlipVertically;

                    tide += 0.01f;
                    if (tide > 1400) tide = 0;
                    float shiftup = Convert.ToSingle(Math.Sin(tide));
                    v.X = camera.X * 0.1f;
                    v.Y = (camera.Y - extraheight) * 0.07f;
                    // Three cloud strips are stacked with slightly different parallax rates (10%,
                    // 11%, 13%). Their colour comes from the fade channels rather than blenda.
                    if (v.X < 2340) spriteBatch.Draw(clouds1, new Vector2(-v.X - cloudmove1, 100 - v.Y), new Rectangle(0, 0, 1400, 165), new Color(fadecloudsr, fadecloudsg, fadecloudsb));
                    spriteBatch.Draw(clouds1, new Vector2(1400 - v.X - cloudmove1, 100 - v.Y), new Rectangle(0, 0, 1400, 165), new Color(fadecloudsr, fadecloudsg, fadecloudsb, 0.8f));
                    spriteBatch.Draw(clouds1, new Vector2(2800 - v.X - cloudmove1, 100 - v.Y), new Rectangle(0, 0, 1400, 165), new Color(fadecloudsr, fadecloudsg, fadecloudsb, 0.8f));
                    v.X = camera.X * 0.11f;
                    v.Y = (camera.Y - extraheight) * 0.08f;
                    if (v.X < 2340) spriteBatch.Draw(clouds3, new Vector2(-v.X - cloudmove3, -100 - v.Y), new Rectangle(0, 0, 1600, 300), new Color(fadecloudsr, fadecloudsg, fadecloudsb));
                    spriteBatch.Draw(clouds3, new Vector2(1600 - v.X - cloudmove3, -100 - v.Y), new Rectangle(0, 0, 1600, 300), new Color(fadecloudsr, fadecloudsg, fadecloudsb));
                    spriteBatch.Draw(clouds3, new Vector2(3200 - v.X - cloudmove3, -100 - v.Y), new Rectangle(0, 0, 1600, 300), new Color(fadecloudsr, fadecloudsg, fadecloudsb));
                    v.X = camera.X * 0.13f;
                    v.Y = (camera.Y - extraheight) * 0.1f;
                    if (v.X < 1340) spriteBatch.Draw(clouds2, new Vector2(-v.X - cloudmove2, -400 - v.Y), new Rectangle(0, 0, 2040, 400), new Color(fadecloudsr, fadecloudsg, fadecloudsb));
                    spriteBatch.Draw(clouds2, new Vector2(2200 - v.X - cloudmove2, -400 - v.Y), new Rectangle(0, 0, 2040, 400), new Color(fadecloudsr, fadecloudsg, fadecloudsb));
                    spriteBatch.Draw(clouds2, new Vector2(4400 - v.X - cloudmove2, -400 - v.Y), new Rectangle(0, 0, 2040, 400), new Color(fadecloudsr, fadecloudsg, fadecloudsb));

                    v.X = camera.X * 0.25f;
                    v.Y = (camera.Y - extraheight) * 0.07f;
                    // The back2 scale s = clamp(0.5 - v.Y * 0.001, 0, 1) sets both the vertical
                    // squash and an extra downward shift of 260 * s. At v.Y = 0, s is 0.5, so the
                    // 530-row strip starts at y 430 and is 265 px tall. The second copy appears
                    // past v.X 700 and the third past 2400.
                    if (v.X < 2340) spriteBatch.Draw(back2, new Vector2(-v.X, 300 - v.Y + 260 * MathHelper.Clamp(0.5f - v.Y * 0.001f, 0.0f, 1f)), new Rectangle(0, 0, 2000, 530), blenda, 0.0f, new Vector2(0f, 0f), new Vector2(1f, MathHelper.Clamp(0.5f - v.Y * 0.001f, 0.0f, 1f)), SpriteEffects.None, 1);
                    if (v.X > 700) spriteBatch.Draw(back2, new Vector2(2000 - v.X, 300 - v.Y + 260 * MathHelper.Clamp(0.5f - v.Y * 0.001f, 0.0f, 1f)), new Rectangle(0, 0, 2000, 530), blenda, 0.0f, new Vector2(0f, 0f), new Vector2(1f, MathHelper.Clamp(0.5f - v.Y * 0.001f, 0.0f, 1f)), SpriteEffects.None, 1);
                    if (v.X > 2400) spriteBatch.Draw(back2, new Vector2(4000 - v.X, 300 - v.Y + 260 * MathHelper.Clamp(0.5f - v.Y * 0.001f, 0.0f, 1f)), new Rectangle(0, 0, 2000, 530), blenda, 0.0f, new Vector2(0f, 0f), new Vector2(1f, MathHelper.Clamp(0.5f - v.Y * 0.001f, 0.0f, 1f)), SpriteEffects.None, 1);
                    v.X = camera.X * 0.25f;
                    v.Y = (camera.Y - extraheight) * 0.07f;
                    // back3 shares back2's position rules. Its scale also rises and falls with
                    // shiftup by ±0.03, so at v.Y = 0 it sways between 0.52 and 0.58 as tide
                    // advances.
                    if (v.X < 2340) spriteBatch.Draw(back3, new Vector2(-v.X, 300 - v.Y), new Rectangle(0, 0, 2000, 330), blenda, 0.0f, new Vector2(0f, 0f), new Vector2(1f, MathHelper.Clamp(shiftup * 0.03f + 0.55f - v.Y * 0.001f, 0.0f, 1f)), SpriteEffects.None, 1);
                    if (v.X > 700) spriteBatch.Draw(back3, new Vector2(2000 - v.X, 300 - v.Y), new Rectangle(0, 0, 2000, 330), blenda, 0.0f, new Vector2(0f, 0f), new Vector2(1f, MathHelper.Clamp(shiftup * 0.03f + 0.55f - v.Y * 0.001f, 0.0f, 1f)), SpriteEffects.None, 1);
                    if (v.X > 2400) spriteBatch.Draw(back3, new Vector2(4000 - v.X, 300 - v.Y), new Rectangle(0, 0, 2000, 330), blenda, 0.0f, new Vector2(0f, 0f), new Vector2(1f, MathHelper.Clamp(shiftup * 0.03f + 0.55f - v.Y * 0.001f, 0.0f, 1f)), SpriteEffects.None, 1);

                    if (timeofday == 1)
                    {
                        // At sunset, a faint copy of the sun texture's band from y 150 to 300 is
                        // drawn 200 px below the sun, squashed to 0.6 height.
                        spriteBatch.Draw(sun, new Vector2(450, 300 - (camera.Y - extraheight) * 0.07f), new Rectangle(0, 150, 300, 150), new Color(1, 1, 1, 0.3f), 0.0f, new Vector2(0f, 0f), new Vector2(1.5f, 0.6f), SpriteEffects.None, 1);
                    }

                    // cloudfade thickens and lowers the flipped cloud copies at sunset: +0.2 to
                    // the first strip's scale, +0.4 and +10 px to the second.
                    float cloudfade = 0f;
                    if (timeofday == 1) cloudfade = 0.2f;

                    v.X = camera.X * 0.1f;
                    v.Y = (camera.Y - extraheight) * 0.07f;
                    // Each strip is drawn again flipped vertically in nearly transparent black
                    // (alpha 0.09), at about y 310 to 350. These copies get thinner as the camera
                    // climbs, through the negative v.Y terms in their scale.
                    if (v.X < 2340) spriteBatch.Draw(clouds1, new Vector2(-v.X - cloudmove1, 310 - v.Y), new Rectangle(0, 0, 1400, 165), new Color(0, 0, 0, 0.09f), 0.0f, new Vector2(0f, 0f), new Vector2(1f, (cloudfade + 0.1f) - v.Y * 0.0003f), cloudEffect, 1f);
                    spriteBatch.Draw(clouds1, new Vector2(1400 - v.X - cloudmove1, 310 - v.Y), new Rectangle(0, 0, 1400, 165), new Color(0, 0, 0, 0.09f), 0.0f, new Vector2(0f, 0f), new Vector2(1f, (cloudfade + 0.1f) - v.Y * 0.0003f), cloudEffect, 1f);
                    spriteBatch.Draw(clouds1, new Vector2(2800 - v.X - cloudmove1, 310 - v.Y), new Rectangle(0, 0, 1400, 165), new Color(0, 0, 0, 0.09f), 0.0f, new Vector2(0f, 0f), new Vector2(1f, (cloudfade + 0.1f) - v.Y * 0.0003f), cloudEffect, 1f);
                    v.X = camera.X * 0.11f;
                    v.Y = (camera.Y - extraheight) * 0.07f;
                    if (v.X < 2340) spriteBatch.Draw(clouds3, new Vector2(-v.X - cloudmove3, cloudfade * 50 + 320 - v.Y + v.Y * 0.001f), new Rectangle(0, 0, 1600, 300), new Color(0, 0, 0, 0.09f), 0.0f, new Vector2(0f, 0f), new Vector2(1f, (cloudfade * 2 + 0.15f) - v.Y * 0.0004f), cloudEffect, 1f);
                    spriteBatch.Draw(clouds3, new Vector2(1600 - v.X - cloudmove3, cloudfade * 50 + 320 - v.Y + v.Y * 0.001f), new Rectangle(0, 0, 1600, 300), new Color(0, 0, 0, 0.09f), 0.0f, new Vector2(0f, 0f), new Vector2(1f, (cloudfade * 2 + 0.15f) - v.Y * 0.0004f), cloudEffect, 1f);
                    spriteBatch.Draw(clouds3, new Vector2(3200 - v.X - cloudmove3, cloudfade * 50 + 320 - v.Y + v.Y * 0.001f), new Rectangle(0, 0, 1600, 300), new Color(0, 0, 0, 0.09f), 0.0f, new Vector2(0f, 0f), new Vector2(1f, (cloudfade * 2 + 0.15f) - v.Y * 0.0004f), cloudEffect, 1f);
                    // The flipped copy of the widest strip is skipped at sunset.
                    if (timeofday != 1)
                    {
                        v.X = camera.X * 0.13f;
                        v.Y = (camera.Y - extraheight) * 0.07f;
                        if (v.X < 2340) spriteBatch.Draw(clouds2, new Vector2(-v.X - cloudmove2, 350 - v.Y + v.Y * 0.001f), new Rectangle(0, 0, 2200, 400), new Color(0, 0, 0, 0.09f), 0.0f, new Vector2(0f, 0f), new Vector2(1f, 0.2f - v.Y * 0.0007f), cloudEffect, 1f);
                        spriteBatch.Draw(clouds2, new Vector2(2200 - v.X - cloudmove2, 350 - v.Y + v.Y * 0.001f), new Rectangle(0, 0, 2200, 400), new Color(0, 0, 0, 0.09f), 0.0f, new Vector2(0f, 0f), new Vector2(1f, 0.2f - v.Y * 0.0007f), cloudEffect, 1f);
                        spriteBatch.Draw(clouds2, new Vector2(4400 - v.X - cloudmove2, 350 - v.Y + v.Y * 0.001f), new Rectangle(0, 0, 2200, 400), new Color(0, 0, 0, 0.09f), 0.0f, new Vector2(0f, 0f), new Vector2(1f, 0.2f - v.Y * 0.0007f), cloudEffect, 1f);
                    }
                    v.X = camera.X * 0.12f;
                    v.Y = (camera.Y - extraheight) * 0.07f;
                    // There are three rows of four turbines, each nearer row faster (12%, 14%,
                    // 16%) and larger (0.2, 0.3, 0.4 scale). Blades spin around the point (90,90)
                    // by tide plus a per-turbine phase. Integer division sets the phase: for n =
                    // 200 it is 250 / 17 = 14 radians.
                    for (n = 0; n < 800; n += 200)
                    {
                        spriteBatch.Draw(turbineshaft, new Vector2(1337 + n - v.X, 272 - v.Y - v.Y * 0.02f), null, blenda, 0f, new Vector2(0, 0), 0.2f, SpriteEffects.None, 1f);
                        spriteBatch.Draw(turbineblades, new Vector2(1355 + n - v.X, 274 - v.Y - v.Y * 0.02f), null, blenda, tide + (n + 50) / 17, new Vector2(90, 90), 0.2f, SpriteEffects.None, 1f);
                    }
                    v.X = camera.X * 0.14f;
                    v.Y = (camera.Y - extraheight) * 0.07f;
                    for (n = 0; n < 900; n += 225)
                    {
                        spriteBatch.Draw(turbineshaft, new Vector2(1440 + n - v.X, 268 - v.Y - v.Y * 0.04f), null, blenda, 0f, new Vector2(0, 0), 0.28f, SpriteEffects.None, 1f);
                        spriteBatch.Draw(turbineblades, new Vector2(1465 + n - v.X, 270 - v.Y - v.Y * 0.04f), null, blenda, tide + (n + 90) / 27, new Vector2(90, 90), 0.3f, SpriteEffects.None, 1f);
                    }
                    v.X = camera.X * 0.16f;
                    v.Y = (camera.Y - extraheight) * 0.07f;
                    for (n = 0; n < 1000; n += 250)
                    {
                        spriteBatch.Draw(turbineshaft, new Vector2(1540 + n - v.X, 260 - v.Y - v.Y * 0.08f), null, blenda, 0f, new Vector2(0, 0), 0.4f, SpriteEffects.None, 1f);
                        spriteBatch.Draw(turbineblades, new Vector2(1576 + n - v.X, 262 - v.Y - v.Y * 0.08f), null, blenda, tide + (n / 37), new Vector2(90, 90), 0.4f, SpriteEffects.None, 1f);
                    }
                    v.X = camera.X * 0.6f;
                    v.Y = (camera.Y - extraheight) * 0.5f;
                    // The ground strip uses 60% parallax with 1850-px copies placed every 1850 px.
                    // Each copy is drawn only inside a v.X window around the screen, and the last
                    // has no upper bound.
                    if (v.X < 1880) spriteBatch.Draw(back1, new Vector2(-v.X, 500 - v.Y), new Rectangle(0, 0, 1850, 250), blenda);
                    if (v.X > 550 && v.X < 3760) spriteBatch.Draw(back1, new Vector2(1850 - v.X, 500 - v.Y), new Rectangle(0, 0, 1850, 250), blenda);
                    if (v.X > 2330 && v.X < 5640) spriteBatch.Draw(back1, new Vector2(3700 - v.X, 500 - v.Y), new Rectangle(0, 0, 1850, 250), blenda);
                    if (v.X > 4210 && v.X < 7520) spriteBatch.Draw(back1, new Vector2(5550 - v.X, 500 - v.Y), new Rectangle(0, 0, 1850, 250), blenda);
                    if (v.X > 6090 && v.X < 9400) spriteBatch.Draw(back1, new Vector2(7400 - v.X, 500 - v.Y), new Rectangle(0, 0, 1850, 250), blenda);
                    if (v.X > 7970 && v.X < 11280) spriteBatch.Draw(back1, new Vector2(9250 - v.X, 500 - v.Y), new Rectangle(0, 0, 1850, 250), blenda);
                    if (v.X > 9750) spriteBatch.Draw(back1, new Vector2(11100 - v.X, 500 - v.Y), new Rectangle(0, 0, 1850, 250), blenda);

                    // In this world, rain is updated only while raining is set.
                    if (raining) updaterain(r, fadecloudsr, fadecloudsg, fadecloudsb);
                    #endregion
                }
                #region Flashback
                // While flashback is enabled, the fade follows the flashback value. Otherwise it
                // climbs 5 per frame and is capped at 180.
                if (enableflashback) flashbackfade = flashback;
                else flashbackfade += 5;
                if (flashbackfade > 180) flashbackfade = 180;
                // The white overlay's alpha is (180 - flashbackfade) / 180: 0 gives a full white
                // screen, 90 gives half, and 180 hides it. Because it is drawn after the
                // background and before the tiles, it only whitens the scenery behind the level.
                if (flashbacktimer < 355)
                {
                    spriteBatch.Draw(fadetowhite, new Rectangle(0, 0, 1280, 720),
                       new Color(1f, 1f, 1f, (180f - flashbackfade) / 180f));
                }
                #endregion
                #region Draw Depth Objects
                // Both five-entry flag arrays are reset at this point every frame. They are only
                // reset when the world pass runs, so on title or frozen frames they keep their
                // last values.
                switchonscreen[0] = false;
                switchonscreen[1] = false;
                switchonscreen[2] = false;
                switchonscreen[3] = false;
                switchonscreen[4] = false;
                switchblockonscreen[0] = false;
                switchblockonscreen[1] = false;
                switchblockonscreen[2] = false;
                switchblockonscreen[3] = false;
                switchblockonscreen[4] = false;

                // Objects are stored in the enemy array at enemy[0].freq + 1 through enemy[0].freq
                // + objectno. For example, freq 10 and objectno 3 visit indices 11 to 13, and
                // objectno 0 visits none. This first pass draws types 25 and 31 so they appear
                // behind the tiles.
                for (n = enemy[0].freq + 1; n <= enemy[0].freq + objectno; n++)
                {
                    switch (enemy[n].type)
                    {
                        case 25:
                            drawobj5(n);
                            break;
                        case 31:
                            drawobj11(n);
                            break;
                    }
                }
                #endregion
                #region Tiles
                // The camera is rounded to whole pixels so tiles land on exact pixel positions.
                // These fields are reused for the player and for the button prompt after the world
                // pass.
                camxint = Convert.ToInt32(camera.X);
                camyint = Convert.ToInt32(camera.Y);
                // stab is the column index, from 0 to 11, of the animated stabby tiles. It moves
                // forward one step per frame only while starspindelay is positive and freezed is
                // 0. During rewind it runs backward every frame, wrapping 0 back to 11.
                if (!isrewinding)
                {
                    if (starspindelay > 0 && freezed == 0)
                    {
                        stab++;
                        if (stab > 11) stab = 0;
                    }
                }
                else
                {
                    stab--;
                    if (stab < 0) stab = 11;
                }

                // These are the top-left tile indices of the view, with tiles 50 wide and 40 tall.
                // Integer division truncates, so camera X 120 gives column 2. Only the column is
                // clamped, to between 0 and mapdimx - 26.
                cameramapx = camxint / 50;
                cameramapy = camyint / 40;

                if (cameramapx < 0) cameramapx = 0;
                if (cameramapx > mapdimx - 26) cameramapx = mapdimx - 26;
                Color tileblend = Color.White;
                if (timeofday == 2) tileblend = new Color(1f, 1f, 1f, 1);

                // The tile window is 27 columns by 19 rows (1350 x 760 px), enough to cover a
                // 1280x720 screen even when the camera is partway into a tile.
                for (int j = cameramapy; j < cameramapy + 19; j++)
                {
                    for (int i = cameramapx; i < cameramapx + 27; i++)
                    {
                        // Tile code 96 draws nothing. Every drawn tile is placed 3 px up and left
                        // of its 50x40 grid cell.
                        if (mapchar[i, j] == 96) continue;

                        Vector2 pos = new Vector2(i * 50 - camxint - 3, j * 40 - camyint - 3);

                        // The sheet row is chosen by tile code. Codes up to 36 use the first row
                        // of grassybig and 37 to 90 use the second, both in 55-px steps with a
                        // 5-px margin; for example, code 3 reads source x 115. Codes above 160 use
                        // grassysmall. Codes 156 to 160 pick a stabby row, 45 px apart, with the
                        // column from stab. Codes 114 to 154 use grassyghostly in 50-px steps,
                        // drawn 1 px lower. Codes 91 to 113 and 155 match no drawing branch.
                        if (mapchar[i, j] <= 36)
                            spriteBatch.Draw(grassybig, pos, new Rectangle((mapchar[i, j] - 1) * 55 + 5, 5, 50, 40), tileblend);
                        else if (mapchar[i, j] < 91)
                            spriteBatch.Draw(grassybig, pos, new Rectangle((mapchar[i, j] - 37) * 55 + 5, 55, 50, 40), tileblend);
                        else if (mapchar[i, j] > 160)
                            spriteBatch.Draw(grassysmall, pos, new Rectangle((mapchar[i, j] - 161) * 55 + 5, 5, 50, 40), tileblend);
                        else if (mapchar[i, j] >= 155)
                        {
                            if (mapchar[i, j] != 155) spriteBatch.Draw(stabby, pos, new Rectangle(stab * 55, (mapchar[i, j] - 156) * 45, 50, 40), tileblend);
                        }
                        else if (mapchar[i, j] >= 114) spriteBatch.Draw(grassyghostly, new Vector2(pos.X + 0, pos.Y + 1), new Rectangle((mapchar[i, j] - 114) * 50, 3, 50, 41), tileblend);
                    }
                }

                #endregion

                #region Coins
                drawcoins();
                #endregion
                #region Weather
                // The weather overlay is drawn only while raining, over tiles and coins but under
                // the front objects and the player.
                if (raining) drawweather2();
                #endregion
                #region Draw Depth Objects
                // This second object pass draws over the tiles and under the player. Type 34 is
                // drawn here only on level 62; on every other level it waits for the later pass,
                // which comes after enemies.
                for (n = enemy[0].freq + 1; n <= enemy[0].freq + objectno; n++)
                {
                    switch (enemy[n].type)
                    {
                        case 21:
                            drawobj1(n);
                            break;
                        case 23:
                            drawobj3(n);
                            break;
                        case 24:
                            drawobj4(n);
                            break;
                        case 26:
                            drawobj6(n);
                            break;
                        case 28:
                            drawobj8(n);
                            break;
                        case 29:
                            drawobj9(n);
                            break;
                        case 32:
                            drawobj12(n);
                            break;
                        case 33:
                            drawobj13(n);
                            break;
                        case 34:
                            if (level == 62) drawobj14(n);
                            break;
                    }
                }
                #endregion
                #region Player
                camxint = Convert.ToInt32(camera.X);
                camyint = Convert.ToInt32(camera.Y);
                // This is the player's screen position. Its height is offset by 70 times the
                // squishx value of the enemy entry indexed by riding, less 7 px.
                Vector2 vec = new Vector2(playerposition.X - camxint, playerposition.Y + enemy[riding].squishx * 70 - 7 - camyint);
                // The soft glow is centred (origin 175,175 at half scale) 21 px right and 54 px
                // down from the sprite's corner. It is hidden once isdead passes 61 or timeofday
                // reaches 4.
                if (timeofday < 4 && isdead <= 61) spriteBatch.Draw(ajglow, new Vector2(vec.X + 21, vec.Y + 54), null,
                    new Color(1f, 1f, 1f, 0.3f), 0, new Vector2(175f, 175f), 0.5f, SpriteEffects.None, 1f);
                // The level-exit run-on starts once changinglevel passes 100. Jumping is
                // cancelled, and the sprite speeds up by 0.4 per frame in the direction of runon's
                // sign until changinglevel reaches 240, then slows by 30% per frame. Speed is
                // capped at ±8 and added into runon.
                if (runon != 0 && changinglevel > 100)
                {
                    jump = false;
                    playeraccy = 0;
                    if (changinglevel < 240)
                    {
                        if (runon > 0) playeraccx += 0.4f;
                        else playeraccx -= 0.4f;
                    }
                    else playeraccx *= 0.7f;
                    if (playeraccx > 8) playeraccx = 8;
                    if (playeraccx < -8) playeraccx = -8;
                    runon += playeraccx;
                    int runonint = Convert.ToInt32(runon);
                    // A positive runon starts the sprite 1081 px left of playerposition and moves
                    // it right as runon grows; a negative one starts it 1081 px to the right. vec
                    // keeps this shifted position, so the regular pose drawing below also uses it.
                    if (runon > 0) vec = new Vector2(playerposition.X - 1081 + runonint - camxint, playerposition.Y + enemy[riding].squishx * 70 - 7 - camyint);
                    else vec = new Vector2(playerposition.X + 1081 + runonint - camxint, playerposition.Y + enemy[riding].squishx * 70 - 7 - camyint);
                    // The run cycle moves on one frame every second Draw call and loops over 14
                    // frames (0 to 13).
                    animdelay++;
                    if (animdelay > 1)
                    {
                        animdelay = 0;
                        runframe++;
                        if (runframe > 13) runframe = 0;
                    }
                    Rectangle rect = new Rectangle(runframe * 50, 0, 48, 105);
                    // Horizontal speed above 0.5 either way picks a running sheet. Slower than
                    // that falls through to the idle pose.
                    if (playeraccx > 0.5) spriteBatch.Draw(playerrunright, new Vector2(vec.X, vec.Y), rect, Color.White);
                    else if (playeraccx < -0.5) spriteBatch.Draw(playerrunleft, new Vector2(vec.X, vec.Y), rect, Color.White);
                    else
                    {
                        // tieflop counts down once every third frame and snaps to 0 as soon as it
                        // drops below 4. For example, 6 goes 5, 4, then 0, so only values 4 and up
                        // ever show.
                        tieflopdelay++;
                        if (tieflopdelay > 2)
                        {
                            tieflopdelay = 0;
                            tieflop--;
                            if (tieflop < 4) tieflop = 0;
                        }
                        runframe = 0;
                        animdelay = 0;
                        // When facing is true, the left-hand sheets are used. touchframe rises to
                        // 3 and holds there. While the player pushes into a wall on the side given
                        // by walljump, it instead falls back to 0. The tie animation replaces the
                        // pose only when touchframe is at 3.
                        if (facing)
                        {
                            if (istryingtomove && walljump == 1)
                            {
                                touchframe--;
                                if (touchframe < 0) touchframe = 0;
                            }
                            else
                            {
                                touchframe++;
                                if (touchframe > 3) touchframe = 3;
                            }
                            if (tieflop > 0 && touchframe == 3) spriteBatch.Draw(idletouchleft, vec, new Rectangle(tieflop * 50, 0, 51, 106), Color.White);
                            else spriteBatch.Draw(idletouchleft, vec, new Rectangle(touchframe * 50, 0, 51, 106), Color.White);
                        }
                        else
                        {
                            if (istryingtomove && walljump == -1)
                            {
                                tieflop = 0;
                                touchframe--;
                                if (touchframe < 0) touchframe = 0;
                            }
                            else
                            {
                                touchframe++;
                                if (touchframe > 3) touchframe = 3;
                            }
                            if (tieflop > 0 && touchframe == 3) spriteBatch.Draw(idletouchright, vec, new Rectangle(tieflop * 50, 0, 50, 106), Color.White);
                            else spriteBatch.Draw(idletouchright, vec, new Rectangle(touchframe * 50, 0, 50, 106), Color.White);
                        }
                    }
                }
                // The normal pose is drawn only while isdead is below 2. The order of checks sets
                // priority: throw, then crouch or roll, pickup, standing up from a crouch,
                // airborne poses, and finally ground poses.
                if (isdead < 2)
                {
                    // throwframe is not advanced here. The timer shows this pose for 16 frames and
                    // then ends the throw by setting throwframe to 10. The 90-px-wide frame is
                    // drawn 20 px left to keep the body aligned.
                    if (throwframe < 10)
                    {
                        spriteBatch.Draw(playerthrow, new Vector2(vec.X - 20, vec.Y), new Rectangle(throwframe * 90, 0, 90, 105), Color.White);
                        throwframetimer++;
                        if (throwframetimer > 15)
                        {
                            throwframetimer = 0;
                            throwframe = 10;
                        }
                    }
                    else if (crouching)
                    {
                        // The roll sheet has 16 frames, so runframe wraps 16 to 0 and -1 to 15 in
                        // either direction.
                        if (runframe == 16) runframe = 0;
                        else if (runframe == -1) runframe = 15;
                        // inprocessofcrouching counts 0 to 5 through the crouch-down frames, one
                        // per Draw, and reaches 6 when fully down. At 6, a still, left-facing
                        // player with runframe 0 shows the crouch frame; every other case draws
                        // the roll, rotated by animdelay / 12 around (25,83).
                        if (inprocessofcrouching == 6)
                        {
                            if (facing && playeraccx < 0.5 && playeraccx > -0.5 && runframe == 0) spriteBatch.Draw(crouchleft, new Vector2(vec.X, vec.Y - 2), new Rectangle(0, 0, 50, 106), Color.White);
                            else spriteBatch.Draw(rollanim, vec + new Vector2(25, 68), new Rectangle(runframe * 50, 0, 50, 106), Color.White, animdelay / 12, new Vector2(25, 83), 1.0f, SpriteEffects.None, 1);
                        }
                        else
                        {
                            if (facing) spriteBatch.Draw(crouchanimleft, new Vector2(vec.X, vec.Y - 2), new Rectangle(inprocessofcrouching * 50, 0, 50, 105), Color.White);
                            else spriteBatch.Draw(crouchanimright, new Vector2(vec.X + 0, vec.Y - 0), new Rectangle(inprocessofcrouching * 50, 0, 50, 105), Color.White);
                            inprocessofcrouching++;
                        }
                    }
                    else
                    {
                        if (pickupframe > 0)
                        {
                            spriteBatch.Draw(pickup, vec, new Rectangle(pickupframe / 2 * 50, 0, 50, 105), Color.White);
                        }
                        else if (inprocessofcrouching < 0)
                        {
                            // Negative values play the crouch sheet backward while standing up: -1
                            // reads x 200, -2 reads 150, -3 reads 100, -4 reads 50, and reaching
                            // -5 resets to 0.
                            if (facing) spriteBatch.Draw(crouchanimleft, new Vector2(vec.X, vec.Y - 2), new Rectangle(250 + inprocessofcrouching * 50, 0, 50, 105), Color.White);
                            else spriteBatch.Draw(crouchanimright, new Vector2(vec.X + 0, vec.Y - 0), new Rectangle(250 + inprocessofcrouching * 50, 0, 50, 105), Color.White);
                            inprocessofcrouching--;
                            if (inprocessofcrouching == -5) inprocessofcrouching = 0;
                        }
                        else
                        {
                            if (jump)
                            {
                                // The wall-slide pose is shown only while the grab flag is set, no
                                // wall-jump is under way, and nothing is carried.
                                if (playerwallgrab && walljumptimer == 0 && carrying == 0)
                                {
                                    if (walljump == 1)
                                    {
                                        spriteBatch.Draw(walljumpright, vec, new Rectangle(0, 0, 51, 105), Color.White);
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(walljumpleft, vec, new Rectangle(0, 0, 50, 105), Color.White);
                                    }
                                    // r2 is drawn from -5 to 29, so particles are added on 11 of
                                    // 35 values, about 31% of frames. Each particle starts within
                                    // a few pixels of the wall side, gets a small sideways
                                    // acceleration, and is stored in particleList for
                                    // drawparticles later this frame.
                                    int r2 = r.Next(-5, 30);
                                    if (r2 < 6)
                                    {
                                        ParticleData partinfo = new ParticleData();
                                        if (walljump == 1)
                                        {
                                            partinfo.position.X = playerposition.X - 5 + r2;
                                            partinfo.acc = new Vector2(0.25f, 0);
                                        }
                                        else
                                        {
                                            partinfo.position.X = playerposition.X + 35 + r2;
                                            partinfo.acc = new Vector2(-0.25f, 0);
                                        }
                                        partinfo.position.Y = playerposition.Y + 70 + r2;
                                        partinfo.scale = 0.5f;
                                        partinfo.fade = 0.8f;
                                        particleList.Add(partinfo);
                                    }

                                }
                                else if (walljumptimer != 0 && walljumptimer < 30)
                                {
                                    // For the first 29 frames of a wall-jump, the five-slot trail
                                    // drops its oldest position and stores the current one. The
                                    // trail is only updated in this branch.
                                    blurposition[0] = blurposition[1];
                                    blurposition[1] = blurposition[2];
                                    blurposition[2] = blurposition[3];
                                    blurposition[3] = blurposition[4];
                                    blurposition[4] = playerposition;
                                    if (!facing)
                                    {
                                        if (walljumptimer < 20)
                                        {
                                            // For the first 19 frames of the jump, five ghost
                                            // copies are drawn at the trail positions with rising
                                            // alpha, oldest faintest at 0.1 and newest at 0.3.
                                            // They are placed at the raw camera offset rather than
                                            // vec. After that, a single landing frame from x 121
                                            // is shown.
                                            spriteBatch.Draw(walljumpright, blurposition[0] - camera, new Rectangle(60, 0, 60, 105), new Color(1f, 1f, 1f, 0.1f));
                                            spriteBatch.Draw(walljumpright, blurposition[1] - camera, new Rectangle(60, 0, 60, 105), new Color(1f, 1f, 1f, 0.1f));
                                            spriteBatch.Draw(walljumpright, blurposition[2] - camera, new Rectangle(60, 0, 60, 105), new Color(1f, 1f, 1f, 0.2f));
                                            spriteBatch.Draw(walljumpright, blurposition[3] - camera, new Rectangle(60, 0, 60, 105), new Color(1f, 1f, 1f, 0.2f));
                                            spriteBatch.Draw(walljumpright, blurposition[4] - camera, new Rectangle(60, 0, 60, 105), new Color(1f, 1f, 1f, 0.3f));
                                            spriteBatch.Draw(walljumpright, vec, new Rectangle(60, 0, 60, 105), Color.White);
                                        }
                                        else spriteBatch.Draw(walljumpright, vec, new Rectangle(121, 0, 50, 105), Color.White);
                                    }
                                    else
                                    {
                                        if (walljumptimer < 20)
                                        {
                                            spriteBatch.Draw(walljumpleft, blurposition[0] - camera, new Rectangle(60, 0, 60, 105), new Color(1f, 1f, 1f, 0.1f));
                                            spriteBatch.Draw(walljumpleft, blurposition[1] - camera, new Rectangle(60, 0, 60, 105), new Color(1f, 1f, 1f, 0.1f));
                                            spriteBatch.Draw(walljumpleft, blurposition[2] - camera, new Rectangle(60, 0, 60, 105), new Color(1f, 1f, 1f, 0.2f));
                                            spriteBatch.Draw(walljumpleft, blurposition[3] - camera, new Rectangle(60, 0, 60, 105), new Color(1f, 1f, 1f, 0.2f));
                                            spriteBatch.Draw(walljumpleft, blurposition[4] - camera, new Rectangle(60, 0, 60, 105), new Color(1f, 1f, 1f, 0.3f));
                                            spriteBatch.Draw(walljumpleft, vec, new Rectangle(60, 0, 60, 105), Color.White);
                                        }
                                        else spriteBatch.Draw(walljumpleft, vec, new Rectangle(121, 0, 50, 105), Color.White);
                                    }
                                }
                                else if (carrying == 0)
                                {
                                    if (facing)
                                    {
                                        // The airborne frame is chosen from vertical speed, from
                                        // fast upward (below -5) down to falling. Above 8, three
                                        // looping frames cycle every third Draw call.
                                        if (playeraccy < -5) spriteBatch.Draw(playerjumpleft, vec, new Rectangle(0, 0, 49, 105), Color.White);
                                        else if (playeraccy < -2) spriteBatch.Draw(playerjumpleft, vec, new Rectangle(50, 0, 49, 105), Color.White);
                                        else if (playeraccy < 1) spriteBatch.Draw(playerjumpleft, vec, new Rectangle(100, 0, 49, 105), Color.White);
                                        else if (playeraccy < 4) spriteBatch.Draw(playerjumpleft, vec, new Rectangle(150, 0, 49, 105), Color.White);
                                        else if (playeraccy < 5) spriteBatch.Draw(playerjumpleft, vec, new Rectangle(201, 0, 49, 105), Color.White);
                                        else if (playeraccy < 6) spriteBatch.Draw(playerjumpleft, vec, new Rectangle(251, 0, 49, 105), Color.White);
                                        else if (playeraccy < 7) spriteBatch.Draw(playerjumpleft, vec, new Rectangle(301, 0, 49, 105), Color.White);
                                        else if (playeraccy < 8) spriteBatch.Draw(playerjumpleft, vec, new Rectangle(351, 0, 49, 105), Color.White);
                                        else
                                        {
                                            jumpanimdelay++;
                                            if (jumpanimdelay > 2)
                                            {
                                                jumpanimdelay = 0;
                                                jumpanim++;
                                                if (jumpanim > 2) jumpanim = 0;
                                            }
                                            if (jumpanim == 0) spriteBatch.Draw(playerjumpleft, vec, new Rectangle(401, 0, 49, 105), Color.White);
                                            if (jumpanim == 1) spriteBatch.Draw(playerjumpleft, vec, new Rectangle(451, 0, 49, 105), Color.White);
                                            if (jumpanim == 2) spriteBatch.Draw(playerjumpleft, vec, new Rectangle(501, 0, 49, 105), Color.White);
                                        }
                                    }
                                    else
                                    {
                                        if (playeraccy < -5) spriteBatch.Draw(playerjumpright, vec, new Rectangle(0, 0, 49, 105), Color.White);
                                        else if (playeraccy < -2) spriteBatch.Draw(playerjumpright, vec, new Rectangle(50, 0, 49, 105), Color.White);
                                        else if (playeraccy < -1) spriteBatch.Draw(playerjumpright, vec, new Rectangle(100, 0, 50, 105), Color.White);
                                        else if (playeraccy < 4) spriteBatch.Draw(playerjumpright, vec, new Rectangle(150, 0, 49, 105), Color.White);
                                        else if (playeraccy < 5) spriteBatch.Draw(playerjumpright, vec, new Rectangle(200, 0, 49, 105), Color.White);
                                        else if (playeraccy < 6) spriteBatch.Draw(playerjumpright, vec, new Rectangle(251, 0, 49, 105), Color.White);
                                        else if (playeraccy < 7) spriteBatch.Draw(playerjumpright, vec, new Rectangle(301, 0, 49, 105), Color.White);
                                        else if (playeraccy < 8) spriteBatch.Draw(playerjumpright, vec, new Rectangle(351, 0, 49, 105), Color.White);
                                        else
                                        {
                                            jumpanimdelay++;
                                            if (jumpanimdelay > 2)
                                            {
                                                jumpanimdelay = 0;
                                                jumpanim++;
                                                if (jumpanim > 2) jumpanim = 0;
                                            }
                                            if (jumpanim == 0) spriteBatch.Draw(playerjumpright, vec, new Rectangle(401, 0, 49, 105), Color.White);
                                            if (jumpanim == 1) spriteBatch.Draw(playerjumpright, vec, new Rectangle(451, 0, 49, 105), Color.White);
                                            if (jumpanim == 2) spriteBatch.Draw(playerjumpright, vec, new Rectangle(501, 0, 49, 105), Color.White);
                                        }
                                    }
                                }
                                else
                                {
                                    if (facing)
                                    {
                                        // The arms overlay is drawn before the carrying body so
                                        // the body covers it. It uses the riding entry's squishy
                                        // and picks its column from lowerenemy.
                                        spriteBatch.Draw(playerarmsleft, new Vector2(playerposition.X - camera.X - 0, playerposition.Y - 10 + enemy[riding].squishy * 70 - camera.Y), new Rectangle(lowerenemy * 50, 0, 50, 80), Color.White);
                                        if (playeraccy < -5) spriteBatch.Draw(carryjumpleft, vec, new Rectangle(50, 0, 49, 105), Color.White);
                                        else if (playeraccy < -2) spriteBatch.Draw(carryjumpleft, vec, new Rectangle(100, 0, 49, 105), Color.White);
                                        else if (playeraccy < 1) spriteBatch.Draw(carryjumpleft, vec, new Rectangle(150, 0, 49, 105), Color.White);
                                        else if (playeraccy < 4) spriteBatch.Draw(carryjumpleft, vec, new Rectangle(201, 0, 49, 105), Color.White);
                                        else if (playeraccy < 9) spriteBatch.Draw(carryjumpleft, vec, new Rectangle(251, 0, 49, 105), Color.White);
                                        else spriteBatch.Draw(carryjumpleft, vec, new Rectangle(301, 0, 49, 105), Color.White);
                                    }
                                    else
                                    {
                                        spriteBatch.Draw(playerarmsright, new Vector2(playerposition.X - camera.X - 4, playerposition.Y - 10 + enemy[riding].squishy * 70 - camera.Y), new Rectangle(lowerenemy * 50, 0, 50, 80), Color.White);
                                        if (playeraccy < -5) spriteBatch.Draw(carryjumpright, vec, new Rectangle(50, 0, 49, 105), Color.White);
                                        else if (playeraccy < -2) spriteBatch.Draw(carryjumpright, vec, new Rectangle(100, 0, 49, 105), Color.White);
                                        else if (playeraccy < 1) spriteBatch.Draw(carryjumpright, vec, new Rectangle(150, 0, 49, 105), Color.White);
                                        else if (playeraccy < 4) spriteBatch.Draw(carryjumpright, vec, new Rectangle(201, 0, 49, 105), Color.White);
                                        else if (playeraccy < 9) spriteBatch.Draw(carryjumpright, vec, new Rectangle(251, 0, 49, 105), Color.White);
                                        else spriteBatch.Draw(carryjumpright, vec, new Rectangle(301, 0, 49, 105), Color.White);
                                    }
                                }
                            }
                            else
                            {
                                if (carrying == 0)
                                {
                                    if (ispushing == 0)
                                    {
                                        Rectangle rect = new Rectangle(runframe * 50, 0, 48, 105);
                                        if (playeraccx > 0.5) spriteBatch.Draw(playerrunright, new Vector2(vec.X, vec.Y), rect, Color.White);
                                        else if (playeraccx < -0.5) spriteBatch.Draw(playerrunleft, new Vector2(vec.X, vec.Y), rect, Color.White);
                                        else
                                        {
                                            tieflopdelay++;
                                            if (tieflopdelay > 2)
                                            {
                                                tieflopdelay = 0;
                                                tieflop--;
                                                if (tieflop < 4) tieflop = 0;
                                            }
                                            runframe = 0;
                                            animdelay = 0;
                                            if (facing)
                                            {
                                                if (istryingtomove && walljump == 1)
                                                {
                                                    tieflop = 0;
                                                    touchframe--;
                                                    if (touchframe < 0) touchframe = 0;
                                                }
                                                else
                                                {
                                                    touchframe++;
                                                    if (touchframe > 3) touchframe = 3;
                                                }
                                                if (tieflop > 0 && touchframe == 3) spriteBatch.Draw(idletouchleft, vec, new Rectangle(tieflop * 50, 0, 51, 106), Color.White);
                                                else spriteBatch.Draw(idletouchleft, vec, new Rectangle(touchframe * 50, 0, 51, 106), Color.White);
                                            }
                                            else
                                            {
                                                if (istryingtomove && walljump == -1)
                                                {
                                                    tieflop = 0;
                                                    touchframe--;
                                                    if (touchframe < 0) touchframe = 0;
                                                }
                                                else
                                                {
                                                    touchframe++;
                                                    if (touchframe > 3) touchframe = 3;
                                                }
                                                if (tieflop > 0 && touchframe == 3) spriteBatch.Draw(idletouchright, vec, new Rectangle(tieflop * 50, 0, 50, 106), Color.White);
                                                else spriteBatch.Draw(idletouchright, vec, new Rectangle(touchframe * 50, 0, 50, 106), Color.White);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The push sheet has 8 frames, so runframe restarts past
                                        // 7. ispushing 1 selects the left sheet, which is shifted
                                        // 6 px left; any other non-zero value selects the right
                                        // sheet, shifted 4 px right.
                                        if (runframe > 7) runframe = 0;
                                        if (ispushing == 1) spriteBatch.Draw(pushleft, new Vector2(vec.X - 6, vec.Y + 1), new Rectangle(runframe * 50, 0, 50, 100), Color.White);
                                        else spriteBatch.Draw(pushright, new Vector2(vec.X + 4, vec.Y + 1), new Rectangle(runframe * 50, 0, 50, 100), Color.White);
                                    }
                                }
                                else
                                {
                                    Rectangle rect = new Rectangle(runframe * 50, 0, 48, 105);
                                    if (playeraccx > 0.5)
                                    {
                                        // While walking and carrying, arms are drawn only when
                                        // lowerenemy is below 2. Left-facing frames read the sheet
                                        // in reverse, (13 - runframe), so the same run cycle plays
                                        // mirrored.
                                        if (lowerenemy < 2) spriteBatch.Draw(playerarmsright, new Vector2(playerposition.X - camera.X, playerposition.Y - 10 + enemy[riding].squishy * 70 - camera.Y), new Rectangle(lowerenemy * 50, 0, 50, 80), Color.White);
                                        spriteBatch.Draw(playercarryingright, new Vector2(vec.X, vec.Y), rect, Color.White);
                                    }
                                    else if (playeraccx < -0.5)
                                    {
                                        if (lowerenemy < 2) spriteBatch.Draw(playerarmsleft, new Vector2(playerposition.X - camera.X - 7, playerposition.Y - 10 + enemy[riding].squishy * 70 - camera.Y), new Rectangle(lowerenemy * 50, 0, 50, 80), Color.White);
                                        spriteBatch.Draw(playercarryingleft, new Vector2(vec.X, vec.Y), new Rectangle((13 - runframe) * 50, 0, 48, 105), Color.White);
                                    }
                                    else
                                    {
                                        // The idle carry sheet has only four tie frames, so
                                        // tieflop is capped at 3 and counts down to 0 every third
                                        // frame.
                                        if (tieflop > 3) tieflop = 3;
                                        tieflopdelay++;
                                        if (tieflopdelay > 2)
                                        {
                                            tieflopdelay = 0;
                                            tieflop--;
                                            if (tieflop < 0) tieflop = 0;
                                        }
                                        runframe = 0;
                                        animdelay = 0;
                                        if (facing)
                                        {
                                            if (lowerenemy < 2) spriteBatch.Draw(playerarmsleft, new Vector2(playerposition.X - camera.X - 5, playerposition.Y - 10 + enemy[riding].squishy * 70 - camera.Y), new Rectangle(lowerenemy * 50, 0, 50, 80), Color.White);
                                            spriteBatch.Draw(idleleftcarry, vec, new Rectangle(tieflop * 50, 0, 50, 106), Color.White);
                                        }
                                        else
                                        {
                                            if (lowerenemy < 2) spriteBatch.Draw(playerarmsright, new Vector2(playerposition.X - camera.X, playerposition.Y - 10 + enemy[riding].squishy * 70 - camera.Y), new Rectangle(lowerenemy * 50, 0, 50, 80), Color.White);
                                            spriteBatch.Draw(idlerightcarry, vec, new Rectangle(tieflop * 50, 0, 50, 106), Color.White);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The grab flag is cleared once each frame after drawing, so the wall pose appears
                // next frame only if the flag is set again before then.
                playerwallgrab = false;
                #endregion
                #region AJ's boing goggles
                if (aiming && carrying > 0)
                {
                    // The drawn aim eases a quarter of the way toward the real aim each frame. For
                    // example, with aim going from 0 to 1, aim3 goes 0.25, then 0.4375. That
                    // value, scaled by 25, becomes the launch velocity of a 21-step preview.
                    aim3 += (aim - aim3) / 4;
                    aim2 = aim3 * 25;
                    Vector2 v = new Vector2(25, lowerenemy * 7);
                    float rot = 0;
                    // Each step adds 0.6 gravity to Y, trims X by 0.5%, and moves forward from
                    // (25, lowerenemy * 7) relative to the sprite. The rotation atan2(x, -y)
                    // points each marker along its velocity, with 0 meaning straight up.
                    for (int i = 0; i <= 20; i++)
                    {
                        aim2.Y += 0.6f;
                        aim2.X *= 0.995f;
                        v.X += aim2.X;
                        v.Y += aim2.Y;
                        rot = Convert.ToSingle(Math.Atan2(aim2.X, -aim2.Y));
                        float distanc = aim2.Length() / 25;
                        // Green and blue are 1.6 minus speed / 25 minus i / 60, with red kept at
                        // 1. Slow early dots clamp to white, and faster or later ones turn red;
                        // for example, speed 25 at step 0 gives 0.6. Steps 0 to 19 draw markers
                        // stretched by speed, and step 20 draws the arrowhead.
                        aimcolour = new Color(1, 1.6f - distanc - i / 60f, 1.6f - distanc - i / 60f, 1);
                        if (i == 20)
                        {
                            spriteBatch.Draw(endarrow, vec + v,
                                null, aimcolour, rot, new Vector2(20, 20), 1, SpriteEffects.None, 1);
                        }
                        else spriteBatch.Draw(targgem, vec + v, null, aimcolour, rot, new Vector2(7, 13), new Vector2(1, distanc * 0.9f), SpriteEffects.None, 1);
                    }
                }
                #endregion
            }
            #region Shake

            // The rumble lasts for the remaining isvibrating frames, decreasing once per Draw.
            // Both motors get shakeamount * remaining / 30, clamped to 0..1; for example,
            // shakeamount 1 with 15 frames left gives 0.5. Reaching 0 switches the motors off.
            // This runs even when the world pass is skipped.
            if (isvibrating > 0)
            {
                isvibrating--;
                float b = MathHelper.Clamp(shakeamount * isvibrating / 30f, 0, 1);
                GamePad.SetVibration(playerno, b, b);
                if (isvibrating < 1)
                {
                    isvibrating = 0;
                    GamePad.SetVibration(playerno, 0, 0);
                }
            }
            #endregion
            #region Fungus
            drawfungus();
            #endregion
            #region Draw Enemy
            drawenemy(r);
            #endregion
            #region Draw Non-Depth Objects
            // These object passes run in every state, after enemies. Types 22 and 27 are drawn
            // first, then types 30 and 34. This is where type 34 is drawn outside level 62.
            for (int n = enemy[0].freq + 1; n <= enemy[0].freq + objectno; n++)
            {
                switch (enemy[n].type)
                {
                    case 22:
                        drawobj2(n, r);
                        break;
                    case 27:
                        drawobj7(n, r);
                        break;
                }
            }
            for (int n = enemy[0].freq + 1; n <= enemy[0].freq + objectno; n++)
            {
                switch (enemy[n].type)
                {
                    case 30: drawobj10(n); break;
                    case 34:
                        if (!(level == 62)) drawobj14(n);
                        break;
                }
            }
            #endregion
            #region Particles, Bullets, Peals and Gummy Smoke
            drawparticles();
            drawbullet();
            drawpetals();
            drawdeathhalo();
            #endregion
            #region Player Targeting System
            // This reuses the rounded camera from the world pass. On frames where that pass was
            // skipped, it keeps the previous frame's values.
            Vector2 buttonvec = new Vector2(playerposition.X - camxint, playerposition.Y + enemy[riding].squishx * 70 - 7 - camyint);
            // The button prompt appears above the player only during a death pause while not
            // rewinding, with flashbacks enabled and at least one left.
            if (deathpause > 0 && !isrewinding && enableflashback && flashbacksleft > 0)
                spriteBatch.Draw(ybutton, new Vector2(buttonvec.X + 22, buttonvec.Y - 30), null, new Color(1, 1, 1, 1), 0, new Vector2(24, 24), 1, SpriteEffects.None, 1);
            #endregion
            // Blur and sparks get their own Deferred, Additive batch so they brighten what is
            // underneath. Deferred sprites are sent at End, and the batch is closed before the HUD
            // so the HUD is never lit by them.
            spriteBatch.End();
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Additive, null, null, null, null, cam);
            drawblurry(r);
            drawsparks(r);
            spriteBatch.End();
            // The last batch returns to Immediate, NonPremultiplied, so later overlays cover
            // earlier ones: HUD and info, then multiplier text, victory, pause menu, transitions,
            // death, title screen, then the brightness overlay.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.NonPremultiplied, null, null, null, null, cam);
            drawhud();
            drawinfo();

            #region Multiply Text
            drawmultiply(r);
            #endregion

            #region Victory Dance

            drawvictory(r);
            #endregion

            #region Pause Menu
            if (paused) pausemenu(r);
            #endregion

            #region Level Transition
            if (changinglevel > 0) leveltransition(r);
            if (resetlevel > 0) levelreset(r);
            if (isdead != 0) drawdie(r);
            #endregion

            #region Level Fading
            // While the title screen is up, freezed is set to 3 every frame, which keeps the world
            // pass off. songlist runs past level 1, or on level 1 once tallysec + tallymin * 10
            // exceeds 4; for example, 0 minutes and 5 seconds gives 5.
            if (titlescreenon)
            {
                freezed = 3;
                drawtitlescreen(r);
            }
            else if (level > 1) songlist();
            else if (tallysec + tallymin * 10 > 4) songlist();
            // Brightness 5 draws nothing. Each step above 5 adds 0.1 of white, and each step below
            // adds 0.1 of black; for example, 7 gives a 0.2 white layer and 2 gives a 0.3 black
            // layer. It is drawn last, so it covers the HUD and title screen too.
            if (brightness > 5) spriteBatch.Draw(fadetowhite, new Rectangle(0, 0, 1280, 720), new Color(1, 1, 1, (brightness - 5) / 10f));
            else if (brightness < 5) spriteBatch.Draw(fadetoblack, new Rectangle(0, 0, 1280, 720), new Color(1, 1, 1, (5 - brightness) / 10f));
            #endregion
            spriteBatch.End();
            // The collision flag is cleared after every frame's drawing.
            collision = false;
            base.Draw(gameTime);
        }
    }
}
