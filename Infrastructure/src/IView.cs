using System.Windows;

namespace Infrastructure
{
    public interface IView
    {
        /// <summary>
        /// This back-reference to the ViewModel from View
        /// facilitates the suspending of the ViewModel and other
        /// functionalities.
        /// </summary>
        IViewModel ViewModel { get; set; }

        /// <summary>
        /// Matches the WPF element property, so a WPF view satisfies this without extra code.
        /// </summary>
        object DataContext { get; set; }


    }
}
