/*
 * Every change goes through one shared catalog explorer. Each method that edits ports, locations
 * or orchestrations commits its edits with SaveChanges before it returns. Starting host instances
 * changes nothing that needs saving.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.BizTalk.ExplorerOM;

namespace BizMock
{
    /// <summary>
    /// Prepares a BizTalk application for a test, through the catalog and the host instances.
    /// </summary>
    public static class BizTalkExplorerHelper
    {
        /// <summary>
        /// One explorer, made when the class is first used, serves every call, and its SaveChanges
        /// commits the edits made through the applications it returned.
        /// </summary>
        private static readonly BtsCatalogExplorer _explorer = new BtsCatalogExplorer();

        public static Application GetApplication(string name)
        {
            return _explorer.Applications[name];
        }

        public static void StopSendPorts(Application application)
        {
            foreach (var port in application.SendPorts)
                port.Status = PortStatus.Stopped;
            SaveChanges();
        }

        public static void DisableReceiveLocations(Application application)
        {
            foreach (var location in application.ReceivePorts.SelectMany(p => p.ReceiveLocations))
                location.Enable = false;
            SaveChanges();
        }

        public static void StopAllOrchestrations(Application application)
        {
            // Only started orchestrations are set back to Enlisted; the others keep their status.
            foreach (var orchestration in application.Orchestrations.Where(o => o.Status == OrchestrationStatus.Started))
                orchestration.Status = OrchestrationStatus.Enlisted;
            SaveChanges();
        }

        public static void CreatePorts(Application application, List<IDeployPort> ports)
        {
            // Each port deploys itself, and nothing is saved until all have, so one SaveChanges
            // commits them together.
            foreach (var port in ports)
                port.Deploy(application);
            SaveChanges();
        }

        public static void StartHostInstances()
        {
            foreach (var host in _explorer.HostInstances)
                host.Start();
        }

        internal static void SaveChanges()
        {
            _explorer.SaveChanges();
        }
    }
}
