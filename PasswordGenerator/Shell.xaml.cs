using System.Windows;
using Infrastructure;
using Microsoft.Practices.Prism.Regions;

namespace PasswordGenerator
{
  /// <summary>
  /// Each region's control shows the view that region has active.
  /// </summary>
  public partial class Shell : Window
  {
    public Shell(IRegionManager regionManager)
    {
      InitializeComponent();
      ToolbarRegion.DataContext = regionManager.Regions[RegionNames.ToolbarRegion];
      ContentRegion.DataContext = regionManager.Regions[RegionNames.ContentRegion];
    }
  }
}
