/*
 * Adds nothing to IView; it gives the main menu view its own type.
 */
using Infrastructure;

namespace ViewsAndViewModels.Interfaces
{
  public interface IMainMenuView : IView
  {
  }
}
