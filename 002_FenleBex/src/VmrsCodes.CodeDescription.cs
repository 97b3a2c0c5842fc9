public static partial class VmrsCodes
{

    /// <summary>
    /// Pairs a code string with its description text; in a default instance both fields are null.
    /// </summary>
    public struct CodeDescription
    {
        public string szCode;
        public string szDescription;
    }


}
