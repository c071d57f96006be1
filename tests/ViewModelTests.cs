/*
 * Drives the view models without WPF. The password screen regenerates on each option change, and
 * with no hand chosen it explains why and disables its commands. The menu and about view models,
 * given services through the service locator, switch the content region between the main and about
 * views.
 */
using System.Collections.Generic;
using CommonServiceLocator;
using Infrastructure;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.UnityExtensions;
using Model;
using Unity;
using ViewsAndViewModels.Interfaces;
using ViewsAndViewModels.ViewModels;
using ViewsAndViewModels.Views;
using Xunit;

namespace Tests
{
    public class ViewModelTests
    {
        /// <summary>
        /// Stands for a WPF view, which cannot load under Mono.
        /// </summary>
        private class TestView : IMainContentView, IMainMenuView, IAboutView
        {
            public IViewModel ViewModel { get; set; }

            public object DataContext { get; set; }
        }

        [Fact]
        public void PasswordScreenRegeneratesOnEveryOptionAndSaysWhyItIsEmpty()
        {
            // The constructor computes a password at once from the default options: four
            // characters, left hand only.
            var screen = new MainContentViewModel(new TestView(), new PasswordGenerator());
            Assert.Equal(4, screen.ComputedPassword.Length);
            Assert.All(screen.ComputedPassword, c => Assert.Contains(char.ToLowerInvariant(c), "12345qwertasdfgzxcvb"));
            Assert.True(screen.RegenerateCommand.CanExecute(null));
            Assert.True(screen.CopyToClipboardCommand.CanExecute(null));

            var changed = new List<string>();
            screen.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            screen.PasswordLength = 10;
            screen.IsRightHandChecked = true;
            screen.IsIncludeSymbolsChecked = true;
            // Each of the three option changes raises ComputedPassword twice, so 3 × 2 = 6
            // notifications.
            Assert.Equal(3 * 2, changed.FindAll(name => name == "ComputedPassword").Count);
            Assert.Equal(10, screen.ComputedPassword.Length);

            int raised = 0;
            // Subscribed only now, so just the two hand changes below are counted, and together
            // they must raise it twice.
            screen.CopyToClipboardCommand.CanExecuteChanged += (sender, e) => raised++;
            screen.IsLeftHandChecked = false;
            screen.IsRightHandChecked = false;
            Assert.Equal(2, raised);
            Assert.Equal(string.Empty, screen.ComputedPassword);
            Assert.Equal("Cannot compute a new password.  Please select a checkbox...", screen.Tip);
            Assert.Equal(screen.Tip, screen.ErrorText);
            Assert.False(screen.CopyToClipboardCommand.CanExecute(null));
            Assert.False(screen.RegenerateCommand.CanExecute(null));
            Assert.False(screen.SaveToFileCommand.CanExecute(null));
        }

        [Fact]
        public void MenuAndAboutSwitchTheContentRegion()
        {
            var container = new UnityContainer();
            var regionManager = new RegionManager();
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance<IRegionManager>(regionManager);
            var locator = new UnityServiceLocatorAdapter(container);
            // Set before the view models are built, since they take only a view and reach the
            // registered event aggregator and region manager through the locator.
            ServiceLocator.SetLocatorProvider(() => locator);

            var menu = new MainMenuViewModel(new TestView());
            var about = new AboutViewModel(new TestView());
            var mainView = new TestView();
            IRegion content = regionManager.Regions[RegionNames.ContentRegion];
            // Added first, the main view becomes active; the about view is then only stored under
            // its name.
            content.Add(mainView, ViewNames.MainViewName);
            content.Add(about.View, ViewNames.AboutViewName);
            content.Activate(content.GetView(ViewNames.AboutViewName));
            // Puts the region in the about state by hand, active view and Context both, so the
            // menu commands start disabled.
            content.Context = ViewNames.AboutViewName;
            Assert.False(menu.HelpCommand.CanExecute(null));
            Assert.False(menu.HelpAboutCommand.CanExecute(null));

            bool raised = false;
            menu.HelpAboutCommand.CanExecuteChanged += (sender, e) => raised = true;
            // OK switches back to the main view, updates Context and makes the menu re-check its
            // commands.
            about.OkCommand.Execute(null);
            Assert.Same(mainView, content.ActiveView);
            Assert.Equal(ViewNames.MainViewName, content.Context);
            Assert.True(raised);
            Assert.True(menu.HelpCommand.CanExecute(null));
            Assert.True(menu.HelpAboutCommand.CanExecute(null));

            // Help-about activates the stored about view and disables itself while that view is
            // shown.
            menu.HelpAboutCommand.Execute(null);
            Assert.Same(about.View, content.ActiveView);
            Assert.False(menu.HelpAboutCommand.CanExecute(null));
        }
    }
}
