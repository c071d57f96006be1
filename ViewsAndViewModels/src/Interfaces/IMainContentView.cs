/*
 * Adds nothing to IView; it gives the main password screen its own type.
 */
using Infrastructure;

namespace ViewsAndViewModels.Interfaces
{
  public interface IMainContentView : IView
  {
  }
}
