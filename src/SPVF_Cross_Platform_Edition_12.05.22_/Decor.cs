/*
 * Draws a static scenery sprite at a world position. Draw subtracts the given horizontal offset so
 * the piece scrolls with the view, and it copies the drawRect area of the sprite sheet unscaled
 * and untinted.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace SPVF_Cross_Platform_Edition_12._05._22_
{
    public class Decor
    {
        protected Vector2 position;
        protected Vector2 delta;
        protected Rectangle drawRect;

        protected string mark;

        public Decor(Vector2 position, Rectangle drawRect)
        {
            this.position = position;
            this.drawRect = drawRect;
        }

        /// <summary>
        /// Virtual so derived decor can render differently; only x is shifted, and y stays fixed.
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch, Texture2D sprites, int delta)
        {
            spriteBatch.Draw(sprites, position - new Vector2(delta, 0), drawRect, Color.White, 0, Vector2.Zero, 1, SpriteEffects.None, 0);
        }
    }
}
