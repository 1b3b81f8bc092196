/*
 * The player character and most of the game's rules. Each Update reads Controls, then advances
 * timed survival stats: health, stove coal, kettle water, a toilet meter and seconds survived. It
 * then handles Enter actions, moves the player with acceleration, jumping and gravity in 30 ms
 * steps, and resolves collisions against the shared GameObject list by mark string. Collisions set
 * executable and a hint text that a later Enter press acts on, so interaction spans frames. Draw
 * renders the stove flames, the character layers, carried items, the hints and a screen-fixed
 * status panel.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;

namespace SPVF_Cross_Platform_Edition_12._05._22_
{
    public class Player : GameObject
    {
        /// <summary>
        /// variation selects the body sprite column by health band, frame is the walk animation
        /// column, and fireFrame is the stove flame column, which is 0 while the stove is out.
        /// </summary>
        private int variation;
        private int frame;
        private int fireFrame;
        private SpriteEffects effect;
        private Timer runTimer;
        private Timer animTimer;
        private Timer stopTimer;
        private Timer noteTimer;
        private Timer note2Timer;
        private Timer weatherTimer;
        private Timer toiletTimer;
        private Timer fireTimer;

        private int speed;
        private Vector2 velocity;
        private Vector2 impulse;
        private int direction;
        /// <summary>
        /// gravity, force and impulse.Y add up to the vertical velocity on each run step; force
        /// equals -gravity only while standing, which cancels gravity.
        /// </summary>
        private int gravity;
        private int force;
        private int speedJump;
        /// <summary>
        /// isADown and isStartDown make Space and Enter act once per press, until the button code
        /// moves away from them.
        /// </summary>
        private bool isADown;
        private bool isStartDown;
        private bool isESCDown;
        private Vector2 lastPosition;
        private bool isBordered;
        private bool doNote;
        private string note;
        private bool doNote2;
        private string note2;
        private bool haveCoal;
        private bool haveWater;
        /// <summary>
        /// executable names the object the next Enter press acts on: fire, pot, toilet, coal,
        /// water, or empty.
        /// </summary>
        private string executable;
        /// <summary>
        /// fuel is the toilet meter shown in the panel, from 0 to 100; needtoilet makes it grow.
        /// </summary>
        private int fuel;
        private bool needtoilet;
        private int hp;
        private int coal;
        private int water;
        private int temperature;
        private int tempChange;
        private int totalTime;

        private SoundEffectInstance main;
        private SoundEffectInstance jump;
        private SoundEffectInstance death;

        public Player(Vector2 position, Config cfg, Rectangle collider, SoundEffect[] sounds, string mark) : base(position, cfg, collider, sounds, mark)
        {
            this.mark = mark;
            variation = 0;
            frame = 0;
            fireFrame = 0;
            effect = SpriteEffects.None;
            // All periods are in milliseconds; weatherTimer at 1000 makes each weather step one
            // second, which is the unit of both tempChange and totalTime.
            animTimer = new Timer(50);
            runTimer = new Timer(30);
            stopTimer = new Timer(50);
            noteTimer = new Timer(500);
            note2Timer = new Timer(500);
            weatherTimer = new Timer(1000);
            toiletTimer = new Timer(1500);
            fireTimer = new Timer(150);
            speed = 5;
            impulse = new Vector2(1, 0);
            velocity = Vector2.Zero;
            direction = 1;
            gravity = 7;
            force = 0;
            speedJump = 22;
            isBordered = false;
            doNote = false;
            note = "";
            note2 = "";
            haveCoal = false;
            executable = "";
            isADown = false;
            isStartDown = false;
            fuel = 0;
            needtoilet = false;
            hp = 100;
            coal = 100;
            water = 50;
            haveWater = false;
            temperature = 0;
            tempChange = 10;
            totalTime = 0;

            // sounds must hold at least three effects: a looping track played at half volume,
            // followed by the jump and death sounds.
            main = sounds[0].CreateInstance();
            main.Volume = (float)cfg.Volume / 2;
            main.IsLooped = true;
            jump = sounds[1].CreateInstance();
            jump.Volume = (float)cfg.Volume;
            death = sounds[2].CreateInstance();
            death.Volume = (float)cfg.Volume;
        }

        public override void Update(GameTime gameTime, Controls controls, List<GameObject> GOs)
        {
            // Saved before any movement so the collision code can tell whether the player went up
            // or down this frame.
            lastPosition = position;

            // Health bands pick the body sprite; health of exactly 90, 70, 50 or 20 falls in no
            // band and keeps the previous variation.
            if (hp > 90)
            {
                variation = 0;
            }
            if (hp > 70 && hp < 90)
            {
                variation = 1;
            }
            if (hp > 50 && hp < 70)
            {
                variation = 2;
            }
            if (hp > 20 && hp < 50)
            {
                variation = 3;
            }
            if (hp < 20)
            {
                variation = 4;
            }

            // While the stove has coal, the flame cycles through columns 1 to 6 every 150 ms;
            // column 0 is the unlit stove.
            if (coal > 0 && fireTimer.Ticking(gameTime))
            {
                fireFrame++;

                if (fireFrame > 6)
                {
                    fireFrame = 1;
                }
            }
            if (coal == 0)
            {
                fireFrame = 0;
            }

            // noteTimer only counts while a hint is shown, and collisions later in this Update set
            // the hint again, so it stays up while touching and fades within about half a second
            // afterwards. executable is cleared with it, so Enter can still act on an object
            // briefly after leaving it.
            if (doNote && noteTimer.Ticking(gameTime))
            {
                doNote = false;
                executable = "";
            }

            if (doNote2 && note2Timer.Ticking(gameTime))
            {
                doNote2 = false;
            }

            // While the toilet is needed, the meter rises by 2 every 1.5 s, capped at 100.
            if (needtoilet && toiletTimer.Ticking(gameTime))
            {
                if (fuel < 100)
                {
                    fuel += 2;
                }

                if (fuel > 100)
                {
                    fuel = 100;
                }
            }

            // One weather step runs per second. Coal burns by 1 plus temperature (3 per second at
            // temperature 2), and every tenth step picks a new temperature from 0 to 3, since Next
            // excludes 4.
            if (weatherTimer.Ticking(gameTime))
            {
                tempChange--;

                if (coal >= 0)
                {
                    coal -= 1 + temperature;
                }

                if (tempChange <= 0)
                {
                    tempChange = 10;
                    Random rnd = new Random();
                    temperature = rnd.Next(0, 4);
                }

                if (coal < 0)
                {
                    coal = 0;
                }
                if (hp > 0)
                {
                    // Only standing strictly between X 576 and 1024 with coal in the stove heals,
                    // by 6 minus temperature; elsewhere, or with an empty stove, health drops by 1
                    // plus temperature. At exactly 576 or 1024 with coal, neither applies;
                    // totalTime counts seconds while health is above zero.
                    if (position.X < 576 || position.X > 1024 || coal <= 0)
                    {
                        hp -= 1 + temperature;
                    }
                    if (position.X > 576 && position.X < 1024 && coal > 0)
                    {
                        hp += 6 - temperature;
                    }

                    totalTime++;
                }

                if (hp > 100)
                {
                    hp = 100;
                }
                if (hp < 0)
                {
                    hp = 0;
                }
            }

            // Direction 0 leaves the facing and animation frame unchanged.
            switch (controls.Direction)
            {
                case 1:
                    effect = SpriteEffects.None;
                    direction = 1;
                    Animate(gameTime);
                    break;

                case -1:
                    effect = SpriteEffects.FlipHorizontally;
                    direction = -1;
                    Animate(gameTime);
                    break;
            }

            if (controls.Button != 3)
            {
                isESCDown = false;
            }

            // Enter acts once per press on executable, the most recently touched object; with
            // nothing touched, it shows a default reply.
            if (controls.Button == 2 && !isStartDown)
            {
                isStartDown = true;

                switch (executable)
                {
                    case ("fire"):
                        {
                            // Carried coal adds 15 to the stove, capped at 100.
                            if (haveCoal)
                            {
                                haveCoal = false;
                                coal += 15;

                                if (coal > 100)
                                {
                                    coal = 100;
                                }

                                doNote2 = true;
                                note2 = "Тепло... Хорошо!";
                            }
                            else
                            {
                                doNote2 = true;
                                note2 = "Сначала набери!";
                            }
                            break;
                        }
                    case ("pot"):
                        {
                            // Carrying water refills the kettle to 100. Otherwise each drink costs
                            // 50 water, so a full kettle gives two drinks, and drinking is refused
                            // once the toilet meter is above 70. Drinking restores full health,
                            // adds 10 to the meter and starts it filling.
                            if (haveWater)
                            {
                                water = 100;
                                haveWater = false;
                            }
                            else
                            {
                                if (water >= 50)
                                {
                                    if (fuel > 70)
                                    {
                                        doNote2 = true;
                                        note2 = "НЕКУДА БОЛЬШЕ!";
                                    }
                                    else
                                    {
                                        doNote2 = true;
                                        note2 = "Согревает!";
                                        fuel += 10;
                                        water -= 50;
                                        hp = 100;
                                        needtoilet = true;
                                    }
                                }
                                else
                                {
                                    doNote2 = true;
                                    note2 = "Ага, а воды принести?!";
                                }
                            }
                            break;
                        }
                    case ("toilet"):
                        {
                            // Using the toilet only when needed empties the meter and stops it
                            // rising.
                            if (needtoilet)
                            {
                                needtoilet = false;
                                fuel = 0;
                                doNote2 = true;
                                note2 = "Еле успел!";
                            }
                            else
                            {
                                doNote2 = true;
                                note2 = "Мне не надо!";
                            }
                            break;
                        }
                    case ("coal"):
                        {
                            if (haveCoal)
                            {
                                doNote2 = true;
                                note2 = "Не куда класть!";
                            }
                            else
                            {
                                doNote2 = true;
                                note2 = "Взял!";
                                haveCoal = true;
                            }
                            break;
                        }
                    case ("water"):
                        {
                            // Water is refused while carrying either item, whereas the coal case
                            // refuses only when coal is already carried.
                            if (haveCoal || haveWater)
                            {
                                doNote2 = true;
                                note2 = "Не куда класть!";
                            }
                            else
                            {
                                doNote2 = true;
                                note2 = "Набрал!";
                                haveWater = true;
                            }
                            break;
                        }
                    default:
                        {
                            doNote2 = true;
                            note2 = "Чего тычешь?";
                            break;
                        }
                }
            }

            // Movement advances in 30 ms steps. stopTimer only accumulates time on the steps where
            // it is polled, and it is polled even when velocity is already zero.
            if (runTimer.Ticking(gameTime))
            {
                if (controls.Direction != 0)
                {
                    // Each step adds 1 toward the facing direction, capped at speed 5; with no
                    // input, velocity moves 1 against the facing direction each time stopTimer
                    // fires.
                    velocity.X += impulse.X * direction;

                    if (Math.Abs(velocity.X) > speed)
                    {
                        velocity.X = speed * direction;
                    }
                }
                else
                {
                    if (stopTimer.Ticking(gameTime) && velocity.X != 0)
                    {
                        velocity.X -= impulse.X * direction;
                    }
                }

                // A jump needs Space newly pressed and force at -gravity, which only floor contact
                // sets, so there is no second jump before landing.
                if (controls.Button == 1 && force == -gravity && !isADown)
                {
                    isADown = true;
                    jump.Play();
                    // For example, impulse -22 becomes -21 below, so the first step moves Y by 0 +
                    // 7 - 21 = -14. The climb slows by 1 per step and peaks when impulse reaches
                    // -7; the player then falls until impulse is 0 and descent is 7 per step.
                    impulse.Y = -speedJump;
                    force = 0;
                }

                if (impulse.Y < 0)
                {
                    impulse.Y += 1;
                }
                if (impulse.Y > 0)
                {
                    impulse.Y = 0;
                }

                // A wall or border hit in the previous frame sends the player back at twice the
                // speed and flips the direction.
                if (isBordered)
                {
                    velocity.X *= -2;
                    direction *= -1;
                    isBordered = false;
                }

                velocity.Y = force + gravity + impulse.Y;

                // Speeds beyond 6 are zeroed, so a bounce from 5 (giving -10) stops dead, while a
                // bounce from 3 (giving -6) survives.
                if (velocity.X > 6 || velocity.X < -6)
                {
                    velocity.X = 0;
                }

                Move(velocity);

                // Past the left or right world limit, the player is put back inside at X 0 or
                // 2176.
                if (position.X < -320)
                {
                    SetPosition(new Vector2(0, position.Y));
                }

                if (position.X > 2304)
                {
                    SetPosition(new Vector2(2176, position.Y));
                }
            }

            // Every overlapping object is handled in list order, so when several hint objects
            // overlap, the last matching one sets the hint and executable.
            for (int i = 0; i < GOs.Count; i++)
            {
                if (collider.Intersects(GOs[i].GetCollider()))
                {
                    if (GOs[i].GetMark() == "floor")
                    {
                        // Landing while moving down makes force cancel gravity, which also enables
                        // the next jump.
                        if (lastPosition.Y < position.Y)
                        {
                            force = -gravity;
                        }

                        // If the collider reaches more than 2 pixels into the floor, the player is
                        // lifted so the 64-pixel sprite overlaps the floor top by 1 pixel, keeping
                        // contact.
                        if (collider.Y + collider.Width > GOs[i].GetCollider().Y + 2)
                        {
                            SetPosition(new Vector2(position.X, GOs[i].GetCollider().Y - 64 + 1));
                        }
                    }
                    else
                    {
                        if (GOs[i].GetMark() == "wall")
                        {
                            // Hitting a wall while rising cancels the jump impulse instead of
                            // bouncing.
                            if (lastPosition.Y > position.Y)
                            {
                                impulse.Y = 0;
                            }
                            else
                            {
                                isBordered = true;
                            }
                        }

                        if (GOs[i].GetMark() == "border")
                        {
                            isBordered = true;
                        }

                        if (GOs[i].GetMark() == "fire")
                        {
                            doNote = true;
                            note = "[ENTER] - бросить уголь";
                            executable = "fire";
                        }
                        else if (GOs[i].GetMark() == "pot")
                        {
                            if (haveWater)
                            {
                                doNote = true;
                                note = "[ENTER] - налить воды";
                                executable = "pot";
                            }
                            else
                            {
                                doNote = true;
                                note = "[ENTER] - попить чаю";
                                executable = "pot";
                            }
                        }
                        else if (GOs[i].GetMark() == "water")
                        {
                            doNote = true;
                            note = "[ENTER] - набрать воды";
                            executable = "water";
                        }
                        else if (GOs[i].GetMark() == "toilet")
                        {
                            doNote = true;
                            note = "[ENTER] - отлить";
                            executable = "toilet";
                        }
                        else if (GOs[i].GetMark() == "coal")
                        {
                            doNote = true;
                            note = "[ENTER] - набрать уголь";
                            executable = "coal";
                        }
                        else if (GOs[i].GetMark() == "tornado")
                        {
                            // The tornado drains 1 health for every frame of contact, on top of
                            // the weather loss, and leaves executable unchanged.
                            doNote = true;
                            note = "Холодно!.. Нужно прыгать!";
                            hp -= 1;
                        }
                    }
                }
            }

            // Releasing the button re-arms the once-per-press checks for the next Update.
            if (controls.Button != 1)
            {
                isADown = false;
            }

            if (controls.Button != 2)
            {
                isStartDown = false;
            }
        }

        /// <summary>
        /// Walk frames 0 to 6 advance every 50 ms, and only on frames with direction input.
        /// </summary>
        private void Animate(GameTime gameTime)
        {
            if (animTimer.Ticking(gameTime))
            {
                frame++;
                if (frame >= 7)
                {
                    frame = 0;
                }
            }
        }

        public int GetDirection()
        {
            return direction;
        }

        public int GetVelocity()
        {
            return (int)velocity.X;
        }

        /// <summary>
        /// Returns health, the toilet meter and seconds survived, in that order.
        /// </summary>
        public int[] GetStats()
        {
            return new int[] { hp, fuel, totalTime };
        }

        public override void Draw(SpriteBatch spriteBatch, Texture2D sprites, SpriteFont font, int delta)
        {
            // Both stove flames use fixed world positions shifted by the scroll offset and are
            // flipped with the player's facing.
            spriteBatch.Draw(sprites, new Vector2(768, 592) - new Vector2(delta, 0), new Rectangle(fireFrame * 64, 192, 64, 64), Color.White, 0f, Vector2.Zero, 1f, effect, 0f);
            spriteBatch.Draw(sprites, new Vector2(768, 272) - new Vector2(delta, 0), new Rectangle(fireFrame * 64, 448, 64, 64), Color.White, 0f, Vector2.Zero, 1f, effect, 0f);
            // The body column follows the health band, and the walk layer is drawn on top of it.
            spriteBatch.Draw(sprites, position - new Vector2(delta, 0), new Rectangle(variation * 64, 0, 64, 64), Color.White, 0f, Vector2.Zero, 1f, effect, 0f);
            spriteBatch.Draw(sprites, position - new Vector2(delta, 0), new Rectangle(frame * 64, 64, 64, 64), Color.White, 0f, Vector2.Zero, 1f, effect, 0f);
            if (haveCoal)
            {
                spriteBatch.Draw(sprites, position - new Vector2(delta, 0), new Rectangle(384, 320, 64, 64), Color.White, 0f, Vector2.Zero, 1f, effect, 0f);
            }
            if (haveWater)
            {
                spriteBatch.Draw(sprites, position - new Vector2(delta, 0), new Rectangle(384, 384, 64, 64), Color.White, 0f, Vector2.Zero, 1f, effect, 0f);
            }
            if (coal > 0)
            {
                // While there is coal, a 16-pixel tile is stretched over a 384 by 192 area of the
                // stove room.
                spriteBatch.Draw(sprites, new Rectangle(640 - delta, 464, 384, 192), new Rectangle(96, 672, 16, 16), Color.White);
            }


            if (cfg.DebugMode)
            {
                spriteBatch.Draw(sprites, new Rectangle(collider.X - delta, this.collider.Y, collider.Width, this.collider.Height), new Rectangle(320, 0, 64, 64), new Color(Color.Yellow, 0.5f));
                spriteBatch.DrawString(font, "speed:" + velocity, new Vector2(500, 20), Color.Black);
            }

            if (doNote)
            {
                // Hints sit 30 pixels above the player and action replies 60 pixels above, each on
                // a half-transparent dark strip.
                spriteBatch.Draw(sprites, new Rectangle((int)(position.X - delta), (int)(position.Y - 30), 250, 20), new Rectangle(384, 0, 64, 64), new Color(Color.Black, 0.5f));
                spriteBatch.DrawString(font, note, new Vector2(position.X - delta, position.Y - 30), Color.White);
            }

            if (doNote2)
            {
                spriteBatch.Draw(sprites, new Rectangle((int)(position.X - delta), (int)(position.Y - 60), 250, 20), new Rectangle(384, 0, 64, 64), new Color(Color.Black, 0.5f));
                spriteBatch.DrawString(font, note2, new Vector2(position.X - delta, position.Y - 60), Color.White);
            }

            // The panel below is drawn in screen coordinates without the scroll offset, so it
            // stays fixed while the view moves.
            spriteBatch.Draw(sprites, new Rectangle(5, 5, 310, 125),new Rectangle(256, 512, 64, 63), Color.White);
            // temperature 0 to 3 picks an 80-pixel-wide icon column; tempChange is the number of
            // seconds until the next change.
            spriteBatch.Draw(sprites, new Vector2(5, 25), new Rectangle(temperature * 80, 576, 80, 64), Color.White);
            spriteBatch.DrawString(font, tempChange + " сек.", new Vector2(20, 100), Color.Black);

            spriteBatch.DrawString(font, "Здоровье:" , new Vector2(100, 10), Color.Black);
            spriteBatch.Draw(sprites, new Rectangle(100, 28, 200, 8), new Rectangle(64, 648, 16, 16), Color.White);
            // Each bar is the stat times 2 pixels over a 200-pixel background, so 0 to 100 fills
            // it exactly; for example, hp 45 gives 90 pixels.
            spriteBatch.Draw(sprites, new Rectangle(100, 28, hp * 2, 8), new Rectangle(0, 648, 16, 16), Color.White);
            spriteBatch.DrawString(font, "Уголь в печи:", new Vector2(100, 36), Color.Black);
            spriteBatch.Draw(sprites, new Rectangle(100, 54, 200, 8), new Rectangle(64, 648, 16, 16), Color.White);
            spriteBatch.Draw(sprites, new Rectangle(100, 54, coal * 2, 8), new Rectangle(32, 648, 16, 16), Color.White);
            spriteBatch.DrawString(font, "Вода в чайнике:", new Vector2(100, 62), Color.Black);
            spriteBatch.Draw(sprites, new Rectangle(100, 84, 200, 8), new Rectangle(64, 648, 16, 16), Color.White);
            spriteBatch.Draw(sprites, new Rectangle(100, 84, water * 2, 8), new Rectangle(32, 672, 16, 16), Color.White);
            spriteBatch.DrawString(font, "Нужно в туалет:", new Vector2(100, 92), Color.Black);
            spriteBatch.Draw(sprites, new Rectangle(100, 110, 200, 8), new Rectangle(64, 648, 16, 16), Color.White);
            spriteBatch.Draw(sprites, new Rectangle(100, 110, fuel * 2, 8), new Rectangle(0, 672, 16, 16), Color.White);

            // The time label sits near the bottom middle of the configured screen size.
            spriteBatch.Draw(sprites, new Rectangle(cfg.Width / 2 - 30, cfg.Height - 30, 120, 20), new Rectangle(256, 512, 64, 63), Color.White);
            spriteBatch.DrawString(font, "Время: " + totalTime, new Vector2(cfg.Width / 2 - 25, cfg.Height - 30), Color.Black);
        }
    }
}
