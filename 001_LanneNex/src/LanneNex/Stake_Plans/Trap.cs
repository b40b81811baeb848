/*
 * A trap number holder whose Clone copies Number into a new instance.
 */
using System;

namespace LanneNex.Stake_Plans
{
    public class Trap:ICloneable
    {
        public int Number { get; set; }

        public object Clone()
        {
            return new Trap() { Number = this.Number };
        }
    }
}
