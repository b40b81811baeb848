/*
 * Raises property-change notifications for a stake-plan properties object built on
 * SPropertiesClass. Each protected raise helper funnels into NotifyPropertyChanged, which fires
 * the PropertyChanged event.
 */
namespace LanneNex.Stake_Plans
{
	public class StakePlanPropertiesClass : SPropertiesClass, IProperty, System.ComponentModel.INotifyPropertyChanged
	{
		public StakePlanPropertiesClass() { }

		#region NotifyPropertyChanged
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected void NotifyPropertyChanged(System.ComponentModel.PropertyChangedEventArgs eventArgs)
		{
			// With no subscribers the event is null, so the call is skipped instead of throwing.
			if (PropertyChanged != null) PropertyChanged(this, eventArgs);
		}

		protected void OnPropertyChanged(string propertyName)
		{
			// Wraps the name in fresh event args on each call.
			NotifyPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		protected void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs eventArgs)
		{
			NotifyPropertyChanged(eventArgs);
		}

		protected void RaisePropertyChanged(System.ComponentModel.PropertyChangedEventArgs eventArgs)
		{
			NotifyPropertyChanged(eventArgs);
		}
		#endregion
	}
}
