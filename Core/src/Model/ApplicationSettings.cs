/*
 * Declares an empty public class in Core.Model that holds no data.
 */
namespace Core.Model
{
    public class ApplicationSettings
    {
        
    }
}
