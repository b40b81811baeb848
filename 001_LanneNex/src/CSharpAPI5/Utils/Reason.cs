using System;

namespace CSharpAPI5.Utils
{
    // Why a bet was not placed: Type indexes Form1.reason_text (50 or less blocks the bet), Time is
    // when it was raised.
    public class Reason
    {
        public int Type { get; set; }
        public DateTime? Time { get; set; }
        public object[] Params { get; set; }
    }
}
