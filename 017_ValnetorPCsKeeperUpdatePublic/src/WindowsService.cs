namespace Valnetor.PCsKeeper.Update.Public
{
    public static class WindowsService
    {
        /// <summary>
        /// The updater window that the service starts in the user's session.
        /// </summary>
        public const string PCsKeeper_User_ExeName = "Valnetor.PCsKeeper.Update.exe";
    }
}
