using System.Windows;
using CommonServiceLocator;
using Infrastructure;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.UnityExtensions;
using Unity;
using ViewsAndViewModels;

namespace PasswordGenerator
{
  /// <summary>
  /// Builds the container and the service locator the view models use, then lets the module fill
  /// the window's regions before the window is shown.
  /// </summary>
  public partial class App : Application
  {
    protected override void OnStartup(StartupEventArgs e)
    {
      base.OnStartup(e);
      IUnityContainer container = new UnityContainer();
      container.RegisterInstance<ILoggerFacade>(new BareBonesLoggerAdapter());
      container.RegisterInstance<IEventAggregator>(new EventAggregator());
      container.RegisterInstance<IRegionManager>(new RegionManager());
      var locator = new UnityServiceLocatorAdapter(container);
      ServiceLocator.SetLocatorProvider(() => locator);

      var shell = container.Resolve<Shell>();
      container.Resolve<MainViewsController>().Initialize();
      shell.Show();
    }
  }
}
