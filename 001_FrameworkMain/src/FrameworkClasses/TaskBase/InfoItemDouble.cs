/*
 * Shows a fraction as a rounded whole percent, e.g. 0.456 gives "46%".
 */
namespace FrameworkClasses.TaskBase
{
    public class InfoItemDoubleAsPercent : InfoItemBase
    {
        public double Value;

        public override string ValueAsStringInt
        {
            get { return (int)((Value + 0.005f) * 100.0) + "%"; }
        }
    }

}
