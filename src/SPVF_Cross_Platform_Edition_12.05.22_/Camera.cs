/*
 * Keeps a horizontal scroll offset, Delta, that follows the player. Each Move call reads the
 * player's direction, velocity and position and shifts Delta when the player's on-screen x
 * (position minus Delta) passes the edges of the focus rectangles. Draw shows those rectangles and
 * the current Delta only in debug mode.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SPVF_Cross_Platform_Edition_12._05._22_
{
    public class Camera
    {
        private Config cfg;

        public Rectangle FocusLeft { get; }
        public Rectangle FocusRight { get; }
        /// <summary>
        /// Horizontal scroll offset in pixels that starts at 0; a world x minus Delta gives its
        /// screen x.
        /// </summary>
        public int Delta { get; set; }
        public int SpeedNormal { get; private set; }
        public int SpeedFast { get; }

        public Camera(Rectangle focusLeft, Rectangle focusRight, int speedFast, Config cfg)
        {
            FocusLeft = focusLeft;
            FocusRight = focusRight;
            Delta = 0;
            SpeedNormal = 0;
            SpeedFast = speedFast;

            this.cfg = cfg;
        }

        public void Move(Player player)
        {
            int directionHero = player.GetDirection();

            // Signed speed for this call: velocity times direction, so it is negative when
            // direction is -1.
            SpeedNormal = player.GetVelocity() * directionHero;
            if (directionHero == 1)
            {
                // Tests the player's right edge, 64 pixels past X. With X 500, Delta 100 and
                // FocusLeft spanning 300 to 400, the screen edge is 464, which exceeds 400, so
                // Delta grows by the velocity.
                if (player.GetPosition().X + 64 - Delta > FocusLeft.X + FocusLeft.Width) Delta += SpeedNormal;
                    // Adds 2 more once even the left edge is past FocusLeft, so the offset gains
                    // ground on a player who has run ahead.
                    if (player.GetPosition().X - Delta > FocusLeft.X + FocusLeft.Width) Delta += 2;
            }

            if (directionHero == -1)
            {
                if (player.GetPosition().X - Delta < FocusRight.X) Delta -= SpeedNormal;
                // Takes 2 off Delta when the player's screen x is more than 64 pixels left of
                // FocusRight.
                if (player.GetPosition().X - Delta < FocusRight.X - 64) Delta -= 2;
            }
        }

        public void Draw(SpriteBatch spriteBatch, Texture2D sprites, SpriteFont font)
        {
            if (cfg.DebugMode)
            {
                spriteBatch.Draw(sprites, FocusLeft, new Rectangle(320, 0, 64, 64), new Color(Color.Blue, 0.5f), 0, Vector2.Zero, SpriteEffects.None, 0);
                spriteBatch.Draw(sprites, FocusRight, new Rectangle(320, 0, 64, 64), new Color(Color.Blue, 0.5f), 0, Vector2.Zero, SpriteEffects.None, 0);
                spriteBatch.DrawString(font, "camera delta:" + Delta, new Vector2(500, 50), Color.Black);
            }
        }
    }
}
