/*
 * Generates Hess screen test points for each EnumPointsConfiguration and checks their count, names
 * and positions. The centre point must come first. The non-centre random order numbers must form
 * exactly 1 to count−1. Each position must follow from the point's name, and typeLines for the
 * configuration must draw exactly the generated points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Module.Tasks.TaskHessScreen;
using Xunit;
using Config = Module.Tasks.TaskHessScreen.TaskHessScreenSetup.EnumPointsConfiguration;
using Step = Module.Tasks.TaskHessScreen.TaskHessScreenSetup.EnumPointsAngleStep;

namespace Tests.StrabismusDiagnostics01
{
    public class HessTestPointsTests
    {
        // name "R2U1": R/L/C = sign of x, U/D/C = sign of y (U up = +y), digit = multiple of the angle step
        private static void AssertPositionFromName(OnePoint point, double step)
        {
            // Worked example with a 15-degree step: "R2U1" gives posX 2·15 = 30 and posY 1·15 =
            // 15; "L1C0" gives −15 and 0. Only one digit per axis is read, so multiples above 9
            // can't be expressed.
            int sx = point.name[0] == 'R' ? 1 : point.name[0] == 'L' ? -1 : 0;
            int sy = point.name[2] == 'U' ? 1 : point.name[2] == 'D' ? -1 : 0;
            Assert.Equal(sx * (point.name[1] - '0') * step, point.posX, 6);
            Assert.Equal(sy * (point.name[3] - '0') * step, point.posY, 6);
        }

        /// <summary>
        /// Counts follow the names: 1 centre + 8 + 8 = 17; each Edg6 adds 6 (23, 29); 1 + 8 + 16 =
        /// 25, and each Edg10 adds 10 (35, 45).
        /// </summary>
        [Theory]
        [InlineData(Config.Pnt1Sqr8Sqr8, 17)]
        [InlineData(Config.Pnt1Sqr8Sqr8Edg6, 23)]
        [InlineData(Config.Pnt1Sqr8Sqr8Edg6Edg6, 29)]
        [InlineData(Config.Pnt1Sqr8Sqr16, 25)]
        [InlineData(Config.Pnt1Sqr8Sqr16Edg10, 35)]
        [InlineData(Config.Pnt1Sqr8Sqr16Edg10Edg10, 45)]
        public void PointsCentreFirstPlacedByNameAndAllDrawnByTypeLines(Config config, int count)
        {
            List<OnePoint> points = Constants.GenerateTestPoints(config, Step.Deg15);

            Assert.Equal(count, points.Count);
            Assert.Equal(Constants.PointsNamesBase.C0C0, points[0].name);
            Assert.Equal(count, points.Select(point => point.name).Distinct().Count());
            // Sorting and comparing with Range(1, count−1) requires the random positions to be a
            // permutation with no gaps or repeats, and the centre is excluded from it.
            Assert.Equal(Enumerable.Range(1, count - 1), points.Skip(1).Select(point => point.posNahodne).OrderBy(pos => pos));
            foreach (OnePoint point in points)
                AssertPositionFromName(point, 15.0);

            // Start and Stop are markers in the line lists, not points, so they are removed before
            // the set comparison.
            HashSet<string> drawn = new HashSet<string>(Constants.typeLines[config].SelectMany(line => line)
                .Where(name => name != Constants.OtherNamesBase.Start && name != Constants.OtherNamesBase.Stop));
            // SetEquals fails both if a point is never drawn and if a line names a point that was
            // not generated.
            Assert.True(drawn.SetEquals(points.Select(point => point.name)));
        }

        [Fact]
        public void PointsWithDifIsNineByNineGridOfFiveDegreesUpPositive()
        {
            // The positions are checked at 5-degree multiples even though Deg10 is passed, so this
            // configuration is expected to use its own spacing; 81 points are nine columns by nine
            // rows.
            List<OnePoint> points = Constants.GenerateTestPoints(Config.PointsWithDif, Step.Deg10);

            Assert.Equal(81, points.Count);
            Assert.Equal(81, points.Select(point => point.name).Distinct().Count());
            foreach (OnePoint point in points)
                AssertPositionFromName(point, 5.0);
        }
    }
}
