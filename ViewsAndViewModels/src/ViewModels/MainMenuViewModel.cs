using System;
using Infrastructure;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using ViewsAndViewModels.Interfaces;
using ViewsAndViewModels.Views;

namespace ViewsAndViewModels.ViewModels
{
  /// <summary>
  /// Menu view model whose Help and About commands are disabled while the About view is the active
  /// content.
  /// </summary>
  public class MainMenuViewModel : ViewModelBase, IMainMenuViewModel 
  {
    public DelegateCommand HelpAboutCommand { get; set; }
    public DelegateCommand HelpCommand { get; set; }
    
    public MainMenuViewModel(IMainMenuView view)
      : base(view)
    {
      HelpAboutCommand = new DelegateCommand(ExecuteHelpAboutCommand, CanExecuteHelpAboutCommand);
      HelpCommand = new DelegateCommand(ExecuteHelpCommand, CanExecuteHelpCommand);
      var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
      // A change of Context does not re-query CanExecute by itself, so the handler raises it after
      // every view switch.
      eventAggregator.GetEvent<ChangingMainContentView>().Subscribe(ChangingContentViewHandler);
    }

    /// <summary>
    /// Not used in this example.
    /// </summary>
    private static void ExecuteHelpCommand()
    {
    }

    /// <summary>
    /// Same logic as HelpAbout
    /// </summary>
    private static bool CanExecuteHelpCommand()
    {
      // Sharing the About rule makes Help disable and enable together with About.
      return CanExecuteHelpAboutCommand();
    }

    /// <summary>
    /// Need to raise each CanExecuteChanged with new state
    /// </summary>
    private void ChangingContentViewHandler(string viewName)
    {
      HelpAboutCommand.RaiseCanExecuteChanged();
      HelpCommand.RaiseCanExecuteChanged();
    }

    /// <summary>
    /// Logic for changing to the About Content View
    /// </summary>
    private static void ExecuteHelpAboutCommand()
    {
      var iRegionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
      // region manager must not be null for this to make sense
      if (iRegionManager != null)
      {
        // This activates the About view the module already added, not a new instance.
        var aboutView = iRegionManager.Regions[RegionNames.ContentRegion].GetView(ViewNames.AboutViewName);
        // sets active view
        iRegionManager.Regions[RegionNames.ContentRegion].Activate(aboutView);
        iRegionManager.Regions[RegionNames.ContentRegion].Context = ViewNames.AboutViewName;
        var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
        eventAggregator.GetEvent<ChangingMainContentView>().Publish(ViewNames.AboutViewName);
      }
    }

    /// <summary>
    /// Logic to detect whether current Content View is NOT AboutView
    /// </summary>
    private static bool CanExecuteHelpAboutCommand()
    {
      var iRegionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
      if (iRegionManager != null)
      {
        // Context must not be null here because ToString is called on it; MainViewsController sets
        // it at startup. Example: a Context of "AboutView" gives false, and "MainView" gives true.
        if( string.CompareOrdinal(ViewNames.AboutViewName, iRegionManager.Regions[RegionNames.ContentRegion].Context.ToString()) == 0 )
        {
          return false;
        }
        return true;
      }
      // Without a region manager the command stays enabled.
      return true;
    }
  }
}
