/*
 * Declares an empty class in the ApplicationService namespace, with no members.
 */
namespace ApplicationService
{
    public class ServiceRoot
    {
    }
}
