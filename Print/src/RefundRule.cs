namespace Print
{
    /// <summary>
    /// One rule of a RefundPolicy.
    /// </summary>
    public class RefundRule
    {
    }
}
