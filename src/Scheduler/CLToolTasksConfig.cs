namespace ZentaNor.Scheduler
{
    /// <summary>
    /// State of the current run taken from the command line (-login, -master, -container); the
    /// main form reads it to log in and start the container on its own.
    /// </summary>
    public static class CLToolTasksConfig
    {
        static CLToolTasksConfig()
        {
            Container = new TaskPostsContainer();
        }

        /// <summary>
        /// An empty container (Name is null) until one is loaded.
        /// </summary>
        public static TaskPostsContainer Container { get; set; }
        public static string Domain { get; set; }
        public static string Login { get; set; }
        public static string Password { get; set; }
        public static string Master { get; set; }
        public static bool MayBeLogged { get; set; }
        public static bool MayBeStarted { get; set; }
    }
}
