namespace FenleBex.Core.Services.Implementations
{
    /// <summary>
    /// Names of the app's icon images, as the views bind them.
    /// </summary>
    public static class FontMonoService
    {
        /// <summary>
        /// Warning lamp icons shown on the home screen.
        /// </summary>
        public static class FenleBexIconsString
        {
            public const string engine_yellow = "engine_yellow.png";
            public const string engine_red = "engine_red.png";
            public const string info_blue = "info_blue.png";
            public const string warning_orange = "warning_orange.png";
        }
    }
}
