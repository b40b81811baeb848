/*
 * Holds two integer settings for a favourites strategy, both set to 1 by the constructor, each
 * notifying through OnPropertyChanged only on a real change.
 */
using System.ComponentModel;

namespace LanneNex.Stake_Plans {
    [SP( DisplayName = "Favourites selections")]
    public class SG_Favourites : Strategy {
        public SG_Favourites() {
            WHICH_FAV = 1;
            MULTIPLE_SELECTIONS = 1;
        }

        [Prop( EditorType = EditorTypeEnum.Ordinals)]
        [DisplayName("Bet on xth favourite")]
        [Category("")]
        public int WHICH_FAV {
            get { return _WHICH_FAV; }
            // Equality guard: a repeat assignment raises nothing, but the constructor's 1 does
            // notify, since the field starts at 0.
            set {
                if (_WHICH_FAV == value) return;
                _WHICH_FAV = value;
                OnPropertyChanged(PropertyNames.WHICH_FAV);
            }
        }

        [Category("")]
        [DisplayName("Number of favourites")]
        [Prop(EditorType = EditorTypeEnum.IntegerPositive, MinimumValue = 1)]
        public int MULTIPLE_SELECTIONS {
            get { return _MULTIPLE_SELECTIONS; }
            // Only the attribute states the minimum of 1; this setter stores 0 or negatives as
            // given.
            set {
                if (_MULTIPLE_SELECTIONS == value) return;
                _MULTIPLE_SELECTIONS = value;
                OnPropertyChanged(PropertyNames.MULTIPLE_SELECTIONS);
            }
        }

        private int _WHICH_FAV;
        private int _MULTIPLE_SELECTIONS;
    }
}
