/*
 * The static constructor picks the product SKU once per process from the EXCHANGE setting, and
 * also sets the app-data folder that Lic uses to name and find the licence file.
 */
namespace LanneNex.Licensing
{
    public static class LanneNexProVersion
    {
        public static string ProductSku { get; private set; }
        public static string AppDataPath { get; private set; }

        static LanneNexProVersion()
        {
            //Betfair = BBP1BFP
            //Betdaq = BBP1BQP
            if (Settings1.Default.EXCHANGE == "BETFAIR")
            {
                ProductSku = "BBP1BFP";
            }
            else
            {
                ProductSku = "BBP1BQP";
            }

            AppDataPath = InstanceManager.common_directory;
        }
    }
}
