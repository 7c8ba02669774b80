using System;
using Xunit;

namespace TorlaBex.Tests
{
    public class EasingTests
    {
        [Fact]
        public void GetPicksTheCurveThatGameCodeEvaluates()
        {
            // Arguments are step, total, start and change: step 5 of 10 from 0 by 100.
            Assert.Equal(50f, Easing.Get(EaseType.Linear)(5, 10, 0, 100));
            Assert.Equal(25f, Easing.Get(EaseType.QuadIn)(5, 10, 0, 100));
            Assert.Equal(75f, Easing.Get(EaseType.QuadOut)(5, 10, 0, 100));
        }

        [Fact]
        public void EveryCurveRunsFromStartToEnd()
        {
            foreach (EaseType type in Enum.GetValues(typeof(EaseType)))
            {
                Easing.Func curve = Easing.Get(type);
                // None jumps straight to the end value, so its first step is not checked.
                if (type != EaseType.None)
                {
                    Assert.True(Math.Abs(curve(0, 10, 3, 100) - 3) < 1e-3, type + " at step 0");
                }
                // At the last step every curve gives start + change, which is 103.
                Assert.True(Math.Abs(curve(10, 10, 3, 100) - 103) < 1e-3, type + " at the last step");
            }
        }

        [Fact]
        public void InOutCurvesAreHalfwayAtTheMidpoint()
        {
            foreach (EaseType type in Enum.GetValues(typeof(EaseType)))
            {
                if (type.ToString().EndsWith("InOut"))
                {
                    Assert.True(Math.Abs(Easing.Get(type)(5, 10, 0, 100) - 50) < 1e-3, type.ToString());
                }
            }
        }

        [Fact]
        public void AnUnknownTypeFallsBackToNone()
        {
            Assert.Equal(100f, Easing.Get(EaseType.None)(0, 10, 0, 100));
            // A value outside the enum gets the None curve.
            Assert.Equal(100f, Easing.Get((EaseType)999)(0, 10, 0, 100));
            // The member count is pinned so that a new curve must pass the loops above.
            Assert.Equal(32, Enum.GetValues(typeof(EaseType)).Length);
        }
    }
}
