namespace DalbeNex.Mobile.App.Frontend.ViewModels.Bases
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Marks the view model of a page fragment
    /// </summary>
    public interface I_PageFragmentVM
    {
    }

    /// <summary>
    /// Base of the view models: raises <see cref="PropertyChanged"/> for the bindings
    /// </summary>
    public abstract class ViewModelBase : I_PageFragmentVM, INotifyPropertyChanged
    {
        private bool isActivityIndicatorVisible;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets a value indicating whether work is in progress
        /// </summary>
        public bool IsActivityIndicatorVisible
        {
            get => isActivityIndicatorVisible;
            set => SetProperty(ref isActivityIndicatorVisible, value);
        }

        /// <summary>
        /// Tells the bindings that a property has changed
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Sets a field and tells the bindings when its value changed
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
