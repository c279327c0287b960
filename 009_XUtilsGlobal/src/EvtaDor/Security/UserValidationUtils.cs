/*
 * Declares a class with only an empty constructor and no state.
 */
namespace EvtaDor.Security
{
    using XUtils;
    using XUtils.Controls;
    using EvtaDor.Infos;

    public class UserValidationUtils
    {
        public UserValidationUtils()
        {
        }
    }
}
