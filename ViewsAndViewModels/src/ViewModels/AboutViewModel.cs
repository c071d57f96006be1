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
  /// View model for the About screen. Its OK command switches the content region back to the main
  /// view.
  /// </summary>
  public class AboutViewModel : ViewModelBase, IAboutViewModel
  {
    /// <summary>
    /// When the user clicks on this, we change the screen.
    /// </summary>
    public DelegateCommand OkCommand { get; set; }

    /// <summary>
    /// CTOR, allocate and wire command, listen for changes to views
    /// </summary>
    public AboutViewModel(IAboutView view)
      : base(view)
    {
      OkCommand = new DelegateCommand(ExecuteOkCommand, CanExecuteOkCommand);
      var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
      eventAggregator.GetEvent<ChangingMainContentView>().Subscribe(ChangingContentViewHandler);
    }

    //need to do this in case the main window calls back so we can enable/disable CanExec
    private void ChangingContentViewHandler(string viewName)
    {
      OkCommand.RaiseCanExecuteChanged();
    }

    /// <summary>
    /// Sets the view to the MainContent View so we're ready for next "Main" button push.
    /// </summary>
    private static void ExecuteOkCommand()
    {
      // The method is static, so it reaches the region manager through the service locator instead
      // of a field.
      var iRegionManager = ServiceLocator.Current.GetInstance<IRegionManager>();
      // region manager must not be null for this to make sense
      if (iRegionManager != null)
      {
        var mainContentView = iRegionManager.Regions[RegionNames.ContentRegion].GetView(ViewNames.MainViewName);
        // sets active view
        iRegionManager.Regions[RegionNames.ContentRegion].Activate(mainContentView);
        // Context is updated together with the active view so the menu's CanExecute check sees
        // that About is no longer shown.
        iRegionManager.Regions[RegionNames.ContentRegion].Context = ViewNames.MainViewName;

        var eventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>();
        // Publishing after Context is set lets handlers that re-query CanExecute read the new
        // value.
        eventAggregator.GetEvent<ChangingMainContentView>().Publish(ViewNames.MainViewName);
      }
    }

    /// <summary>
    /// Always true since presenting About is always valid.
    /// </summary>
    private static bool CanExecuteOkCommand()
    {
      return true;
    }
  }
}
