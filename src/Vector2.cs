/*
 * Models a 2D float vector for drawing code, with arithmetic that returns new instances and lazily
 * cached length, angle in degrees and unit normal. Each derived value is computed on first read
 * under a lock on the instance and kept in a nullable field until the Y setter clears it. Instance
 * Add and Subtract treat a null argument as zero. The static methods and operators extend that so
 * a null on either side is tolerated, returning null only when no vector is supplied. Rotation
 * goes through a GDI+ Matrix and converts back through the PointF constructor.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZenneVio.RenmeVex.DrawEngine
{
    public class Vector2
    {
        private float m_x;
        private float m_y;
        /// <summary>
        /// Caches for Length, Angle and Normal; null means not yet computed for the current
        /// coordinates.
        /// </summary>
        private float? m_length;
        private float? m_angle;
        private Vector2 m_normal;

        public Vector2(Point point)
            : this(point.X, point.Y)
        {
        }

        public Vector2(PointF point)
            : this(point.X, point.Y)
        {
        }

        public Vector2(float x, float y)
        {
            m_x = x;
            m_y = y;
        }

        /// <summary>
        /// X has only a getter, so only a change to Y can invalidate the caches.
        /// </summary>
        public float X
        {
            get { return m_x; }
        }

        public float Y
        {
            get { return m_y; }
            set
            {
                // The cached length, angle and normal were derived from the old Y.
                m_y = value;
                m_length = null;
                m_angle = null;
                m_normal = null;
            }
        }

        public float Length
        {
            get
            {
                // Double-checked locking: the unlocked test skips the lock once a value is cached,
                // and the second test inside the lock stops two threads that both found it empty
                // from each computing it. Example: (3,4) gives 5.
                if (!m_length.HasValue)
                {
                    lock (this)
                    {
                        if (!m_length.HasValue)
                        {
                            m_length = Convert.ToSingle(Math.Sqrt(X*X + Y*Y));
                        }
                    }
                }
                return m_length.Value;
            }
        }

        public float Angle
        {
            get
            {
                if (!m_angle.HasValue)
                {
                    lock (this)
                    {
                        if (!m_angle.HasValue)
                        {
                            // The zero vector has no direction, so 0 is used instead of letting
                            // 0/0 produce NaN.
                            if (X == 0 && Y == 0)
                            {
                                m_angle = 0;
                                return m_angle.Value;
                            }

                            // Takes the reference angle from the absolute values, then maps it by
                            // sign into the 0 to 360 degree range. When X is 0 the ratio is
                            // infinity and Atan gives 90. Example: (-1,1) gives 45, then 180-45 =
                            // 135; (0,-1) gives 90, then 360-90 = 270.
                            m_angle = Convert.ToSingle(Math.Atan(Math.Abs(Y)/Math.Abs(X))*180/Math.PI);
                            if (X >= 0 && Y >= 0)
                            {
                                // First quadrant, including the positive axes: the reference angle
                                // is already final.
                                m_angle += 0;
                            }
                            else if (X < 0 && Y >= 0)
                            {
                                m_angle = 180 - m_angle;
                            }
                            else if (X < 0 && Y < 0)
                            {
                                m_angle += 180;
                            }
                            else
                            {
                                m_angle = 360 - m_angle;
                            }
                        }
                    }
                }

                return m_angle.Value;
            }
        }

        /// <summary>
        /// Unit vector perpendicular to this one, equal to (-Y, X) divided by Length.
        /// </summary>
        public Vector2 Normal
        {
            get
            {
                if (m_normal == null)
                {
                    lock (this)
                    {
                        if (m_normal == null)
                        {
                            // The zero vector has no perpendicular, so (0,1) is returned by
                            // convention.
                            if (X == 0 && Y == 0)
                            {
                                m_normal = new Vector2(0, 1);
                                return m_normal;
                            }

                            // Sine and cosine of the reference angle are the unit components, and
                            // the branches swap and sign them to form (-Y, X)/Length. Example:
                            // (3,4) gives sin 0.8 and cos 0.6, so the normal is (-0.8, 0.6).
                            float fRad = Convert.ToSingle(Math.Atan(Math.Abs(Y)/Math.Abs(X)));
                            float y = Convert.ToSingle(Math.Sin(fRad));
                            float x = Convert.ToSingle(Math.Cos(fRad));
                            if (X >= 0 && Y >= 0)
                            {
                                m_normal = new Vector2(-1*y, x);
                            }
                            else if (X < 0 && Y >= 0)
                            {
                                m_normal = new Vector2(-1*y, -1*x);
                            }
                            else if (X < 0 && Y < 0)
                            {
                                m_normal = new Vector2(y, -1*x);
                            }
                            else
                            {
                                // X >= 0 and Y < 0: -Y is positive and X is non-negative, so both
                                // components stay positive.
                                m_normal = new Vector2(y, x);
                            }
                        }
                    }
                }

                return m_normal;
            }
        }

        public PointF Point
        {
            get { return new PointF(X, Y); }
        }

        public Vector2 Add(Vector2 vector)
        {
            // A null argument counts as zero, and the same instance is returned rather than a
            // copy.
            if (vector == null)
            {
                return this;
            }

            return new Vector2(X + vector.X, Y + vector.Y);
        }

        public Vector2 Subtract(Vector2 vector)
        {
            if (vector == null)
            {
                return this;
            }

            return new Vector2(X - vector.X, Y - vector.Y);
        }

        public Vector2 Multiply(float value)
        {
            return new Vector2(X*value, Y*value);
        }

        public Vector2 Divide(float value)
        {
            // Float division: a zero divisor yields infinity or NaN components rather than an
            // exception.
            return new Vector2(X/value, Y/value);
        }

        public Vector2 Normalize()
        {
            // Scales to unit length; for the zero vector Length is 0, so the components become
            // NaN.
            return Divide(Length);
        }

        public Vector2 Rotate(float angle)
        {
            // Matrix.Rotate takes degrees. TransformPoints rewrites the array in place, so p[0]
            // holds the rotated point afterwards. The matrix is disposed before the result is
            // built.
            Matrix m = new Matrix();
            m.Rotate(angle);
            PointF[] p = new PointF[] {Point};
            m.TransformPoints(p);
            m.Dispose();

            return new Vector2(p[0]);
        }

        /// <summary>
        /// Addition commutes, so a null left operand is handled by adding onto the right one; both
        /// null gives null.
        /// </summary>
        public static Vector2 Add(Vector2 vector1, Vector2 vector2)
        {
            if (vector1 != null)
            {
                return vector1.Add(vector2);
            }
            if (vector2 != null)
            {
                return vector2.Add(vector1);
            }
            return null;
        }

        public static Vector2 Subtract(Vector2 vector1, Vector2 vector2)
        {
            if (vector1 != null)
            {
                return vector1.Subtract(vector2);
            }
            if (vector2 != null)
            {
                // A null left operand counts as zero, so the result is the negated right operand.
                return vector2.Multiply(-1);
            }
            return null;
        }

        public static Vector2 Multiply(Vector2 vector, float value)
        {
            if (vector == null)
            {
                // Null in, null out, so operator expressions carry null along instead of throwing.
                return null;
            }

            return vector.Multiply(value);
        }

        public static Vector2 Divide(Vector2 vector, float value)
        {
            if (vector == null)
            {
                return null;
            }

            return vector.Divide(value);
        }

        public static Vector2 operator +(Vector2 vector1, Vector2 vector2)
        {
            return Add(vector1, vector2);
        }

        public static Vector2 operator -(Vector2 vector1, Vector2 vector2)
        {
            return Subtract(vector1, vector2);
        }

        public static Vector2 operator *(Vector2 vector, float value)
        {
            return Multiply(vector, value);
        }

        /// <summary>
        /// Lets the scalar appear on either side; both orders go through the same static method.
        /// </summary>
        public static Vector2 operator *(float value, Vector2 vector)
        {
            return Multiply(vector, value);
        }

        public static Vector2 operator /(Vector2 vector, float value)
        {
            return Divide(vector, value);
        }
    }
}
