/*
 * Lay-side Fibonacci plan that adds only its attribute to SP_Fibonacci.
 */
namespace LanneNex.Stake_Plans {
    [SP(BetType = Api_ng_sample_code.TO.Side.LAY, OldName = "STAKE_FIBONACCI", OldType = 4, DisplayName = "Fibonacci stake")]
    public class SP_FibonacciLay : SP_Fibonacci {
        public SP_FibonacciLay() { }
    }
}
