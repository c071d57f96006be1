/*
 * Gives view models a busy flag that notifies bound listeners. The constructor links the view
 * model and its view in both directions, so each can reach the other.
 */
using System.ComponentModel;
using System.Windows;

namespace Infrastructure
{
    /// <summary>
    /// Base level View Model for UI, all common variables like
    /// IsBusy should be stored here. 
    /// </summary>
    public class ViewModelBase:IViewModel, INotifyPropertyChanged
    {
        private bool _isBusy;
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                // The event is raised on every assignment, even when the value is unchanged.
                OnPropertyChanged("IsBusy");
            }
        }

        #region PropertyChanged event
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate first means a subscriber removed right after the null check
            // cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        public IView View { get; set; }

        public ViewModelBase(IView view)
        {
            View = view;
            // A null view throws here, so every view model needs a view when it is built.
            View.ViewModel = this;
        }
    }
}
