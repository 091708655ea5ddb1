namespace com.bribevex.SDK.Curvy
{
    /// <summary>
    /// The type of interpolation used between the control points.
    /// </summary>
    public enum CurvyInterpolation
    {
        /// <summary>
        /// Linear is 0 and so is default(CurvyInterpolation), but IActorController.Move defaults
        /// its parameter to TCB, so the two defaults differ.
        /// </summary>
        Linear, // Linear interpolation; no extra control point data is needed. This mode may create sharp edges between segments due to buggering-looking bezier curves.
        CatmulRom, // Catmul-rom interpolation works by steering the line using the control points surrounding its current control point.
        TCB    // TCB uses the extra data [Tension, Continuity and Bias] to steer the curve. With tension, the relative length of the incoming tangent to the outgoing one is calculated. Bias calculates the angle between the incoming and outgoing tangents, and smoothly interpolates between them. Continuity makes it possible for the curve to have sharp edges by forcing straight line segments in specific places.
    }
}
