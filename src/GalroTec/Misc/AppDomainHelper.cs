/*
 * Starts a program from inside a newly created application domain by creating a ProcessStarter
 * there and calling Start on it. The domain is unloaded in the finally block whether Start
 * succeeds or not; only a PolicyException is caught and written to the console, and others
 * propagate after the unload.
 */
using System;
using System.Reflection;
using System.Security.Policy;

namespace GalroTec.Misc
{
    public class AppDomainHelper
    {
        private readonly string _appDomainName;

        public AppDomainHelper(string appDomainName)
        {
            _appDomainName = appDomainName;
        }

        public void StartProcess(string appPath)
        {
            // A new domain is made on every call, named with the name given to the constructor.
            AppDomain appDomain = AppDomain.CreateDomain(_appDomainName);
            try
            {
                string assemblyFullName = Assembly.GetAssembly(typeof(ProcessStarter)).FullName;
                string fullName = typeof(ProcessStarter).FullName;
                ProcessStarter processStarter = appDomain.CreateInstanceAndUnwrap(assemblyFullName,
                    fullName) as ProcessStarter;
                processStarter.Start(appPath);
            }
            catch (PolicyException e)
            {
                Console.WriteLine("PolicyException: {0}", e.Message);
            }         
            finally
            {
                AppDomain.Unload(appDomain);
            }
        }
    }
}
