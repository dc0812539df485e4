namespace Models
{
    /// <summary>
    /// Rezultat operacji z wiadomością.
    /// </summary>
    public interface IResult<T>
    {
        MessageM MessageM { get; set; }
        T Item { get; set; }
        TypeMessageEnum GetTypeMessage(int id);
    }
}
