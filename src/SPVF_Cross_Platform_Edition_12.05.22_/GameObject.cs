/*
 * Base for every object placed in the level. It keeps a world position together with an absolute
 * collider rectangle moved in step with it, a mark string that other objects compare against, and
 * a source rectangle for drawing. Subclasses override Update and Draw and move only through Move
 * and SetPosition, so the collider stays aligned with the position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace SPVF_Cross_Platform_Edition_12._05._22_
{
    public class GameObject
    {
        protected Vector2 position;
        protected Rectangle collider;
        protected Config cfg;
        protected Vector2 delta;
        protected Rectangle drawRect;
        protected string mark;

        public GameObject(Vector2 position, Config cfg, Rectangle collider, string mark)
        {
            this.position = position;
            this.cfg = cfg;
            this.collider = collider;
            // The collider passed in is relative to position and becomes absolute here, while
            // delta keeps the offset: position (100,200) with collider offset (8,4) gives a
            // collider at (108,204) and delta (-8,-4).
            this.collider.X = (int)this.position.X + this.collider.X;
            this.collider.Y = (int)this.position.Y + this.collider.Y;
            delta = new Vector2(position.X - this.collider.X, position.Y - this.collider.Y);
            this.mark = mark;
        }

        public GameObject(Vector2 position, Config cfg, Rectangle collider, SoundEffect[] sounds, string mark)
        {
            this.position = position;
            this.cfg = cfg;
            this.collider = collider;
            this.collider.X = (int)this.position.X + this.collider.X;
            this.collider.Y = (int)this.position.Y + this.collider.Y;
            delta = new Vector2(position.X - this.collider.X, position.Y - this.collider.Y);
            this.mark = mark;
        }

        public virtual void Update(GameTime gameTime, Controls controls, List<GameObject> GOs)
        {

        }

        /// <summary>
        /// delta is the horizontal scroll of the view and is subtracted from X only.
        /// </summary>
        public virtual void Draw(SpriteBatch spriteBatch, Texture2D sprites, SpriteFont font, int delta)
        {
            spriteBatch.Draw(sprites, position - new Vector2(delta,0), drawRect, Color.White);
            if (cfg.DebugMode)
            {
                spriteBatch.Draw(sprites, new Rectangle(collider.X - delta, this.collider.Y, collider.Width, this.collider.Height), new Rectangle(320, 0, 64, 64), new Color(Color.Red, 0.5f));
            }
        }

        public string GetMark()
        {
            return mark;
        }

        public void SetDrawRect(Rectangle rect)
        {
            drawRect = rect;
        }

        public Vector2 GetPosition()
        {
            return position;
        }

        protected void SetPosition(Vector2 position)
        {
            this.position = position;
            // Rebuilds the collider from the stored offset: with delta (-8,-4), moving to
            // (150,200) puts the collider at (158,204).
            collider.X = (int)(this.position.X - delta.X);
            collider.Y = (int)(this.position.Y - delta.Y);
        }

        public Rectangle GetCollider()
        {
            return collider;
        }

        protected void Move(Vector2 offset)
        {
            position += offset;
            collider.X += (int)offset.X;
            collider.Y += (int)offset.Y;
        }
    }
}
