/*
 * Loads the list of versions from the database into a DataTable through the HC_Get_VERSIONS stored
 * procedure. GetVersion takes no inputs and reads none of the class's properties; the fields only
 * hold values that callers set and read back.
 */
using System;
using System.Data;
using Oracle.DataAccess.Client;

 
namespace FinancialLibrary.HealthCare
{
    public class Version
    {
        #region Variable

        int iVersionid = 0;

        #endregion
        #region Properites
        string sWhereStatment = "";
        public string WhereStatment
        {
            get { return sWhereStatment; }
            set { sWhereStatment = value; }
        }

        public int Versionid
        {
            get { return iVersionid; }
            set { iVersionid = value; }
        }

        string sVersionName = "";
        public string VersionName
        {
            get { return sVersionName; }
            set { sVersionName = value; }
        }

        string sVersionDll = "";
        public string VersionDll
        {
            get { return sVersionDll; }
            set { sVersionDll = value; }
        }

        string sUserGroup = "";
        public string UserGroup
        {
            get { return sUserGroup; }
            set { sUserGroup = value; }
        }

        string sUserName = "";
        public string UserName
        {
            get { return sUserName; }
            set { sUserName = value; }
        }

        string sTermId = "";
        public string TermId
        {
            get { return sTermId; }
            set { sTermId = value; }
        }
        #endregion
        #region Methodes
        public DataTable GetVersion()
        {
            OracleDataAdapter objDataAdapter = new OracleDataAdapter();
            OracleConnection objDbConnection;
            DataTable objDataTable = new DataTable();
            FinancialLibrary.General.ConnectionOracle objConn = new General.ConnectionOracle(); //Declare Database Connection Class Object
            objDbConnection = new OracleConnection(); // Intialisation Database Connection Object
            try
            {
                // If the connection cannot be opened the procedure is skipped and an empty table
                // is returned, the same result as a procedure that yields no rows.
                if (objConn.ConnectToDB(ref objDbConnection))
                {
                    OracleCommand objOracleCommand = new OracleCommand("HC_Get_VERSIONS", objDbConnection);
                    objOracleCommand.CommandType = CommandType.StoredProcedure;
                    // The only parameter is the ref cursor output, whose rows Fill reads into the
                    // table.
                    OracleParameter objOracleParameter = new OracleParameter("refcur_VERSIONS", OracleDbType.RefCursor, System.DBNull.Value, ParameterDirection.Output);
                    objOracleCommand.Parameters.Add(objOracleParameter);
                    // The mapping renames the adapter's default source table name, Table, to
                    // tblVersion.
                    objDataAdapter.TableMappings.Add("Table", "tblVersion");
                    objDataAdapter.SelectCommand = objOracleCommand;
                    objDataTable.Clear();
                    objDataAdapter.Fill(objDataTable);
                    objOracleCommand.Parameters.Clear();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closes the connection whether the fill succeeded or threw.
                objConn.DisconnectDB(ref objDbConnection);
            }
            return objDataTable;
        }
        #endregion
    }
}
