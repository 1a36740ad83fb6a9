/*
 * Goes from the title through the new-game menu with real key taps, then uses the intro's two-step
 * skip and checks that it lands on level 1's chapter card.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace MyFirstGameTutorialSample.Tests
{
    public class IntroTests
    {
        [Fact]
        public void NewGamePlaysTheIntroAndSSkipsItToLevelOnesChapterCard()
        {
            using (Harness h = new Harness())
            {
                h.PastSplash();
                h.Until(() => h.Get<float>("titlescreenfadein") <= 0.3f);
                h.Tap(Keys.Enter);
                h.Until(() => h.Get<int>("applemenumode") == 1);
                h.Tap(Keys.Down);
                // The second Enter confirms the difficulty under the cursor, which starts the
                // intro.
                h.Tap(Keys.Enter);
                h.Tap(Keys.Enter);
                Assert.True(h.Get<bool>("showintro"));
                h.Until(() => h.Get<int>("introshot") > 0, 1500);
                // any key offers the skip, S takes it
                h.Tap(Keys.Space);
                Assert.Equal(1, h.Get<int>("canskipintro"));
                h.Tap(Keys.S);
                // The skip jumps the intro forward to shot 120 or later, which hands over to the
                // level transition.
                h.Until(() => h.Get<int>("introshot") >= 120, 200);
                h.Until(() => h.Get<int>("changinglevel") > 1, 600);
                Assert.False(h.Get<bool>("titlescreenon"));
                Assert.Equal(1, h.Get<int>("level"));
                Assert.Equal(" Apple Jack's Great Escape", h.Get<string>("placename"));
            }
        }
    }
}
