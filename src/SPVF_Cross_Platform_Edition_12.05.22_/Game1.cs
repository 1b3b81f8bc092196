/*
 * Runs the whole game on the Microsoft.Xna.Framework Game loop: the constructor sizes the window
 * from a config file, and Initialize loads textures, font and sounds and builds one fixed level as
 * a list of game objects plus two decor layers. Update polls Controls once per frame and steps a
 * small state machine kept in mode: menu (0), play (1), and two death screens (2, 3). In play it
 * updates every object and then the player, and reads the player's stats to decide on death. Draw
 * paints the background, back decor, objects, then the player or an overlay for the current mode,
 * then front decor, all shifted by the camera's Delta. The isEnterDown and isEscDown flags are
 * shared by every mode so that one key press acts only once.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace SPVF_Cross_Platform_Edition_12._05._22_
{
    /// <summary>
    /// Owns every shared piece of game state; Update and Draw branch on the same mode and isPause
    /// fields, so a new screen needs a matching branch in both.
    /// </summary>
    public class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// Loaded before the GraphicsDeviceManager exists; its Width, Height, FullScreen and Volume
        /// are read here, and the same instance is handed to the camera, the player and every Make
        /// call that takes it.
        /// </summary>
        private Config cfg;
        private Color bgColor;
        private Texture2D sprites;
        private Texture2D bg;
        private Texture2D trees;
        private SpriteFont font;
        
        // Список объектов
        private List<GameObject> GOs = new List<GameObject>();
        
        // Списки декораций, задний и передний план
        private List <Decor> decors1 = new List<Decor>();
        /// <summary>
        /// Foreground layer, drawn after the player and after the pause and death panels, so these
        /// trees can cover them; only the menu is drawn over it.
        /// </summary>
        private List <Decor> decors2 = new List<Decor>();
        
        // Звуки и музкальный трек
        private SoundEffectInstance main;
        /// <summary>
        /// Built from sounds[2] without looping and played once on each switch into mode 2 or 3.
        /// </summary>
        private SoundEffectInstance death;
        /// <summary>
        /// Index 0 is the looping main track, 1 the jump sound, 2 the death track; the whole array
        /// goes to each Player, including the one rebuilt on restart.
        /// </summary>
        private SoundEffect[] sounds = new SoundEffect[3];
        

        private Player player; 
        /// <summary>
        /// Filled by player.GetStats() on every unpaused play frame: index 0 is tested for &lt;= 0,
        /// index 1 for &gt;= 100, and index 2 is shown as seconds survived. It stays null until the
        /// first play frame, and the death screens that print it are only reached after that.
        /// </summary>
        private int[] playerStats;
        private Controls controls; // Управление
        private bool isEnterDown; // Зажат Enter?
        private bool isEscDown; // Зажат Esc?
        /// <summary>
        /// Starts true, but the menu's Enter handler clears it when switching to mode 1, so play
        /// always begins unpaused.
        /// </summary>
        private bool isPause = true; // Во время игры - на паузе?
        /// <summary>
        /// Mode 2 is entered when playerStats[0] falls to 0 or below, and mode 3 when
        /// playerStats[1] reaches 100; Enter on either screen returns to 1.
        /// </summary>
        private int mode; // 0 - Меню, 1 - игра, 2 и 3 - экраны смерти.
        /// <summary>
        /// Its Delta is the horizontal offset passed to every world draw call; restarting a game
        /// resets it to 0.
        /// </summary>
        private Camera camera; // Камера
        
         /// <summary>
         /// Window preferences are set here, before Initialize creates the graphics device.
         /// Relative asset names given to Content.Load then resolve under the Content folder.
         /// </summary>
         public Game1()
        {
            cfg = new Config("conf.txt");
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = cfg.Width; // Размеры окна из конфига
            graphics.PreferredBackBufferHeight = cfg.Height;
            graphics.IsFullScreen = cfg.FullScreen;
            Content.RootDirectory = "Content";
        }

        protected override void Initialize()
        {
            // base.Initialize is called first because it runs LoadContent, so the graphics device
            // and spriteBatch exist before anything below uses them.
            base.Initialize();
            
            bgColor = new Color(211, 243, 248); // Цвет небо
            
            // Подгружаем контент
            sprites = Content.Load<Texture2D>("spritepack");
            bg = Content.Load<Texture2D>("bg");
            trees = Content.Load<Texture2D>("bg2");
            font = Content.Load<SpriteFont>("font");
            sounds[0] = Content.Load<SoundEffect>("main");
            sounds[1] = Content.Load<SoundEffect>("jump");
            sounds[2] = Content.Load<SoundEffect>("death");
            
            // Настраиваем музыку - основной трек, трек смерти
            main = sounds[0].CreateInstance();
            // The music plays at 70 percent of the configured volume; for example, a cfg.Volume of
            // 1 gives 0.7. The death track uses the full value.
            main.Volume = (float)cfg.Volume * 0.7f;
            // Looping keeps the track going; Update also restarts it whenever its state reads
            // Stopped during play.
            main.IsLooped = true;
            death = sounds[2].CreateInstance();
            death.Volume = (float)cfg.Volume;
            
            // Стартовая камера - координатами и размерами хитбокса, классом-конфигом, скоростью движения
            camera = new Camera(new Rectangle(400, 0, 200, cfg.Height), new Rectangle(cfg.Width - 600, 0, 200, cfg.Height), 7, cfg);
            
            
            // Игрок - координаты, размеры хитбокса и спрайта, звуки, ссылка на контент
            player = new Player(new Vector2(800, 582), cfg, new Rectangle(16,16,32,48), sounds, "player");
            
            // Все объекты - вызываем из класса-помощника Make, даем координаты, конфиг
            // Коды всех объектов и их координаты известны, 
            // каждый объект при создании наследует от класса GameObject, 
            // который имеет метод Draw, и метод Update. 
            // Подробнее о каждом в своем классе.
            
            //----------------------------------------------------------------------------- ПОЛ, СТЕНЫ, ПЛАТФОРМЫ И БУДКИ
            GOs.Add(Make.Floor(new Vector2(-16, 41 * 16), cfg));
            
            // Ground tiles step 4 tiles of 16 px, that is 64 px apart, all at y = 41 * 16 = 656.
            // This row runs from -60 * 16 = -960 up to 184 * 16 = 2944.
            GOs.Add(Make.Floor(new Vector2(-60 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(-56 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(-52 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(-48 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(-44 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(-40 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(-36 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(-32 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(-28 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(-24 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(-20 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(-16 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(-12 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(-8 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(-4 * 16, 41 * 16), cfg));
            
            GOs.Add(Make.Floor(new Vector2(0 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(4 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(8 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(12 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(16 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(20 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(24 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(28 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(32 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(36 * 16, 41 * 16), cfg));
            
            // A different floor piece covers x 640 to 960 in 64 px steps, the span between the
            // house doors at 576 and 1024.
            GOs.Add(Make.Floor2(new Vector2(40 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor2(new Vector2(44 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor2(new Vector2(48 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor2(new Vector2(52 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor2(new Vector2(56 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor2(new Vector2(60 * 16, 41 * 16), cfg));
            
            GOs.Add(Make.Floor(new Vector2(64 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(68 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(72 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(76 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(80 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(84 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(88 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(92 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(96 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(100 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(104 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(108 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(112 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(116 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(120 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(124 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(128 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(132 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(136 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(140 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(144 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(148 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(152 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(156 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(160 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(164 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(168 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(172 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(176 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(180 * 16, 41 * 16), cfg));
            GOs.Add(Make.Floor(new Vector2(184 * 16, 41 * 16), cfg));
            
            // Lowest row of the house sits at y = 37 * 16 = 592, which is 64 px above the floor
            // row; each wall row above it is another 64 px higher.
            GOs.Add(Make.BackWall3(new Vector2(640, 37 * 16), cfg));
            GOs.Add(Make.BackWall(new Vector2(704, 37 * 16), cfg));
            GOs.Add(Make.FirePlace(new Vector2(768, 37 * 16), cfg));
            GOs.Add(Make.BackWall(new Vector2(832, 37 * 16), cfg));
            GOs.Add(Make.PotPlace(new Vector2(896, 37 * 16), cfg));
            GOs.Add(Make.BackWall3(new Vector2(960, 37 * 16), cfg));
            
            // Doors at x 576 and 1024 bracket the house. Walls are stacked at 528 and 464, the
            // roof at 400, and the single top brick at 336, above the x = 768 column.
            GOs.Add(Make.LeftDoor(new Vector2(576, 37 * 16), cfg));
            GOs.Add(Make.LeftWall(new Vector2(576, 37 * 16 - 64), cfg));
            GOs.Add(Make.BackWall(new Vector2(640, 37 * 16 - 64), cfg));
            GOs.Add(Make.BackWall2(new Vector2(704, 37 * 16 - 64), cfg));
            GOs.Add(Make.BrickWall(new Vector2(768, 37 * 16 - 64), cfg));
            GOs.Add(Make.BackWall(new Vector2(832, 37 * 16 - 64), cfg));
            GOs.Add(Make.BackWall4(new Vector2(896, 37 * 16 - 64), cfg));
            GOs.Add(Make.BackWall(new Vector2(960, 37 * 16 - 64), cfg));
            GOs.Add(Make.RightWall(new Vector2(1024, 37 * 16 - 64), cfg));
            GOs.Add(Make.RightDoor(new Vector2(1024, 37 * 16), cfg));
            
            GOs.Add(Make.LeftWall(new Vector2(576, 37 * 16 - 128), cfg));
            GOs.Add(Make.BackWall(new Vector2(640, 37 * 16 - 128), cfg));
            GOs.Add(Make.BackWall(new Vector2(704, 37 * 16 - 128), cfg));
            GOs.Add(Make.BrickWall(new Vector2(768, 37 * 16 - 128), cfg));
            GOs.Add(Make.BackWall(new Vector2(832, 37 * 16 - 128), cfg));
            GOs.Add(Make.BackWall(new Vector2(896, 37 * 16 - 128), cfg));
            GOs.Add(Make.BackWall(new Vector2(960, 37 * 16 - 128), cfg));
            GOs.Add(Make.RightWall(new Vector2(1024, 37 * 16 - 128), cfg));
            
            GOs.Add(Make.LeftRoof(new Vector2(640, 37 * 16 - 192), cfg));
            GOs.Add(Make.Roof(new Vector2(704, 37 * 16 - 192), cfg));
            GOs.Add(Make.Roof(new Vector2(768, 37 * 16 - 192), cfg));
            GOs.Add(Make.Roof(new Vector2(832, 37 * 16 - 192), cfg));
            GOs.Add(Make.Roof(new Vector2(896, 37 * 16 - 192), cfg));
            GOs.Add(Make.RightRoof(new Vector2(960, 37 * 16 - 192), cfg));
            
            GOs.Add(Make.BrickWall2(new Vector2(768, 37 * 16 - 256), cfg));
            
            // ДЕРЕВЬЯ
            decors1.Add(Make.BackTree(new Vector2(-36 * 16, 33 * 16)));
            // Back trees are Decor rather than GameObject: they get no cfg, are never updated, and
            // are drawn before all objects.
            decors1.Add(Make.Tree(new Vector2(-28 * 16, 33 * 16)));
            decors1.Add(Make.Tree(new Vector2(-20 * 16, 33 * 16)));
            decors1.Add(Make.BackTree(new Vector2(-4 * 16, 33 * 16)));
            decors1.Add(Make.BackTree(new Vector2(-12 * 16, 33 * 16)));
            decors1.Add(Make.Tree(new Vector2(-8 * 16, 33 * 16)));
            
            // The front tree goes into decors2, so it is drawn over the player and over the pause
            // and death panels.
            decors2.Add(Make.FrontTree(new Vector2(4 * 16, 33 * 16)));
            
            // A second Border is added at x = 140 * 16 = 2240 further down.
            GOs.Add(Make.Border(new Vector2(-320, 0), cfg));
            
            GOs.Add(Make.Toilet(new Vector2(-8 * 16, 33 * 16), cfg));
            
            GOs.Add(Make.WaterPlace(new Vector2(192, 37 * 16), cfg));
            
            decors1.Add(Make.BackTree(new Vector2(104 * 16, 33 * 16)));
            
            GOs.Add(Make.Coal(new Vector2(104 * 16, 37 * 16), cfg));
            
            decors1.Add(Make.BackTree(new Vector2(128 * 16, 33 * 16)));
            
            decors1.Add(Make.Igloo(new Vector2(132 * 16, 33 * 16)));
            
            decors1.Add(Make.Tree(new Vector2(116 * 16, 33 * 16)));
            
            decors1.Add(Make.Tree(new Vector2(116 * 16, 33 * 16)));
            
            GOs.Add(Make.Border(new Vector2(140 * 16, 0), cfg));
            
            decors2.Add(Make.FrontTree(new Vector2(140 * 16, 33 * 16)));
            
            decors1.Add(Make.Tree(new Vector2(140 * 16, 33 * 16)));
            
            decors1.Add(Make.Tree(new Vector2(156 * 16, 33 * 16)));
            
            decors1.Add(Make.BackTree(new Vector2(164 * 16, 33 * 16)));
            
            // Integer division followed by multiplication snaps x down to a multiple of 16; 1480 /
            // 16 * 16 would give 1472. All four values used here are already multiples of 16, so
            // they pass through unchanged.
            GOs.Add(Make.Tornado1(new Vector2(1472 / 16 * 16, 37 * 16), cfg));
            
            GOs.Add(Make.Tornado2(new Vector2(1216 / 16 * 16, 37 * 16), cfg));
            
            GOs.Add(Make.Tornado1(new Vector2(448 / 16 * 16, 37 * 16), cfg));
            
            GOs.Add(Make.Tornado2(new Vector2(256 / 16 * 16, 37 * 16), cfg));
            
            GOs.Add(Make.FirePlace(new Vector2(768, 37 * 16), cfg));
            
            // Controls is created last; Update calls its Check before reading Button on every
            // frame.
            controls = new Controls(); // Класс управления
        }

        /// <summary>
        /// Called from base.Initialize, before the textures are loaded, so only the SpriteBatch is
        /// made here.
        /// </summary>
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
        }

        protected override void UnloadContent()
        {
            
        }

        /// <summary>
        /// The order per frame is: poll input, run the branch for the current mode, release the key
        /// flags, then move the camera. The camera moves in every mode, including the menu and
        /// death screens.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            // Check must run first so Button reflects this frame. Button holds a single code, 2
            // for Enter and 3 for Esc, so only one of them is seen per frame.
            controls.Check();
            // Код ниже считывает режим игры, проверяет по кнопкам.
            // ЕСЛИ текущий режим - Меню и нажат Enter - запускаем игру и снимаем с Паузы
            // ЕСЛИ текущий режим - Меню и нажат Esc - закрываем игру
            if (mode == 0)
            {
                // Because the mode 1 branch is tested after this one, switching here also runs the
                // first play frame in this same Update call, which starts the music.
                if (controls.Button == 2 && !isEnterDown)
                {
                    isEnterDown = true;
                    mode = 1;
                    isPause = false;
                }
                
                if (controls.Button == 3 && !isEscDown)
                {
                    isEscDown = true;
                    Exit();
                }
            }

            // ЕСЛИ текущий режим - Экран смерти и нажат Esc - закрываем игру
            // ЕСЛИ текущий режим - Экран смерти и нажат Enter - начинаем новую игру с нуля!
            if (mode == 2 || mode == 3)
            {
                // Restarting replaces only the player; the objects in GOs are not rebuilt, so they
                // keep whatever state they reached. The music was stopped on death, so the Stopped
                // check in the play branch starts it again in this same frame.
                if (controls.Button == 2 && !isEscDown)
                {
                    isEscDown = true;
                    // Uses the same start position, hitbox and sounds as the player created in
                    // Initialize.
                    player = new Player(new Vector2(800, 582), cfg, new Rectangle(16,16,32,48), sounds, "player");
                    mode = 1;
                    isPause = false;
                    camera.Delta = 0;
                }

                if (controls.Button == 3 && !isEnterDown)
                {
                    isEnterDown = true;
                    Exit();
                }
            }

            // ЕСЛИ текущий режим - Игра!
            if (mode == 1)
            {
                // ЕСЛИ игра не на паузе
                if (!isPause)
                {
                    // Если музыка не играет - играет её :)
                    if(main.State == SoundState.Stopped)
                        main.Play();
                    // ЕСЛИ нажат Esc - поставить игру на паузу, остановить музыку
                    if (controls.Button == 3 && !isEscDown)
                    {
                        // The music is paused rather than stopped so it can resume from the same
                        // point. The Stopped check does not restart it while the state reads
                        // Paused.
                        isEscDown = true;
                        isPause = true;
                        if(main.State == SoundState.Playing)
                            main.Pause();
                    }
                    // Обновляем объекты
                    foreach (GameObject go in GOs)
                    {
                        // Every object is updated before the player and receives the full list, so
                        // objects can see one another.
                        go.Update(gameTime, controls, GOs);
                    }
                    
                    // The player moves after the objects, so it reacts to their state from this
                    // frame.
                    player.Update(gameTime, controls, GOs);
                    playerStats = player.GetStats();
                    
                    // Если у игрока здоровье кончилось - ставим 2 режим и проигрываем трек смерти
                    if (playerStats[0] <= 0)
                    {
                        // Stopping, rather than pausing, leaves the track in the Stopped state, so
                        // the next game starts it from the beginning.
                        if(main.State == SoundState.Playing)
                            main.Stop();
                        death.Play();
                        // If both death checks are true in the same frame, the later one wins:
                        // mode ends at 3 and death.Play is called twice.
                        mode = 2;
                    }
                    // Если заряд статуса кончился - ставим 3 режим и проигрываем трек смерти
                    if (playerStats[1] >= 100)
                    {
                        if(main.State == SoundState.Playing)
                            main.Stop();
                        death.Play();
                        mode = 3;
                    }
                }
                // Если игра на паузе
                else
                {
                    // ЕСЛИ нажат Esc - снимаем с паузы, возобновляем музыку
                    if (controls.Button == 3 && !isEscDown)
                    {
                        // Resume only applies if the track is still Paused.
                        isEscDown = true;
                        isPause = false;
                        if(main.State == SoundState.Paused)
                            main.Resume();
                    }

                    // Enter while paused exits the game, which matches the pause panel's "Enter -
                    // yes" prompt.
                    if (controls.Button == 2 && !isEnterDown)
                    {
                        isEnterDown = true;
                        Exit();
                    }
                }
            }
            
            
            // Проверяет, отпущены ли кнопки - нужно для того, чтоб onetime-кнопки не срабатывали 
            // повторно, пока кнопка зажата.
            if (controls.Button != 2)
                isEnterDown = false;
            // A flag is cleared only once Button stops reporting its key. Example: Esc held for
            // several frames fires on the first frame and sets isEscDown; later frames still read
            // 3, so nothing repeats until Esc is released. Because Button holds one code, pressing
            // Enter also clears isEscDown.
            if (controls.Button != 3)
                isEscDown = false;
            
            // Обновляем камеру
            camera.Move(player);
            
            base.Update(gameTime);
        }

        /// <summary>
        /// Sprites are drawn in call order, so the order of code here is the layer order, from sky
        /// at the back to the menu in front.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            // The sky colour fills whatever the background textures do not cover.
            GraphicsDevice.Clear(bgColor);

            // Deferred mode with null states uses the default blend, sampler and rasterizer
            // settings and keeps draw calls in the order given.
            spriteBatch.Begin(SpriteSortMode.Deferred, null, null, null, null, null);
            
            // Код ниже считывает режим игры, отрисовывает всех объектов.
            // ЕСЛИ режим - Меню, отрисовываем объекты и текст
            // ЕСЛИ режим - игра, отрисовываем Объекты и Игрока. ЕСЛИ игра НА ПАУЗЕ, вместо Игрока отрисовываем надпись.
            // ЕСЛИ режим - Экран смерти - отрисовываем объекты и надпись: Проиграл, продержался XXX.
            DrawBackground();

            foreach (Decor d in decors1)
            {
                d.Draw(spriteBatch, sprites, camera.Delta);
            }

            // Objects are drawn in every mode, so the level shows behind the menu, the pause panel
            // and the death panels.
            foreach (GameObject go in GOs)
            {
                go.Draw(spriteBatch, sprites, font, camera.Delta);
            }
            
            if (mode == 1)
            {
                // ЕСЛИ игра не на паузе - рисуем игрока, камеру с хп баром
                if (!isPause)
                {
                    // The player and the camera's bar are drawn only during unpaused play; the
                    // pause and death screens leave the player out.
                    player.Draw(spriteBatch, sprites, font, camera.Delta);
                    // Gets no Delta, so the camera's own drawing stays fixed to the screen.
                    camera.Draw(spriteBatch, sprites, font);
                }
                // ЕСЛИ игра НА ПАУЗЕ - ставим плашку паузы
                else
                {
                    // The panel is centred horizontally from Width / 2 - 120 and is 230 px wide;
                    // with Width 1280 it spans x 520 to 750. The y position is fixed at 280
                    // whatever the window height. A 64 by 63 patch of the sprite sheet is
                    // stretched to 230 by 85.
                    spriteBatch.Draw(sprites, new Rectangle(cfg.Width / 2 - 120, 280, 230, 85), new Rectangle(256, 513, 64, 63), Color.White);
                    spriteBatch.DrawString(font, "Хочешь выйти из игры?", new Vector2(cfg.Width / 2 - 110, 290), Color.Black);
                    spriteBatch.DrawString(font, "[Esc] - Нет", new Vector2(cfg.Width / 2 - 110, 320), Color.Black);
                    spriteBatch.DrawString(font, "[Enter] - Да", new Vector2(cfg.Width / 2 - 110, 335), Color.Black);
                }
            }
            
            // ЕСЛИ режим - смерть от холода - отрисовываем надпись: Проиграл, продержался XXX.
            if (mode == 2)
            {
                // Same panel, made 125 px tall to fit five lines. playerStats[2] holds the value
                // from the frame on which death was detected.
                spriteBatch.Draw(sprites, new Rectangle(cfg.Width / 2 - 120, 280, 230, 125), new Rectangle(256, 513, 64, 63), Color.White);
                spriteBatch.DrawString(font, "Панк умер от холода,", new Vector2(cfg.Width / 2 - 110, 290), Color.Black);
                spriteBatch.DrawString(font, "продержавшись " + playerStats[2] + " сек.", new Vector2(cfg.Width / 2 - 110, 305), Color.Black);
                spriteBatch.DrawString(font, "Еще раз?", new Vector2(cfg.Width / 2 - 110, 335), Color.Black);
                spriteBatch.DrawString(font, "[Esc] - Нет", new Vector2(cfg.Width / 2 - 110, 365), Color.Black);
                spriteBatch.DrawString(font, "[Enter] - Да", new Vector2(cfg.Width / 2 - 110, 380), Color.Black);
            }
            
            // ЕСЛИ режим - смерть от "стыда" - отрисовываем надпись: Проиграл, продержался XXX.
            if (mode == 3)
            {
                // Made taller again, to 145 px, for the extra hint line.
                spriteBatch.Draw(sprites, new Rectangle(cfg.Width / 2 - 120, 280, 230, 145), new Rectangle(256, 513, 64, 64), Color.White);
                spriteBatch.DrawString(font, "Панк умер от \"стыда\",", new Vector2(cfg.Width / 2 - 110, 290), Color.Black);
                spriteBatch.DrawString(font, "продержавшись " + playerStats[2] + " сек.", new Vector2(cfg.Width / 2 - 110, 305), Color.Black);
                spriteBatch.DrawString(font, "Води панка в туалет!", new Vector2(cfg.Width / 2 - 110, 320), Color.Black);
                spriteBatch.DrawString(font, "Еще раз?", new Vector2(cfg.Width / 2 - 110, 350), Color.Black);
                spriteBatch.DrawString(font, "[Esc] - Нет", new Vector2(cfg.Width / 2 - 110, 380), Color.Black);
                spriteBatch.DrawString(font, "[Enter] - Да", new Vector2(cfg.Width / 2 - 110, 395), Color.Black);
            }
            
            // Рисуем передний план - передние деревья
            foreach (Decor d in decors2)
            {
                // Drawn after the mode overlays, so front trees can overlap the pause and death
                // panels.
                d.Draw(spriteBatch, sprites, camera.Delta);
            }
            
            // The menu is drawn last, above the front decor, so nothing covers it.
            if (mode == 0)
            {
                // A 128 by 64 region of the sprite sheet is centred horizontally at y 190, above
                // the text panel.
                spriteBatch.Draw(sprites, new Rectangle(cfg.Width / 2 - 64, 190, 128, 64), new Rectangle(320, 512, 128, 64), Color.White);
                
                // A wider 600 by 225 panel, centred from Width / 2 - 300, with the text indented
                // 15 px inside it.
                spriteBatch.Draw(sprites, new Rectangle(cfg.Width / 2 - 300, 285, 600, 225), new Rectangle(256, 513, 64, 63), Color.White);
                spriteBatch.DrawString(font, "Игра создана в рамках \"Siberian Game Jam - Май 2022\"", new Vector2(cfg.Width / 2 - 285, 290), Color.Black);
                spriteBatch.DrawString(font, "Игра сделана в \"соло режиме\". Весь контент (графика, звук)", new Vector2(cfg.Width / 2 - 285, 305), Color.Black);
                spriteBatch.DrawString(font, "и код, соотвественно, созданы во время джема.", new Vector2(cfg.Width / 2 - 285, 320), Color.Black);
                spriteBatch.DrawString(font, "Цель игры - не замерзнуть. Грейся у печи, пей чай!", new Vector2(cfg.Width / 2 - 285, 350), Color.Black);
                
                spriteBatch.DrawString(font, "Управление:", new Vector2(cfg.Width / 2 - 285, 380), Color.Black);
                spriteBatch.DrawString(font, "[Стрелки] - движение влево и вправо", new Vector2(cfg.Width / 2 - 285, 395), Color.Black);
                spriteBatch.DrawString(font, "[Enter] - взаимодействие с окружением", new Vector2(cfg.Width / 2 - 285, 410), Color.Black);
                spriteBatch.DrawString(font, "[Space] - прыжок", new Vector2(cfg.Width / 2 - 285, 425), Color.Black);
            
                spriteBatch.DrawString(font, "Автор: Иван Петров / Ivan Petrov.", new Vector2(cfg.Width / 2 - 285, 455), Color.Black);
                spriteBatch.DrawString(font, "[Enter] - играть / [Esc] - Выход", new Vector2(cfg.Width / 2 - 285, 485), Color.Black);
            }
            
            // End sends the whole batch to the device; nothing is drawn before this call.
            spriteBatch.End();

            base.Draw(gameTime);
        }

        /// <summary>
        /// Vertical parallax driven by the player's height: the cast applies to Y before the
        /// integer division. At the start Y 582 gives 58, so bg is drawn at 58 and trees at 6; at Y
        /// 482 it gives 48, putting bg at 48 and trees at 16. The two layers move in opposite
        /// directions, and neither uses camera.Delta, so they never scroll sideways.
        /// </summary>
        private void DrawBackground()
        {
            int y = (int)player.GetPosition().Y/10;
            spriteBatch.Draw(bg, new Vector2(0, y), Color.White);
            spriteBatch.Draw(trees, new Vector2(0, 64 - y), Color.White);
        }
    }
}
