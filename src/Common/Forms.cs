/*
 * Loads screen-related data from Oracle stored procedures: the forms list for a tab and program,
 * and a user's data together with privileges. Callers set the properties first (TabId, Language
 * and ProgName for GetForms; UserId, UserPassword and Language for GetUserData), then call a
 * method. Each method opens its own connection via ConnectionOracle, binds those values as
 * procedure inputs next to one or two output ref cursors, fills an ADO.NET container and
 * disconnects in a finally block. No state is shared between the two methods except the property
 * values themselves.
 */
using System;
using System.Data;
using Oracle.DataAccess.Client;
using FinancialLibrary.General;

namespace FinancialLibrary.Common
{
    /// <summary>
    /// Properties act as call inputs; the methods read the backing fields directly when binding
    /// parameters.
    /// </summary>
    public class Forms
    {
        #region Public Properties

        /// <summary>
        /// TabId
        /// </summary>
        public int TabId
        {
            set { iTabId = value; }
            get { return iTabId; }
        }

        /// <summary>
        /// Language
        /// </summary>
        public char Language
        {
            set { cLanguage = value; }
            get { return cLanguage; }
        }

        /// <summary>
        /// ImageId
        /// </summary>
        public int ImageId
        {
            set { iImageId = value; }
            get { return iImageId; }
        }

        /// <summary>
        /// ProgName
        /// </summary>
        public string ProgName
        {
            set { sProgName = value; }
            get { return sProgName; }
        }

        /// <summary>
        /// UserId
        /// </summary>
        public string UserId
        {
            set { sUserId = value; }
            get { return sUserId; }
        }
        /// <summary>
        /// UserPassword
        /// </summary>
        public string UserPassword
        {
            set { sUserPassword = value; }
            get { return sUserPassword; }
        }
        #endregion

        #region Member Functions
        /// <summary>
        /// Returns the rows from the HC_Get_forms cursor for the current TabId, Language and
        /// ProgName; intDataType is forwarded as the datatype argument.
        /// </summary>
        public DataTable GetForms( int intDataType)
        {
            OracleDataAdapter cmdOracleDataAdapter = new OracleDataAdapter();
            OracleConnection cnnOracleConnection;
            DataTable dtbDataTable = new DataTable();
            ConnectionOracle conOracle = new ConnectionOracle();
            cnnOracleConnection = new OracleConnection();
            try
            {
                // A failed connection leaves the block skipped, so the caller gets an empty
                // DataTable rather than an exception.
                if (conOracle.ConnectToDB(ref cnnOracleConnection) == true)
                {
                    OracleCommand cmdOracleCommand = new OracleCommand("HC_Get_forms", cnnOracleConnection);
                    OracleParameter PrmCursor = new OracleParameter("refcur_Forms", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    // Unlike the other methods, these inputs are declared with explicit Oracle
                    // types and given values afterwards, so the Int32, Char and Varchar2 types do
                    // not depend on inference from the .NET value.
                    OracleParameter prmtab_id = new OracleParameter("prmtab_id", OracleDbType.Int32, ParameterDirection.Input);
                    OracleParameter prmLang = new OracleParameter("prmlang", OracleDbType.Char, ParameterDirection.Input);
                    OracleParameter prm_pr_name = new OracleParameter("prm_pr_name", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter prmtype = new OracleParameter("datatype", OracleDbType.Int32, ParameterDirection.Input); 
                    prmtab_id.Value = this.iTabId;
                    prmLang.Value = this.cLanguage;
                    prm_pr_name.Value = this.sProgName;
                    prmtype.Value = intDataType;
                    // Bound by position, so the cursor must come first, followed by tab id,
                    // language, program name and data type, matching the procedure's argument
                    // order.
                    cmdOracleCommand.Parameters.Add(PrmCursor);
                    cmdOracleCommand.Parameters.Add(prmtab_id);
                    cmdOracleCommand.Parameters.Add(prmLang);
                    cmdOracleCommand.Parameters.Add(prm_pr_name);
                    cmdOracleCommand.Parameters.Add(prmtype);
                    // Setting CommandType after the parameters is fine; it only has to be in place
                    // before Fill executes the command.
                    cmdOracleCommand.CommandType = CommandType.StoredProcedure;
                    cmdOracleDataAdapter.TableMappings.Add("Table", "tblForms");
                    cmdOracleDataAdapter.SelectCommand = cmdOracleCommand;
                    dtbDataTable.Clear();
                    cmdOracleDataAdapter.Fill(dtbDataTable);
                    cmdOracleCommand.Parameters.Clear();
                }
            }
            catch (OracleException oracleExcep)
            {
                throw oracleExcep;
            }
            catch (Exception e)
            {
                throw (e);
            }
            finally
            {
                conOracle.DisconnectDB(ref cnnOracleConnection);
            }
            return dtbDataTable;
        }


        /// <summary>
        /// Calls HC_Get_Privilege with the user id, password and language and returns a DataSet,
        /// because the procedure hands back two cursors rather than one.
        /// </summary>
        public DataSet GetUserData()
        {
            OracleDataAdapter cmdOracleDataAdapter = new OracleDataAdapter();
            OracleConnection cnnOracleConnection;
            DataSet dtbDataSet = new DataSet();
            ConnectionOracle conOracle = new ConnectionOracle();
            cnnOracleConnection = new OracleConnection();
            try
            {
                // Without a connection the DataSet comes back with no tables.
                if (conOracle.ConnectToDB(ref cnnOracleConnection) == true)
                {
                    OracleCommand cmdOracleCommand = new OracleCommand("HC_Get_Privilege", cnnOracleConnection);
                    cmdOracleCommand.CommandType = CommandType.StoredProcedure;
                    OracleParameter PrmUserData = new OracleParameter("refcur_User_Data", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    cmdOracleCommand.Parameters.Add(PrmUserData);
                    // The two cursors are added in this order, so the first one fills the result
                    // set the adapter calls "Table" and the second fills "Table1".
                    OracleParameter PrmUserPrivileges = new OracleParameter("refcur_Privilege", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    cmdOracleCommand.Parameters.Add(PrmUserPrivileges);
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_User_Id", this.sUserId));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("Pc_Password", this.sUserPassword));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("prmlang", this.cLanguage));
                    // These mappings rename the default result-set names, so callers find the user
                    // row in tblUserData and the privilege rows in tblPrivileges.
                    cmdOracleDataAdapter.TableMappings.Add("Table", "tblUserData");
                    cmdOracleDataAdapter.TableMappings.Add("Table1", "tblPrivileges");
                    cmdOracleDataAdapter.SelectCommand = cmdOracleCommand;
                    dtbDataSet.Clear();
                    cmdOracleDataAdapter.Fill(dtbDataSet);
                    cmdOracleCommand.Parameters.Clear();
                }
            }
            catch (OracleException oracleExcep)
            {
                throw oracleExcep;
            }
            catch (Exception e)
            {
                throw (e);
            }
            finally
            {
                // Always runs, so the connection is released whether Fill succeeds or throws.
                conOracle.DisconnectDB(ref cnnOracleConnection);
            }
            return dtbDataSet;
        }
        
        #endregion

        #region Data Members
        /// <summary>
        /// Backing fields for the properties; the strings default to empty and the language to 'E',
        /// so no null is sent as a parameter value.
        /// </summary>
        int iTabId;
        int iImageId;
        char cLanguage = 'E';
        string sProgName = "";
        string sUserId = "";
        string sUserPassword = "";
        #endregion
    }
}
