namespace SpinnakerNET.GUI.WPFControls
{
    /// <summary>
    /// The cubic spline the LUT editor draws through its key points.
    /// </summary>
    internal static class MathUtilities
    {
        /// <summary>
        /// The tangent at each of n key points, per key-point step: half the difference of the
        /// neighbouring values, one-sided at the ends.
        /// </summary>
        public static float[] GetTangentPoints(float[] y, int n)
        {
            float[] tangents = new float[n];
            for (int i = 0; i < n; i++)
            {
                if (n < 2)
                {
                    tangents[i] = 0;
                }
                else if (i == 0)
                {
                    tangents[i] = y[1] - y[0];
                }
                else if (i == n - 1)
                {
                    tangents[i] = y[n - 1] - y[n - 2];
                }
                else
                {
                    tangents[i] = (y[i + 1] - y[i - 1]) / 2;
                }
            }
            return tangents;
        }

        /// <summary>
        /// The value at x = at of the cubic Hermite spline through the n key points (x ascending)
        /// with the given tangents; outside the key points, the nearest end value.
        /// </summary>
        public static float SplineFunction(float[] x, float[] y, float[] tangents, float at, int n)
        {
            if (at <= x[0] || n < 2)
            {
                return y[0];
            }
            if (at >= x[n - 1])
            {
                return y[n - 1];
            }
            int k = 0;
            while (at > x[k + 1])
            {
                k++;
            }
            float t = (at - x[k]) / (x[k + 1] - x[k]);
            float t2 = t * t, t3 = t2 * t;
            return (2 * t3 - 3 * t2 + 1) * y[k] + (t3 - 2 * t2 + t) * tangents[k]
                + (-2 * t3 + 3 * t2) * y[k + 1] + (t3 - t2) * tangents[k + 1];
        }
    }
}
