/*
 * Two axes, Horizontal as 0 and Vertical as 1.
 */
namespace com.bribevex.SDK
{
    public enum MoveDirection
    {
        Horizontal,         // 水平方向
        Vertical,           // 垂直方向
    }
}
