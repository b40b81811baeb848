/*
 * Lay-side plan that adds only an attribute to SP_Maria.
 */
namespace LanneNex.Stake_Plans {
    [SP(BetType = Api_ng_sample_code.TO.Side.LAY, OldName = "STAKE_MARIA", OldType = 5, DisplayName = "Maria Stake")]
    public class SP_MariaLay : SP_Maria {
        public SP_MariaLay() { }
    }
}
