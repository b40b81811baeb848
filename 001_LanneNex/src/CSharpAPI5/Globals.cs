namespace CSharpAPI5
{
    /// <summary>
    /// Names of the places selections come from (SelectionsTable.Sel_loc).
    /// </summary>
    public static class Globals
    {
        public const string REST_BETFAIR = "rest_betfair";
    }
}
