// The start: the control system's part for one module. It takes the module's parameters as
// arguments, then reads typed lines, one input each, and prints every output change and the
// module's trace lines.
using System;
using System.Threading;

namespace Example
{
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: Example DEVICE_TYPE IP_REMOTE_ADDRESS IP_REMOTE_PORT IP_ETHERNET_ADAPTER_TYPE");
                return 2;
            }

            ModuleHost host = new ModuleHost(ushort.Parse(args[0]), args[1], ushort.Parse(args[2]), ushort.Parse(args[3]));
            host.OutputChanged += (name, value) => Console.WriteLine("{0} = {1}", name, value);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                try
                {
                    if (line.Trim().Length > 0)
                        host.Input(line.Trim());
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            // With its input closed, the module goes on talking to the unit until it is stopped.
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
