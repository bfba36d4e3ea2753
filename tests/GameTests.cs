/*
 * xUnit tests drive a live Game1 through its private members by reflection. Each test gets a fresh
 * game, sets the keyboard state through Keyboard's non-public SetKeys and advances Update with
 * fixed frame times. It also reads and overwrites private fields to place the rocket and check
 * state, songs, colliders and counters. Play must run before any flight so that the game is in
 * Gameplay. The assembly attribute turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Rockets__n__Rocks__n__Rocks__n__Rocks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the real Game1 as Program does: RunOneFrame loads the content, then keys and frames go through its own Update.
public class GameTests : IDisposable
{
    /// <summary>
    /// Both flags are needed. Without Instance, GetField and GetMethod find no instance member even
    /// with NonPublic set.
    /// </summary>
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
    readonly Game1 game = new Game1();

    public GameTests() { game.RunOneFrame(); }

    // Stopping the song first keeps MonoGame from handing its still playing OpenAL source to the next game.
    public void Dispose() { Press(); MediaPlayer.Stop(); game.Dispose(); }

    /// <summary>
    /// If the name matches no field, GetField returns null and GetValue then throws, so the test
    /// fails.
    /// </summary>
    T Get<T>(string name) => (T)typeof(Game1).GetField(name, Private).GetValue(game);

    void Set(string name, object value) => typeof(Game1).GetField(name, Private).SetValue(game, value);

    /// <summary>
    /// Gives the state as its name, so tests compare with text such as "TitleScreen" without naming
    /// the field's type.
    /// </summary>
    string State => Get<object>("_state").ToString();

    /// <summary>
    /// Replaces the whole set of pressed keys. Calling it with no keys releases everything, which
    /// is how Play, Fly and Dispose let go.
    /// </summary>
    static void Press(params Keys[] keys) =>
        typeof(Keyboard).GetMethod("SetKeys", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new List<Keys>(keys) });

    void Step(int frames = 1)
    {
        // Each frame has zero total time and 1/60 second elapsed.
        for (int i = 0; i < frames; i++)
            typeof(Game1).GetMethod("Update", Private).Invoke(game, new object[] { new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(1 / 60.0)) });
    }

    // Space on the title screen, then the level's first frame.
    void Play()
    {
        Press(Keys.Space);
        Step();
        // Space is released before the second frame, so it is no longer held once the level
        // updates.
        Press();
        Step();
    }

    // Puts the rocket at rest at (x, y), holds the keys for some frames and returns where its collider ends.
    Rectangle Fly(int x, int y, int frames, params Keys[] keys)
    {
        Set("playerpos", new Vector2(x, y));
        Set("rocketCollider", new Rectangle(x, y, 25, 50));
        // Zeroing vertical acceleration starts each flight at rest, so the speed from one Fly does
        // not carry into the next.
        Set("accelerationY", 0f);
        Press(keys);
        Step(frames);
        Press();
        return Get<Rectangle>("rocketCollider");
    }

    [Fact]
    public void StartLoadsAllContentOnTheTitleScreenWithTheMenuSong()
    {
        var content = typeof(Game1).GetFields(Private).Where(f => f.FieldType == typeof(Texture2D) || f.FieldType == typeof(Song) || f.FieldType == typeof(SpriteFont));
        // Counts every private Texture2D, Song and SpriteFont field, so adding or removing one
        // changes this number.
        Assert.Equal(15, content.Count());
        Assert.All(content, f => Assert.NotNull(f.GetValue(game)));
        Assert.Equal("TitleScreen", State);
        Assert.Same(Get<Song>("menu"), MediaPlayer.Queue.ActiveSong);
    }

    [Fact]
    public void OnlySpaceLeavesTheTitleScreenForTheLevelAndItsSong()
    {
        // Enter is held for a frame to show that a key other than Space leaves the title screen
        // unchanged.
        Press(Keys.Enter);
        Step();
        Assert.Equal("TitleScreen", State);
        Play();
        Assert.Equal("Gameplay", State);
        Assert.Same(Get<Song>("backgroundmusic"), MediaPlayer.Queue.ActiveSong);
    }

    [Fact]
    public void TheRocketFallsAndFliesWithTheKeys()
    {
        Play();
        // With no keys the rocket only falls, so X stays 500 and Y grows over five frames.
        var falling = Fly(500, 470, 5);
        Assert.Equal(500, falling.X);
        Assert.True(falling.Y > 470);
        Assert.True(Fly(500, 470, 5, Keys.S).Y > falling.Y);
        foreach (var key in new[] { Keys.W, Keys.Up })
            Assert.True(Fly(500, 470, 5, key).Y < 470, $"{key} lifts");
        foreach (var key in new[] { Keys.A, Keys.Left })
            Assert.True(Fly(500, 470, 5, key).X < 500, $"{key} goes left");
        foreach (var key in new[] { Keys.D, Keys.Right })
            Assert.True(Fly(500, 470, 5, key).X > 500, $"{key} goes right");
    }

    [Fact]
    public void WindChannelsLiftAndPushTheRocket()
    {
        Play();
        // The test expects x 30 to lie in a channel that lifts and y 880 in one that pushes right.
        Assert.True(Fly(30, 500, 5).Y < 500);
        Assert.True(Fly(500, 880, 5).X > 500);
    }

    [Fact]
    public void MovingCometsTurnBackAndOrbitingCometsStayOnTheirCircles()
    {
        // The arrays are fetched before Play and read during the loop, so the game has to update
        // their elements in place.
        var comets = Get<movingcomet[]>("movingcomets");
        var orbits = Get<Rectangle[]>("Orbits");
        // Orbit index a belongs to circle a / 5. For example, index 7 gives 7 / 5 = 1, the circle
        // around (1200, 200) with radius 150.
        var circles = new[] { (new Vector2(800, 100), 100), (new Vector2(1200, 200), 150), (new Vector2(700, 300), 100) };
        Play();
        var first = (Rectangle[])orbits.Clone();
        for (int frame = 0; frame < 200; frame++)
        {
            Step();
            foreach (var comet in comets)
                Assert.InRange(comet.up ? comet.position.Y : comet.position.X, Math.Min(comet.start, comet.stop) - 10, Math.Max(comet.start, comet.stop) + 10);
            for (int a = 0; a < orbits.Length; a++)
                Assert.InRange(Vector2.Distance(orbits[a].Location.ToVector2(), circles[a / 5].Item1), circles[a / 5].Item2 - 2, circles[a / 5].Item2 + 2);
        }
        // After 200 frames, no orbiting comet may still sit where it started.
        Assert.All(Enumerable.Range(0, orbits.Length), a => Assert.NotEqual(first[a], orbits[a]));
    }

    [Fact]
    public void CheckpointsAndOuterWallsStopTheRocket()
    {
        Play();
        var checkpoint = Get<Rectangle[]>("checkpoints")[1];
        int deaths = Get<int>("deaths");
        // Falling from (280, 470) must come to rest on checkpoint 1 within 10 pixels of its top,
        // and that landing makes it the current checkpoint.
        Assert.InRange(Fly(280, 470, 60).Bottom, checkpoint.Top - 10, checkpoint.Top);
        Assert.Equal(checkpoint, Get<Rectangle>("currentCheckpoint"));
        // The floor stops the rocket near 980, the top and left walls near 0 and the right wall
        // near 1800, all without a death.
        Assert.InRange(Fly(1100, 900, 60).Bottom, 975, 983);
        Assert.InRange(Fly(980, 20, 60, Keys.W).Top, -3, 5);
        Assert.InRange(Fly(10, 900, 60, Keys.A).Left, -3, 5);
        Assert.InRange(Fly(1700, 900, 60, Keys.D).Right, 1793, 1801);
        Assert.Equal(deaths, Get<int>("deaths"));
    }

    [Fact]
    public void EveryHazardRespawnsTheRocketOnTheCurrentCheckpointAndCountsADeath()
    {
        Play();
        var checkpoint = Get<Rectangle[]>("checkpoints")[2];
        Set("currentCheckpoint", checkpoint);
        // Takes one hazard of each kind: a death plane, a fixed comet, a moving comet and an
        // orbiting comet.
        var hazards = new[] { Get<Rectangle[]>("deathplanes")[0], Get<Rectangle[]>("comets")[8], Get<movingcomet[]>("movingcomets")[2].position, Get<Rectangle[]>("Orbits")[0] };
        foreach (var hazard in hazards)
        {
            int deaths = Get<int>("deaths");
            Fly(hazard.X, hazard.Y, 1);
            // Respawn centres the rocket over the checkpoint, 50 above its top. A checkpoint with
            // centre X 600 and top 400 gives (600, 350).
            Assert.Equal(new Vector2(checkpoint.Center.X, checkpoint.Top - 50), Get<Vector2>("playerpos"));
            Assert.Equal(deaths + 1, Get<int>("deaths"));
        }
    }

    [Fact]
    public void NumPadKeysPickTheRespawnCheckpoint()
    {
        Play();
        var checkpoints = Get<Rectangle[]>("checkpoints");
        for (int i = 1; i <= 3; i++)
        {
            // The Keys values for NumPad0 to NumPad9 are consecutive, so adding i gives NumPad1 to
            // NumPad3.
            Fly(500, 470, 1, Keys.NumPad0 + i);
            Assert.Equal(checkpoints[i], Get<Rectangle>("currentCheckpoint"));
        }
    }

    [Fact]
    public void LandingOnTheGoalShowsTheCreditsWithTheDeathCount()
    {
        Play();
        Fly(400, 100, 60);
        Assert.Equal("Credits", State);
        Assert.Same(Get<Song>("creditsong"), MediaPlayer.Queue.ActiveSong);
        int RedPixels(int deaths)
        {
            // A render target of the level's size, as the window's back buffer may not have its size yet.
            using var target = new RenderTarget2D(game.GraphicsDevice, 1800, 980);
            Set("deaths", deaths);
            game.GraphicsDevice.SetRenderTarget(target);
            typeof(Game1).GetMethod("Draw", Private).Invoke(game, new object[] { new GameTime() });
            game.GraphicsDevice.SetRenderTarget(null);
            var pixels = new Color[1800 * 980];
            target.GetData(pixels);
            // Counts strongly red pixels in the drawn credits.
            return pixels.Count(c => c.R > 128 && c.G < 64 && c.B < 64);
        }
        int one = RedPixels(1);
        Assert.True(one > 0);
        // Drawing 888 instead of 1 changes the red pixel count, which shows that the death count
        // is drawn in red.
        Assert.NotEqual(one, RedPixels(888));
    }

    [Fact]
    public void EscapeQuits()
    {
        bool exiting = false;
        game.Exiting += (sender, args) => exiting = true;
        game.RunOneFrame();
        // A frame without Escape must not raise Exiting.
        Assert.False(exiting);
        Press(Keys.Escape);
        game.RunOneFrame();
        Assert.True(exiting);
    }
}
