namespace FenleBex.Core.ResourceFiles.Resx
{
    /// <summary>
    /// Short fixed labels.
    /// </summary>
    public static class Text
    {
        public const string J1708 = "J1708";
    }
}
