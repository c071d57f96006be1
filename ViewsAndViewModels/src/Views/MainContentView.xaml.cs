using System.Windows.Controls;
using Infrastructure;
using ViewsAndViewModels.Interfaces;

namespace ViewsAndViewModels.Views
{
  /// <summary>
  /// Interaction logic for MainContentView.xaml
  /// </summary>
  public partial class MainContentView : UserControl, IMainContentView
  {
    #region IView Implementation

    /// <summary>
    /// Holds our parent viewmodel
    /// </summary>
    public IViewModel ViewModel
    {
      // Bindings on this view, such as the length slider, resolve against the view model stored
      // here as DataContext. A non-IViewModel DataContext makes the cast throw.
      get { return (IViewModel)DataContext; }
      set { DataContext = value; }
    }
    #endregion IView Implementation

    /// <summary>
    /// CTOR - Initialize
    /// </summary>
    public MainContentView()
    {
      InitializeComponent();
    }
  }
}
