// Stand-in for the add-in host library: reports the domain it runs in and the arguments it got.
using System;

namespace Bloomberg.SmartClient.Hosting
{
    public static class EntryPoint
    {
        public static int AddInHostMain(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("No add-in to host.");
                return 1;
            }
            AppDomain domain = AppDomain.CurrentDomain;
            Console.WriteLine(domain.FriendlyName);
            Console.WriteLine(domain.SetupInformation.ApplicationBase);
            Console.WriteLine(string.Join(" ", args));
            return 0;
        }
    }
}
