/*
 * Declares two enums: a two-level log setting and a three-way step result.
 */
namespace LanneNex.Flows
{
    public enum LogLevelEnum { User, Detail }
    public enum StepResultEnum { Completed, Failed, StopAndComplete }
}
