/*
 * Runs one step of a Flow on a timer: each tick calls Init and then Action, and once both return
 * true the timer is stopped and disposed and Completed is raised. WaitEvent suspends the ticks
 * while another object is awaited.
 */
using CSharpAPI5;
using CSharpAPI5.Utils;
using System;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

namespace LanneNex.Flows
{
	public class InitStep : FlowStep
	{
		
	}

	public class FlowStep
	{
		public Flow Flow { get; set; }

		public event FlowStepHandler Completed;

		public Logger Log { get { return this.Flow.Log; } }

		public Func<FlowStep, bool> Init;

		public Func<FlowStep, bool> Action;

		public FlowStep NextStep { get; set; }

		System.Timers.ElapsedEventHandler handler = null;
		System.Timers.Timer timer = null;
		public FlowStep()
		{
			handler = (o, e) =>
			{
				// && short-circuits, so Action runs only after Init returns true; otherwise the
				// tick does nothing.
				if (Begin() && Next()) { StopAndComplete(); }
			};
		
		}

		public void StopAndComplete()
		{
			if (timer != null)
			{
				timer.Stop();
				timer.Dispose();
				timer = null;
			}
			if (Completed != null) Completed(this, StepResultEnum.StopAndComplete, new object());
			
		}


		public void Do()
		{
			timer = new Utilities.RunTimer().Create(handler);
		}



		bool Begin()
		{
			var r = Init(this);
			if (!r) Log.AddDetailLog("Init: False");
			else Log.AddDetailLog("Init: True");
			return r;
		}
		bool Next()
		{
			var r = Action(this);
			if (!r) Log.AddDetailLog("Action: False");
			else Log.AddDetailLog("Action: True");
			return r;
		}


		/// <summary>
		/// Disables the timer, then passes MyEventWaiter r, "Completed" and a callback. In the
		/// callback a stopped flow does nothing, a true afterevent(r) completes the step and a
		/// false one re-enables ticking. Returns false, so an Action that returns this result does
		/// not complete the step on that tick.
		/// </summary>
		internal bool WaitEvent(object r, string p, Func<object,bool> afterevent)
		{
			Log.AddDetailLog("Wait Event: Started");
			if (timer != null) timer.Enabled = false;
			MyEventWaiter waiter = new MyEventWaiter(r, "Completed", () =>
			{
				if (!FlowIsActive) return false;
				if (afterevent(r))
				{
					Log.AddDetailLog("Wait Event: Completed False");
					this.StopAndComplete();
				}
				else {
					Log.AddDetailLog("Wait Event: Completed True");
					if(timer != null)
					timer.Enabled = true;
				}
				return true;
			});
			return false;
		}

		bool FlowIsActive { get { return !this.Flow.Stopped; } }

		public delegate void FlowStepHandler(object sender, StepResultEnum status, object result);
	}
}
