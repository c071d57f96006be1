namespace ViewsAndViewModels.Views
{
  /// <summary>
  /// These names key the content region's views and are its Context, which the menu compares
  /// ordinally, so they must stay distinct.
  /// </summary>
  public class ViewNames
  {
    public ViewNames()
    {
    }

    // about page
    public static readonly string AboutViewName = "AboutView";

    // initial Main pages
    public static readonly string MainViewName = "MainView";
  }
}
