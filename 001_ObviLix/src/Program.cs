using System;

namespace ObviLix
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
        }
    }
}
