/*
 * Eleven property targets with explicit values 0 to 10: positions, line-renderer endpoints, scale,
 * rotation, color, alpha, image fill and tiling, and text number.
 */
namespace com.bribevex.SDK
{
    public enum ActingType
    {
        Position = 0,
        RectPosition = 1,
        LineRendererStartPosition = 2,
        LineRendererEndPosition = 3,
        Scale = 4,
        Rotation = 5,
        Color = 6,
        Alpha = 7,
        ImageFill = 8,
        ImageTiled = 9,
        TextNumber = 10,
    }
}
