/*
 * Polls the keyboard on each call to Check. It turns the arrow keys into a Direction of -1, 0 or
 * 1, and turns Space, Enter and Escape into a Button code of 1, 2 or 3, with 0 meaning none.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace SPVF_Cross_Platform_Edition_12._05._22_
{
    public class Controls
    {
        public int Direction { get; private set; }
        public int Button { get; private set; }

        public Controls()
        {
            Direction = 0;
            Button = 0;
        }

        public void Check()
        {
            if (Keyboard.GetState().IsKeyUp(Keys.Left))
            {
                Direction = 0;
            }

            if (Keyboard.GetState().IsKeyUp(Keys.Right))
            {
                Direction = 0;
            }

            // Button is zeroed unless all three action keys are held, and the key-down checks
            // below then set it again.
            if (Keyboard.GetState().IsKeyUp(Keys.Space) || Keyboard.GetState().IsKeyUp(Keys.Enter) || Keyboard.GetState().IsKeyUp(Keys.Escape))
            {
                Button = 0;
            }

            if (Keyboard.GetState().IsKeyDown(Keys.Left))
            {
                Direction = -1;
            }

            if (Keyboard.GetState().IsKeyDown(Keys.Right))
            {
                Direction = 1;
            }

            // Later checks overwrite earlier ones, so with several keys held Escape beats Enter,
            // Enter beats Space, and Right beats Left.
            if (Keyboard.GetState().IsKeyDown(Keys.Space))
            {
                Button = 1;
            }
            if (Keyboard.GetState().IsKeyDown(Keys.Enter))
            {
                Button = 2;
            }
            if (Keyboard.GetState().IsKeyDown(Keys.Escape))
            {
                Button = 3;
            }
        }
    }
}
