using System.Globalization;

namespace SharedKernel.Global
{
    public static class Enums
    {
        public enum WFRequestStatus { Finalized = 3 }

        public static class GeneralEnums
        {
            public enum DtProcess { A = 1 } // A: the active, not deleted, row
        }
    }

    public static class CommonOperations
    {
        public static string GetCurrentLang() => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
    }
}
