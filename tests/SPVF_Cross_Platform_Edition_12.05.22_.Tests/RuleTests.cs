/*
 * Checks the refusals, timed rules and world edges behind the jobs in JobTests, using the same
 * Driver. Answer presses Enter and returns the player's second note, the reply to that press, so
 * each refusal is read as the text set by that press.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace SPVF_Cross_Platform_Edition_12._05._22_.Tests
{
    // The rules, branches and refusals that the jobs rest on.
    public class RuleTests
    {
        [Fact]
        public void Interact_RefusesWhatThePlayerCannotDo()
        {
            using var d = new Driver();
            d.Play();
            var p = d.Player;
            string Answer()
            {
                d.Press(Keys.Enter);
                return Driver.Get<string>(p, "note2");
            }

            d.Place(780);
            Assert.Equal("Сначала набери!", Answer());
            d.Place(1680);
            Assert.Equal("Взял!", Answer());
            // The second Enter at the coal heap must be refused because coal is already carried,
            // and water is refused for the same reason.
            Assert.Equal("Не куда класть!", Answer());
            d.Place(180);
            Assert.Equal("Не куда класть!", Answer());

            Driver.Set(p, "haveCoal", false);
            Driver.Set(p, "water", 0);
            d.Place(900);
            Assert.Equal("Ага, а воды принести?!", Answer());
            Driver.Set(p, "water", 50);
            Driver.Set(p, "fuel", 80);
            // With water 50 but fuel already 80, the kettle must refuse the tea.
            Assert.Equal("НЕКУДА БОЛЬШЕ!", Answer());

            d.Place(-120);
            Assert.Equal("Мне не надо!", Answer());
            d.Place(500);
            d.Frames(2, 501);
            Assert.Equal("Чего тычешь?", Answer());
        }

        [Fact]
        public void Survive_ColdOutsideOrBesideAnEmptyStoveTheWeatherTurnsAndTheNeedGrows()
        {
            using var d = new Driver();
            d.Play();
            var p = d.Player;
            Driver.Set(p, "hp", 50);
            d.Place(300);
            // Outside at X 300, one tick must take hp from 50 to 49; beside the stove with coal 0,
            // the next tick must take one more.
            d.Frames(2, 501);
            Assert.Equal(49, Driver.Get<int>(p, "hp"));

            Driver.Set(p, "coal", 0);
            d.Place(800);
            d.Frames(2, 501);
            Assert.Equal(48, Driver.Get<int>(p, "hp"));

            // Seven more seconds must bring the weather countdown to 1; the tick after sets it
            // back to 10 and the temperature into 0..3.
            d.Frames(14, 501);
            Assert.Equal(1, Driver.Get<int>(p, "tempChange"));
            d.Frames(2, 501);
            Assert.Equal(10, Driver.Get<int>(p, "tempChange"));
            Assert.InRange(Driver.Get<int>(p, "temperature"), 0, 3);

            Driver.Set(p, "needtoilet", true);
            Driver.Set(p, "fuel", 0);
            d.Frames(3, 501);
            // While the toilet need is set, about 1.5 seconds of ticks must raise fuel from 0 to
            // 2.
            Assert.Equal(2, Driver.Get<int>(p, "fuel"));
        }

        [Fact]
        public void Walk_TheWorldsEdgesPutThePlayerBackInRange()
        {
            using var d = new Driver();
            d.Play();
            // One 31 ms frame after placing the player past either edge must clamp X to 2176 on
            // the right and 0 on the left.
            d.Place(2400);
            d.Frames(1, 31);
            Assert.Equal(2176, d.Player.GetPosition().X);
            d.Place(-400);
            d.Frames(1, 31);
            Assert.Equal(0, d.Player.GetPosition().X);
        }
    }
}
