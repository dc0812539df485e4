using Models;
using System;
using System.Data;
using System.Data.SqlServerCe;

namespace Services
{
    /// <summary>Klasa komunikacji z serwerami bazy danych</summary>
    public class JM_EDIServiceSDF : IJM_EDIServiceSDF
    {
        private IUnitOfWorkSDF unitOfWorkSDF;

        #region "Konstruktory"

        /// <summary>
        /// Inicjalizuje nową klasę komunikacji z serwerami bazy danych
        /// </summary>
        /// <param name="unitOfWorkSDF"> Interfejs operacji SQL </param>
        public JM_EDIServiceSDF(IUnitOfWorkSDF unitOfWorkSDF)
        {
            this.unitOfWorkSDF = unitOfWorkSDF;
        }

        /// <summary>
        ///Inicjalizuje domyślną instancję klasy <see cref="JM_EDIServiceSDF"/> .
        ///Otwierane połączenie z bazą według zmianych w konfiguracji ustawień połączenia.
        /// </summary>
        public JM_EDIServiceSDF()
        {
            this.unitOfWorkSDF = new UnitOfWorkSDF();
        }
        #endregion

        #region "SDF - KOMUNIKACJA - INTERFACE IJM_EDIServiceSDF"

        /// <summary>
        ///SDF - Zapytanie SQL zwróce TABELE
        /// </summary>
        /// <param name="sql">Zapytanie do wykonania</param>
        /// <param name="par1">Parametr do zapytania</param>
        public IResult<DataTable> SDF_SQL_Table(string sql, string par1)
        {
            IResult<DataTable> result = new Result<DataTable>();
            try
            {
                // par1 goes in as the parameter @par1 where the query has {0} or '{0}'.
                var comSelect = new SqlCeCommand(string.Format(sql.Replace("'{0}'", "{0}"), "@par1"), this.unitOfWorkSDF._sqlConnect);
                if (sql.Contains("{0}")) comSelect.Parameters.AddWithValue("@par1", par1 ?? "");
                result.Item = this.unitOfWorkSDF.GetTableSelectItems(comSelect);
                return result;
            }
            catch (Exception ex)
            {
                result.MessageM = new MessageM(ExceptionService.GetException(ex, null, LogTypeEnum.Exception, null), TypeMessageEnum.Exception);
                return result;
            }
        }
        /// <summary>
        /// SDF - Zapytanie SQL zwróce ilość wykonanych rekordów EXECUTE NON QUERY
        /// </summary>
        /// <param name="sql">Zapytanie do wykonania</param>
        /// <param name="par1">Parametr do zapytania</param>
        public IResult<int> SDF_SQL_Execute(string sql, string par1)
        {
            IResult<int> result = new Result<int>();
            try
            {
                var comSelect = new SqlCeCommand(string.Format(sql.Replace("'{0}'", "{0}"), "@par1"), this.unitOfWorkSDF._sqlConnect);
                if (sql.Contains("{0}")) comSelect.Parameters.AddWithValue("@par1", par1 ?? "");
                result.Item = this.unitOfWorkSDF.GetExecuteNonQuery(comSelect);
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
