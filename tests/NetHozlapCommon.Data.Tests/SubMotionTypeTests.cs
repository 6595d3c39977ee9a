/*
 * Checks the sub-motion dictionary for motion type 51. It must hold 24 permitted entries, without
 * ids 24 and 30, in order of their text. An unknown motion type gives an empty result.
 */
using System.Linq;
using NetHozlapCommon.Data.SysTable;
using Xunit;

namespace NetHozlapCommon.Data.Tests
{
    public class SubMotionTypeTests
    {
        [Fact]
        public void GetSubMotionTypeByMotionTypeID_GivesPermittedSubMotionsByText()
        {
            var subMotions = new SubMotionType().GetSubMotionTypeByMotionTypeID(51);

            Assert.Equal(24, subMotions.Count);
            Assert.DoesNotContain(24, subMotions.Keys);
            Assert.DoesNotContain(30, subMotions.Keys);
            // Comparing the values with a sorted copy shows the dictionary enumerates in text
            // order.
            Assert.Equal(subMotions.Values.OrderBy(m => m).ToList(), subMotions.Values.ToList());
            // An unknown motion type yields an empty collection, not null.
            Assert.Empty(new SubMotionType().GetSubMotionTypeByMotionTypeID(999));
        }
    }
}
