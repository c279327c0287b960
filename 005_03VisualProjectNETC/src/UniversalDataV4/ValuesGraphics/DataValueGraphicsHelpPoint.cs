/*
 * Plain mutable pair of public double coordinates; the parameterless constructor leaves both at
 * zero.
 */
namespace UniversalDataV4.ValuesGraphics
{
    public class DataValueGraphicsHelpPoint
    {
        public DataValueGraphicsHelpPoint()
        { }
        public DataValueGraphicsHelpPoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }
        public double x;
        public double y;
    }
}
