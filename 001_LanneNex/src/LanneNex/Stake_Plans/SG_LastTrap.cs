/*
 * Holds two settings for a last-trap strategy, a flag and an ordinal, both left at their defaults
 * (false and 0) by the empty constructor.
 */
using System.ComponentModel;

namespace LanneNex.Stake_Plans
{
    [SP(OldName = "Last trap selection", DisplayName = "Last trap selection")]
    public class SG_LastTrap : Strategy
    {
        public SG_LastTrap()
        {

        }

        [DisplayName("Wait for two in a row")]
        [Category("")]
        public bool TwoInARow
        {
            get
            {
                return _TwoInARow;
            }
            set
            {
                if (_TwoInARow == value) return;

                _TwoInARow = value;
                OnPropertyChanged( PropertyNames.TwoInARow);
            }
        }
        /// <summary>
        /// Backed by the field _FirstWinQueue; its default 0 is shown as "None" through
        /// CustomTextForZero, and like the flag it notifies only when the value really changes.
        /// </summary>
        [DisplayName("Use as first win trap")]
        [Prop(EditorType = EditorTypeEnum.Ordinals, CustomTextForZero = "None")]
        [Category("")]
        public int FirstWinTrap
        {
            get
            {
                return _FirstWinQueue;
            }
            set
            {
                if (_FirstWinQueue == value) return;

                _FirstWinQueue = value;
                OnPropertyChanged(PropertyNames.FirstWinTrap);
            }
        }

        private bool _TwoInARow;
        private int _FirstWinQueue;
    }
}
