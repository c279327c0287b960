/*
 * Declares a class whose only member is an empty parameterless constructor.
 */
namespace UniversalStorageV4.Users
{
    public class UsersSelect
    {
        public UsersSelect()
        {
        }
    }
}
