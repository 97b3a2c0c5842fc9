namespace FenleBex.Core.ResourceFiles.Resx
{
    /// <summary>
    /// Texts of the app's alerts and lamp states.
    /// </summary>
    public static class AppResources
    {
        public const string FaultsScreen_Alert_ClearFaults_Title = "Clear Faults";
        public const string FaultsScreen_Alert_ClearFaults_Message = "Clear all faults?";
        public const string FaultsScreen_Alert_ClearFaults_Success_Message = "Faults cleared";
        public const string ErrorTripme = "Tripped";
        public const string ErrorOk = "OK";
    }
}
