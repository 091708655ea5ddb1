namespace com.bribevex.SDK.Curvy
{
    /// <summary>
    /// Clamping defines how <see cref="CurvySpline"/> behaves for Relative Fast* methods when the passed relative position is outside the [0f,1f] float range
    /// </summary>
    public enum CurvyClamping
    {
        /// <summary>
        /// Clamp is 0 and so is the default; for example, 1.5 becomes 1 and -0.3 becomes 0.
        /// </summary>
        Clamp,  // Clamps the position to [0,1]
        Loop,   // The position is looped, so for example 1.5f would be equal to 0.5f and -0.3f would be equal to 0.7f.
        PingPong    // The position is pingpong'd, so for example 1.5f would be equal to 0.5f, -0.3f would be equal to 0.3f and 2.4f would be equal to 0.6f. Use this option with caution, since it can potentially create a lot of garbage
    }
}
