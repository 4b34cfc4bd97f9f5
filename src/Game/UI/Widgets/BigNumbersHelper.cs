using System.Globalization;

namespace Game.UI.Widgets
{
    public static class BigNumbersHelper
    {
        private static readonly string[] suffixes = { "", "K", "M", "B", "T" };

        /// <summary>
        /// Shortens by thousands with one decimal, e.g. 950 gives 950, 1500 gives 1.5K and 2000000
        /// gives 2M.
        /// </summary>
        public static string GetConvertedNumber(double number)
        {
            int suffix = 0;
            while (number >= 1000 && suffix < suffixes.Length - 1)
            {
                number /= 1000;
                suffix++;
            }

            return number.ToString("0.#", CultureInfo.InvariantCulture) + suffixes[suffix];
        }
    }
}
