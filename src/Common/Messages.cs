/*
 * Fetches message text from Oracle by message id and language through the HC_Get_Messages stored
 * procedure. The caller sets MessageId and Language, then calls GetMessages with a data-type code.
 * The method opens its own connection, binds an output ref cursor and three inputs, fills a
 * DataTable and disconnects in a finally block.
 */
using System;
using System.Data;
using Oracle.DataAccess.Client;
using FinancialLibrary.General;

namespace FinancialLibrary.Common
{
    public class Messages
    {
        #region Public Properties

        /// <summary>
        /// MessageId
        /// </summary>
        public int MessageId
        {
            set { iMessageId = value; }
            get { return iMessageId; }
        }

        /// <summary>
        /// Language
        /// </summary>
        public char Language
        {
            set { cLanguage = value; }
            get { return cLanguage; }
        }


        #endregion

        #region Member Functions
        /// <summary>
        /// Returns the cursor rows for the current MessageId and Language; when ConnectToDB fails,
        /// the returned table is empty.
        /// </summary>
        public DataTable GetMessages( int intDataType )
        {
            // The code is stored in the iDataType field as well as being passed as the datatype
            // argument below.
            iDataType = intDataType;
            OracleDataAdapter cmdOracleDataAdapter = new OracleDataAdapter();
            OracleConnection cnnOracleConnection;
            DataTable dtbDataTable = new DataTable();
            ConnectionOracle conOracle = new ConnectionOracle();
            cnnOracleConnection = new OracleConnection();
            try
            {
                if (conOracle.ConnectToDB(ref cnnOracleConnection) == true)
                {
                    OracleCommand cmdOracleCommand = new OracleCommand("HC_Get_Messages", cnnOracleConnection);
                    OracleParameter PrmCursor = new OracleParameter("refcur_Messages", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    // Positional binding applies here too: cursor, message id, language, data
                    // type, in the procedure's argument order.
                    cmdOracleCommand.Parameters.Add(PrmCursor);
                    cmdOracleCommand.Parameters.Add(new OracleParameter("Prmmessage_Id", this.iMessageId));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("Prmlang", this.cLanguage));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("datatype", intDataType));
                    cmdOracleCommand.CommandType = CommandType.StoredProcedure;
                    // Maps the adapter's default first result-set name; the rows land in the
                    // DataTable passed to Fill either way.
                    cmdOracleDataAdapter.TableMappings.Add("Table", "tblForms");
                    cmdOracleDataAdapter.SelectCommand = cmdOracleCommand;
                    dtbDataTable.Clear();
                    cmdOracleDataAdapter.Fill(dtbDataTable);
                    cmdOracleCommand.Parameters.Clear();
                }
            }
            catch (Exception e)
            {
                // Every exception type, Oracle ones included, goes through this single handler and
                // propagates to the caller after the finally block disconnects.
                throw (e);
            }
            finally
            {
                conOracle.DisconnectDB(ref cnnOracleConnection);
            }
            return dtbDataTable;
        }
        #endregion
        #region Data Members
        char cLanguage = 'E';
        int iMessageId;
        /// <summary>
        /// Set only by GetMessages, holding the last data-type code it was called with.
        /// </summary>
        int iDataType;
        #endregion
    }
}
