using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Threading;
using K_FN_SERVER.Base;
using K_FN_SERVER.Properties;

namespace K_FN_SERVER
{
    /// <summary>
    /// 起動: opens a WebServiceHost for every service class at &lt;BaseAddress&gt;&lt;ClassName&gt;.svc,
    /// as IIS did through the .svc files, and runs until stopped.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var hosts = Open(Settings.Default.BaseAddress);
            Console.WriteLine($"K_FN_SERVER: {hosts.Count} services at {Settings.Default.BaseAddress}");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Opens the hosts of all service classes under the base address.</summary>
        public static List<WebServiceHost> Open(string baseAddress)
        {
            var hosts = new List<WebServiceHost>();
            foreach (var service in typeof(Program).Assembly.GetTypes()
                         .Where(t => t.IsClass && !t.IsAbstract && typeof(KFnServiceBase).IsAssignableFrom(t) && contracts(t).Any()))
            {
                var host = new WebServiceHost(service, new Uri($"{baseAddress}{service.Name}.svc"));
                // 呼出ごとのインスタンス (IIS の webHttpBinding と同じ; Mono はセッションなしでもインスタンスを使い回す)
                host.Description.Behaviors.Find<ServiceBehaviorAttribute>().InstanceContextMode = InstanceContextMode.PerCall;
                foreach (var contract in contracts(service))
                    host.AddServiceEndpoint(contract, new WebHttpBinding
                    {
                        MaxReceivedMessageSize = int.MaxValue,
                        MaxBufferSize = int.MaxValue,
                        ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max,
                    }, "");
                host.Open();
                hosts.Add(host);
            }
            return hosts;
        }

        private static IEnumerable<Type> contracts(Type service) =>
            service.GetInterfaces().Where(i => i.IsDefined(typeof(ServiceContractAttribute), false));
    }
}
