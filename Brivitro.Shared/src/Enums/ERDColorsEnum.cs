/*
 * Provides a fixed palette of named hex colours for diagrams, plus a neutral grey default.
 */
using System.Collections.Generic;

namespace Brivitro.Shared.Enums
{
    public static class ERDColorsEnum
    {
        public const string BLUE = "#487AC6";
        public const string GREEN = "#4CAF50";
        public const string RED = "#C62D2D";
        public const string YELLOW = "#C9B023";
        public const string PURPLE = "#6D57B0";
        public const string ORANGE = "#ED7D17";
        public const string CYAN = "#00A1D0";
        public const string LIME = "#BACE1F";
        public const string DEFAULT = "#B3B3B3";

        public static IDictionary<string, string> GetAll(bool withDefault = true)
        {
            // A new dictionary is built on every call, so a caller can modify the result without
            // affecting later calls.
            var result = new Dictionary<string, string>()
            {
                { "Blue", ERDColorsEnum.BLUE },
                { "Green", ERDColorsEnum.GREEN },
                { "Red", ERDColorsEnum.RED },
                { "Yellow", ERDColorsEnum.YELLOW },
                { "Purple", ERDColorsEnum.PURPLE },
                { "Orange", ERDColorsEnum.ORANGE },
                { "Cyan", ERDColorsEnum.CYAN },
                { "Lime", ERDColorsEnum.LIME },
            };

            // With withDefault false, eight entries are returned; otherwise "Default" is added as
            // a ninth key.
            if (withDefault)
                result.Add("Default", ERDColorsEnum.DEFAULT);

            return result;
        }
    }
}
