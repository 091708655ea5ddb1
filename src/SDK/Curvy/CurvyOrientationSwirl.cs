namespace com.bribevex.SDK.Curvy
{
    /// <summary>
    /// The type of orientation swirl. Swirl produces a twisting effect on the orientation of the spline.
    /// </summary>
    public enum CurvyOrientationSwirl
    {
        /// <summary>
        /// None is 0, so an unset swirl value selects None.
        /// </summary>
        None,
        Segment,  // The orientation swirl will be calculated between every control point
        Spline    // The orientation swirl will be calculated a single time for the whole spline
    }
}
