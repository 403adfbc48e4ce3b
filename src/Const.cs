/// <summary>
/// 상수 선언
/// </summary>
public static class Const
{
    /// <summary>
    /// A const value is compiled into every assembly that uses it, so changing it requires
    /// recompiling those callers.
    /// </summary>
    public const int ImageDiv = 16;

    public const int ImageCompareSize = 64;
}
