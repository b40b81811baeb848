using System;

namespace LanneNex.Utils
{
    /// <summary>
    /// The process performance counters could not be read.
    /// </summary>
    public class CountersProblem : Exception
    {
    }
}
