namespace Util.Core
{
    /// <summary>
    /// File names of the fault lamp images.
    /// </summary>
    public static class Constant
    {
        public const string CONST_malfunctionlamp = "ic_malfunctionlamp.png";
        public const string CONST_stopEngine = "ic_stopengine.png";
        public const string CONST_WarningAbort = "ic_warningabort.png";
        public const string CONST_checkEngine = "ic_checkengine.png";
        public const string CONST_Emr2 = "ic_emr2.png";
    }
}
