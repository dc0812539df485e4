using Models;
using System;
using System.Data;
using System.Data.SqlClient;



namespace Services
{
    /// <summary>Klasa komunikacji z serwerami bazy danych</summary>
    public class JM_EDIService : IJM_EDIService
    {
        #region "ZMIENNE GLOBALNE TELEFON BT2 <> BAZA DANYCH PC GŁÓWNY - INTERFACE IJM_EDIService"

        /// <summary>Interfejs operacji SQL</summary>
        private IUnitOfWork unitOfWork;

        #endregion



        #region "Konstruktory"

        /// <summary>
        /// Inicjalizuje nową klasę komunikacji z serwerami bazy danych
        /// </summary>
        /// <param name="unitOfWork"> Interfejs operacji SQL </param>
        public JM_EDIService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        ///Inicjalizuje domyślną instancję klasy <see cref="JM_EDIService"/> .
        ///Otwierane połączenie z bazą według zmianych w konfiguracji ustawień połączenia.
        /// </summary>
        public JM_EDIService(string pConnectionString = null)
        {
            this.unitOfWork = new UnitOfWork(pConnectionString);
        }
        #endregion

        #region "BT2> PC GŁÓWNY - KOMUNIKACJA - INTERFACE IJM_EDIService"

        /// <summary>
        /// Funkcja uniwersalna BT2>PCG komunikacja z baza dane
        /// Przekazuje i zwraca wykonywane zapytania
        /// </summary>
        /// <param name="par1">Parametr do zapytania np. id dokumnetu nagłowek</param>
        /// <param name="sql_zapytanie">Zapytanie do wykonania</param>
        /// <returns>DataTable</returns>
        public IResult<DataTable> FT_DGV_GetUniversal(string par1, string sql_zapytanie)
        {
            IResult<DataTable> result = new Result<DataTable>();

            try
            {
                // par1 goes in as the parameter @par1 where the query has {0} or '{0}'.
                var comSelect = new SqlCommand(string.Format(sql_zapytanie.Replace("'{0}'", "{0}"), "@par1"), this.unitOfWork._sqlConnect);
                if (sql_zapytanie.Contains("{0}")) comSelect.Parameters.AddWithValue("@par1", par1 ?? "");
                result.Item = this.unitOfWork.GetTableSelectItems(comSelect);
                return result;
            }
            catch (Exception ex)
            {
                result.MessageM = new MessageM(ex.Message, TypeMessageEnum.Exception);
                return result;
            }
        }

        /// <summary>
        /// BT2> PC GŁÓWNY - Zwraca nagłówek dokumentu 
        /// </summary>
        /// <param name="id">Id dokumentu</param>
        public IResult<DataTable> FT_EDI_DokNag(int id)
        {
            IResult<DataTable> result = new Result<DataTable>();
            try
            {
                string nazwazapytania = "FT_EDI_DokNag";
                var comSelect = new SqlCommand(string.Format("SELECT * FROM FT_EDI_DokNag('{0}')", id), this.unitOfWork._sqlConnect);

                result.Item = this.unitOfWork.GetTableSelectItems(comSelect);
                result.Item.TableName = nazwazapytania;
                return result;
            }
            catch (Exception ex)
            {
                result.MessageM = new MessageM(ExceptionService.GetException(ex, null, LogTypeEnum.Exception, null),TypeMessageEnum.Exception);
                return result;
            }
        }

        /// <summary>
        /// BT2> PC GŁÓWNY - Zwraca pozycje dokumentu 
        /// </summary>
        /// <param name="id">Id dokumentu</param>
        public IResult<DataTable> FT_EDI_DokPoz(int id)
        {
            IResult<DataTable> result = new Result<DataTable>();
            try
            {
                string nazwazapytania = "FT_EDI_DokPoz";
                var comSelect = new SqlCommand(string.Format("SELECT * FROM FT_EDI_DokPoz('{0}')", id), this.unitOfWork._sqlConnect);
                result.Item = this.unitOfWork.GetTableSelectItems(comSelect);
                result.Item.TableName = nazwazapytania;
                return result;
            }
            catch (Exception ex)
            {
                result.MessageM = new MessageM(ExceptionService.GetException(ex, null, LogTypeEnum.Exception, null), TypeMessageEnum.Exception);
                return result;
            }
        }

        #endregion
    }
}
