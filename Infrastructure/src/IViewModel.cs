/*
 * Pairs each view model with the view it drives.
 */
namespace Infrastructure
{
    public interface IViewModel
      {
        IView View { get; set; }
      }
}
