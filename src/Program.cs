/*
 * Runs the host in a second application domain and passes its exit code back to the process. The
 * arguments cross into that domain inside a serializable wrapper, which stores the host's result
 * under "ExitCode" for Main to read.
 */
using System;
using System.IO;
using System.Linq;
using Bloomberg.SmartClient.Hosting;

namespace ZalreVan
{
    internal static class Program
    {
        [LoaderOptimization(LoaderOptimization.MultiDomain)]
        private static int Main(string[] args)
        {
            return StartInSeparateDomain(args);
        }

        private static string ExtractBasePath(string[] args)
        {
            string basePath = args.FirstOrDefault(arg => arg.StartsWith("/BASEPATH:", StringComparison.OrdinalIgnoreCase));
            if (basePath == null)
            {
                // Without a /BASEPATH: argument, the executable's own folder is the base.
                return Path.GetDirectoryName(typeof(Program).Assembly.Location);
            }
            // For example, "/BASEPATH:C:\app" yields "C:\app"; the prefix match ignores case.
            return basePath.Substring("/BASEPATH:".Length);
        }

        private static int StartInSeparateDomain(string[] args)
        {
            AppDomainSetup info = new AppDomainSetup
            {
                ApplicationBase = ExtractBasePath(args),
                PrivateBinPath = Path.GetDirectoryName(typeof(Program).Assembly.Location),
                PrivateBinPathProbe = "Exclude ApplicationBase"
            };
            AppDomain domain = AppDomain.CreateDomain("MainDomain", null, info);
            domain.DoCallBack(new CrossDomainWrapper(args).Run);
            // Run stored the exit code in the new domain's data, so it is read from there after
            // DoCallBack returns.
            return (int)domain.GetData("ExitCode");
        }

        private static int Start(string[] args)
        {
            return EntryPoint.AddInHostMain(args);
        }

        /// <summary>
        /// Serializable so DoCallBack can copy it, arguments included, into the new domain.
        /// </summary>
        [Serializable]
        private class CrossDomainWrapper
        {
            private string[] _args;

            public CrossDomainWrapper(string[] args)
            {
                _args = args;
            }

            public void Run()
            {
                AppDomain.CurrentDomain.SetData("ExitCode", Program.Start(_args));
            }
        }
    }
}
