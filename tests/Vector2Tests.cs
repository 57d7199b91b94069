/*
 * xUnit tests for Vector2 that pin down its behavior: construction, the derived Length, Angle and
 * Normal, Normalize, Rotate, arithmetic through instance methods, statics and operators, and how
 * null operands are handled. Vector results are compared per component through AssertVector.
 */
using System.Drawing;
using Xunit;

namespace ZenneVio.RenmeVex.DrawEngine.Tests
{
    public class Vector2Tests
    {
        /// <summary>
        /// Float results are compared after rounding to four decimals, so small floating-point
        /// error still matches.
        /// </summary>
        private const int Digits = 4;

        private static void AssertVector(float x, float y, Vector2 vector)
        {
            Assert.Equal(x, vector.X, Digits);
            Assert.Equal(y, vector.Y, Digits);
        }

        [Fact]
        public void IsMadeFromCoordinatesOrPointsAndGivesItsPointBack()
        {
            Assert.Equal(new PointF(1.5f, -2), new Vector2(1.5f, -2).Point);
            Assert.Equal(new PointF(3, 4), new Vector2(new Point(3, 4)).Point);
            Assert.Equal(new PointF(0.5f, 7), new Vector2(new PointF(0.5f, 7)).Point);
        }

        [Fact]
        public void LengthIsTheEuclideanNorm()
        {
            Vector2 vector = new Vector2(3, 4);
            Assert.Equal(5, vector.Length, Digits);
            // These values are read before Y changes, so the checks below fail if results from (3,
            // 4) are still returned afterwards.
            Assert.NotEqual(0, vector.Angle);
            Assert.NotNull(vector.Normal);

            // Setting Y drops what was derived from the old Y.
            vector.Y = 0;
            // (3, 0) has length 3 and angle 0, and its normal is (0, 1), a quarter turn
            // counterclockwise.
            Assert.Equal(3, vector.Length, Digits);
            Assert.Equal(0, vector.Angle, Digits);
            AssertVector(0, 1, vector.Normal);
        }

        [Theory]
        [InlineData(1, 1, 45)]
        [InlineData(-1, 1, 135)]
        [InlineData(-1, -1, 225)]
        [InlineData(1, -1, 315)]
        [InlineData(0, -2, 270)]
        [InlineData(0, 0, 0)]
        public void AngleIsInDegreesFromZeroTo360ByQuadrant(float x, float y, float expected)
        {
            // Angles run counterclockwise from the positive x axis within 0 to 360, so (0, -2)
            // gives 270 rather than -90, and the zero vector gives 0.
            Assert.Equal(expected, new Vector2(x, y).Angle, Digits);
        }

        [Theory]
        [InlineData(3, 4, -0.8f, 0.6f)]
        [InlineData(-3, 4, -0.8f, -0.6f)]
        [InlineData(-3, -4, 0.8f, -0.6f)]
        [InlineData(3, -4, 0.8f, 0.6f)]
        [InlineData(0, 0, 0, 1)]
        public void NormalIsTheUnitVectorAQuarterTurnCounterclockwise(float x, float y, float normalX, float normalY)
        {
            Vector2 vector = new Vector2(x, y);
            // (3, 4) turned a quarter counterclockwise is (-4, 3), which divided by length 5 gives
            // (-0.8, 0.6); the zero vector is expected to give (0, 1).
            AssertVector(normalX, normalY, vector.Normal);
            // Repeated reads of Normal are expected to return the same instance.
            Assert.Same(vector.Normal, vector.Normal);
        }

        [Fact]
        public void NormalizeScalesToLengthOne()
        {
            // (3, 4) has length 5, so each component divided by 5 gives (0.6, 0.8).
            AssertVector(0.6f, 0.8f, new Vector2(3, 4).Normalize());
        }

        [Fact]
        public void RotateTurnsCounterclockwiseByDegreesAboutTheOrigin()
        {
            // A positive 90 degrees takes (1, 0) to (0, 1), showing counterclockwise turning.
            AssertVector(0, 1, new Vector2(1, 0).Rotate(90));
        }

        [Fact]
        public void ArithmeticGivesTheSameResultThroughMethodsStaticsAndOperators()
        {
            Vector2 a = new Vector2(3, 4);
            Vector2 b = new Vector2(1, -2);

            AssertVector(4, 2, a.Add(b));
            AssertVector(4, 2, Vector2.Add(a, b));
            AssertVector(4, 2, a + b);
            AssertVector(2, 6, a.Subtract(b));
            AssertVector(2, 6, Vector2.Subtract(a, b));
            AssertVector(2, 6, a - b);
            AssertVector(6, 8, a.Multiply(2));
            AssertVector(6, 8, Vector2.Multiply(a, 2));
            AssertVector(6, 8, a * 2);
            // The scalar may stand on either side of the multiplication.
            AssertVector(6, 8, 2 * a);
            AssertVector(1.5f, 2, a.Divide(2));
            AssertVector(1.5f, 2, Vector2.Divide(a, 2));
            AssertVector(1.5f, 2, a / 2);
        }

        [Fact]
        public void NullOperandsFollowTheNullRules()
        {
            Vector2 a = new Vector2(3, 4);
            Vector2 none = null;

            // A null operand leaves the other vector returned as the same instance; null minus a
            // vector gives its negation; null combined with null or with a scalar gives null.
            Assert.Same(a, a.Add(null));
            Assert.Same(a, a.Subtract(null));
            Assert.Same(a, none + a);
            AssertVector(-3, -4, none - a);
            Assert.Null(none + none);
            Assert.Null(none - none);
            Assert.Null(none * 2);
            Assert.Null(2 * none);
            Assert.Null(none / 2);
        }
    }
}
