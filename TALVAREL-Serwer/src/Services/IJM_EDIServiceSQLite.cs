using System.Data;
using Models;

namespace Services
{
    /// <summary>
    /// Interfejs dla serwisu JM_EDIService
    /// </summary>
    public interface IJM_EDIServiceSQLite
    {
        /// <summary>
        /// Metoda oferuje pobranie DataTable dla wskazanego zapytania SQL dla bazy SQLite.
        /// </summary>
        /// <param name="sql">string, zapytanie sql</param>
        /// <param name="par1">string, parametr dodatkowy</param>
        IResult<DataTable> SQLite_SQL_Table(string sql, string par1 = "");

        /// <summary>
        /// Metoda oferuje wykonanie wskazanego zapytania SQL dla bazy SQLite.
        /// </summary>
        /// <param name="sql">string, zapytanie sql</param>
        /// <param name="par1">string, parametr dodatkowy</param>
        IResult<int> SQLite_SQL_Execute(string sql, string par1);

        /// <summary>
        /// Przygotowuje transakcyjnie tabele towar i kod_kreskowy w bazie SQLite akceptujacą atrybut unikatowości dla kolumny kod_kreskowy_id.
        /// </summary>
        /// <param name="towary">DataTable dla bazy SQlite tabeli towary z bazy SQL serwer.</param>
        /// <param name="kody">DataTable dla bazy SQlite tabeli kod_kreskowy z bazy SQL serwer.</param>
        /// <param name="good">Skanowanie czytelne.</param>
        /// <param name="nogood">Skanowanie nieczytelne.</param>
        /// <param name="dodatkowy">Dodatkowy parametr.</param>
        /// <param name="opcja">Opcja:<br />0) Towary i kod_kreskowy wchodziły seriami,<br />1) Towar i kod_kreskowy wchodzi jednozcześnie, ale dodatkowo kod_kreskowy.id jest pomijana,<br />2) Towar i kod_kreskowy wchodzi jednozcześnie i kod_kreskowy.id jest brane pod uwagę.</param>
        /// <param name="IsWinshopFormat">Sposób wykonania importu produktów z bazy SQL SERWER w zależności od bazy - bazy Winshop lub Handel. </param>
        /// <param name="IsSpecialForShopper">Sposób wykonania importu produktów z bazy SQL SERWER w zależności od bazy - specjalna dla Shopper. </param>
        /// <param name="IsSpecialForShopperWithTandem">Sposób wykonania importu produktów z bazy SQL SERWER w zależności od bazy - specjalna dla Shopper z Tandem. </param>
        IResult<int> SQLite_SaveTowary(DataTable towary, DataTable kody, int good, int nogood, string dodatkowy, int opcja, bool? IsWinshopFormat = null, bool? IsSpecialForShopper = null, bool? IsSpecialForShopperWithTandem = null);

        /// <summary>
        /// Przygotowuje tabele towary i kod_kreskowy w bazie SQLite akceptujacą atrybut unikatowości dla kolumny kod_kreskowy_id.
        /// </summary>
        /// <param name="Par_Start">True -  określa start zadania</param>
        /// <param name="Par_Update">True - Updates table TOWARY, określa wykonanie zadania update tabeli Towary</param>
        /// <param name="Par_Finish">True -  określa koniec zadania, tylko przygotowuje dane (tabele towary, kody kreskowe) do przesyłu ale ich nie importuje</param>
        /// <param name="towary">DataTable dla bazy SQlite tabeli towary z bazy SQL serwer.</param>
        /// <param name="kody">DataTable dla bazy SQlite tabeli kod_kreskowy z bazy SQL serwer.</param>
        /// <param name="good">Skanowanie czytelne.</param>
        /// <param name="nogood">Skanowanie nieczytelne.</param>
        /// <param name="dodatkowy">Dodatkowy parametr.</param>
        /// <param name="opcja">Opcja:<br />3) Update tabeli towary bez kod_kreskowy,<br />0) Towary i kod_kreskowy wchodziły seriami,<br />1) Towar i kod_kreskowy wchodzi jednozcześnie, ale dodatkowo kod_kreskowy.id jest pomijana,<br />2) Towar i kod_kreskowy wchodzi jednozcześnie i kod_kreskowy.id jest brane pod uwagę.</param>
        IResult<int> SQLite_SaveTowaryOnlyStartOrFinish(bool Par_Start, bool Par_Update, bool Par_Finish, DataTable towary, DataTable kody, int good, int nogood, string dodatkowy, int opcja);

        /// <summary>
        /// Przygotowuje tabele typów dokumentów w bazie SQLite.
        /// </summary>
        IResult<bool> SQLite_SendDocTypes();

        /// <summary>
        /// Przygotowuje znacznik czasu aktualizacji towarów w bazie SQLite.
        /// </summary>
        IResult<bool> SQLite_SendProductUpdateTimeStamp();

        /// <summary>
        /// Przygotowuje tabele Label w bazie SQLite.
        /// </summary>
        IResult<bool> SQLite_SendLabel();

        /// <summary>
        /// Przygotowuje tabele LabelWeight w bazie SQLite.
        /// </summary>
        IResult<bool> SQLite_SendLabelWeight();

        /// <summary>
        /// Przygotowuje tabele weight_formats w bazie SQLite.
        /// </summary>
        IResult<bool> SQLite_SendWeightFormats();

        /// <summary>
        /// Tworzenie bazy SQLite o ustalonej strukturze.
        /// </summary>
        /// <param name="baseFile">Plik, pod którą ma zostać stworzona baza.</param>
        IResult<bool> SQLite_SQL_CreateBase(string baseFile);
    }
}
