/*
 * Pins the float dimensions HeadDimensions computes for R, RB, RZ and RC heads at chosen widths
 * and heights, including the edges where a floor or band applies. It also checks that another head
 * type makes the constructor throw NotImplementedException.
 */
using System;
using HeadDimensionsLib;
using Xunit;

namespace Backend.Tests
{
    public class HeadDimensionsTests
    {
        [Fact]
        public void RectangularHeadFollowsItsFormulas()
        {
            // For 500×300 the expected Z is the feet offset width plus 2*3 + 32, so 275 + 38 =
            // 313. In every case in this file the expected feet offset length is the width plus
            // 200.
            var d = new HeadDimensions(HeadType.R, 500, 300);

            Assert.Equal(275f, d.FeetOffsetWidth);
            Assert.Equal(700f, d.FeetOffsetLength);
            Assert.Equal(150f, d.CoilPitch);
            Assert.Equal(275f + 2 * 3 + 32, d.ZDimension);
            Assert.Equal(234f, d.BalanceCoil);

            // (250 + 200) / 2 = 225 lies under the 237 floor.
            Assert.Equal(237f, new HeadDimensions(HeadType.R, 400, 200).FeetOffsetWidth);
        }

        [Fact]
        public void RBHeadFollowsItsBands()
        {
            var d = new HeadDimensions(HeadType.RB, 600, 200);

            Assert.Equal(406f, d.FeetOffsetWidth);
            Assert.Equal(800f, d.FeetOffsetLength);
            Assert.Equal(167f, d.CoilPitch);
            Assert.Equal(444f, d.ZDimension);
            Assert.Equal(330f, d.BalanceCoil);

            // Heights 300 and 301 sit on either side of an RB band edge: 300 still gets 556 while
            // 301 drops to 508, so that band includes 300.
            Assert.Equal(556f, new HeadDimensions(HeadType.RB, 600, 300).FeetOffsetWidth);
            Assert.Equal(508f, new HeadDimensions(HeadType.RB, 600, 301).FeetOffsetWidth);
        }

        [Fact]
        public void RZAndRCHeadsFollowTheirFormulas()
        {
            var rz = new HeadDimensions(HeadType.RZ, 400, 200);
            Assert.Equal(315f, rz.FeetOffsetWidth);
            Assert.Equal(600f, rz.FeetOffsetLength);
            Assert.Equal(86f, rz.CoilPitch);
            Assert.Equal(353f, rz.ZDimension);
            // RZ and RC both expect no balance coil. An RC head of height 300 expects a coil pitch
            // of 0, where height 150 gives 145.
            Assert.Equal(0f, rz.BalanceCoil);

            var rc = new HeadDimensions(HeadType.RC, 400, 150);
            Assert.Equal(170f, rc.FeetOffsetWidth);
            Assert.Equal(600f, rc.FeetOffsetLength);
            Assert.Equal(145f, rc.CoilPitch);
            Assert.Equal(220f, rc.ZDimension);
            Assert.Equal(0f, rc.BalanceCoil);
            Assert.Equal(0f, new HeadDimensions(HeadType.RC, 400, 300).CoilPitch);
        }

        [Fact]
        public void HeadTypeOutsideTheFourIsNotImplemented()
        {
            Assert.Throws<NotImplementedException>(() => new HeadDimensions(HeadType.RZ_SSAS, 400, 200));
        }
    }
}
