/*
 * Declares a strategy type that adds no members to Strategy.
 */
namespace LanneNex.Stake_Plans {
    [SP(OldName = "1st Selection strategy", DisplayName = "1st selection strategy")]
    public class SG_1stSelection : Strategy {
        public SG_1stSelection() {

        }
    }
}
