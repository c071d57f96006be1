using System.Windows.Controls;
using Infrastructure;
using ViewsAndViewModels.Interfaces;

namespace ViewsAndViewModels.Views
{
  /// <summary>
  /// Interaction logic for MainMenuView.xaml
  /// </summary>
  public partial class MainMenuView : UserControl, IMainMenuView
  {
    #region IView Implementation
    /// <summary>
    /// Holds our parent viewmodel
    /// </summary>
    public IViewModel ViewModel
    {
      // The view model is kept as DataContext so the menu bindings reach its commands. The
      // getter's cast throws for a DataContext of any other type.
      get { return (IViewModel)DataContext; }
      set { DataContext = value; }
    }
    #endregion IView Implementation

    /// <summary>
    /// CTOR
    /// </summary>
    public MainMenuView()
    {
      InitializeComponent();
    }
  }
}
