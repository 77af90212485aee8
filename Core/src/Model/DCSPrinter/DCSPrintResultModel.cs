namespace Core.Model.DCSPrinter
{
    /// <summary>
    /// Carries one print entry as two strings, its type and its data.
    /// </summary>
    public class DCSPrintResultModel
    {
        public string PrintType { get; set; }
        public string PrintData { get; set; }
    }
}
