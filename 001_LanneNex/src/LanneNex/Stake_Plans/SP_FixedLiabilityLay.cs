/*
 * Lay-side fixed liability plan that adds only an attribute to SP_FixedLiability.
 */
namespace LanneNex.Stake_Plans {
    [SP(BetType = Api_ng_sample_code.TO.Side.LAY, OldName = "STAKE_LIABILITY", OldType = 2, DisplayName = "Fixed liability stake")]
    public class SP_FixedLiabilityLay : SP_FixedLiability {
        public SP_FixedLiabilityLay() { }
    }
}
