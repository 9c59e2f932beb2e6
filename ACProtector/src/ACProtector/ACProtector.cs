using System.ServiceProcess;
using ACProtector.Controllers;
using FBLimiterShared.Helpers;

namespace ACProtector
{
    /// <summary>
    /// The ACProtector service: while it runs, MainServiceController keeps the site permissions
    /// and answers the client.
    /// </summary>
    public class ACProtector : ServiceBase
    {
        public const string Name = "ACProtector";

        public ACProtector()
        {
            ServiceName = Name;
            CanStop = true;
        }

        protected override void OnStart(string[] args)
        {
            Logger.LogNotice("Service starting");
            MainServiceController.Instance.Start();
        }

        protected override void OnStop()
        {
            Logger.LogNotice("Service stopping");
            MainServiceController.Instance.Stop();
        }
    }
}
