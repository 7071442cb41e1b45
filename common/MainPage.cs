namespace common
{
    /// <summary>
    /// صفحه اصلي برنامه که نقطه شروع آن را باز مي کند؛ winState پس از بسته شدن آن، نحوه خروج
    /// (Common.ExitStates) را نگه مي دارد
    /// </summary>
    public abstract class MainPage
    {
        public int winState = (int)Common.ExitStates.OkOnly;

        public abstract void ShowMainPage();

        public abstract string CreateFullBackup();
    }
}
