/*
 * Declares an empty public class in Core.Domain, with no fields or methods.
 */
namespace Core.Domain
{
    public class StartApplication
    {
        
    }
}
