/*
 * Checks each job of the game end to end through Driver, which starts Game1 on a conf.txt, holds
 * keys and steps Update frames with a chosen length in milliseconds. Every test calls Play first,
 * except Start and Volume, so Enter leaves the menu (mode 0) for play (mode 1). State is read and
 * set by field name through reflection, so a renamed private field breaks these tests. Screen text
 * is checked by counting dark pixels in a rectangle of a freshly drawn frame, not by reading the
 * text.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace SPVF_Cross_Platform_Edition_12._05._22_.Tests
{
    // One test for each job the game offers.
    public class JobTests
    {
        [Fact]
        public void Start_OpensTheWindowFromConfLoadsContentShowsMenuAndEscQuits()
        {
            // The Driver with no argument uses the conf.txt next to the test binaries, so the
            // expected 1280x720 windowed size comes from that file.
            using var d = new Driver();
            var pp = d.Game.GraphicsDevice.PresentationParameters;
            Assert.Equal((1280, 720, false), (pp.BackBufferWidth, pp.BackBufferHeight, pp.IsFullScreen));
            Assert.NotNull(d.Get<SpriteFont>("font"));
            Assert.All(d.Get<SoundEffect[]>("sounds"), Assert.NotNull);
            Assert.Equal(0, d.Mode);
            // The rectangle covers the middle of the 1280x720 menu screen; more than 500 dark
            // pixels means menu text was drawn there.
            Assert.True(d.DarkPixels(new Rectangle(355, 288, 570, 210)) > 500);

            // Escape is held for a single frame with no release, which is enough for the game to
            // set its exit flag in that Update.
            d.Hold(Keys.Escape);
            d.Frames(1);
            Assert.True(d.Exited);
        }

        [Fact]
        public void Play_EnterStartsTheGameDrawsTheHudAndLoopsTheMusic()
        {
            using var d = new Driver();
            d.Play();
            Assert.Equal(1, d.Mode);
            var main = d.Get<SoundEffectInstance>("main");
            Assert.True(main.IsLooped);
            Assert.Equal(SoundState.Playing, main.State);
            // The two rectangles are the top-left HUD and the bottom-centre strip of the screen;
            // both must hold drawn text once play starts.
            Assert.True(d.DarkPixels(new Rectangle(100, 10, 110, 100)) > 200);
            Assert.True(d.DarkPixels(new Rectangle(610, 690, 80, 20)) > 20);
        }

        [Fact]
        public void Walk_ArrowsMoveThePlayerTheCameraFollowsAndTheBorderTurnsItBack()
        {
            using var d = new Driver();
            d.Play();
            var camera = d.Get<Camera>("camera");
            float start = d.Player.GetPosition().X;

            d.Hold(Keys.Right);
            // 60 frames of 31 ms are about 1.9 seconds of held key, which must move the player
            // more than 100 units and push the camera right.
            d.Frames(60, 31);
            Assert.True(d.Player.GetPosition().X > start + 100);
            Assert.True(camera.Delta > 0);

            int delta = camera.Delta;
            float right = d.Player.GetPosition().X;
            d.Hold(Keys.Left);
            d.Frames(60, 31);
            Assert.True(d.Player.GetPosition().X < right - 100);
            Assert.True(camera.Delta < delta);

            // Still holding Left for 400 more frames, the player must end between -300 and -250
            // rather than keep moving left.
            d.Frames(400, 31);
            Assert.InRange(d.Player.GetPosition().X, -300, -250);
        }

        [Fact]
        public void Jump_SpaceOnTheFloorJumpsWithItsSoundAndGravityBringsThePlayerBack()
        {
            using var d = new Driver();
            d.Play();
            // Twenty frames first let the player settle, so the Y read next is the floor height
            // the jump is measured against.
            d.Frames(20, 31);
            float floor = d.Player.GetPosition().Y;

            d.Hold(Keys.Space);
            d.Frames(1, 31);
            Assert.Equal(SoundState.Playing, Driver.Get<SoundEffectInstance>(d.Player, "jump").State);
            d.Hold();
            d.Frames(5, 31);
            // Y grows downwards, so five frames after the jump the player must be more than 40
            // units above the floor.
            Assert.True(d.Player.GetPosition().Y < floor - 40);

            d.Frames(60, 31);
            Assert.InRange(d.Player.GetPosition().Y, floor - 1, floor + 7);
            // After landing, the jump force must be back at -7, so a later Space press starts a
            // full jump again.
            Assert.Equal(-7, Driver.Get<int>(d.Player, "force"));
        }

        [Fact]
        public void Interact_EnterUsesCoalStoveWaterKettleAndToilet()
        {
            using var d = new Driver();
            d.Play();
            var p = d.Player;

            // The X values stand for the places of the coal heap (1680), stove (780), water (180),
            // kettle (900) and toilet (-120); Place runs one frame so the player's note updates.
            d.Place(1680);
            Assert.Equal("[ENTER] - набрать уголь", Driver.Get<string>(p, "note"));
            d.Press(Keys.Enter);
            Assert.True(Driver.Get<bool>(p, "haveCoal"));

            // Coal is lowered to 50 first so the drop is visible: one throw must raise it to 65.
            Driver.Set(p, "coal", 50);
            d.Place(780);
            Assert.Equal("[ENTER] - бросить уголь", Driver.Get<string>(p, "note"));
            d.Press(Keys.Enter);
            Assert.Equal(65, Driver.Get<int>(p, "coal"));

            d.Place(180);
            Assert.Equal("[ENTER] - набрать воды", Driver.Get<string>(p, "note"));
            d.Press(Keys.Enter);
            Assert.True(Driver.Get<bool>(p, "haveWater"));

            d.Place(900);
            Assert.Equal("[ENTER] - налить воды", Driver.Get<string>(p, "note"));
            d.Press(Keys.Enter);
            Assert.Equal(100, Driver.Get<int>(p, "water"));

            // Health is lowered to 40 and one frame run so the kettle prompt changes to the tea
            // offer; drinking must give hp 100, fuel 10 and take water from 100 to 50.
            Driver.Set(p, "hp", 40);
            d.Frames(1);
            Assert.Equal("[ENTER] - попить чаю", Driver.Get<string>(p, "note"));
            d.Press(Keys.Enter);
            Assert.Equal((100, 10, 50), (Driver.Get<int>(p, "hp"), Driver.Get<int>(p, "fuel"), Driver.Get<int>(p, "water")));

            d.Place(-120);
            Assert.Equal("[ENTER] - отлить", Driver.Get<string>(p, "note"));
            d.Press(Keys.Enter);
            Assert.Equal(0, Driver.Get<int>(p, "fuel"));
            Assert.False(Driver.Get<bool>(p, "needtoilet"));
        }

        [Fact]
        public void Survive_EverySecondTheStoveBurnsCoalAndWarmsThePlayerInside()
        {
            using var d = new Driver();
            d.Play();
            var p = d.Player;
            Driver.Set(p, "hp", 50);
            // Two 501 ms frames add up to 1002 ms, so exactly one one-second tick has passed when
            // the results are read.
            d.Frames(2, 501);
            Assert.Equal(99, Driver.Get<int>(p, "coal"));
            Assert.Equal(56, Driver.Get<int>(p, "hp"));
            Assert.Equal(1, p.GetStats()[2]);
            Assert.Equal(9, Driver.Get<int>(p, "tempChange"));
        }

        [Fact]
        public void Tornadoes_AnimateJumpInAndOutOfTheGroundAndTouchingOneCostsHealth()
        {
            using var d = new Driver();
            d.Play();
            // The last Tornado in the game object list is followed; five 16 ms frames must advance
            // its animation frame.
            var tornado = d.Get<List<GameObject>>("GOs").OfType<Tornado>().Last();
            d.Frames(5);
            Assert.NotEqual(0, Driver.Get<int>(tornado, "frame"));

            var heights = new HashSet<float>();
            for (int i = 0; i < 10; i++)
            {
                // Nine 501 ms frames are about 4.5 seconds; across ten samples the tornado's Y
                // must only ever be 592 (above ground) or 912 (below).
                d.Frames(9, 501);
                heights.Add(tornado.GetPosition().Y);
            }
            Assert.Equal(new HashSet<float> { 592, 912 }, heights);

            // The loop waits until the tornado is up at 592, so placing the player on it touches
            // it and costs exactly 1 hp in that frame.
            while (tornado.GetPosition().Y != 592)
                d.Frames(9, 501);
            Driver.Set(d.Player, "hp", 100);
            d.Place(tornado.GetPosition().X);
            Assert.Equal(99, Driver.Get<int>(d.Player, "hp"));
            Assert.Equal("Холодно!.. Нужно прыгать!", Driver.Get<string>(d.Player, "note"));
        }

        [Fact]
        public void Pause_EscPausesTheMusicEscResumesEnterQuits()
        {
            using var d = new Driver();
            d.Play();
            var main = d.Get<SoundEffectInstance>("main");

            d.Press(Keys.Escape);
            Assert.True(d.Get<bool>("isPause"));
            Assert.Equal(SoundState.Paused, main.State);
            // The rectangle is the centre of the screen where the pause text must be drawn.
            Assert.True(d.DarkPixels(new Rectangle(530, 288, 200, 62)) > 200);

            d.Press(Keys.Escape);
            Assert.False(d.Get<bool>("isPause"));
            Assert.Equal(SoundState.Playing, main.State);

            // Esc then Enter means Enter is taken on the pause screen, where it quits instead of
            // interacting.
            d.Press(Keys.Escape);
            d.Press(Keys.Enter);
            Assert.True(d.Exited);
        }

        [Fact]
        public void Death_FromColdAndFromShameShowTheirScreensEnterRestartsEscQuits()
        {
            using var d = new Driver();
            d.Play();
            var first = d.Player;
            Driver.Set(first, "hp", 1);
            // With hp 1 at X 300, the next tick's cold takes the last point and the game switches
            // to mode 2, the cold death screen.
            d.Place(300);
            d.Frames(2, 501);
            Assert.Equal(2, d.Mode);
            Assert.Equal(SoundState.Playing, d.Get<SoundEffectInstance>("death").State);
            Assert.True(d.DarkPixels(new Rectangle(530, 288, 200, 110)) > 300);

            d.Press(Keys.Enter);
            Assert.Equal(1, d.Mode);
            // Enter on the death screen must build a new Player with full health rather than reset
            // the old one.
            Assert.NotSame(first, d.Player);
            Assert.Equal(100, d.Player.GetStats()[0]);

            // Fuel set to 100 must switch the game to mode 3, the other death screen, within one
            // frame.
            Driver.Set(d.Player, "fuel", 100);
            d.Frames(1);
            Assert.Equal(3, d.Mode);
            Assert.True(d.DarkPixels(new Rectangle(530, 288, 200, 125)) > 300);
            d.Press(Keys.Escape);
            Assert.True(d.Exited);
        }

        [Fact]
        public void DebugMode_OnWritesThePlayersSpeedAndTheCameraDelta()
        {
            var text = new Rectangle(500, 20, 150, 45);
            using (var d = new Driver())
            {
                d.Play();
                Assert.Equal(0, d.DarkPixels(text));
            }
            // The second Driver writes this text to conf.txt in a new temporary directory; only
            // DebugMode on must put text in the rectangle that stays empty by default.
            using (var d = new Driver("Width 1280\nHeight 720\nDebugMode on\nVolume 0.5\n"))
            {
                d.Play();
                Assert.True(d.DarkPixels(text) > 100);
            }
        }

        [Fact]
        public void Volume_SetsTheMusicJumpAndDeathVolumes()
        {
            using var d = new Driver("Width 1280\nHeight 720\nVolume 0.4\n");
            // With Volume 0.4 the music must play at 0.28, that is 0.7 of the set volume, while
            // the death and jump sounds take 0.4 unchanged.
            Assert.Equal(0.28f, d.Get<SoundEffectInstance>("main").Volume, 3);
            Assert.Equal(0.4f, d.Get<SoundEffectInstance>("death").Volume, 3);
            Assert.Equal(0.4f, Driver.Get<SoundEffectInstance>(d.Player, "jump").Volume, 3);

            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE"); // a comma for the decimal point
            // Under de-DE the decimal separator is a comma, so Config must still read the dot in
            // 0.4 as 0.4.
            try { Assert.Equal(0.4, new Config("conf.txt").Volume, 3); }
            finally { CultureInfo.CurrentCulture = culture; }
        }
    }
}
