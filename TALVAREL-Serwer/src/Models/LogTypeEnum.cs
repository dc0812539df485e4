namespace Models
{
    /// <summary>
    /// Rodzaj wpisu logu; zapisywany, gdy nie przekracza Config.LogLevel (0 błędy, 1 komunikaty, 2 pełny).
    /// </summary>
    public enum LogTypeEnum
    {
        Exception = 0,
        Error = 0,
        Info = 1
    }
}
