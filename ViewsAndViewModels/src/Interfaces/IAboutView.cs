/*
 * Adds nothing to IView; it gives the about view its own type.
 */
using Infrastructure;

namespace ViewsAndViewModels.Interfaces
{
  /// <summary>
  /// A view the tests' TestView also implements, beside the other two.
  /// </summary>
  public interface IAboutView : IView
  {
  }
}
