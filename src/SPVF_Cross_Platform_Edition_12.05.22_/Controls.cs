using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace SPVF_Cross_Platform_Edition_12._05._22_
{
    public class Controls
    {
        public int A { get; private set; }
        public int B { get; private set; }

        public Controls()
        {
            A = 0;
            B = 0;
        }

        public void Check()
        {
            if (Keyboard.GetState().IsKeyUp(Keys.Left))
            {
                A = 0;
            }

            if (Keyboard.GetState().IsKeyUp(Keys.Right))
            {
                A = 0;
            }

            if (Keyboard.GetState().IsKeyUp(Keys.Space) || Keyboard.GetState().IsKeyUp(Keys.Enter) || Keyboard.GetState().IsKeyUp(Keys.Escape))
            {
                B = 0;
            }

            if (Keyboard.GetState().IsKeyDown(Keys.Left))
            {
                A = -1;
            }

            if (Keyboard.GetState().IsKeyDown(Keys.Right))
            {
                A = 1;
            }

            if (Keyboard.GetState().IsKeyDown(Keys.Space))
            {
                B = 1;
            }
            if (Keyboard.GetState().IsKeyDown(Keys.Enter))
            {
                B = 2;
            }
            if (Keyboard.GetState().IsKeyDown(Keys.Escape))
            {
                B = 3;
            }
        }
    }
}
