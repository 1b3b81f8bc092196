using System;

namespace SPVF_Cross_Platform_Edition_12._05._22_
{
    /// <summary>
    /// Основной класс для запуска игры.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Главная точка входа для игры.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Run blocks until the game exits; the using block then disposes it.
            using (var game = new Game1())
                game.Run();
        }
    }
}
