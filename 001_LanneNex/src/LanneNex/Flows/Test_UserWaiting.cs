/*
 * A console test that starts a 500 ms WinForms timer and passes an iterator to an EventWaiter.
 * Each yield hands the waiter a condition built from the timer's Tick event, and the code after it
 * runs once the iterator is resumed. The steps combine Count and And, first with one shared Event
 * and then with fresh ones, and the timer is disposed after the last step.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Reflection;

namespace LanneNex.Flows
{
    class Test_UserWaiting
    {
        Timer _Timer;
        
        public void Test_CountWaiting()
        {
            String current_method_name = MethodBase.GetCurrentMethod().Name;

            Console.WriteLine("\n------------------------------");
            Console.WriteLine("Started \"{0}\"", current_method_name);

            _Timer = new Timer() { Interval = 500, Enabled = true };
            _Timer.Tick += new EventHandler(_Timer_Tick);

            EventWaiter waiter = new EventWaiter(this._CountWaitingHandler);
        }

        private void _Timer_Tick(Object sender, EventArgs e)
        {
            Console.WriteLine("Tick of Timer is raised");
        }
        
        private IEnumerable<Boolean> _CountWaitingHandler(EventWaiter waiter)
        {
            // A single Event instance is reused by several conditions below, in contrast with the
            // step that creates a new Event for each Count.
            Event timer_tick = new Event(_Timer, "Tick");

            Console.WriteLine("Test (Tick[3]) connection. ([x] = wait x times)");
            yield return waiter.Wait(new Count(timer_tick, 3));

            Console.WriteLine("Test (Tick and Tick), then (Tick[3]) connection. ([x] = wait x times)");
            yield return waiter.Wait(new And(timer_tick, timer_tick));
            yield return waiter.Wait(new Count(timer_tick, 3));

            Console.WriteLine("Test (Tick[3] and Tick[5]) connection creating Event each time. ([x] = wait x times)");
            // Each Count gets its own Event object on the same timer.
            yield return waiter.Wait(new And(new Count(new Event(_Timer, "Tick"), 3), new Count(new Event(_Timer, "Tick"), 5)));

            Console.WriteLine("Test (Tick[3] and Tick[5]) connection with the same instance. ([x] = wait x times)");
            // Both Counts wrap the same timer_tick instance, unlike the step above.
            yield return waiter.Wait(new And(new Count(timer_tick, 3), new Count(timer_tick, 5)));

            Console.WriteLine("Finished single cycle.");

            _Timer.Dispose();
        }
    }

}
