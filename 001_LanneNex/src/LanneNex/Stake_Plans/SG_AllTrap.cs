/*
 * Declares another Strategy subclass that adds nothing but its attribute.
 */
namespace LanneNex.Stake_Plans {
    [SP(OldName = "All trap strategy", DisplayName = "All trap strategy")]
    public class SG_AllTrap : Strategy {
        public SG_AllTrap() {

        }
    }
}
