/*
 * Nested static classes group the string keys that name device task parameter data, reached
 * through ConstantItems.Device.InfoGroups.TaskParamsDataNames.
 */
using System;

namespace WindowsDiagnostics01
{
    public static class ConstantItems
    {
        public static class Device
        {
            public  static class InfoGroups
            {
                public static class TaskParamsDataNames
                {
                    public static String TypeStimulUser = "TypeStimulUser";
                    public static String PointsConfiguration = "PointConfiguration";
                }
            }
        }
    }
}
