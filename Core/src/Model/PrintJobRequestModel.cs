namespace Core.Model
{
    /// <summary>
    /// Groups six settable string properties describing a user, its office and the requesting
    /// machine.
    /// </summary>
    public class PrintJobRequestModel
    {
        public string Mobile { get; set; }
        public string OfficeCode { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string MachineName { get; set; }
        public string WindowsVersion { get; set; }
    }
}
