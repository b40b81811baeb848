namespace CSharpAPI5.Utils
{
    // A request to an exchange or a results site, run by PerformTask; replies come back through
    // each task's static event.
    public interface IApiTask
    {
        void PerformTask();
    }
}
