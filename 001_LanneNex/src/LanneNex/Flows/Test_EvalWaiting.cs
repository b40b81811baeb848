/*
 * A console test that starts a 300 ms WinForms timer and passes an iterator to an EventWaiter. The
 * iterator yields four waits on an Eval that pairs the timer's Tick event with a random-number
 * condition. After each resume it prints the last drawn value, and once the loop ends it disposes
 * the timer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Reflection;

namespace LanneNex.Flows
{
    class Test_EvalWaiting
    {
        Timer _Timer;

        public void Test_WaitWithEval()
        {
            String current_method_name = MethodBase.GetCurrentMethod().Name;

            Console.WriteLine("\n------------------------------");
            Console.WriteLine("Started \"{0}\"", current_method_name);

            _Timer = new Timer() { Interval = 300, Enabled = true };
            _Timer.Tick += new EventHandler(_Timer_Tick);

            EventWaiter waiter = new EventWaiter(this._WaitWithEvalHandler);
        }

        private void _Timer_Tick(Object sender, EventArgs e)
        {
            Console.WriteLine("Tick of Timer is raised");
        }

        private IEnumerable<Boolean> _WaitWithEvalHandler(EventWaiter waiter)
        {
            Console.WriteLine("Test Eval(Tick and Random >= 5).");

            Random rand = new Random();
            int rand_val = 0;

            // rand.Next(10) gives 0 to 9, and the result is stored in rand_val so the message
            // after each wait shows the number the condition last tested.
            Func<Int32> get_rand_10 = new Func<Int32>(() => { rand_val = rand.Next(10);  return rand_val; });

            // The condition passes only for draws of 5 to 9; a draw of 3, for example, fails it.
            Eval tick_and_even = new Eval(new Event(_Timer, "Tick"), () => get_rand_10() >= 5);

            // i runs from 0 through 3, so four waits are yielded.
            for (int i = 0; i <= 3; i++)
            {
                yield return waiter.Wait(tick_and_even);

                Console.WriteLine("Random: {0}. (should be >= 5)", rand_val);
            }

            Console.WriteLine("Finished single cycle.");

            _Timer.Dispose();
        }
    }

}
