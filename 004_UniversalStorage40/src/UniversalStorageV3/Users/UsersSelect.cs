/*
 * Empty class whose only member is a parameterless constructor that does nothing.
 */
namespace UniversalStorageV3.Users
{
public class UsersSelect
{
    public UsersSelect()
    {
    }
}
}
