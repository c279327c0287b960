/*
 * Holds a polyline as a list of DataValueGraphicsHelpPoint, built from System.Drawing points or
 * added point by point. All replaces or copies the whole list, and Count reports its size.
 * ToString writes into the builder the base class manages between ToStringStart and ToStringEnd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using UniversalDataV4.Constants;
using UniversalDataV4.Values;
using UniversalDataV4.Convert;

namespace UniversalDataV4.ValuesGraphics {
    public class DataValueGraphicsLines : DataValueGraphicsBase {
        public DataValueGraphicsLines() : this(String.Empty) { }
        public List<DataValueGraphicsHelpPoint> points = new List<DataValueGraphicsHelpPoint>();
        /// <summary>
        /// Sets only Name and does not pass the Lins type to a base constructor, unlike the
        /// constructor that takes points.
        /// </summary>
        public DataValueGraphicsLines(String name) {
            Name = name;
        }
        /// <summary>
        /// A null array gives an empty line; otherwise each point's X and Y are copied in order.
        /// </summary>
        public DataValueGraphicsLines(String name, System.Drawing.Point[] values) :
                   base(ConstantTypes.EnumDataValueType.Lins, name) {
            if (values != null) {
                foreach (System.Drawing.Point po in values) {
                    points.Add(new DataValueGraphicsHelpPoint(po.X, po.Y));
                }
            }
        }

        public void Add(DataValueGraphicsHelpPoint point) {
            points.Add(point);
        }
        public void Clear() {
            points.Clear();
        }

        /// <summary>
        /// The getter returns a copy; the setter always clears first, so assigning null leaves no
        /// points.
        /// </summary>
        public DataValueGraphicsHelpPoint[] All {
            get {
                return points.ToArray();
            }
            set {
                points.Clear();
                if (value != null) {
                    points.AddRange(value);
                }
            }
        }
        public int Count {
            get {
                return points.Count;
            }
        }



        /// <summary>
        /// Every point is written, each followed by "; "; two points (1,2) and (3,4) give "Points
        /// [2]:X=1,Y=2 ; X=3,Y=4 ; ".
        /// </summary>
        public override string ToString() {
            ToStringStart();
            sb.Append("Points [").Append(points.Count.ToString()).Append("]:");
            for (int i = 0; i < points.Count; i++) {
                sb.Append("X=").Append(points[i].x).Append(",Y=").Append(points[i].y).Append(" ");
                if (i < points.Count) { sb.Append("; "); }
            }
            if (points.Count > 3) {
                sb.Append("... ");
            }
            ToStringEnd();
            return sb.ToString();
        }
    }
}
