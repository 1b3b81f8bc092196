/*
 * Builds the scene pieces used to lay out a level. Each method creates a new object at the given
 * position and returns it. A GameObject gets a rectangle and a tag string through its constructor,
 * and a second, separate rectangle through SetDrawRect. The Tornado variants differ only in the
 * value passed to SetRnd. Decor pieces take no Config or tag. The methods share no state, so they
 * can be called in any order and any number of times.
 */
using Microsoft.Xna.Framework;

namespace SPVF_Cross_Platform_Edition_12._05._22_
{
    public static class Make
    {


        /// <summary>
        /// The constructor rectangle covers the whole 64x64 cell. The draw rectangle starts at
        /// (0,128).
        /// </summary>
        public static GameObject Floor(Vector2 position, Config cfg)
        {
            GameObject go = new GameObject(position, cfg, new Rectangle(0, 0, 64, 64), "floor");
            go.SetDrawRect(new Rectangle(0, 128, 64, 64));
            return go;
        }
        /// <summary>
        /// This uses the same tag and constructor rectangle as Floor, and only the draw rectangle
        /// differs. Code that checks the "floor" tag will treat both the same way.
        /// </summary>
        public static GameObject Floor2(Vector2 position, Config cfg)
        {
            GameObject go = new GameObject(position, cfg, new Rectangle(0, 0, 64, 64), "floor");
            go.SetDrawRect(new Rectangle(448 , 256, 64, 64));
            return go;
        }

        /// <summary>
        /// The constructor rectangle starts at x 44 and is 20 wide, so it spans x 44 to 64, the
        /// right-hand edge of the 64-wide cell. RightWall's spans x 0 to 20 instead.
        /// </summary>
        public static GameObject LeftWall(Vector2 position, Config cfg)
        {
            GameObject go = new GameObject(position, cfg, new Rectangle(44, 0, 20, 64), "wall");
            go.SetDrawRect(new Rectangle(192, 128, 64, 64));
            return go;
        }
        /// <summary>
        /// The constructor gets a zero-size rectangle and the "def" tag. The doors, back walls,
        /// brick walls and roofs below all follow this pattern and differ only in their draw
        /// rectangle.
        /// </summary>
        public static GameObject LeftDoor(Vector2 position, Config cfg)
        {
            GameObject go = new GameObject(position, cfg, new Rectangle(0, 0, 0, 0), "def");
            go.SetDrawRect(new Rectangle(448, 448, 64, 64));
            return go;
        }
        public static GameObject RightDoor(Vector2 position, Config cfg)
        {
            GameObject go = new GameObject(position, cfg, new Rectangle(0, 0, 0, 0), "def");
            go.SetDrawRect(new Rectangle(448, 384, 64, 64));
            return go;
        }
        /// <summary>
        /// This mirrors LeftWall, with the constructor rectangle at the left edge (x 0 to 20).
        /// </summary>
        public static GameObject RightWall(Vector2 position, Config cfg)
        {
            GameObject go = new GameObject(position, cfg, new Rectangle(0, 0, 20, 64), "wall");
            go.SetDrawRect(new Rectangle(128, 128, 64, 64));
            return go;
        }
        /// <summary>
        /// The four BackWall variants share everything except the draw rectangle's position.
        /// </summary>
        public static GameObject BackWall(Vector2 position, Config cfg)
        {
            GameObject go = new GameObject(position, cfg, new Rectangle(0, 0, 0, 0), "def");
            go.SetDrawRect(new Rectangle(64, 128, 64, 64));
            return go;
        }
        public static GameObject BackWall2(Vector2 position, Config cfg)
        {
            GameObject go = new GameObject(position, cfg, new Rectangle(0, 0, 0, 0), "def");
            go.SetDrawRect(new Rectangle(384, 256, 64, 64));
            return go;
        }
        public static GameObject BackWall3(Vector2 position, Config cfg)
        {
            GameObject go = new GameObject(position, cfg, new Rectangle(0, 0, 0, 0), "def");
            go.SetDrawRect(new Rectangle(448, 320, 64, 64));
            return go;
        }
        public static GameObject BackWall4(Vector2 position, Config cfg)
        {
            GameObject go = new GameObject(position, cfg, new Rectangle(0, 0, 0, 0), "def");
            go.SetDrawRect(new Rectangle(448, 512, 64, 64));
            return go;
        }
        public static GameObject BrickWall(Vector2 position, Config cfg)
        {
            GameObject go = new GameObject(position, cfg, new Rectangle(0, 0, 0, 0), "def");
            go.SetDrawRect(new Rectangle(256, 128, 64, 64));
            return go;
        }
        public static GameObject BrickWall2(Vector2 position, Config cfg)
        {
            GameObject go = new GameObject(position, cfg, new Rectangle(0, 0, 0, 0), "def");
            go.SetDrawRect(new Rectangle(320, 128, 64, 64));
            return go;
        }
        /// <summary>
        /// Both rectangles are 80 wide, which is 16 pixels wider than the 64-pixel cells used by
        /// the other pieces.
        /// </summary>
        public static GameObject FirePlace(Vector2 position, Config cfg)
        {
            GameObject go = new GameObject(position, cfg, new Rectangle(0, 0, 80, 64), "fire");
            go.SetDrawRect(new Rectangle(384, 128, 80, 64));
            return go;
        }
        public static GameObject PotPlace(Vector2 position, Config cfg)
        {
            GameObject go = new GameObject(position, cfg, new Rectangle(0, 0, 64, 64), "pot");
            go.SetDrawRect(new Rectangle(192, 256, 64, 64));
            return go;
        }
        public static GameObject WaterPlace(Vector2 position, Config cfg)
        {
            GameObject go = new GameObject(position, cfg, new Rectangle(0, 0, 64, 64), "water");
            go.SetDrawRect(new Rectangle(384, 576, 64, 64));
            return go;
        }
        /// <summary>
        /// The three roof pieces use draw rectangles along y 256, at x 0, 64 and 128 for LeftRoof,
        /// Roof and RightRoof.
        /// </summary>
        public static GameObject LeftRoof(Vector2 position, Config cfg)
        {
            GameObject go = new GameObject(position, cfg, new Rectangle(0, 0, 0, 0), "def");
            go.SetDrawRect(new Rectangle(0, 256, 64, 64));
            return go;
        }
        public static GameObject Roof(Vector2 position, Config cfg)
        {
            GameObject go = new GameObject(position, cfg, new Rectangle(0, 0, 0, 0), "def");
            go.SetDrawRect(new Rectangle(64, 256, 64, 64));
            return go;
        }
        public static GameObject RightRoof(Vector2 position, Config cfg)
        {
            GameObject go = new GameObject(position, cfg, new Rectangle(0, 0, 0, 0), "def");
            go.SetDrawRect(new Rectangle(128, 256, 64, 64));
            return go;
        }
        /// <summary>
        /// The constructor rectangle is 64 wide but the draw rectangle is 76 wide. The two
        /// rectangles need not match in size.
        /// </summary>
        public static GameObject Toilet(Vector2 position, Config cfg)
        {
            GameObject go = new GameObject(position, cfg, new Rectangle(0, 0, 64, 128), "toilet");
            go.SetDrawRect(new Rectangle(0, 320, 76, 128));
            return go;
        }
        /// <summary>
        /// The constructor rectangle spans x 28 to 100 (28 plus 72). The draw rectangle is 128 wide
        /// and is set separately.
        /// </summary>
        public static GameObject Coal(Vector2 position, Config cfg)
        {
            GameObject go = new GameObject(position, cfg, new Rectangle(28, 0, 72, 64), "coal");
            go.SetDrawRect(new Rectangle(256, 256, 128, 64));
            return go;
        }
        /// <summary>
        /// The constructor rectangle is 64 by 720. The draw rectangle has zero size, unlike every
        /// other GameObject here.
        /// </summary>
        public static GameObject Border(Vector2 position, Config cfg)
        {
            GameObject go = new GameObject(position, cfg, new Rectangle(0, 0, 64, 720), "border");
            go.SetDrawRect(new Rectangle(0, 0, 0, 0));
            return go;
        }

        /// <summary>
        /// The Tornado is returned as a GameObject, so Tornado must derive from GameObject.
        /// SetDrawRect is not called. SetRnd gets 1 here and 15 in Tornado2.
        /// </summary>
        public static GameObject Tornado1(Vector2 position, Config cfg)
        {
            Tornado go = new Tornado(position, cfg, new Rectangle(14, 24, 36, 40), "tornado");
            go.SetRnd(1);
            return go;
        }

        public static GameObject Tornado2(Vector2 position, Config cfg)
        {
            Tornado go = new Tornado(position, cfg, new Rectangle(14, 24, 36, 40), "tornado");
            go.SetRnd(15);
            return go;
        }

        /// <summary>
        /// Tree, BackTree and FrontTree use the same 128x128 source rectangle at (256,320). They
        /// differ only in the offset added to the position.
        /// </summary>
        public static Decor Tree(Vector2 position)
        {
            return new Decor(position, new Rectangle(256, 320, 128, 128));
        }

        /// <summary>
        /// This adds 5 to the Y coordinate of the given position. FrontTree adds 10.
        /// </summary>
        public static Decor BackTree(Vector2 position)
        {
            return new Decor(position + new Vector2(0, 5), new Rectangle(256, 320, 128, 128));
        }

        public static Decor FrontTree(Vector2 position)
        {
            return new Decor(position + new Vector2(0, 10), new Rectangle(256, 320, 128, 128));
        }

        /// <summary>
        /// This uses the 128x128 rectangle at (128,320), which sits directly left of the one the
        /// trees use.
        /// </summary>
        public static Decor Igloo(Vector2 position)
        {
            return new Decor(position, new Rectangle(128, 320, 128, 128));
        }


    }
}
