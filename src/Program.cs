/*
 * Entry point: creates a Game1, runs it, and disposes it once Run returns.
 */
using System;

namespace Rockets__n__Rocks__n__Rocks__n__Rocks
{
    public static class Program
    {
        [STAThread]
        static void Main()
        {
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }

}
