/*
 * Passes MyFunc to a new EventWaiter built in the constructor. MyFunc yields one wait on the event
 * named EventName of Target. When the iterator is resumed past that yield, it calls the supplied
 * callback.
 */
using System;
using System.Collections.Generic;

namespace LanneNex.Flows
{
    class MyEventWaiter
    {
        public MyEventWaiter(Object r, String p, Func<Boolean> afterevent)
        {
            Target = r;
            EventName = p;
            this.afterevent = afterevent;

            EventWaiter waiter = new EventWaiter(this.MyFunc);
        }

        Object Target
        {
            get;
            set;
        }

        String EventName
        {
            get;
            set;
        }

        private IEnumerable<Boolean> MyFunc(EventWaiter waiter)
        {
            yield return waiter.Wait(this.Target, this.EventName);

            // Runs only if the iterator is advanced past the yield, and the Boolean it returns is
            // discarded.
            this.afterevent();
        }


        Func<Boolean> afterevent;

    }

}
