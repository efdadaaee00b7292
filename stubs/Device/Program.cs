// Stand-in for the unit, started next to the example: it prints each command it receives and
// sends each line typed on its input, such as BSTATUS B2=1, as a message from the unit.
using System;
using System.Threading;

namespace Device
{
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: Device ADDRESS PORT SWITCH_ADDRESS");
                return 2;
            }

            Unit unit = new Unit(args[0], int.Parse(args[1]), args[2]);
            unit.CommandReceived += command => Console.WriteLine("< " + command);
            unit.Start();
            Console.WriteLine("unit on {0}:{1}", args[0], unit.GetPort());

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                try
                {
                    if (line.Trim().Length > 0)
                        unit.SendMessage(line.Trim());
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            // With its input closed, the unit goes on answering until it is stopped.
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
