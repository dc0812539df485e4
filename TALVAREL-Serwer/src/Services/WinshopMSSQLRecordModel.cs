/*
 * Typed form of one row from the Winshop product query, with properties named after the query's
 * column aliases, filled by direct casts in ImporterFromWinshopMSSQL.
 */
namespace Services
{
    public class WinshopMSSQLRecordModel
    {
        public string KodKreskowy { get; set; }
        public string Nazwa { get; set; }
        public float Cena1 { get; set; }
        public float Cena2 { get; set; }
        public float Cena3 { get; set; }
        public string Dostawca { get; set; }
        public string Referencja { get; set; }
        public float Waga { get; set; }
        public float Pojemnosc { get; set; }
    }
}
