namespace Print
{
    /// <summary>
    /// The ticket shown in the popup, printed as the report's "Data" object and sent to the
    /// passenger's messenger.
    /// </summary>
    public class TicketDetails
    {
        public string PaxName { get; set; }
        public string PhoneNumber { get; set; }
        public bool SendTelegram { get; set; }
    }
}
