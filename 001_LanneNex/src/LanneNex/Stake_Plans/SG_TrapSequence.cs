/*
 * Holds a sequence of multipliers and a current position in it. Init replaces the sequence with
 * multipliers 1, 2 and 3. The position starts at 0, and because it is XmlIgnore, XmlSerializer
 * leaves it out, while the sequence carries Prop and is not excluded.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LanneNex.Stake_Plans
{
    [SP(OldName = "Trap sequence selection", DisplayName = "Trap sequence selection")]
    public class SG_TrapSequence : Strategy
    {
        public SG_TrapSequence()
        {

        }
        public override void Init()
        {
            TrapSequence = new List<MultiplierClass>()
            {
                new MultiplierClass()
                {
                    Multiplier = 1
                },
                new MultiplierClass()
                {
                    Multiplier =2
                },
                new MultiplierClass()
                {
                    Multiplier = 3
                }
            };
        }


        [Category("")]
        [DisplayName("Trap sequence")]
        [Prop]
        public List<MultiplierClass> TrapSequence
        {
            get
            {
                return _TrapSequence;
            }
            set
            {
                // Reference comparison: assigning the same list instance raises nothing, but a new
                // list always notifies.
                if (object.Equals(_TrapSequence, value)) return;

                _TrapSequence = value;
                OnPropertyChanged(PropertyNames.TrapSequence);
            }
        }
        [XmlIgnore]
        [Category("")]
        [DisplayName("Current seq. index")]
        public int _CurrentSequenceIndex
        {
            get
            {
                return _CurrentSequenceIndex_;
            }
            set
            {
                // Nothing checks this against TrapSequence.Count, so any int, including negatives
                // or values past the end, is stored.
                if (_CurrentSequenceIndex_ == value) return;

                _CurrentSequenceIndex_ = value;
                OnPropertyChanged( PropertyNames._CurrentSequenceIndex);
            }
        }

        private List<MultiplierClass> _TrapSequence;
        private int _CurrentSequenceIndex_;
    }
}
