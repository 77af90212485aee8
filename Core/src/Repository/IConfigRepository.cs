/*
 * Contract with two parameterless void methods for reading and updating configuration.
 */
namespace Core.Repository
{
    public interface IConfigRepository
    {
        void ReadConfig();
        void UpdateConfig();
    }
}
