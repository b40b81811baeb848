/*
 * Lay-side fixed stake plan that adds nothing but its attribute to SP_FixedValue.
 */
namespace LanneNex.Stake_Plans {
    [SP(BetType = Api_ng_sample_code.TO.Side.LAY, OldName = "STAKE_FIXED", OldType = 0, DisplayName = "Fixed stake")]
    public class SP_FixedLay : SP_FixedValue {
        public SP_FixedLay() { }
    }
}
