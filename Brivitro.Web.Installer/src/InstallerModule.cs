/*
 * Ninject bindings that Program's kernel uses to build the main form and its services. MainForm
 * and MainFormService are single instances per kernel.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Views.Main;
using Ninject.Modules;
using System.ServiceProcess;

namespace Brivitro.Web.Installer
{
    internal class InstallerModule : NinjectModule
    {
        private const string SERVER_SERVICE_NAME = "W3SVC";

        public override void Load()
        {
            Bind<IInstallerTasksResultsContainer>().To<InstallerTasksResultsContainer>();           
            Bind<MainForm>().ToSelf().InSingletonScope();
            Bind<MainFormService>().ToSelf().InSingletonScope();
            // W3SVC is the Windows service name of IIS's web publishing service. One
            // ServiceController, created during Load, is passed to every ServerServiceManager the
            // kernel builds.
            Bind<ServerServiceManager>().ToSelf()
                .WithConstructorArgument(typeof(ServiceController), new ServiceController(SERVER_SERVICE_NAME));
        }
    }
}
