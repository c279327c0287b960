/*
 * Holds the naming scheme, the line sequences and the point generator for a grid of test targets
 * placed at angular offsets from a centre. Each point name gives its horizontal side and ring (L,
 * C or R plus a number) and then its vertical side and ring (U, C or D plus a number). The same
 * strings key the sequences in typeLines and name the OnePoint objects that GenerateTestPoints
 * returns. GenerateTestPoints turns a configuration flag set and an angle step into coordinates,
 * keeps any centre point first, and shuffles the rest into a random order numbered from 1. The
 * flag enum at the end keeps point status bits in the low bits and direction bits in bits 24 to
 * 27.
 */
using System;
using System.Collections.Generic;

namespace Module.Tasks.TaskHessScreen
{
    public class Constants
    {
        /// <summary>
        /// The ctverec arrays are instance fields, unlike the static members below, so they are
        /// reachable only through a Constants instance. ctverec1 walks ring one anticlockwise from
        /// the right-hand middle point, in the order GenerateTestPoints adds those eight points.
        /// ctverec2 does the same for the corner and middle points of ring two and leaves out the
        /// in-between points of the 16-point variant.
        /// </summary>
        public string[] ctverec0 = { PointsNamesBase.C0C0 };
        public string[] ctverec1 = { PointsNamesBase.R1C0, PointsNamesBase.R1U1, PointsNamesBase.C0U1, PointsNamesBase.L1U1, PointsNamesBase.L1C0, PointsNamesBase.L1D1, PointsNamesBase.C0D1, PointsNamesBase.R1D1 };
        public string[] ctverec2 = { PointsNamesBase.R2C0, PointsNamesBase.R2U2, PointsNamesBase.C0U2, PointsNamesBase.L2U2, PointsNamesBase.L2C0, PointsNamesBase.L2D2, PointsNamesBase.C0D2, PointsNamesBase.R2D2 };

        /// <summary>
        /// Names of points given by relative point position.
        /// </summary>
        public class PointsNamesBase
        {
            /// <summary>
            /// Each constant's value equals its own identifier, so a name built at run time as
            /// text, as the 9 × 9 grid branch of GenerateTestPoints does, compares equal to these
            /// constants; column -3, row 2 gives "L3D2".
            /// </summary>
            public const string None = "None";
            public const string C0C0 = "C0C0";

            public const string R1C0 = "R1C0";
            public const string R1U1 = "R1U1";
            public const string C0U1 = "C0U1";
            public const string L1U1 = "L1U1";
            public const string L1C0 = "L1C0";
            public const string L1D1 = "L1D1";
            public const string C0D1 = "C0D1";
            public const string R1D1 = "R1D1";

            /// <summary>
            /// Ring two has 16 names: eight corners and middles, plus eight in-between points such
            /// as R2U1 that only the 16-point configurations generate.
            /// </summary>
            public const string R2C0 = "R2C0";
            public const string R2U1 = "R2U1";
            public const string R2U2 = "R2U2";
            public const string R1U2 = "R1U2";
            public const string C0U2 = "C0U2";
            public const string L1U2 = "L1U2";
            public const string L2U2 = "L2U2";
            public const string L2U1 = "L2U1";
            public const string L2C0 = "L2C0";
            public const string L2D1 = "L2D1";
            public const string L2D2 = "L2D2";
            public const string L1D2 = "L1D2";
            public const string C0D2 = "C0D2";
            public const string R1D2 = "R1D2";
            public const string R2D2 = "R2D2";
            public const string R2D1 = "R2D1";

            /// <summary>
            /// Rings three and four are not full squares, only a left and a right column at three
            /// or four steps out, from two steps down to two steps up, ten names each.
            /// </summary>
            public const string R3C0 = "R3C0";
            public const string R3U1 = "R3U1";
            public const string R3U2 = "R3U2";
            public const string L3U2 = "L3U2";
            public const string L3U1 = "L3U1";
            public const string L3C0 = "L3C0";
            public const string L3D1 = "L3D1";
            public const string L3D2 = "L3D2";
            public const string R3D2 = "R3D2";
            public const string R3D1 = "R3D1";

            public const string R4C0 = "R4C0";
            public const string R4U1 = "R4U1";
            public const string R4U2 = "R4U2";
            public const string L4U2 = "L4U2";
            public const string L4U1 = "L4U1";
            public const string L4C0 = "L4C0";
            public const string L4D1 = "L4D1";
            public const string L4D2 = "L4D2";
            public const string R4D2 = "R4D2";
            public const string R4D1 = "R4D1";


        }

        /// <summary>
        /// Start and Stop bracket each run of point names in the Lines arrays, so one array can
        /// hold several separate runs; LinesZero1 holds two.
        /// </summary>
        public class OtherNamesBase
        {
            public const string Start = "Start";
            public const string Stop = "Stop";
        }

        public static string SoundFileName = "Beep-002.wav";

        /// <summary>
        /// Two runs crossing at the centre: horizontal L1C0, C0C0, R1C0, then vertical C0D1, C0C0,
        /// C0U1.
        /// </summary>
        public static string[] LinesZero1 = { OtherNamesBase.Start, PointsNamesBase.L1C0, PointsNamesBase.C0C0, PointsNamesBase.R1C0, OtherNamesBase.Stop, OtherNamesBase.Start, PointsNamesBase.C0D1, PointsNamesBase.C0C0, PointsNamesBase.C0U1, OtherNamesBase.Stop };
        /// <summary>
        /// A square ring is closed by repeating its first name before Stop, so LinesOneSqr8 starts
        /// and ends at L1D1: 9 names for 8 segments.
        /// </summary>
        public static string[] LinesOneSqr8 = { OtherNamesBase.Start, PointsNamesBase.L1D1, PointsNamesBase.C0D1, PointsNamesBase.R1D1, PointsNamesBase.R1C0, PointsNamesBase.R1U1, PointsNamesBase.C0U1, PointsNamesBase.L1U1, PointsNamesBase.L1C0, PointsNamesBase.L1D1, OtherNamesBase.Stop };
        public static string[] LinesTwoSqr8 = { OtherNamesBase.Start, PointsNamesBase.L2D2, PointsNamesBase.C0D2, PointsNamesBase.R2D2, PointsNamesBase.R2C0, PointsNamesBase.R2U2, PointsNamesBase.C0U2, PointsNamesBase.L2U2, PointsNamesBase.L2C0, PointsNamesBase.L2D2, OtherNamesBase.Stop };

        /// <summary>
        /// Same closed-loop rule: 17 names for 16 segments, passing through every in-between point
        /// of ring two.
        /// </summary>
        public static string[] LinesTwoSqr16 = { OtherNamesBase.Start, PointsNamesBase.L2D2, PointsNamesBase.L1D2, PointsNamesBase.C0D2, PointsNamesBase.R1D2, PointsNamesBase.R2D2, PointsNamesBase.R2D1, PointsNamesBase.R2C0, PointsNamesBase.R2U1, PointsNamesBase.R2U2, PointsNamesBase.R1U2, PointsNamesBase.C0U2, PointsNamesBase.L1U2, PointsNamesBase.L2U2, PointsNamesBase.L2U1, PointsNamesBase.L2C0, PointsNamesBase.L2D1, PointsNamesBase.L2D2, OtherNamesBase.Stop };

        /// <summary>
        /// Two separate runs, the left column and then the right, each going from the lowest point
        /// (D2) to the highest (U2). The 6-point form skips the D1 and U1 names that the 10-point
        /// form includes.
        /// </summary>
        public static string[] LinesThreeEdg6 = { OtherNamesBase.Start, PointsNamesBase.L3D2, PointsNamesBase.L3C0, PointsNamesBase.L3U2, OtherNamesBase.Stop, OtherNamesBase.Start, PointsNamesBase.R3D2, PointsNamesBase.R3C0, PointsNamesBase.R3U2, OtherNamesBase.Stop };
        public static string[] LinesThreeEdg10 = { OtherNamesBase.Start, PointsNamesBase.L3D2, PointsNamesBase.L3D1, PointsNamesBase.L3C0, PointsNamesBase.L3U1, PointsNamesBase.L3U2, OtherNamesBase.Stop, OtherNamesBase.Start, PointsNamesBase.R3D2, PointsNamesBase.R3D1, PointsNamesBase.R3C0, PointsNamesBase.R3U1, PointsNamesBase.R3U2, OtherNamesBase.Stop };

        public static string[] LinesFourEdg6 = { OtherNamesBase.Start, PointsNamesBase.L4D2, PointsNamesBase.L4C0, PointsNamesBase.L4U2, OtherNamesBase.Stop, OtherNamesBase.Start, PointsNamesBase.R4D2, PointsNamesBase.R4C0, PointsNamesBase.R4U2, OtherNamesBase.Stop };
        public static string[] LinesFourEdg10 = { OtherNamesBase.Start, PointsNamesBase.L4D2, PointsNamesBase.L4D1, PointsNamesBase.L4C0, PointsNamesBase.L4U1, PointsNamesBase.L4U2, OtherNamesBase.Stop, OtherNamesBase.Start, PointsNamesBase.R4D2, PointsNamesBase.R4D1, PointsNamesBase.R4C0, PointsNamesBase.R4U1, PointsNamesBase.R4U2, OtherNamesBase.Stop };


        /// <summary>
        /// Each entry lists its sequences ring by ring from the centre outward. Only the six
        /// configurations listed have an entry, so a lookup for any other value, PointsWithDif
        /// included, finds nothing.
        /// </summary>
        public static Dictionary<TaskHessScreenSetup.EnumPointsConfiguration, string[][]> typeLines = new Dictionary<TaskHessScreenSetup.EnumPointsConfiguration, string[][]> {
            { TaskHessScreenSetup.EnumPointsConfiguration.Pnt1Sqr8Sqr8,
                new string[][] {LinesZero1, LinesOneSqr8, LinesTwoSqr8}},
            { TaskHessScreenSetup.EnumPointsConfiguration.Pnt1Sqr8Sqr8Edg6,
                new string[][] {LinesZero1, LinesOneSqr8, LinesTwoSqr8, LinesThreeEdg6}},
            { TaskHessScreenSetup.EnumPointsConfiguration.Pnt1Sqr8Sqr8Edg6Edg6,
                new string[][] {LinesZero1, LinesOneSqr8, LinesTwoSqr8, LinesThreeEdg6, LinesFourEdg6}},
            { TaskHessScreenSetup.EnumPointsConfiguration.Pnt1Sqr8Sqr16,
                new string[][] {LinesZero1, LinesOneSqr8, LinesTwoSqr16}},
            { TaskHessScreenSetup.EnumPointsConfiguration.Pnt1Sqr8Sqr16Edg10,
                new string[][] {LinesZero1, LinesOneSqr8, LinesTwoSqr16, LinesThreeEdg10}},
            { TaskHessScreenSetup.EnumPointsConfiguration.Pnt1Sqr8Sqr16Edg10Edg10,
                new string[][] {LinesZero1, LinesOneSqr8, LinesTwoSqr16, LinesThreeEdg10, LinesFourEdg10}},
        };

        /// <summary>
        /// Coordinates are multiples of the angle step, with positive x to the right (R) and
        /// positive y upward (U). The 9 × 9 grid configuration comes back in fixed order. All
        /// others put the centre point first when it is requested, followed by the remaining points
        /// in random order.
        /// </summary>
        static public List<OnePoint> GenerateTestPoints(TaskHessScreenSetup.EnumPointsConfiguration typePoints, TaskHessScreenSetup.EnumPointsAngleStep angleStep)
        {
            List<OnePoint> listPoints = new List<OnePoint>();
            List<OnePoint> listExpanded = new List<OnePoint>();
            // Stupne starts at 10 and only Deg15 changes it, so any angleStep other than Deg15
            // gives a 10-unit step.
            double Stupne = 10.0;
            switch (angleStep)
            {
                case TaskHessScreenSetup.EnumPointsAngleStep.Deg10:
                    Stupne = 10.0;
                    break;

                case TaskHessScreenSetup.EnumPointsAngleStep.Deg15:
                    Stupne = 15.0;
                    break;
            }

            // PointsWithDif is tested by equality, not as a flag, and before any flag test. It
            // ignores angleStep and forces a 5-unit step.
            if (typePoints == TaskHessScreenSetup.EnumPointsConfiguration.PointsWithDif)
            {
                Stupne = 5.0;
                int j = 0;
                // Rows run from top to bottom: row -4 is named U4 and placed at y = +20 because y
                // is the negated row. For example, col -3, row 2 gives "L3D2" at (-15, -10). Both
                // index arguments get the running counter j, which goes from 0 to 80 in row-major
                // order.
                for (int row = -4; row <= 4; row++)
                {
                    for (int col = -4; col <= 4; col++)
                    {
                        string jmeno = string.Empty;
                        if (col < 0)
                            jmeno += "L";
                        else if (col == 0)
                            jmeno += "C";
                        else if (col > 0)
                            jmeno += "R";

                        jmeno += Math.Abs(col).ToString("D");

                        if (row < 0)
                            jmeno += "U";
                        else if (row == 0)
                            jmeno += "C";
                        else if (row > 0)
                            jmeno += "D";

                        jmeno += Math.Abs(row).ToString("D");

                        listPoints.Add(new OnePoint(jmeno, col * Stupne, -row * Stupne, j, j));
                        j++;
                    }
                }

                // The grid is returned unshuffled, and posNahodne is not assigned on this path.
                return listPoints;
            }

            // The centre goes straight into listPoints instead of listExpanded, so it is never
            // shuffled, always comes first, and gets no posNahodne from this method.
            if ((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._ZeroPoint) != 0)   // jeden centralni
            {
                // pozice v matrix: col, row
                listPoints.Add(new OnePoint(PointsNamesBase.C0C0, 0.0, 0.0, 0, 0));
            }
            // The fourth argument numbers ring one from 1 to 8 anticlockwise; the fifth goes 1, 4,
            // 7 up to 22 in steps of 3. With a 15-unit step, R1U1 lies at (15, 15).
            if ((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._OneSqr8Pnts) != 0)   // 8 bodu ctverce, vzdalenost 1
            {
                listExpanded.Add(new OnePoint(PointsNamesBase.R1C0, Stupne, 0.0, 1, 1));
                listExpanded.Add(new OnePoint(PointsNamesBase.R1U1, Stupne, Stupne, 2, 4));
                listExpanded.Add(new OnePoint(PointsNamesBase.C0U1, 0.0, Stupne, 3, 7));
                listExpanded.Add(new OnePoint(PointsNamesBase.L1U1, -Stupne, Stupne, 4, 10));
                listExpanded.Add(new OnePoint(PointsNamesBase.L1C0, -Stupne, 0.0, 5, 13));
                listExpanded.Add(new OnePoint(PointsNamesBase.L1D1, -Stupne, -Stupne, 6, 16));
                listExpanded.Add(new OnePoint(PointsNamesBase.C0D1, 0.0, -Stupne, 7, 19));
                listExpanded.Add(new OnePoint(PointsNamesBase.R1D1, Stupne, -Stupne, 8, 22));
            }
            // Either ring-two flag adds the eight corner and middle points. The 16-point flag also
            // inserts a point one step off each axis between them, e.g. R2U1 at (20, 10) with a
            // 10-unit step. The fourth argument keeps its 9 to 24 slots, so the 8-point form
            // leaves gaps there.
            if (((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._TwoSqr8Pnts) != 0) || ((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._TwoSqr16Pnts) != 0))   // 8 nebo 16 bodu ctverce, vzdalenost 2
            {

                listExpanded.Add(new OnePoint(PointsNamesBase.R2C0, 2.0 * Stupne, 0.0, 9, 2));
                if ((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._TwoSqr16Pnts) != 0)
                {
                    listExpanded.Add(new OnePoint(PointsNamesBase.R2U1, 2.0 * Stupne, Stupne, 10, 3));
                }
                listExpanded.Add(new OnePoint(PointsNamesBase.R2U2, 2.0 * Stupne, 2.0 * Stupne, 11, 5));
                if ((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._TwoSqr16Pnts) != 0)
                {
                    listExpanded.Add(new OnePoint(PointsNamesBase.R1U2, Stupne, 2.0 * Stupne, 12, 6));
                }
                listExpanded.Add(new OnePoint(PointsNamesBase.C0U2, 0.0, 2.0 * Stupne, 13, 8));
                if ((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._TwoSqr16Pnts) != 0)
                {
                    listExpanded.Add(new OnePoint(PointsNamesBase.L1U2, -Stupne, 2.0 * Stupne, 14, 9));
                }
                listExpanded.Add(new OnePoint(PointsNamesBase.L2U2, -2.0 * Stupne, 2.0 * Stupne, 15, 11));
                if ((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._TwoSqr16Pnts) != 0)
                {
                    listExpanded.Add(new OnePoint(PointsNamesBase.L2U1, -2.0 * Stupne, Stupne, 16, 12));
                }
                listExpanded.Add(new OnePoint(PointsNamesBase.L2C0, -2.0 * Stupne, 0.0, 17, 14));
                if ((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._TwoSqr16Pnts) != 0)
                {
                    listExpanded.Add(new OnePoint(PointsNamesBase.L2D1, -2.0 * Stupne, -Stupne, 18, 15));
                }
                listExpanded.Add(new OnePoint(PointsNamesBase.L2D2, -2.0 * Stupne, -2.0 * Stupne, 19, 17));
                if ((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._TwoSqr16Pnts) != 0)
                {
                    listExpanded.Add(new OnePoint(PointsNamesBase.L1D2, -Stupne, -2.0 * Stupne, 20, 18));
                }
                listExpanded.Add(new OnePoint(PointsNamesBase.C0D2, 0.0, -2.0 * Stupne, 21, 20));
                if ((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._TwoSqr16Pnts) != 0)
                {
                    listExpanded.Add(new OnePoint(PointsNamesBase.R1D2, Stupne, -2.0 * Stupne, 22, 21));
                }
                listExpanded.Add(new OnePoint(PointsNamesBase.R2D2, 2.0 * Stupne, -2.0 * Stupne, 23, 23));
                if ((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._TwoSqr16Pnts) != 0)
                {
                    listExpanded.Add(new OnePoint(PointsNamesBase.R2D1, 2.0 * Stupne, -Stupne, 24, 24));
                }
            }
            // The columns at x = ±3 steps reuse the fifth-argument values of the ring-two points
            // on the same row: R3C0 takes 2 like R2C0, and L3D2 takes 17 like L2D2. The fourth
            // argument continues with 25 to 34.
            if (((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._ThreeEdg6Pnts) != 0) || ((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._ThreeEdg10Pnts) != 0))
            {
                listExpanded.Add(new OnePoint(PointsNamesBase.R3C0, 3.0 * Stupne, 0.0, 25, 2));
                if ((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._ThreeEdg10Pnts) != 0)
                {
                    listExpanded.Add(new OnePoint(PointsNamesBase.R3U1, 3.0 * Stupne, Stupne, 26, 3));
                }
                listExpanded.Add(new OnePoint(PointsNamesBase.R3U2, 3.0 * Stupne, 2.0 * Stupne, 27, 5));


                listExpanded.Add(new OnePoint(PointsNamesBase.L3U2, -3.0 * Stupne, 2.0 * Stupne, 28, 11));
                if ((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._ThreeEdg10Pnts) != 0)
                {
                    listExpanded.Add(new OnePoint(PointsNamesBase.L3U1, -3.0 * Stupne, Stupne, 29, 12));
                }
                listExpanded.Add(new OnePoint(PointsNamesBase.L3C0, -3.0 * Stupne, 0.0, 30, 14));
                if ((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._ThreeEdg10Pnts) != 0)
                {
                    listExpanded.Add(new OnePoint(PointsNamesBase.L3D1, -3.0 * Stupne, -Stupne, 31, 15));
                }
                listExpanded.Add(new OnePoint(PointsNamesBase.L3D2, -3.0 * Stupne, -2.0 * Stupne, 32, 17));

                listExpanded.Add(new OnePoint(PointsNamesBase.R3D2, 3.0 * Stupne, -2.0 * Stupne, 33, 23));
                if ((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._ThreeEdg10Pnts) != 0)
                {
                    listExpanded.Add(new OnePoint(PointsNamesBase.R3D1, 3.0 * Stupne, -Stupne, 34, 24));
                }
            }
            // Same pattern four steps out: the fifth argument copies the ring-two values again,
            // and the fourth runs from 35 to 44.
            if (((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._FourEdg6Pnts) != 0) || ((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._FourEdg10Pnts) != 0))
            {
                listExpanded.Add(new OnePoint(PointsNamesBase.R4C0, 4.0 * Stupne, 0.0, 35, 2));
                if ((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._FourEdg10Pnts) != 0)
                {
                    listExpanded.Add(new OnePoint(PointsNamesBase.R4U1, 4.0 * Stupne, Stupne, 36, 3));
                }
                listExpanded.Add(new OnePoint(PointsNamesBase.R4U2, 4.0 * Stupne, 2.0 * Stupne, 37, 5));


                listExpanded.Add(new OnePoint(PointsNamesBase.L4U2, -4.0 * Stupne, 2.0 * Stupne, 38, 11));
                if ((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._FourEdg10Pnts) != 0)
                {
                    listExpanded.Add(new OnePoint(PointsNamesBase.L4U1, -4.0 * Stupne, Stupne, 39, 12));
                }
                listExpanded.Add(new OnePoint(PointsNamesBase.L4C0, -4.0 * Stupne, 0.0, 40, 14));
                if ((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._FourEdg10Pnts) != 0)
                {
                    listExpanded.Add(new OnePoint(PointsNamesBase.L4D1, -4.0 * Stupne, -Stupne, 41, 15));
                }
                listExpanded.Add(new OnePoint(PointsNamesBase.L4D2, -4.0 * Stupne, -2.0 * Stupne, 42, 17));

                listExpanded.Add(new OnePoint(PointsNamesBase.R4D2, 4.0 * Stupne, -2.0 * Stupne, 43, 23));
                if ((typePoints & TaskHessScreenSetup.EnumPointsConfiguration._FourEdg10Pnts) != 0)
                {
                    listExpanded.Add(new OnePoint(PointsNamesBase.R4D1, 4.0 * Stupne, -Stupne, 44, 24));
                }
            }

            // pNum numbers the shuffled points in draw order starting at 1, whether or not a
            // centre point is present.
            int pNum = 1;

            Random generator = new Random();
            // Draws without replacement: each pass takes a random index among the points still
            // left, removes that point and appends it, so every expanded point appears exactly
            // once. With three left, Next(3) returns 0, 1 or 2. At most 44 points can be expanded
            // here, so the byte cast keeps the index intact.
            while (listExpanded.Count > 0)
            {
                byte cislo = (byte)generator.Next(listExpanded.Count);
                OnePoint Point = listExpanded[(int)cislo];
                listExpanded.RemoveAt(cislo);
                Point.posNahodne = pNum;
                pNum++;
                listPoints.Add(Point);
            }

            return listPoints;
        }

        /// <summary>
        /// The 9 × 9 grid, with 81 points, is the largest list GenerateTestPoints builds.
        /// </summary>
        public const int pointNumberMax = 100;


        /// <summary>
        /// Status bits 0 to 4 can combine with direction bits 24 to 27. LeftRightTopDown equals
        /// 0x0F000000, so ANDing a value with it keeps only the direction bits.
        /// </summary>
        [Flags]
        public enum EnumPointInfo : uint
        {
            None = 0,
            Valid = 1U << 0,
            NoVisibleStimul = 1U << 1,
            NoVisibleUser = 1U << 2,
            OutOfScreen = 1U << 3,
            ResultError = 1U << 4,


            Left = 1U << 24,
            Right = 1U << 25,
            Top = 1U << 26,
            Down = 1U << 27,

            LeftRightTopDown = Left | Right | Top | Down,

        }

        public enum EnumTypeStimulUser { PicPointSimple01, PointWithLines01 }
    }
}
