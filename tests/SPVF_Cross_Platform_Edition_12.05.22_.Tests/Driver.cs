using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SPVF_Cross_Platform_Edition_12._05._22_.Tests
{
    // Runs Game1 as Program does, a frame at a time, with the keys fed through MonoGame's keyboard state.
    public sealed class Driver : IDisposable
    {
        /// <summary>
        /// Instance, static and non-public members all match, so private Game1 fields and
        /// MonoGame's static keyboard list can be reached.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        public readonly Game1 Game;
        private TimeSpan total;

        // conf: the text of conf.txt; null runs with the conf.txt that ships with the game.
        public Driver(string conf = null)
        {
            string dir = AppContext.BaseDirectory;
            if (conf != null)
            {
                dir = Directory.CreateTempSubdirectory().FullName;
                File.WriteAllText(Path.Combine(dir, "conf.txt"), conf);
            }
            // Set before Game1 is built so the relative "conf.txt" resolves here; it stays the
            // current directory for the rest of the process.
            Directory.SetCurrentDirectory(dir);
            Game = new Game1();
            // RunOneFrame initializes the game and loads content, so fields such as font and
            // sounds exist before any test reads them.
            Game.RunOneFrame();
        }

        public static T Get<T>(object o, string name) => (T)Field(o.GetType(), name).GetValue(o);
        public static void Set(object o, string name, object value) => Field(o.GetType(), name).SetValue(o, value);
        /// <summary>
        /// Climbs base types until the name is found; a name no type declares fails once BaseType
        /// runs out at null.
        /// </summary>
        private static FieldInfo Field(Type t, string name) => t.GetField(name, Any) ?? Field(t.BaseType, name);

        public T Get<T>(string name) => Get<T>(Game, name);
        public Player Player => Get<Player>("player");
        public int Mode => Get<int>("mode");
        public bool Exited => Get<bool>("_shouldExit");

        public void Hold(params Keys[] keys)
        {
            // Replaces the whole held set; Hold() with no keys releases every key.
            var held = (List<Keys>)typeof(Keyboard).GetField("_keys", Any).GetValue(null);
            held.Clear();
            held.AddRange(keys);
        }

        public void Frames(int count, int ms = 16)
        {
            for (int i = 0; i < count; i++)
            {
                // Update is called directly, so each pass is exactly one update of ms. Frames(2,
                // 501) moves total on by 1002 ms, enough to cross one whole second.
                total += TimeSpan.FromMilliseconds(ms);
                Call(Game, "Update", new GameTime(total, TimeSpan.FromMilliseconds(ms)));
            }
        }

        // One frame with the key down, one with it up.
        public void Press(Keys key)
        {
            Hold(key);
            Frames(1);
            Hold();
            Frames(1);
        }

        public void Play() => Press(Keys.Enter);

        // Puts the player on the floor at x, and lets it meet what stands there.
        public void Place(float x)
        {
            Call(Player, "SetPosition", new Vector2(x, 593));
            Frames(1);
        }

        // Draws a frame and counts the dark (text) pixels inside rect.
        public int DarkPixels(Rectangle rect)
        {
            // Zero elapsed time, so drawing never advances the game clock.
            Call(Game, "Draw", new GameTime(total, TimeSpan.Zero));
            var data = new Color[rect.Width * rect.Height];
            Game.GraphicsDevice.GetBackBufferData(rect, data, 0, data.Length);
            // A pixel counts as dark when R + G + B is under 200.
            return data.Count(c => c.R + c.G + c.B < 200);
        }

        private static void Call(object o, string name, object arg) => o.GetType().GetMethod(name, Any).Invoke(o, new[] { arg });

        // The game is left undisposed: MonoGame cannot open OpenAL again in the same process once a game has closed it.
        public void Dispose() => Hold();
    }
}
