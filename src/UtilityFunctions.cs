/*
 * Formats money as a dollar sign and grouped digits; for example, 1500 gives $1,500.
 */
using System.Globalization;

namespace WelbeVel
{
    public static class UtilityFunctions
    {
        public static string ConvertToMoney(int amount)
        {
            return "$" + amount.ToString("N0", CultureInfo.InvariantCulture);
        }
    }
}
