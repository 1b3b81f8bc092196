/*
 * Adds each frame's elapsed milliseconds on every call to Ticking and returns true once the total
 * exceeds period, then restarts from zero; with period 50 and 16 ms frames, it fires on the fourth
 * call.
 */
using Microsoft.Xna.Framework;

namespace SPVF_Cross_Platform_Edition_12._05._22_
{
    public class Timer
    {
        private float curTime;
        private float period;

        public Timer(float period)
        {
            curTime = 0;
            this.period = period;
        }

        public bool Ticking(GameTime dt)
        {
            curTime += dt.ElapsedGameTime.Milliseconds;

            if (curTime > period)
            {
                curTime = 0;
                return true;
            }
            return false;
        }
    }
}
