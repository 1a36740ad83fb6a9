/*
 * Drives the real game a frame at a time through Harness to check rewinds, death and checkpoint
 * resets, the victory tally and its saved records, level transitions, music and the credits. Each
 * test reaches level 1 through StartLevel, then jumps ahead by writing private fields and calling
 * private methods by reflection, and advances with Frames or with Until, which fails the test once
 * its frame limit runs out. Keys held with Harness.Press stay down until the next Press or
 * Release, so tests release them before checks that need the player standing still. The helpers
 * below bundle the field writes and the save-file read that the tests repeat.
 */
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace MyFirstGameTutorialSample.Tests
{
    // Rewind, checkpoints and hints, death, victory and records, level transitions, music, credits.
    public class FlowTests
    {
        // loads level n the way the game does once the chapter card is past
        static void Load(Harness h, int n)
        {
            // Writing level and then calling changelevel loads that level directly, and the two
            // frames let it run before callers read its state.
            h.Set("level", n);
            h.Call("changelevel");
            h.Frames(2);
        }

        /// <summary>
        /// Reads the field again on each call, so a stored result is only a snapshot of that
        /// moment.
        /// </summary>
        static float X(Harness h)
        {
            return h.Get<Vector2>("playerposition").X;
        }

        // the difficulty the new-game menu chose: easy and normal start with a rewind, hard without
        static void Difficulty(Harness h, int d)
        {
            h.Set("difflevel", d);
            // Both fields are written because assigning difflevel alone would leave the rewind
            // count from before unchanged.
            h.Set("flashbacksleft", d < 2 ? 1 : 0);
        }

        // holds the rewind key a few frames; true if play ran backwards
        static bool Rewind(Harness h, int frames)
        {
            Harness.Press(Keys.R);
            h.Frames(frames);
            // Sampled while R is still held, because play only runs backwards during the hold.
            bool rewinding = h.Get<bool>("isrewinding");
            Harness.Release();
            h.Frames(2);
            // These two checks mean every call also proves that letting go of R ends the rewind
            // and unfreezes play.
            Assert.False(h.Get<bool>("isrewinding"));
            Assert.Equal(0, h.Get<int>("freezed"));
            return rewinding;
        }

        // as Update does when the victory countdown ends (Game1.Update.cs:90)
        static void Finish(Harness h, int n)
        {
            h.Set("level", n);
            // Only the countdown's end is imitated, so the tally and the load of level n + 1 run
            // as in play; callers then wait on changinglevel for the rest of the transition.
            h.Set("changinglevel", 1);
            h.Until(() => h.Get<int>("level") == n + 1, 200);
        }

        static int[] Saved(Harness h, int array)
        {
            // The save file holds consecutive blocks of 62 little-endian Int32 values, and index i
            // lines up with index i of the game's arrays, as the tests compare Saved(h, 0)[5] with
            // scores100[5].
            int[] a = new int[62];
            using (BinaryReader r = new BinaryReader(File.OpenRead(h.SaveFile)))
            {
                // Block k starts at byte k * 62 * 4; block 4, for example, starts at byte 992.
                r.BaseStream.Position = array * 62 * 4;
                for (int i = 0; i < 62; i++) a[i] = r.ReadInt32();
            }
            return a;
        }

        [Fact]
        public void RewindAfterSixSecondsRunsPlayBackwardsWhileHeld()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                Difficulty(h, 1);
                h.Frames(200);
                Harness.Press(Keys.D);
                // Walking right until the rewind is charged also builds up the distance that the
                // rewind later takes back.
                h.Until(() => h.Get<bool>("enableflashback"), 200);
                Harness.Release();
                float x = X(h);
                Harness.Press(Keys.R);
                h.Frames(60);
                Assert.True(h.Get<bool>("isrewinding"));
                // Sixty frames of rewind must carry the player more than 400 units left of where R
                // was pressed.
                Assert.True(X(h) < x - 400);
                float back = X(h);
                Harness.Release();
                h.Frames(10);
                Assert.False(h.Get<bool>("isrewinding"));
                Assert.Equal(0, h.Get<int>("freezed"));
                // The 30-unit window allows for the few frames of normal movement after the
                // release.
                Assert.InRange(X(h), back - 30, back + 30);
                // Normal difficulty's single rewind is now spent.
                Assert.Equal(0, h.Get<int>("flashbacksleft"));
            }
        }

        [Fact]
        public void EachDifficultyKeepsItsRewindAllowance()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                // Wait for the first full charge once, so every loop below starts from a charged
                // state.
                h.Until(() => h.Get<bool>("enableflashback"), 400);
                for (int d = 0; d <= 2; d++)
                {
                    Difficulty(h, d);
                    for (int k = 0; k < 2; k++)
                    {
                        // the six-second charge, cut short
                        h.Set("flashbacktimer", 340);
                        // With the timer moved on, the charge must complete within 40 frames.
                        h.Until(() => h.Get<bool>("enableflashback"), 40);
                        // Easy rewinds both times, normal only on the first try, and hard never;
                        // for d = 1 and k = 1 the first rewind has already brought flashbacksleft
                        // to 0, so the expected value is false.
                        Assert.Equal(d == 0 || (d == 1 && k == 0), Rewind(h, 4));
                    }
                    if (d == 1)
                    {
                        // normal: a new rewind with each level (or a restart) ...
                        Load(h, 1);
                        Assert.Equal(1, h.Get<int>("flashbacksleft"));
                        // ... and with each checkpoint
                        h.Set("flashbacksleft", 0);
                        // The list is the game's own object, so the sign added here is live in
                        // play at once.
                        List<infoData> signs = h.Get<List<infoData>>("infoList");
                        infoData sign = new infoData();
                        sign.position = h.Get<Vector2>("playerposition");
                        sign.infoa = sign.infoc = sign.infod = "";
                        // Only this text marks the sign as a checkpoint, and LevelTests excludes
                        // signs with it when counting hints.
                        sign.infob = "Checkpoint!";
                        sign.number = 1;
                        signs.Add(sign);
                        h.Frames(2);
                        // Two frames standing on the new checkpoint give back one rewind.
                        Assert.Equal(1, h.Get<int>("flashbacksleft"));
                    }
                }
            }
        }

        [Fact]
        public void DyingBurstsJackResetsTheLevelAndSaysReadyGoButTheFreezeCanBeRewound()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                // Level 7 is used because its route passes coins, a checkpoint sign and spikes.
                Load(h, 7);
                Difficulty(h, 1);
                h.Frames(250);
                // roll over the coins, under the checkpoint sign, into the spikes
                Harness.Press(Keys.D, Keys.S);
                // A positive deathpause is the freeze before death, and it is the moment when a
                // rewind can still save the player.
                h.Until(() => h.Get<int>("deathpause") > 0, 300);
                Assert.True(h.Get<int>("score") > 0);
                Assert.True(h.Get<bool>("enableflashback"));
                // Forty frames of rewind take Jack back out of the spikes and clear the freeze.
                Assert.True(Rewind(h, 40));
                Assert.Equal(0, h.Get<int>("deathpause"));
                Harness.Press(Keys.D, Keys.S);
                h.Until(() => h.Get<int>("deathpause") > 0, 300);
                // no rewind left on normal: the freeze ends in death
                Harness.Press(Keys.D, Keys.S, Keys.R);
                h.Until(() => h.Get<int>("isdead") > 0, 80);
                Harness.Release();
                // Only the second death counts, because the first one was rewound away.
                Assert.Equal(1, h.Get<int>("tallydead"));
                h.Frames(5);
                // Five frames after death the body has burst into six parts.
                Assert.Equal(6, h.Get<Vector2[]>("bodypart").Length);
                // resetlevel rises once the death plays out and falls back to 0 when the reset is
                // done.
                h.Until(() => h.Get<int>("resetlevel") > 0, 200);
                h.Until(() => h.Get<int>("resetlevel") == 0, 300);
                Assert.Equal(7, h.Get<int>("level"));
                // The player is back at the level's start x, score and coins are cleared, and
                // restarting gives normal difficulty a rewind again.
                Assert.Equal(h.Get<int>("pstartx"), (int)X(h));
                Assert.Equal(0, h.Get<int>("score"));
                Assert.True(h.Get<bool>("pausingallowed"));
                Assert.Equal(1, h.Get<int>("flashbacksleft"));
                Assert.False(h.Get<List<coinData>>("coinList").Exists(c => c.got));
            }
        }

        [Fact]
        public void CheckpointKeepsScoreAndPlaceThroughADeathAndAHintShowsItsText()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                // the first hint of level 1 lights and fades in as Jack walks past it
                List<infoData> signs = h.Get<List<infoData>>("infoList");
                // 17 * 50 + 7 is 857, which is tile column 17 at the 50-unit width that LevelTests
                // also divides by, plus 7.
                int hint = signs.FindIndex(i => i.position.X == 17 * 50 + 7);
                Harness.Press(Keys.D);
                // The list is live, so each frame re-reads the sign until it is both lit and more
                // than half faded in.
                h.Until(() => signs[hint].fade > 0.5f && signs[hint].ideaon, 200);
                Assert.Equal("I'm free! No more horrible job!", signs[hint].infob);
                Load(h, 7);
                Harness.Press(Keys.D);
                // With D held, Jack reaches checkpoint 1 on level 7 before the spikes.
                h.Until(() => h.Get<bool>("checkpoint"), 200);
                Assert.Equal(1, h.Get<int>("checkpointnumber"));
                int score = h.Get<int>("score");
                Assert.True(score > 0);
                // The checkpoint copies the score at that moment, and a death restores that copy.
                Assert.Equal(score, h.Get<int>("scoreatcheckpoint"));
                // D is still held, so Jack walks on from the checkpoint into the spikes.
                h.Until(() => h.Get<int>("deathpause") > 0, 300);
                Harness.Release();
                h.Until(() => h.Get<int>("resetlevel") > 0, 300);
                h.Until(() => h.Get<int>("resetlevel") == 0, 300);
                // Jack respawns at x 504, the checkpoint's place, and not at pstartx.
                Assert.Equal(504, (int)X(h));
                Assert.Equal(score, h.Get<int>("score"));
                // The three coins taken before the checkpoint stay taken after the reset.
                Assert.Equal(3, h.Get<List<coinData>>("coinList").FindAll(c => c.got).Count);
                Assert.True(h.Get<bool>("checkpoint"));
            }
        }

        [Fact]
        public void VictoryTallyRecordsTheLevelAndSavesIt()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                Load(h, 5);
                Difficulty(h, 1);
                // Element 0 carries the enemy count in freq, and the enemies sit at indices 1 to
                // freq.
                enemydata[] enemy = h.Get<enemydata[]>("enemy");
                for (int i = 1; i <= enemy[0].freq; i++)
                {
                    // as a landed thrown enemy is crushed (Game1.PushBlocksAndSwitches.cs:200)
                    enemy[i].type = 13;
                    enemy[i].thrown = false;
                    h.Call("crushedup", i);
                }
                h.Frames(2);
                // Crushing the last enemy starts the victory, and pausing is switched off from
                // then on.
                Assert.False(h.Get<bool>("pausingallowed"));
                h.Until(() => h.Get<int>("victorymessage") == 1, 200);
                // The score is read before the tally, and the record must be at least this much
                // plus 1000, plus 1000 more if bestcombo reaches 16 and 1000 more if the level has
                // no coins; for example, a score of 2000 with a combo of 16 on a level with coins
                // needs 4000.
                int score = h.Get<int>("score");
                h.Until(() => h.Get<int>("level") == 6, 500);
                // Records for level 5: no deaths, difficulty 1 and every coin collected.
                Assert.Equal(0, h.Get<int[]>("fewestdeaths")[5]);
                Assert.Equal(1, h.Get<int[]>("diff100")[5]);
                Assert.Equal(h.Get<int[]>("maxcoins")[5], h.Get<int[]>("bestcoins")[5]);
                // the no-deaths bonus, and the combo bonus if the chain reached the level's target
                int combo = h.Get<int[]>("bestcombo")[5];
                // (fruit still falling may be collected after the tally)
                Assert.True(h.Get<int[]>("scores100")[5] >= score + 1000 + (combo >= 16 ? 1000 : 0) + (h.Get<int[]>("maxcoins")[5] == 0 ? 1000 : 0));
                // Beating level 5 makes it the save point, so Continue resumes at level 6.
                Assert.Equal(5, h.Get<int>("savepointlevel"));
                // By the time changinglevel passes 10, the record has been written to the save
                // file.
                h.Until(() => h.Get<int>("changinglevel") > 10, 300);
                Assert.Equal(h.Get<int[]>("scores100")[5], Saved(h, 0)[5]);
                Assert.Equal(0, Saved(h, 4)[5]);
            }
        }

        [Fact]
        public void RecordsKeepTheBestAndTheFirstTransitionAfterPressStartNeitherRecordsNorSaves()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                // Set as it is just after "press start", so the next transition counts as the
                // game's first.
                h.Set("startedgame", true);
                h.Set("score", 5000);
                // Snapshot of the save file, so the check below can prove that no byte changed.
                byte[] before = File.ReadAllBytes(h.SaveFile);
                Finish(h, 3);
                h.Until(() => h.Get<int>("changinglevel") > 20, 300);
                // The first transition clears the flag without recording a score or saving.
                Assert.False(h.Get<bool>("startedgame"));
                Assert.Equal(0, h.Get<int[]>("scores100")[3]);
                Assert.Equal(before, File.ReadAllBytes(h.SaveFile));
                h.Until(() => h.Get<int>("changinglevel") == 0, 400);
                // a good run, then a worse one
                h.Set("score", 5000);
                Finish(h, 3);
                h.Until(() => h.Get<int>("changinglevel") == 0, 400);
                h.Set("score", 100);
                h.Set("tallydead", 2);
                Finish(h, 3);
                h.Until(() => h.Get<int>("changinglevel") > 20, 300);
                // The earlier deathless run keeps fewestdeaths at 0, and the higher score stays
                // recorded and saved.
                Assert.Equal(0, h.Get<int[]>("fewestdeaths")[3]);
                Assert.True(h.Get<int[]>("scores100")[3] > 5000);
                Assert.Equal(h.Get<int[]>("scores100")[3], Saved(h, 0)[3]);
                Assert.Equal(0, Saved(h, 4)[3]);
            }
        }

        [Fact]
        public void TransitionsShowTheChapterAndSetWorldTimeRainAndAmbience()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                // Both arrays are indexed by level number and give each level's time of day and
                // whether it rains.
                int[] day = h.Get<int[]>("dayarray");
                bool[] rain = h.Get<bool[]>("rainarray");
                // into a night level, a rainy one, the forest and the beach
                int[] to = { 13, 17, 21, 41 };
                string[] ambience = { "j2_night", "j2_fields", "j2_forest", "j2_beach" };
                string[] chapter = { "The Shadow kin", "The Great British Summer", "Thetford Forest", " Beside the Seaside" };
                for (int t = 0; t < 4; t++)
                {
                    // Finishing the level before each target loads that target through the normal
                    // transition.
                    Finish(h, to[t] - 1);
                    h.Frames(2);
                    // Levels below 21 are world 1, below 41 world 2 and from 41 on world 3; so 13
                    // and 17 give 1, 21 gives 2 and 41 gives 3.
                    Assert.Equal(to[t] < 21 ? 1 : to[t] < 41 ? 2 : 3, h.Get<int>("world"));
                    Assert.Equal(day[to[t]], h.Get<int>("timeofday"));
                    Assert.Equal(rain[to[t]], h.Get<bool>("raining"));
                    Assert.Equal(ambience[t], h.Get<Cue>("cue").Name);
                    // The second cue carries the rain sound, and it is checked only on levels
                    // where it rains.
                    if (rain[to[t]]) Assert.Equal("j2_rain", h.Get<Cue>("cue2").Name);
                    Assert.Equal(chapter[t], h.Get<string>("placename"));
                    // Each transition must finish before the next Finish starts from a settled
                    // state.
                    h.Until(() => h.Get<int>("changinglevel") == 0, 500);
                }
            }
        }

        [Fact]
        public void MusicCyclesItsPlaylistAndBossLevelsLoopTheirOwnSongs()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                // level 1 lets the playlist start only after five seconds
                int timer = h.Get<int>("tracktimer");
                h.Frames(10);
                // On level 1 the playlist timer does not move during the first frames.
                Assert.Equal(timer, h.Get<int>("tracktimer"));
                Load(h, 2);
                string[] songs = { "PRILARIX -ImLettingGo", "jw_All I Have", "jw_Apple Jack", "jw - Pompeii", "PRILARIX - ShadowsInTheMoonligh", "jw_Pancakes", "jw_PillowFight" };
                // Each pass clears tracktimer, which makes the current track start and tracknumber
                // move on.
                h.Set("tracknumber", 1);
                for (int i = 0; i < 8; i++)
                {
                    h.Set("tracktimer", 0);
                    h.Frames(2);
                    Assert.Equal(songs[i % 7], h.Get<Song>("song").Name);
                    // Song i % 7 plays and tracknumber becomes (i + 1) % 7 + 1: pass 0 plays the
                    // first song and leaves 2, pass 6 plays the seventh and leaves 1, and pass 7
                    // wraps back to the first.
                    Assert.Equal((i + 1) % 7 + 1, h.Get<int>("tracknumber"));
                }
                int[] to = { 20, 40, 61 };
                string[] special = { "jw - carol", "jw - tpd", "jw - carol" };
                for (int t = 0; t < 3; t++)
                {
                    // Finishing the level before 20, 40 and 61 loads each boss level.
                    Finish(h, to[t] - 1);
                    Assert.Equal(special[t], h.Get<Song>("song").Name);
                    Assert.True(MediaPlayer.IsRepeating);
                    // A boss song repeats, and a timer above 90000 keeps the playlist from cutting
                    // in.
                    Assert.True(h.Get<int>("tracktimer") > 90000);
                    h.Until(() => h.Get<int>("changinglevel") == 0, 500);
                }
                // beating 61 plays the ending's song
                h.Set("crossedline", true);
                // Tracknumber 999 is the ending's song, and clearing the timer below makes it
                // play.
                h.Until(() => h.Get<int>("tracknumber") == 999, 600);
                h.Set("tracktimer", 0);
                h.Frames(2);
                Assert.Equal("jw_Fallout", h.Get<Song>("song").Name);
            }
        }

        [Fact]
        public void FinishingLevel62RollsTheCredits()
        {
            using (Harness h = new Harness())
            {
                h.StartLevel(1);
                Load(h, 62);
                // as crossing the exit does
                h.Set("crossedline", true);
                // The end sequence starts within 700 frames, and the level stays 62 because there
                // is no next level to load.
                h.Until(() => h.Get<bool>("endsequence"), 700);
                Assert.Equal(62, h.Get<int>("level"));
                int wipe = h.Get<int>("screenwipe");
                h.Frames(60);
                // The credits wipe drops by one each frame, so 60 frames take 60 off it.
                Assert.Equal(wipe - 60, h.Get<int>("screenwipe"));
                Assert.False(h.Get<bool>("pausingallowed"));
                Assert.Equal(62, h.Get<int>("level"));
            }
        }
    }
}
