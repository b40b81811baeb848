/*
 * Runs steps in sequence, starting each only after the previous one reports completion. Start
 * links them behind an InitStep placeholder, and DoStep moves along NextStep from each step's
 * Completed callback. The shared Stopped flag halts the walk, and either Cancel or a
 * StopAndComplete result sets it.
 */
using System;
using System.Collections.Generic;

namespace LanneNex.Flows
{
    public class Flow
    {
        public List<FlowStep> Steps { get; set; }

        public string Name { get { return name; } }

        private string name = "";
        private FlowStep Current = null;

        public Flow(string name)
        {
            this.name = name;
            Log = new Logger(name);
        }

        public Logger Log { get; set;}

        public event EventHandler Complete;

        void DoStep()
        {

            if (Stopped)
                return;

            // The InitStep placeholder jumps to Steps[0], so Steps must hold at least one step.
            if (Current is InitStep)
            {
                Current = Steps[0];
                DoStep();
            }
            else if (Current==null) 
            {
                if (Complete != null)
                    Complete(this, EventArgs.Empty); 
            }
            else 
            {

                Current.Completed += (sender, status, result) =>
                {

                    // Stopped is set before the recursive call, so DoStep returns at once and
                    // Complete is not raised on this path.
                    if (status == StepResultEnum.StopAndComplete)
                    {
                        Stopped = true;
                        Current = null;
                    }
                    else
                    {
                        Current = (sender as FlowStep).NextStep;
                    }

                    DoStep();
                };

                Current.Do();
            }
        }

        public void Start()
        {
            Log.AddDetailLog("Service is running");

            // The chain starts at the placeholder, and each step's NextStep points to the
            // following list entry.
            Current = new InitStep();

            FlowStep last = Current;
            foreach (FlowStep step in Steps)
            {
                step.Flow = this;
                last.NextStep = step;
                last = step;
            }

            Stopped = false;
            DoStep();
        }

        internal void Cancel(string p)
        {
            Stopped = true;
            if (Current!=null)
                Current.StopAndComplete();

            Log.AddUserLog(p);
        }

        public bool Stopped { get; set; }

    }
}
