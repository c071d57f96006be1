/*
 * Adds nothing to IViewModel; it gives the menu view model its own type.
 */
using Infrastructure;

namespace ViewsAndViewModels.Interfaces
{
  public interface IMainMenuViewModel : IViewModel
  {
  }
}
