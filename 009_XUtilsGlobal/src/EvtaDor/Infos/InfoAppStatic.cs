/*
 * Keeps one process-wide InfoApp, created by the static constructor and replaceable through Info;
 * InfoItems reads its Items, which rebuilds the display entries on each access.
 */
namespace EvtaDor.Infos
{
    public class InfoAppStatic
    {
        public static InfoApp info;

        static InfoAppStatic()
        {
            info = new InfoApp();
        }

        public static InfoApp Info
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

        public static IInfoItems InfoItems
        {
            get
            {
                return info.Items;
            }
        }
    }
}
