/*
 * Keeps one process-wide InfoUser, created by the static constructor and replaceable through Info
 * or the public field.
 */
namespace EvtaDor.Infos
{
    public class InfoUserStatic
    {
        public static InfoUser info;

        static InfoUserStatic()
        {
            info = new InfoUser();
        }

        public static InfoUser Info
        {
            get
            {
                return info;
            }

            set
            {
                info = value;
            }
        }
    }
}
