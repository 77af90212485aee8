/*
 * Gives the passenger entry messages from the AA.AddCustomerForm resources of this assembly.
 */
using System.Resources;

namespace AA
{
    /// <summary>
    /// The passenger entry messages, from AddCustomerForm.resx.
    /// </summary>
    internal class AddCustomerForm
    {
        private static readonly ResourceManager resourceManager = new ResourceManager("AA.AddCustomerForm", typeof(AddCustomerForm).Assembly);

        /// <summary>
        /// Looked up on each read with the current UI culture; a missing key gives null.
        /// </summary>
        internal static string PassengerErrorMustNumber => resourceManager.GetString("PassengerErrorMustNumber");
    }
}
