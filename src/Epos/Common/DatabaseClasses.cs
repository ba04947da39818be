namespace Common.DatabaseClasses
{
    /// <summary>
    /// Connection settings held as plain properties. Nothing here builds the connection string.
    /// </summary>
    public class DatabaseClass
    {
        public string Server { get; set; }
        public string Database { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool Auth { get; set; }
    }
}
