// Stand-in for Small Basic's TextWindow: the text window is the terminal, and the end of its input closes it.
using System;

namespace Microsoft.SmallBasic.Library
{
    public static class TextWindow
    {
        private static bool _visible;

        public static void Clear()
        {
            Console.Clear();
        }

        public static void Write(Primitive data)
        {
            _visible = true;
            Console.Write(data.ToString());
        }

        public static void WriteLine(Primitive data)
        {
            Write(data);
            Console.WriteLine();
        }

        public static Primitive Read()
        {
            string line = Console.ReadLine();
            if (line == null)
            {
                Environment.Exit(0);
            }
            return line;
        }

        public static void PauseIfVisible()
        {
            if (_visible)
            {
                Console.WriteLine("Press any key to continue...");
                Console.ReadKey(true);
            }
        }
    }
}
