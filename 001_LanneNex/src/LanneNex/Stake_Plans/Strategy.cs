/*
 * Adds INotifyPropertyChanged support to its base type, with one protected method that raises
 * PropertyChanged.
 */
namespace LanneNex.Stake_Plans {
    using System.ComponentModel;

    public class Strategy : SPropertiesClass, IProperty, INotifyPropertyChanged {

        public Strategy() {
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs) {
            // Copying the event to a local keeps the check and the call on one delegate if
            // subscribers change concurrently.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if ((handler != null)) {
                handler(this, eventArgs);
            }
        }
    }
}
