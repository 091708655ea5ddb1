namespace com.bribevex.SDK.Curvy
{
    /// <summary>
    /// The orientation type of a <see cref="CurvySpline"/>.
    /// </summary>
    public enum CurvyOrientation
    {
        /// <summary>
        /// None is 0, so an unset orientation means no rotation.
        /// </summary>
        None, // The spline has no rotation. It's always directed forward
        Tangent, // The spline rotated in the direction is moving
        ControlPoints    // The spline rotated by its control points.
    }
}
