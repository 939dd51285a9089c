using System.Globalization;

namespace WelbeVel
{
    public static class UtilityFunctions
    {
        /// <summary>
        /// "$1,500" whatever the machine's culture.
        /// </summary>
        public static string ConvertToMoney(int amount)
        {
            return "$" + amount.ToString("N0", CultureInfo.InvariantCulture);
        }
    }
}
