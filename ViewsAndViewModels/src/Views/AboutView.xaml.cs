using System.Windows.Controls;
using Infrastructure;
using ViewsAndViewModels.Interfaces;

namespace ViewsAndViewModels.Views
{
  /// <summary>
  /// Interaction logic for AboutView.xaml
  /// </summary>
  public partial class AboutView : UserControl, IAboutView
  {
    #region IView Implementation
    /// <summary>
    /// Holds our parent viewmodel
    /// </summary>
    public IViewModel ViewModel
    {
      // The view model lives in DataContext so XAML bindings resolve against it. The getter casts,
      // so a DataContext that is not an IViewModel throws.
      get { return (IViewModel)DataContext; }
      set { DataContext = value; }
    }
    #endregion IView Implementation
    
    /// <summary>
    /// CTOR - Initialize
    /// </summary>
    public AboutView()
    {
      InitializeComponent();
    }
  }
}
