using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BpmMeasure.Helpers
{
    /// <summary>
    /// Base of the view models: SetProperty stores a value and tells the bindings when it changed.
    /// </summary>
    class BindableBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
