namespace com.bribevex.SDK.Curvy
{
    /// <summary>
    /// The type of calculation used to calculate the initial up vector.
    /// </summary>
    public enum CurvyInitialUpDefinition
    {
        /// <summary>
        /// ControlPoint is 0, so it is the default definition.
        /// </summary>
        ControlPoint, // The up vector will be the up vector of the first control point
        MinAxis   // The up vector will be the axis of the control point that's the furthest along the 
    }
}
