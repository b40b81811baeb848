using System.Timers;

namespace LanneNex.Utils.Pipe
{
    partial class Pipe
    {
        /// <summary>
        /// Result sources (Result.Source) as Pipe routes them to Form1: the UK web sites (1
        /// SportingLife, 2 TheDogs) to GetResultsTask_OnGetResults_NonBF and the AUS/NZ site
        /// (3 Tab) to GetResultsTask_OnGetResults_NonBF_AUS, as Form1 subscribes the tasks.
        /// </summary>
        public static class Source
        {
            public const int NONBF_UK = 1;
            public const int NONBF_AUS = 2;
            public const int BF_AUS = 3;
        }

        /// <summary>
        /// Every 10 seconds the server pings its clients, which drops those that are gone.
        /// </summary>
        private static void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            PipeServer.Server server = pipeServer;
            if (server != null && server.Running)
                server.SendMessage("P:::");
        }
    }
}
