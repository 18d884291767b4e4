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
}
