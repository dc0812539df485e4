using System;

namespace Models
{
    /// <summary>
    /// Rezultat,
    /// </summary>
    public class Result<T> : IResult<T>
    {
        /// <summary>
        /// Rodzaj wiadomości
        /// </summary>
        public MessageM MessageM { get; set; }
        /// <summary>
        /// Obiekt wiadomość
        /// </summary>
        public T Item { get; set; }
        /// <summary>
        /// Zwraca typ wiadomości dla podanego identyfikatora.
        /// </summary>
        public TypeMessageEnum GetTypeMessage(int id)
        {
            // Ids 1, 2, 3 and -1 are the only valid ones; any other id throws.
            switch (id)
            {
                case (int)TypeMessageEnum.Success:
                    return TypeMessageEnum.Success;
                case (int)TypeMessageEnum.Exception:
                    return TypeMessageEnum.Exception;
                case (int)TypeMessageEnum.Message:
                    return TypeMessageEnum.Message;
                case (int)TypeMessageEnum.SqlMessage:
                    return TypeMessageEnum.SqlMessage;
                default:
                    throw new Exception("Brak podanego TypeMessageEnum.");
            }

        }
    }
    /// <summary>
    /// Message model 
    /// </summary>
    public class MessageM
    {
        /// <summary>
        /// Treść wiadomości.
        /// </summary>
        public string Text;
        /// <summary>
        /// Model message 
        /// </summary>
        public TypeMessageEnum TypeMessage;

        public MessageM()
        {

        }

        /// <summary>
        /// When no type is given, the message is treated as a plain Message.
        /// </summary>
        public MessageM(string text, TypeMessageEnum typeMessage = TypeMessageEnum.Message)
        {
            Text = text;
            TypeMessage = typeMessage;
        }
    }


}
