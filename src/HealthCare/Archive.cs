/*
 * Holds one archive record's fields and writes them through three Oracle stored procedures, for
 * insert, update and delete. Each method opens its own connection with ConnectionOracle, binds
 * fields as parameters, runs the procedure and closes the connection in finally. InsertArchive
 * stores the id returned by the database in Archiveid. UpdateArchive and DeleteArchive send that
 * id to identify the row, so Archiveid must hold a valid id before either is called.
 */
using System;
using System.Data;
using Oracle.DataAccess.Client;

namespace FinancialLibrary.HealthCare
{
    public class Archive
    {

        #region Variable

        /// <summary>
        /// Set by InsertArchive to the returned id, or to -1 when none comes back; sent as prm_id
        /// by UpdateArchive and as Pc_Archive_id by DeleteArchive.
        /// </summary>
        int iArchiveid = 0;
        /// <summary>
        /// Sent as Pc_ARCHIVE_ENTITY_ID by insert and update only.
        /// </summary>
        int iArchiveEntityId = 0;
        char cLanguage = 'E';
        #endregion

        #region Properites

        public char Language
        {
            get { return cLanguage; }
            set { cLanguage = value; }
        }

        string sWhereStatment =  "";
        public string WhereStatment
        {
            get { return sWhereStatment; }
            set { sWhereStatment = value; }
        }

        public int Archiveid
        {
            get { return iArchiveid; }
            set { iArchiveid = value; }
        }
        string sFormNo = "";
        public string FormNo
        {
            get { return sFormNo; }
            set { sFormNo = value; }
        }

        string sArchiveType = "";
        public string ArchiveType
        {
            get { return sArchiveType; }
            set { sArchiveType = value; }
        }

        string sArchiveFileName = "";
        public string ArchiveFileName
        {
            get { return sArchiveFileName; }
            set { sArchiveFileName = value; }
        }

        /// <summary>
        /// User group, user name and term id go to all three procedures, with the name as
        /// Pc_User_Id and the term id as PC_TERIM_ID.
        /// </summary>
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

        public int ArchiveEntityId
        {
            get { return iArchiveEntityId; }
            set { iArchiveEntityId = value; }
        }

        #endregion

        #region Methodes

        public int InsertArchive()
        {
            FinancialLibrary.General.ConnectionOracle objConn = new General.ConnectionOracle(); //De clare Database Connection Class Object
            OracleConnection objDbConnection; // Declare Datbase connection Object
            objDbConnection = new OracleConnection(); // Intialisation Database Connection Object
            try
            {
                // When the connection cannot be opened no insert runs, and Archiveid becomes -1.
                if (objConn.ConnectToDB(ref objDbConnection))
                {
                    // ODP.NET binds parameters by position by default, so this add order must
                    // follow the procedure's argument order. UpdateArchive uses its own order,
                    // with file name before type.
                    OracleCommand objOracleCommand = new OracleCommand("HC_insert_ARCHIVE", objDbConnection);
                    objOracleCommand.CommandType = CommandType.StoredProcedure;
                    objOracleCommand.Parameters.Add(new OracleParameter("Pc_ARCHIVE_ENTITY_ID", this.iArchiveEntityId));
                    objOracleCommand.Parameters.Add(new OracleParameter("Pc_Archive_Type", this.sArchiveType));
                    objOracleCommand.Parameters.Add(new OracleParameter("Pc_Archive_File_Name", this.sArchiveFileName));
                    objOracleCommand.Parameters.Add(new OracleParameter("Pc_User_Group", this.sUserGroup));
                    objOracleCommand.Parameters.Add(new OracleParameter("Pc_User_Id", this.sUserName));
                    objOracleCommand.Parameters.Add(new OracleParameter("PC_TERIM_ID", this.sTermId));
                    // prm_id is an Int32 output that the procedure fills with the new archive id.
                    OracleParameter objOut = new OracleParameter("prm_id", OracleDbType.Int32);
                    objOut.Direction = ParameterDirection.Output;
                    objOracleCommand.Parameters.Add(objOut);                    
                    objOracleCommand.ExecuteNonQuery();
                    // A null or non-numeric output makes the conversion throw, and the id is set
                    // to -1 instead of failing the call. For example, DBNull gives an empty string
                    // and so -1.
                    try
                    {
                        this.iArchiveid = Convert.ToInt32(objOut.Value.ToString());
                    }
                    catch
                    {
                        this.iArchiveid = -1;
                    }
                }
                else
                    this.iArchiveid = -1;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Closes the connection after both success and error; exceptions from the
                // procedure still reach the caller.
                objConn.DisconnectDB(ref objDbConnection);
            }
            // A return of -1 means failure, and the same value stays in Archiveid.
            return this.iArchiveid;
        }

        /// <summary>
        /// inDataType is passed unchanged as prm_datatype; how it is used is up to the procedure.
        /// </summary>
        public bool UpdateArchive(int inDataType)
        {
            FinancialLibrary.General.ConnectionOracle objConn = new General.ConnectionOracle(); //De clare Database Connection Class Object
            OracleConnection objDbConnection; // Declare Datbase connection Object
            objDbConnection = new OracleConnection(); // Intialisation Database Connection Object
            try
            {
                if (objConn.ConnectToDB(ref objDbConnection))
                {
                    OracleCommand objOracleCommand = new OracleCommand("HC_update_ARCHIVE", objDbConnection);
                    objOracleCommand.CommandType = CommandType.StoredProcedure;
                    objOracleCommand.Parameters.Add(new OracleParameter("Pc_ARCHIVE_ENTITY_ID", this.iArchiveEntityId));
                    objOracleCommand.Parameters.Add(new OracleParameter("Pc_Archive_File_Name", this.sArchiveFileName));
                    objOracleCommand.Parameters.Add(new OracleParameter("Pc_Archive_Type", this.sArchiveType));
                    objOracleCommand.Parameters.Add(new OracleParameter("Pc_User_Group", this.sUserGroup));
                    objOracleCommand.Parameters.Add(new OracleParameter("Pc_User_Id", this.sUserName));
                    objOracleCommand.Parameters.Add(new OracleParameter("PC_TERIM_ID", this.sTermId));
                    // The current Archiveid selects the row, so it must be set, for example by
                    // InsertArchive, before this call.
                    objOracleCommand.Parameters.Add(new OracleParameter("prm_id", this.iArchiveid));
                    objOracleCommand.Parameters.Add(new OracleParameter("prm_datatype", inDataType));
                    objOracleCommand.ExecuteNonQuery();
                    // The finally block still closes the connection after this return.
                    return true;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objConn.DisconnectDB(ref objDbConnection);
            }
            // Reached only when ConnectToDB fails; procedure errors are rethrown rather than
            // returned as false.
            return false;
        }

        public bool DeleteArchive()
        {
            FinancialLibrary.General.ConnectionOracle objConn = new General.ConnectionOracle(); //De clare Database Connection Class Object
            OracleConnection objDbConnection; // Declare Datbase connection Object
            objDbConnection = new OracleConnection(); // Intialisation Database Connection Object
            try
            {
                if (objConn.ConnectToDB(ref objDbConnection))
                {
                    OracleCommand objOracleCommand = new OracleCommand("HC_delete_ARCHIVE", objDbConnection);
                    objOracleCommand.CommandType = CommandType.StoredProcedure;
                    // Only the archive id and the user fields are sent; the entity id, type and
                    // file name play no part in a delete.
                    objOracleCommand.Parameters.Add(new OracleParameter("Pc_Archive_id", this.iArchiveid));
                    objOracleCommand.Parameters.Add(new OracleParameter("Pc_User_Group", this.sUserGroup));
                    objOracleCommand.Parameters.Add(new OracleParameter("Pc_User_Id", this.sUserName));
                    objOracleCommand.Parameters.Add(new OracleParameter("PC_TERIM_ID", this.sTermId));
                    objOracleCommand.ExecuteNonQuery();
                    
                    // true means ExecuteNonQuery finished without an exception, not that a row
                    // matched; the affected-row count is not checked.
                    return true;
                }
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                objConn.DisconnectDB(ref objDbConnection);
            }
            return false;
        }

        #endregion

    }
}
