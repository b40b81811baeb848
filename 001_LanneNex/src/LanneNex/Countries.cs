/*
 * Gathers two-letter country code strings as named constants. Because they are const, their values
 * are compiled into any code that uses them.
 */
namespace LanneNex
{
    class Countries
    {
        public const string AUSTRALIA = "AU";
        public const string UK = "GB";
        public const string USA = "US";
        public const string IRELAND = "IE";
        public const string NEW_ZEALAND = "NZ";
        public const string FRANCE = "FR";
        public const string GERMANY = "DE";
        public const string UAE = "AE";
        public const string RSA = "RU";
    }
}
