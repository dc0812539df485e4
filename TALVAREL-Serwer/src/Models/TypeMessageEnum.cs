namespace Models
{
    /// <summary>
    /// Typ informacji.
    /// </summary>
    public enum TypeMessageEnum
    {
        /// <summary>
        /// Typ dla informacji SQL.
        /// </summary>
        SqlMessage = -1,
        /// <summary>
        /// Typ informacji sukces.
        /// </summary>
        Success = 1,
        /// <summary>
        /// Typ o zwykłej informacji.
        /// </summary>
        Message = 2,
        /// <summary>
        /// Typ informacji typu error.
        /// </summary>
        Exception = 3,
        /// <summary>
        /// Rodzaj informacji typu pytania tak i nie.
        /// </summary>
        YesNo = Exception + 1,
        /// <summary>
        /// Rodzaj informacji typu pytania tak,nie i anuluj.
        /// </summary>
        YesNoCancel = YesNo + 1
    }
}
