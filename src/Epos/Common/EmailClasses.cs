namespace Common.EmailClasses
{
    /// <summary>
    /// Mail server settings. Port has no range check here, so 0 passes.
    /// </summary>
    public class EmailClass
    {
        public int ID { get; set; }
        public int Port { get; set; }
        public string Server { get; set; }
        public string SMTP { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string CC { get; set; }
        public bool SSL { get; set; }
        public bool DefaultEmail { get; set; }
    }
}
