/*
 * Adds nothing to IViewModel; it gives the about view model its own type.
 */
using Infrastructure;

namespace ViewsAndViewModels.Interfaces
{
  public interface IAboutViewModel : IViewModel
  {
  }
}
