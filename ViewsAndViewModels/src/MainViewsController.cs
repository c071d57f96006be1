using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Infrastructure;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Model;
using ViewsAndViewModels.Interfaces;
using ViewsAndViewModels.ViewModels;
using ViewsAndViewModels.Views;

namespace ViewsAndViewModels
{
  /// <summary>
  /// Prism module that registers exactly one IPasswordGenerator plugin and the three views. It then
  /// places the views in their regions and starts on the About view.
  /// </summary>
  public class MainViewsController : IModule
  {
    //private fields
    private readonly IUnityContainer _container;
    private readonly IRegionManager _regionManager;
    private readonly ILoggerFacade _logger;
    private readonly PluginLoader _pluginLoader = new PluginLoader();

    public MainViewsController(IUnityContainer container,
                          IRegionManager regionManager,
                          ILoggerFacade logger)
    {
      _container = container;
      _regionManager = regionManager;
      _logger = logger;
    }

    public void Initialize()
    {
      // load plugins, register components
      LoadPlugins<IPasswordGenerator>();
      // The plugin must be registered before the views are resolved, because MainContentViewModel
      // takes IPasswordGenerator in its constructor.
      RegisterViewsAndServices();

      // ref to container region and add view 
      _regionManager.Regions[RegionNames.ContentRegion].Add(_container.Resolve<IMainContentViewModel>().View, ViewNames.MainViewName);
      _regionManager.Regions[RegionNames.ToolbarRegion].Add(_container.Resolve<IMainMenuViewModel>().View);
      _regionManager.Regions[RegionNames.ContentRegion].Add(_container.Resolve<IAboutViewModel>().View, ViewNames.AboutViewName);

      // The About view is activated and the region Context is set to the same name. The menu reads
      // Context to decide whether About is showing, so the two must agree.
      object aboutView = _regionManager.Regions[RegionNames.ContentRegion].GetView(ViewNames.AboutViewName);
      if (aboutView != null)
      {
        _regionManager.Regions[RegionNames.ContentRegion].Activate(aboutView);
      }
      _regionManager.Regions[RegionNames.ContentRegion].Context = ViewNames.AboutViewName;
    }

    /// <summary>
    /// Registers all Types we are exporting.  In a larger app, these registrations could be moved into a seperate module.
    /// </summary>
    protected void RegisterViewsAndServices()
    {
      _container.RegisterType<IMainMenuView, MainMenuView>();
      _container.RegisterType<IMainMenuViewModel, MainMenuViewModel>();

      _container.RegisterType<IMainContentView, MainContentView>();
      _container.RegisterType<IMainContentViewModel, MainContentViewModel>();

      _container.RegisterType<IAboutView, AboutView>();
      _container.RegisterType<IAboutViewModel, AboutViewModel>();
    }

    /// <summary>
    /// Loads plugins and registers our plugin. Only one plug-in is supported; finding none or several throws.
    /// 
    /// This presentation only supports one plugin that must implement IPasswordGenerator
    /// </summary>
    protected void LoadPlugins<T>() where T : class
    {
      var plugins = _pluginLoader.LoadPlugin<T>(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), _logger).ToList();
      // Registering a single instance means every resolve of T gets the same object. Zero or
      // several plugins throw here, before any view is added to a region.
      if (plugins.Count == 1)
      {
        _container.RegisterInstance(typeof(T), plugins[0]);
      }
      else if (plugins.Count == 0)
      {
        throw new ApplicationException("Unable to locate plugin");
      }
      else
      {
        throw new ApplicationException("Multiple plugins found, resolution needed");
      }
    }
  }
}
