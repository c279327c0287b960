namespace EvtaDor.Security
{
    using XUtils;
    using XUtils.Controls;
    using XUtils.Domain;
    using EvtaDor.Infos;

    public class UserValidationUtils
    {
        public UserValidationUtils()
        {
        }
    }
}
