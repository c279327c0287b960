using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using UniversalDataV3.Constants;

namespace UniversalDataV3.ValuesGraphics
{
    /// <summary>
    /// Hodnota označená, jako 'caóry'
    /// </summary>
    public class DataValueGraphicsLines : DataValueGraphicsBase
    {
        /// <summary>
        /// Konstruktor+
        /// </summary>
        public DataValueGraphicsLines() : this(string.Empty) { }

        public List<DataValueGraphicsHelpPoint> points = new List<DataValueGraphicsHelpPoint>() ;

        /// <summary>
        /// Konstruktor třídy, zadaná jména, texty, ... explicitně
        /// </summary>
        /// <param name="name"></param>
        public DataValueGraphicsLines(string name)
        {
            // This constructor does not pass EnumDataValueType.Lines to the base, unlike the
            // constructor that takes points.
            this.Name = name;
        }

        /// <summary>
        /// Konstruktor třídy, zdaná jména, texty, koeficient a explocitní pole typu DataValueInfoBoundary
        /// </summary>
        /// <param name="name"></param>
        /// <param name="values"></param>
        public DataValueGraphicsLines(string name, Point[] values) : base(ConstantTypes.EnumDataValueType.Lines, name)
        {
            // A null array leaves the point list empty. Each Point is copied into a new help point
            // by its X and Y.
            if(values != null) {
                foreach (var pointsItem in values)
                {
                    points.Add(new DataValueGraphicsHelpPoint(pointsItem.X, pointsItem.Y));
                }
            }
        }

        /// <summary>
        /// Přidá jednu položku
        /// </summary>
        /// <param name="point"></param>
        public void Add(DataValueGraphicsHelpPoint point)
        {
            points.Add(point);
        }

        /// <summary>
        /// Smaže všechny body
        /// </summary>
        public void Clear()
        {
            points.Clear();
        }

        /// <summary>
        /// Všechny body najednou
        /// </summary>
        public DataValueGraphicsHelpPoint[] All
        {
            get { return points.ToArray();  }
            // A null value clears all points rather than throwing.
            set { points.Clear();  if (value != null) points.AddRange(value); }
        }

        public int Count { get { return points.Count;} }

        /// <summary>
        /// Jako třetný řetez s dalšími informacemi pro lazení
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The point text is written into the shared builder sb, between ToStringStart and
            // ToStringEnd.
            ToStringStart();
            sb.Append("Points [" ).Append(points.Count.ToString()).Append( "]:");
            for (int i = 0; i < points.Count; i++)
            {
                sb.Append("X=").Append(points[i].x).Append(",Y=").Append(points[i].y).Append(" ");
                // Example: two points give "X=1,Y=2 ; X=3,Y=4 ". The separator is omitted after
                // the last point.
                if(i < points.Count - 1) sb.Append("; ");
            }
            if (points.Count > 3) sb.Append("... ");
            ToStringEnd();
            return sb.ToString();
        }
    }
}
