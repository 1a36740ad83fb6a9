/*
 * Plays a scripted cut-scene one frame per call. Each call adds one to introtimer, and the integer
 * introshot picks which shot to draw. When the timer passes a shot's length, that shot hands over
 * to a higher-numbered shot, usually with the timer set back to 0. The shot checks are plain ifs
 * in ascending order and every hand-over goes to a higher number, so the next shot's block also
 * runs in the same call with timer 0; code keyed to timer 1 or 2 therefore fires once. Music goes
 * through the shared cue, soundBank and musicCategory fields, and all drawing goes through
 * spriteBatch, which the caller must already have begun. After the shots come a letterbox, the
 * skip fade, the title and chapter overlay, and the opening white fade.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MyFirstGameTutorialSample
{
    public partial class Game1 : Game
    {
/// <summary>
/// Keeps all progress in the introshot, introtimer, introzoom and canskipintro fields rather than
/// returning anything, so the intro only advances while the caller keeps calling this every frame;
/// rand is used only to vary footstep pitch.
/// </summary>
public void intro(Random rand)
        {
            // Every threshold below counts calls to this method, not seconds, except where a shot
            // adds extra steps to speed its own clock up.
            introtimer++;
            if (introshot == 0)
            {
                IsMouseVisible = false;
                // Fades the music in over the first 100 ticks: tick 50 gives 0.25, tick 99 gives
                // 0.495, and the volume then stays there until tick 401.
                if (introtimer < 100) musicCategory.SetVolume(introtimer / 200f);
                // Expects cue to already hold a playing cue, because it is stopped before being
                // replaced by the fields track.
                if (introtimer == 3)
                {
                    cue.Stop(AudioStopOptions.Immediate);
                    cue = soundBank.GetCue("j2_fields");
                    cue.Play();
                }
                // Dips the volume as the office image arrives: tick 401 gives 0.49 and tick 424
                // gives 0.26. From tick 425 the next line restarts low at about 0.088 and climbs
                // to about 0.38 by tick 500.
                if (introtimer > 400 && introtimer < 425) musicCategory.SetVolume((450f - introtimer) / 100);
                if (introtimer >= 425) musicCategory.SetVolume((introtimer - 402f) / 260);
                // The zoom step grows with the timer, so the push-in speeds up: tick 200 adds
                // 0.0005, and by tick 500 the total is about 0.40, taking the image scale from
                // 0.67 to about 1.07.
                if (introtimer > 100) introzoom += (introtimer - 100f) * 0.000005f;
                if (introtimer > 500)
                {
                    introshot = 5;
                    introtimer = 0;
                }
                spriteBatch.Draw(introgp, new Vector2(380, 280), null, new Color(1, 1, 1, 1), 0f, new Vector2(275, 266), 0.67f + introzoom, SpriteEffects.None, 1);
                // The office image fades in over 50 ticks, from alpha 0.02 at tick 401 to fully
                // opaque at 450, where the office music starts.
                if (introtimer > 400) spriteBatch.Draw(introoffice, new Vector2(640, 360), null, new Color(1, 1, 1, (introtimer - 400f) / 50), 0, new Vector2(400, 260), 1, SpriteEffects.None, 1);
                if (introtimer == 450)
                {
                    cue.Stop(AudioStopOptions.Immediate);
                    cue = soundBank.GetCue("j2_introoffice");
                    cue.Play();
                }
            }
            if (introshot == 5)
            {
                // Zeroed here so that shot 8's caption, which adds introzoom to its scale, starts
                // at exactly 1.
                introzoom = 0;
                if (introtimer > 250)
                {
                    introshot = 8;
                    introtimer = 0;
                }
                spriteBatch.Draw(introoffice, new Vector2(640, 360), null, new Color(1, 1, 1, 1), 0, new Vector2(400, 260), 1, SpriteEffects.None, 1);
            }
            if (introshot == 8)
            {
                // Entered on the hand-over call with timer 0, so timer 1 is reached once, on the
                // next call, and silences this text card.
                if (introtimer == 1) musicCategory.SetVolume(0);
                if (introtimer > 170)
                {
                    introshot = 10;
                    introtimer = 0;
                }
                // fadetowhite tinted almost black fills 900 by 600 pixels, which covers the whole
                // window left open by the letterbox drawn at the end of the method.
                spriteBatch.Draw(fadetowhite, new Rectangle(200, 100, 900, 600), new Color(0.1f, 0.1f, 0.1f, 1));
                // introtext is a sheet of captions, and the source rectangle picks one 100-pixel
                // band; the origin at the band's centre keeps it centred on the screen middle
                // (640, 360) at any scale.
                spriteBatch.Draw(introtext, new Vector2(640, 360), new Rectangle(0, 800, 800, 100), new Color(1, 1, 1, 1), 0f, new Vector2(400, 50), 1f + introzoom, SpriteEffects.None, 1);
            }
            if (introshot == 10)
            {
                if (introtimer == 1) musicCategory.SetVolume(0.1f);
                if (introtimer > 250)
                {
                    introshot = 15;
                    introtimer = 0;
                }
                spriteBatch.Draw(introdesk2, new Vector2(640, 360), null, new Color(1, 1, 1, 1), 0, new Vector2(400, 260), 1, SpriteEffects.None, 1);
            }
            if (introshot == 15)
            {
                if (introtimer == 1) musicCategory.SetVolume(0);
                // A slow push-in on the caption: over about 250 ticks the increments sum to about
                // 0.023, so the scale rises from 0.9 to about 0.92.
                introzoom += (introtimer + 100f) * 0.0000004f;
                if (introtimer > 250)
                {
                    introshot = 20;
                    introtimer = 0;
                }
                spriteBatch.Draw(fadetowhite, new Rectangle(200, 100, 900, 600), new Color(0.1f, 0.1f, 0.1f, 1));
                spriteBatch.Draw(introtext, new Vector2(640, 360), new Rectangle(0, 0, 800, 200), new Color(1, 1, 1, 1), 0f, new Vector2(400, 100), 0.9f + introzoom, SpriteEffects.None, 1);
            }
            if (introshot == 20)
            {
                // The flashback music starts 70 ticks into the shot at volume 0.6, while the first
                // photo is already visible.
                if (introtimer == 70)
                {
                    musicCategory.SetVolume(0.6f);
                    cue.Stop(AudioStopOptions.Immediate);
                    cue = soundBank.GetCue("j2_introflashback");
                    cue.Play();
                }
                introzoom = 0;
                if (introtimer > 600)
                {
                    introshot = 23;
                    introtimer = 0;
                }
                spriteBatch.Draw(fadetowhite, new Rectangle(200, 100, 900, 600), new Color(0.1f, 0.1f, 0.1f, 1));
                // Three photos pile up at offsets and small tilts, each fading in over 50 ticks:
                // the first from tick 0, the second from 200 and the third from 400.
                spriteBatch.Draw(intropast1, new Vector2(660, 340), null, new Color(1, 1, 1, introtimer / 50f), 0.1f, new Vector2(400, 260), 0.7f, SpriteEffects.None, 1);
                if (introtimer > 200) spriteBatch.Draw(intropast2, new Vector2(590, 380), null, new Color(1, 1, 1, (introtimer - 200f) / 50), -0.06f, new Vector2(400, 260), 0.7f, SpriteEffects.None, 1);
                if (introtimer > 400) spriteBatch.Draw(intropast3, new Vector2(635, 305), null, new Color(1, 1, 1, (introtimer - 400f) / 50), 0.02f, new Vector2(400, 260), 0.7f, SpriteEffects.None, 1);
            }
            if (introshot == 23)
            {
                if (introtimer > 200)
                {
                    introshot = 26;
                    introtimer = 0;
                }
                spriteBatch.Draw(fadetowhite, new Rectangle(200, 100, 900, 600), new Color(0.1f, 0.1f, 0.1f, 1));
                spriteBatch.Draw(introtext, new Vector2(640, 360), new Rectangle(0, 200, 800, 100), new Color(1, 1, 1, 1), 0f, new Vector2(400, 50), 0.9f + introzoom, SpriteEffects.None, 1);
            }
            if (introshot == 26)
            {
                // Brings quiet music back for the screen shot after the silent caption in shot 23.
                if (introtimer == 1) musicCategory.SetVolume(0.1f);
                introzoom = 0;
                if (introtimer > 200)
                {
                    introshot = 27;
                    introtimer = 0;
                }
                spriteBatch.Draw(fadetowhite, new Rectangle(200, 100, 900, 600), new Color(0.1f, 0.1f, 0.1f, 1));
                spriteBatch.Draw(introscreen, new Vector2(640, 360), null, new Color(1, 1, 1, 1), 0, new Vector2(400, 260), 1, SpriteEffects.None, 1);
            }
            if (introshot == 27)
            {
                if (introtimer > 200)
                {
                    introshot = 29;
                    introtimer = 0;
                }
                spriteBatch.Draw(introdesk2, new Vector2(640, 360), null, new Color(1, 1, 1, 1), 0, new Vector2(400, 260), 1, SpriteEffects.None, 1);
                // introdesk cross-fades over introdesk2 between ticks 50 and 100. Shot 40 then
                // shows introdesk alone, so the cut there does not jump.
                if (introtimer > 50) spriteBatch.Draw(introdesk, new Vector2(640, 360), null, new Color(1, 1, 1, (introtimer - 50f) / 50), 0, new Vector2(400, 260), 1, SpriteEffects.None, 1);
            }
            if (introshot == 29)
            {
                if (introtimer == 1) musicCategory.SetVolume(0);
                if (introtimer > 150)
                {
                    introshot = 31;
                    introtimer = 0;
                }
                spriteBatch.Draw(fadetowhite, new Rectangle(200, 100, 900, 600), new Color(0.1f, 0.1f, 0.1f, 1));
                spriteBatch.Draw(introtext, new Vector2(640, 360), new Rectangle(0, 300, 800, 90), new Color(1, 1, 1, 1), 0f, new Vector2(400, 50), 0.9f + introzoom, SpriteEffects.None, 1);
            }
            if (introshot == 31)
            {
                if (introtimer == 1) musicCategory.SetVolume(0.1f);
                introzoom = 0;
                if (introtimer > 220)
                {
                    introshot = 33;
                    introtimer = 0;
                }
                spriteBatch.Draw(introcanteen, new Vector2(640, 360), null, new Color(1, 1, 1, 1), 0, new Vector2(400, 260), 1, SpriteEffects.None, 1);
            }
            if (introshot == 33)
            {
                // Stops the music entirely for this caption and the boss shot after it; shot 50
                // starts the fields cue again.
                if (introtimer == 1) cue.Stop(AudioStopOptions.Immediate);
                if (introtimer > 170)
                {
                    introshot = 36;
                    introtimer = 0;
                }
                spriteBatch.Draw(fadetowhite, new Rectangle(200, 100, 900, 600), new Color(0.1f, 0.1f, 0.1f, 1));
                spriteBatch.Draw(introtext, new Vector2(640, 360), new Rectangle(0, 400, 800, 90), new Color(1, 1, 1, 1), 0f, new Vector2(400, 50), 0.9f + introzoom, SpriteEffects.None, 1);
            }
            if (introshot == 36)
            {
                if (introtimer > 220)
                {
                    introshot = 40;
                    introtimer = 0;
                    // introzoom is zeroed on each hand-over into the shots that use it as a scale
                    // term, so leftover zoom from earlier shots never carries over.
                    introzoom = 0;
                }
                spriteBatch.Draw(introboss, new Vector2(640, 360), null, new Color(1, 1, 1, 1), 0, new Vector2(400, 260), 1, SpriteEffects.None, 1);
            }
            if (introshot == 40)
            {
                if (introtimer > 150)
                {
                    introshot = 45;
                    introtimer = 0;
                }
                spriteBatch.Draw(introdesk, new Vector2(640, 360), null, new Color(1, 1, 1, 1), 0, new Vector2(400, 260), 1, SpriteEffects.None, 1);
            }
            if (introshot == 45)
            {
                spriteBatch.Draw(fadetowhite, new Rectangle(200, 100, 900, 600), new Color(0.1f, 0.1f, 0.1f, 1));
                spriteBatch.Draw(introtext, new Vector2(640, 360), new Rectangle(0, 490, 800, 110), new Color(1, 1, 1, 1), 0f, new Vector2(400, 50), 0.9f + introzoom, SpriteEffects.None, 1);
                if (introtimer > 150)
                {
                    introshot = 47;
                    introtimer = 0;
                    introzoom = 0;
                }
            }
            if (introshot == 47)
            {
                spriteBatch.Draw(fadetowhite, new Rectangle(200, 100, 900, 600), new Color(0.1f, 0.1f, 0.1f, 1));
                // Uses a fixed scale of 0.95 instead of adding introzoom, so this caption does not
                // react to the zoom.
                spriteBatch.Draw(introtext, new Vector2(640, 360), new Rectangle(0, 900, 800, 100), new Color(1, 1, 1, 1), 0f, new Vector2(400, 50), 0.95f, SpriteEffects.None, 1);
                if (introtimer > 150)
                {
                    introshot = 50;
                    introtimer = 0;
                    introzoom = 0;
                }
            }
            if (introshot == 50)
            {
                // The zoom grows faster until tick 150 and then more slowly, keeping the
                // three-desk sequence moving without a jump at the switch.
                if (introtimer < 150) introzoom += introtimer * 0.000002f;
                else introzoom += introtimer * 0.0000015f;
                // All three desk images share the position (890, 160) and origin (650, 60), so
                // they zoom about the same point and line up while they cross-fade: desk until
                // 150, desk2 from 50 to 250, desk3 from 150.
                if (introtimer < 150) spriteBatch.Draw(introdesk, new Vector2(890, 160), null, new Color(1, 1, 1, 1), 0, new Vector2(650, 60), 1 + introzoom, SpriteEffects.None, 1);
                if (introtimer > 50 && introtimer < 250) spriteBatch.Draw(introdesk2, new Vector2(890, 160), null, new Color(1, 1, 1, (introtimer - 50f) / 50), 0, new Vector2(650, 60), 1 + introzoom, SpriteEffects.None, 1);
                if (introtimer > 150) spriteBatch.Draw(introdesk3, new Vector2(890, 160), null, new Color(1, 1, 1, (introtimer - 150f) / 50), 0, new Vector2(650, 60), 1 + introzoom, SpriteEffects.None, 1);
                if (introtimer > 150)
                {
                    // Fades the music in slowly: tick 252 gives about 0.13 and tick 960 about 1.0.
                    musicCategory.SetVolume((introtimer - 150f) / 800);
                    // The fields cue starts here without stopping the old cue; the music was
                    // already stopped by shot 33.
                    if (introtimer == 252)
                    {
                        cue = soundBank.GetCue("j2_fields");
                        cue.Play();
                    }
                    // Before tick 250 the alpha is negative and XNA's float Color clamps it to 0,
                    // so the view only appears from tick 251. It shrinks as introzoom grows, while
                    // the window frame below grows, which moves the two layers against each other.
                    spriteBatch.Draw(introview, new Vector2(640, 360), null, new Color(1, 1, 1, (introtimer - 250f) / 50), 0, new Vector2(500, 330), 1 - introzoom * 0.4f, SpriteEffects.None, 1);
                    // The window frame fades in over ticks 250 to 300, stays solid, and then fades
                    // out from tick 500 to 600 through the next branch.
                    if (introtimer <= 500) spriteBatch.Draw(introwindow, new Vector2(640, 360), null, new Color(1, 1, 1, (introtimer - 250f) / 50), 0, new Vector2(640, 360), 0.7f + introzoom, SpriteEffects.None, 1);
                    if (introtimer > 500) spriteBatch.Draw(introwindow, new Vector2(640, 360), null, new Color(1, 1, 1, (600f - introtimer) / 100), 0, new Vector2(640, 360), 0.7f + introzoom, SpriteEffects.None, 1);
                }
                if (introtimer > 550)
                {
                    // The head image fades in over 75 ticks from tick 550 and zooms at a third of
                    // the background rate.
                    spriteBatch.Draw(introhead, new Vector2(640, 360), null, new Color(1, 1, 1, (introtimer - 550f) / 75), 0, new Vector2(500, 460), 0.5f + introzoom / 3, SpriteEffects.None, 1);
                }
                if (introtimer > 750)
                {
                    spriteBatch.Draw(fadetowhite, new Rectangle(200, 100, 900, 600), new Color(0.1f, 0.1f, 0.1f, (introtimer - 750f) / 75));
                    // The closing caption and its dark backing fade in together over 75 ticks. The
                    // caption's scale starts just under 1 (about 0.96 at tick 750) and reaches
                    // about 1.13 by tick 960, when the shot ends.
                    spriteBatch.Draw(introtext, new Vector2(640, 360), new Rectangle(0, 600, 800, 180), new Color(1, 1, 1, (introtimer - 750f) / 75), 0f, new Vector2(400, 90), 1 + (introtimer - 800f) / 1200, SpriteEffects.None, 1);
                }
                if (introtimer > 960)
                {
                    introshot = 80;
                    introtimer = 0;
                    introzoom = 0;
                }
            }

            if (introshot == 75)
            {
                if (introtimer == 2)
                {
                    musicCategory.SetVolume(0); cue.Stop(AudioStopOptions.Immediate);
                }
                introzoom += (introtimer + 100) * 0.000003f;
                if (introtimer > 160)
                {
                    introshot = 80; introtimer = 0;
                }
                spriteBatch.Draw(fadetowhite, new Rectangle(200, 100, 900, 600), new Color(0.1f, 0.1f, 0.1f, 1));
                spriteBatch.Draw(introtext, new Vector2(640, 360), new Rectangle(0, 600, 800, 180), new Color(1, 1, 1, 1), 0f, new Vector2(400, 90), 1 + introzoom, SpriteEffects.None, 1);
            }

            // The office shot holds for about 100 ticks. On its second tick it restarts the office
            // music at volume 0.3.
            if (introshot == 80)
            {
                if (introtimer == 2)
                {
                    musicCategory.SetVolume(0); cue.Stop(AudioStopOptions.Immediate);
                    musicCategory.SetVolume(0.3f * 1); cue = soundBank.GetCue("j2_introoffice"); cue.Play();
                }
                if (introtimer > 100) { introshot = 90; introtimer = 0; }
                spriteBatch.Draw(introoffice, new Vector2(640, 360), null, new Color(1, 1, 1, 1), 0, new Vector2(400, 260), 1, SpriteEffects.None, 1);
            }


            // Assigned inside shots 90 and 110 before any read, and holds the vertical bounce of
            // the walking figure for the current frame.
            float clothesheight;
            if (introshot == 90)
            {
                introzoom = 0;
                clothesheight = 0;
                if (introtimer <= 700) { introtimer += 2; clothesheight = 20 * Convert.ToSingle(Math.Abs(Math.Sin(introtimer / 20f - 10))); }
                else if (introtimer > 700 && introtimer <= 740) { introtimer += 1; clothesheight = 20 * Convert.ToSingle(Math.Abs(Math.Sin(introtimer / 20f - 10))); }
                else if (introtimer > 740 && introtimer <= 760) { clothesheight = 20 * Convert.ToSingle(Math.Abs(Math.Sin(introtimer / 20f - 10))); }
                else { clothesheight = 20 * Convert.ToSingle(Math.Abs(Math.Sin(28))); }
                // A footstep plays when the bounce is near its lowest point. Because the timer
                // jumps by several ticks per call, this can fire on zero, one or more calls around
                // each low point. Random.Next excludes its upper bound, so the pitch is between
                // -5/30 and 4/30.
                if (clothesheight < 1.5f) soundintrosteps.Play(0.6f, rand.Next(-5, 5) / 30f, 0f);
                if (introtimer > 900) { introshot = 100; introtimer = 0; }
                spriteBatch.Draw(introoffice, new Vector2(640, 360), null, new Color(1, 1, 1, 1), 0, new Vector2(400, 260), 1, SpriteEffects.None, 1);
                // The figure's x is the tick minus 100, so it walks in from the left edge to x 660
                // at tick 760. It sways with a small sine rotation, then stands still at that spot
                // with no tilt until the shot ends at tick 900.
                if (introtimer <= 760) spriteBatch.Draw(introclothed, new Vector2(introtimer - 100, 560 - clothesheight), null, new Color(1, 1, 1, 1), 0.03f * Convert.ToSingle(Math.Sin(introtimer / 20f - 7)), new Vector2(100, 300), 1, SpriteEffects.None, 1);
                else spriteBatch.Draw(introclothed, new Vector2(660, 560 - clothesheight), null, new Color(1, 1, 1, 1), 0f, new Vector2(100, 300), 1, SpriteEffects.None, 1);
            }

            if (introshot == 100)
            {
                // The clothes music starts 100 ticks into the copier shot at volume 0.8, and the
                // shot lasts until tick 500.
                if (introtimer == 100) { musicCategory.SetVolume(0.8f); cue.Stop(AudioStopOptions.Immediate); cue = soundBank.GetCue("j2_introclothes"); cue.Play(); }
                spriteBatch.Draw(introcopier, new Vector2(640, 360), null, new Color(1, 1, 1, 1), 0, new Vector2(400, 260), 1, SpriteEffects.None, 1);
                if (introtimer > 500) { introshot = 110; introtimer = 0; introzoom = 0; }
            }

            if (introshot == 110)
            {
                // Jumps the clock from 100 to 260, so the figure stands for 100 ticks plus 40 more
                // before the run begins at tick 300.
                if (introtimer == 100) introtimer = 260;
                clothesheight = 0;
                // Each condition from here to tick 550 adds one more step, so the clock speeds up
                // from 2 per call after tick 300 to 7 per call after tick 550. Since the figure's
                // x grows with the tick, the run accelerates.
                if (introtimer > 300) { introtimer += 1; clothesheight = 30 * Convert.ToSingle(Math.Abs(Math.Sin(introtimer / 30f - 10))); }
                // Footsteps stop at tick 1050, where the window sound takes over. At 7 ticks per
                // call, the window sound's 1050-to-1058 range is hit on one or two calls.
                if (clothesheight < 2.5f && introtimer > 300 && introtimer < 1050) soundintrosteps.Play(0.6f, rand.Next(-5, 5) / 30f, 0f);
                if (introtimer > 350) introtimer += 1;
                if (introtimer > 400) introtimer += 1;
                if (introtimer > 450) introtimer += 1;
                if (introtimer > 500) introtimer += 1;
                if (introtimer > 550) introtimer += 1;
                if (introtimer > 1050 && introtimer < 1058) soundintrowindow.Play(0.5f, 0, 0f);
                if (introtimer > 2000) { introshot = 120; introtimer = 0; }
                spriteBatch.Draw(introoffice2, new Vector2(640, 360), null, new Color(1, 1, 1, 1), 0, new Vector2(400, 260), 1, SpriteEffects.None, 1);
                // Three pieces of clothing cut from the introclothes sheet stay on the floor for
                // the whole shot, the last one flipped horizontally.
                spriteBatch.Draw(introclothes, new Vector2(410, 440), new Rectangle(0, 0, 55, 85), new Color(1, 1, 1, 1), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
                spriteBatch.Draw(introclothes, new Vector2(450, 510), new Rectangle(60, 0, 128, 85), new Color(1, 1, 1, 1), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
                spriteBatch.Draw(introclothes, new Vector2(649, 530), new Rectangle(0, 90, 188, 80), new Color(1, 1, 1, 1), 0, new Vector2(0, 0), 1, SpriteEffects.FlipHorizontally, 1);
                // Before tick 300 the figure stands at x 610. After that, x is 610 plus the ticks
                // past 300, with a 30-pixel bounce and a slow sine tilt.
                if (introtimer <= 300) spriteBatch.Draw(intronude, new Vector2(610, 560), null, new Color(1, 1, 1, 1), 0f, new Vector2(100, 300), 1, SpriteEffects.None, 1);
                else spriteBatch.Draw(intronude, new Vector2(610 + (introtimer - 300), 560 - clothesheight), null, new Color(1, 1, 1, 1), 0.03f * Convert.ToSingle(Math.Sin(introtimer / 30f - 7)), new Vector2(100, 300), 1, SpriteEffects.None, 1);
            }

            if (introshot == 120)
            {
                // Restarts the fields music from silence, and the next line raises it to 0.5 by
                // tick 1000. From tick 1900 it falls from about 0.5 to about zero at tick 2002.
                if (introtimer == 2) { cue.Stop(AudioStopOptions.Immediate); cue = soundBank.GetCue("j2_fields"); musicCategory.SetVolume(0); cue.Play(); }
                if (introtimer < 1000) musicCategory.SetVolume(introtimer / 2000f);
                if (introtimer > 1900) musicCategory.SetVolume((2002f - introtimer) / 200);
                introzoom += (introtimer + 300) * 0.0000008f;
                // The timer is not reset, so the overlay below keeps reading introtimer past 2000
                // while shot 130 runs.
                if (introtimer > 2000) { introshot = 130; }
                spriteBatch.Draw(introview, new Vector2(640, 360), null, new Color(1, 1, 1, 1), 0, new Vector2(500, 330), 0.8f, SpriteEffects.None, 1);
                // The runner is shown in four poses that get smaller and farther away (scale 1,
                // 0.75, 0.5, then 0.3). Each pose fades out over the 50 ticks before its cut while
                // the matching line below fades the next pose in, for example ticks 500 to 550.
                if (introtimer < 550) spriteBatch.Draw(introrun, new Vector2(645, 580), null, new Color(1, 1, 1, (500f - introtimer) / 50), 0, new Vector2(45, 60), 1, SpriteEffects.FlipHorizontally, 1);
                else if (introtimer < 900) spriteBatch.Draw(introrun, new Vector2(645, 460), null, new Color(1, 1, 1, (850f - introtimer) / 50), 0, new Vector2(45, 60), 0.75f, SpriteEffects.None, 1);
                else if (introtimer < 1250) spriteBatch.Draw(introrun, new Vector2(685, 390), null, new Color(1, 1, 1, (1200f - introtimer) / 50), 0, new Vector2(45, 60), 0.5f, SpriteEffects.FlipHorizontally, 1);
                else spriteBatch.Draw(introrun, new Vector2(630, 362), null, new Color(1, 1, 1, 1), 0, new Vector2(45, 60), 0.3f, SpriteEffects.FlipHorizontally, 1);

                if (introtimer > 500 && introtimer < 550) spriteBatch.Draw(introrun, new Vector2(645, 460), null, new Color(1, 1, 1, (introtimer - 500f) / 50), 0, new Vector2(45, 60), 0.75f, SpriteEffects.None, 1);
                else if (introtimer > 850 && introtimer < 900) spriteBatch.Draw(introrun, new Vector2(685, 390), null, new Color(1, 1, 1, (introtimer - 850f) / 50), 0, new Vector2(45, 60), 0.5f, SpriteEffects.FlipHorizontally, 1);
                else if (introtimer > 1200 && introtimer < 1250) spriteBatch.Draw(introrun, new Vector2(630, 362), null, new Color(1, 1, 1, (introtimer - 1200f) / 50), 0, new Vector2(45, 60), 0.3f, SpriteEffects.FlipHorizontally, 1);

                // The broken-window frame is drawn over the runner and grows as introzoom builds
                // up through the shot.
                spriteBatch.Draw(introbroken, new Vector2(640, 360), null, new Color(1, 1, 1, 1), 0f, new Vector2(640, 360), 0.7f + introzoom, SpriteEffects.None, 1);
            }

            // Starts the game on the first level. This sets changinglevel and level, clears
            // showintro and the menu flags, zeroes the score and resets the menu motion fields. It
            // runs on every call while introshot stays 130.
            if (introshot == 130)
            {
                tracktimer = 0; tracknumber = 2;
                applemenufudgea = true;
                applemenumode = 0;
                showmainmenu = false;
                showintro = false;
                titlescreenon = false;
                freezed = 3;
                fadetoblackamount = 0;
                menufadeinout = 1;
                jumpfudge = true;
                applemenuy = -400; applemenuvelocity = 0; confirmmenuy = 360; confirmmenux = 640; confirmmenuvelocity = 0;
                applemenuvelocitx = 0; confirmmenuacc = 0; confirmmenusize = 1;
                thinksinky = 0;
                screenwipe = -10;
                changinglevel = 1; level = 0;
                titlescreen = 1;
                titlescreenaccx = 4; titlescreenaccy = 0;
                score = 0;
                pausingallowed = false;
                introzoom = 0;
                menulean = 0; menulean = 0;
                apple3size = 0;
                knifey = 15;
            }
            // Four black bars, drawn after every shot, frame a visible window from x 249 to 1031
            // and y 107 to 607. They hide the edges of the full-screen images behind them.
            spriteBatch.Draw(fadetowhite, new Rectangle(0, 0, 1280, 107), new Color(0, 0, 0, 1));
            spriteBatch.Draw(fadetowhite, new Rectangle(0, 607, 1280, 114), new Color(0, 0, 0, 1));
            spriteBatch.Draw(fadetowhite, new Rectangle(0, 107, 249, 500), new Color(0, 0, 0, 1));
            spriteBatch.Draw(fadetowhite, new Rectangle(1031, 107, 250, 500), new Color(0, 0, 0, 1));

            if (canskipintro > 0)
            {
                // The spaces in the prompt leave a gap where the button icon from the howtoplay
                // sheet is drawn just after it.
                spriteBatch.DrawString(newfontscore, "Press    or 'S' to skip", new Vector2(780, 50), new Color(1, 1, 1, 1), 0, new Vector2(0, 0), 0.8f, SpriteEffects.None, 1);
                spriteBatch.Draw(howtoplay, new Vector2(870, 55), new Rectangle(337, 1195, 35, 35), new Color(1, 1, 1, 1));
            }

            if (canskipintro > 1)
            {
                // Once skipping starts, canskipintro counts up each call. It mutes the cue
                // category and scales MediaPlayer down from the user's music volume: at count 52
                // the factor is half, and at 101 it is 0.01.
                canskipintro += 1; musicCategory.SetVolume(0); MediaPlayer.Volume = 0.5f * (musicvol / 10f) * (MathHelper.Clamp((102 - canskipintro) / 100f, 0, 1));
                // The white fill reaches full opacity at count 100, hiding the cut to the last
                // shot.
                spriteBatch.Draw(fadetowhite, new Rectangle(0, 0, 1280, 720), new Color(1, 1, 1, (canskipintro) / 100f));
                // Jumping to tick 1900 of shot 120 lands where the overlay below is already fully
                // white and the chapter card begins; zeroing canskipintro removes the prompt.
                if (canskipintro > 100) { canskipintro = 0; introshot = 120; introtimer = 1900; }
            }
            if (introshot >= 120)
            {
                // From tick 1100 the screen fades to white over 400 ticks, reaching full white at
                // 1500.
                if (introtimer > 1100) { spriteBatch.Draw(fadetowhite, new Rectangle(0, 0, 1280, 720), new Color(1, 1, 1, (introtimer - 1100f) / 400)); }
                if (introtimer > 1400 && introtimer <= 1705)
                {
                    // The title fades in over 200 ticks from tick 1400 and grows slowly, from
                    // about 0.58 scale to 0.65 by tick 1800. It is drawn by both branches from
                    // 1701 to 1705, and the second branch fades it out by tick 1800.
                    spriteBatch.Draw(titletext, new Vector2(640, 360), null, new Color(1, 1, 1, (introtimer - 1400f) / 200), 0, new Vector2(520, 285), 0.6f + (introtimer - 1500f) / 6000f, SpriteEffects.None, 1);
                }
                if (introtimer > 1700)
                {
                    spriteBatch.Draw(titletext, new Vector2(640, 360), null, new Color(1, 1, 1, (1800f - introtimer) / 100), 0, new Vector2(520, 285), 0.6f + (introtimer - 1500f) / 6000f, SpriteEffects.None, 1);
                }
                if (introtimer > 1900)
                {
                    // Writes the first world's name and indexes into shared fields, so the chapter
                    // card and what follows read the same values.
                    placename = " Apple Jack's Great Escape";
                    worldindex = 1;
                    sublevelindex = 1;
                    menulean2 = 50;
                    // Each line of text is drawn twice: a black shadow at 40 percent of the fade,
                    // then the world colour taken from redtext, greentext and bluetext at index
                    // worldindex - 1.
                    spriteBatch.DrawString(newfont, "CHAPTER 1", new Vector2(650, 350), new Color(0, 0, 0, (introtimer - 1900f) / 100 * 0.4f), 0, new Vector2(90, 50), 1, SpriteEffects.None, 1);
                    spriteBatch.DrawString(newfont, "CHAPTER 1", new Vector2(650, 350), new Color(redtext[worldindex - 1], greentext[worldindex - 1], bluetext[worldindex - 1], (introtimer - 1900f) / 100), 0, new Vector2(90, 50), 1, SpriteEffects.None, 1);
                    // The origin centres the name assuming about 20 pixels per character. For this
                    // 26-character name it is 26 * 20 / 2 - 10 = 250, and the negative y puts the
                    // name 40 pixels below the anchor.
                    spriteBatch.DrawString(newfontscore, placename, new Vector2(638, 342), new Color(0, 0, 0, (introtimer - 1900f) / 100 * 0.4f), 0, new Vector2(placename.Length * 20 / 2 - 10, -40), 1, SpriteEffects.None, 1);
                    spriteBatch.DrawString(newfontscore, placename, new Vector2(640, 340), new Color(redtext[worldindex - 1], greentext[worldindex - 1], bluetext[worldindex - 1], (introtimer - 1900f) / 100), 0, new Vector2(placename.Length * 20 / 2 - 10, -40), 1, SpriteEffects.None, 1);
                    // The underline is a faint shadow bar, then a black 202-by-5 bar, with a
                    // 200-by-3 bar in the world colour inside it.
                    spriteBatch.Draw(fadetowhite, new Vector2(547, 345), new Rectangle(0, 0, 202, 5), new Color(0f, 0f, 0f, 0.3f * ((introtimer - 1900f) / 100)), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
                    spriteBatch.Draw(fadetowhite, new Vector2(549, 342), new Rectangle(0, 0, 202, 5), new Color(0, 0, 0, (introtimer - 1900f) / 100), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
                    spriteBatch.Draw(fadetowhite, new Vector2(550, 343), new Rectangle(0, 0, 200, 3), new Color(redtext[worldindex - 1], greentext[worldindex - 1], bluetext[worldindex - 1], (introtimer - 1900f) / 100), 0, new Vector2(0, 0), 1, SpriteEffects.None, 1);
                }
            }

            // Drawn last so it covers even the letterbox. The intro opens from white, with alpha
            // (100 - tick) / 100 falling to 0 by tick 100.
            if (introshot == 0) { if (introtimer <= 100) spriteBatch.Draw(fadetowhite, new Rectangle(0, 0, 1280, 720), new Color(1, 1, 1, (100 - introtimer) / 100f)); }

        }
    }
}
