namespace ObviLix.Assist
{
    /// <summary>
    /// Edition of the program; null for the plain edition, which this build is.
    /// </summary>
    public static class OEM
    {
        public static OEMInfoData OEMInfo
        {
            get { return null; }
        }

        public class OEMInfoData
        {
            /// <summary>The audit edition.</summary>
            public bool Is审计 { get; set; }
        }
    }
}
