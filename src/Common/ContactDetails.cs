/*
 * Reads contact-detail rows for one entity from an Oracle stored procedure and hands them back as
 * a DataTable. The caller sets Language, EntityId and EntityType first, then calls
 * GetContactDetails with a data-type code. Those three values and the code travel as input
 * parameters next to an output ref cursor. The adapter fills the table from that cursor. Each call
 * opens its own connection through ConnectionOracle and closes it again in a finally block.
 */
using System;
using System.Data;
using Oracle.DataAccess.Client;
using FinancialLibrary.General;



namespace FinancialLibrary.Common
{
    /// <summary>
    /// Holds the lookup key for one contact-details query; nothing is cached between calls, so the
    /// properties can be changed and the query rerun.
    /// </summary>
    public class ContactDetails
    {
        #region Public Properties

        /// <summary>
        /// Language
        /// </summary>
        public char Language
        {
            set { cLanguage = value; }
            get { return cLanguage; }
        }

        /// <summary>
        /// EntityId
        /// </summary>
        public int EntityId
        {
            set { iEntityId = value; }
            get { return iEntityId; }
        }

        /// <summary>
        /// EntityType
        /// </summary>
        public string EntityType
        {
            set { sEntityType = value; }
            get { return sEntityType; }
        }
        #endregion

        #region Member Functions
        /// <summary>
        /// Builds a stored-procedure call, binds the cursor plus four inputs and fills a fresh
        /// DataTable; intDataType is passed through unchanged to the procedure's datatype argument.
        /// </summary>
        public DataTable GetContactDetails(int intDataType)
        {
            OracleDataAdapter cmdOracleDataAdapter = new OracleDataAdapter();
            OracleConnection cnnOracleConnection;
            DataTable dtbDataTable = new DataTable();
            ConnectionOracle conOracle = new ConnectionOracle();
            cnnOracleConnection = new OracleConnection();
            try
            {
                // When ConnectToDB reports false the block is skipped and the method returns an
                // empty DataTable instead of throwing.
                if (conOracle.ConnectToDB(ref cnnOracleConnection) == true)
                {
                    OracleCommand cmdOracleCommand = new OracleCommand("HC_GET_Contact_Details", cnnOracleConnection);
                    cmdOracleCommand.CommandType = CommandType.StoredProcedure;
                    // The cursor is added first; since BindByName is not set, ODP.NET binds
                    // parameters by position, so this order must match the procedure's argument
                    // list.
                    OracleParameter PrmCursor = new OracleParameter("refcur_Contact_Details", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    cmdOracleCommand.Parameters.Add(PrmCursor);
                    cmdOracleCommand.Parameters.Add(new OracleParameter("prmlang", this.cLanguage));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("prmContact_ID", this.iEntityId));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("prmEntity_Type", this.sEntityType));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("datatype", intDataType));
                    cmdOracleDataAdapter.TableMappings.Add("Table", "tblContactDetails");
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
                // Runs on success and on a rethrown exception, so the connection opened above is
                // always handed back to DisconnectDB.
                conOracle.DisconnectDB(ref cnnOracleConnection);
            }
            return dtbDataTable;
        }
        #endregion
        #region Data Members
        /// <summary>
        /// Defaults to 'E' so callers that never set Language still send a value; EntityId defaults
        /// to 0 and EntityType to an empty string.
        /// </summary>
        char cLanguage = 'E';
        int iEntityId;
        string sEntityType = "";
        #endregion
    }
}
