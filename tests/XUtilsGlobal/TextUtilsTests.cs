/*
 * Checks that PrvniPismenaVelka trims, collapses spaces and capitalizes each word, and that
 * RemoveDiacritism turns Czech accented letters into plain ones.
 */
using EvtaDor.Text;
using Xunit;

namespace Tests.XUtilsGlobal
{
    public class TextUtilsTests
    {
        [Fact]
        public void TitleCaseDropsEmptyWordsAndDiacriticsAreRemoved()
        {
            Assert.Equal("Jan Novák", TextUtils01.PrvniPismenaVelka("  jAN   novák "));
            Assert.Equal("Zlutoucky kun", TextUtils01.RemoveDiacritism("Žluťoučký kůň"));
        }
    }
}
