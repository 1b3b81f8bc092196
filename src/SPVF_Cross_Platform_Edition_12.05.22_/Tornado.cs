/*
 * A hazard that cycles through four animation frames. Every four seconds it either returns to its
 * starting position or drops five 64-pixel rows below it, chosen by its own random generator; the
 * player's collision code reacts to its mark.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

namespace SPVF_Cross_Platform_Edition_12._05._22_
{
    public class Tornado : GameObject
    {
        private Timer animTimer;
        private Timer blinkTimer;
        private int frame;
        private int deltaY;

        Vector2 defPosition;


        private Random rnd;

        public Tornado(Vector2 position, Config cfg, Rectangle collider, string mark) : base(position, cfg, collider, mark)
        {
            animTimer = new Timer(70);
            blinkTimer = new Timer(4000);
            frame = 0;
            deltaY = 0;
            defPosition = position;
        }

        /// <summary>
        /// Must be called before blinkTimer first fires, since Update uses rnd without creating it.
        /// </summary>
        public void SetRnd(int seed)
        {
            rnd = new Random(seed);
        }

        public override void Update(GameTime gameTime, Controls controls, List<GameObject> GOs)
        {
            if (animTimer.Ticking(gameTime))
            {
                frame++;

                if (frame > 3)
                {
                    frame = 0;
                }
            }

            if (blinkTimer.Ticking(gameTime))
            {
                // Next(0,5) yields 0 to 4, so the values 3 and 4 give a 2 in 5 chance of the
                // lowered spot, 320 pixels down.
                if (rnd.Next(0, 5) > 2)
                {
                    deltaY = 5;
                }
                else
                {
                    deltaY = 0;
                }

                SetPosition(defPosition + new Vector2(0, deltaY * 64));
                
            }
        }

        public override void Draw(SpriteBatch spriteBatch, Texture2D sprites, SpriteFont font, int delta)
        {
            spriteBatch.Draw(sprites, position - new Vector2(delta, 0), new Rectangle(frame * 64, 512, 64, 64), Color.White);
        }
    }
}
