/*
 * Sends one country record to Oracle stored procedures for insert, update, delete and query, and
 * has one more procedure that takes a whole SQL statement as text. Callers set the properties
 * first, call a method, then read the result from its return value or from the property the method
 * wrote into. Each method opens its own connection through ConnectionOracle, binds the current
 * field values as parameters, runs one procedure, and disconnects in a finally block. A failed
 * connection gives -1, false or an empty table. Exceptions from the database reach the caller.
 */
using System;
using System.Data;
using Oracle.DataAccess.Client;
using FinancialLibrary.General;

namespace FinancialLibrary.Administration
{
    /// <summary>
    /// The fields hold both inputs and results, so a reused instance keeps whatever the last call
    /// wrote, such as the id left by InsertCountry.
    /// </summary>
    public class Country
    {
        string sCountrySymbol = "";
        string sCountryISINCode = "";
        string sEnCountryDesc = "";
        string sArCountryDesc = "";
        /// <summary>
        /// Input to UpdateCountry and DeleteCountry, and overwritten by InsertCountry with the new
        /// id or -1.
        /// </summary>
        int iCountryId;
        /// <summary>
        /// Holds the ck_delete output of HC_delete_countries, or -1 when the connection fails or
        /// that output is not numeric.
        /// </summary>
        int ick_deleted;
        /// <summary>
        /// Starts as 'E' and is sent as prmlang by GetCountry. The code itself never reads it to
        /// choose anything.
        /// </summary>
        char cLanguage = 'E';
        /// <summary>
        /// Passed unchanged as prmWHERE to HC_GET_COUNTRIES. The class neither checks nor builds
        /// this text.
        /// </summary>
        string sWhereStatment = "";
        string sUserGroup = "";
        string sUserName = "";
        string sTermId = "";
        /// <summary>
        /// Result of InsertExecutedStatment: the procedure's pc_flag output, or -1 on a failed
        /// connection or unreadable output.
        /// </summary>
        int iFlag;
        /// <summary>
        /// Statement text that InsertExecutedStatment sends as a CLOB.
        /// </summary>
        string sInsertExecutedStatmentsql = "";

        public string InsertExecutedStatmentsql
        {
            get { return sInsertExecutedStatmentsql; }
            set { sInsertExecutedStatmentsql = value; }
        }
                
        public int Flag
        {
            get { return iFlag; }
            set { iFlag = value; }
        }

        public int CountryId
        {
            get { return iCountryId; }
            set { iCountryId = value; }
        }
        public int ck_deleted
        {
            get { return ick_deleted; }
            set { ick_deleted = value; }
        }

        public string CountrySymbol
        {
            get { return sCountrySymbol; }
            set { sCountrySymbol = value; }
        }
        public string CountryISINCode
        {
            get { return sCountryISINCode; }
            set { sCountryISINCode = value; }
        }
        public string EnCountryDesc
        {
            get { return sEnCountryDesc; }
            set { sEnCountryDesc = value; }
        }
        public string ArCountryDesc
        {
            get { return sArCountryDesc; }
            set { sArCountryDesc = value; }
        }

        public char Language
        {
            get { return cLanguage; }
            set { cLanguage = value; }
        }
        public string WhereStatment
        {
            get { return sWhereStatment; }
            set { sWhereStatment = value; }
        }

        public string UserGroup
        {
            get { return sUserGroup; }
            set { sUserGroup = value; }
        }

        public string UserName
        {
            get { return sUserName; }
            set { sUserName = value; }
        }

        public string TermId
        {
            get { return sTermId; }
            set { sTermId = value; }
        }



        /// <summary>
        /// Sends sInsertExecutedStatmentsql and the user identity to HC_insert_to_Execute_Immediate
        /// and returns its pc_flag output, which is also stored in Flag.
        /// </summary>
        public int InsertExecutedStatment()
        {
            OracleConnection conn_Connection;
            ConnectionOracle conn_ConnectionOracle = new ConnectionOracle();
            conn_Connection = new OracleConnection();

            try
            {
                // When ConnectToDB returns false no command runs and the result is -1, so the
                // caller cannot tell a failed connection from a -1 flag sent back by the
                // procedure.
                if (conn_ConnectionOracle.ConnectToDB(ref conn_Connection))
                {

                    // OracleCommand binds parameters by position unless BindByName is set, so the
                    // Add calls below must follow the procedure's parameter order.
                    OracleCommand cmd_Command = new OracleCommand("HC_insert_to_Execute_Immediate", conn_Connection);
                    cmd_Command.CommandType = CommandType.StoredProcedure;

                    cmd_Command.Parameters.Add(new OracleParameter("Pc_User_Grp", sUserGroup));
                    cmd_Command.Parameters.Add(new OracleParameter("Pc_User", sUserName));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_TERM_ID", sTermId));

                    // Bound as a CLOB with a large Size, not as Varchar2, so long statement text
                    // can be passed.
                    OracleParameter Pc_Insert_execute = new OracleParameter("Pc_Insert_execute", OracleDbType.Clob, ParameterDirection.Input);
                    Pc_Insert_execute.Size = 800000000;
                    Pc_Insert_execute.Value = sInsertExecutedStatmentsql;
                    cmd_Command.Parameters.Add(Pc_Insert_execute);

                    OracleParameter prm_flag = new OracleParameter("pc_flag", OracleDbType.Int32, ParameterDirection.Output);
                    cmd_Command.Parameters.Add(prm_flag);
                    cmd_Command.ExecuteNonQuery();

                    try
                    {
                        // The output is read only after ExecuteNonQuery. A null value fails at
                        // ToString and text that is not a number fails in Convert, and both cases
                        // land in the catch below. Example: an output of 1 gives "1" and then 1.
                        iFlag = Convert.ToInt32(prm_flag.Value.ToString());
                    }
                    catch
                    {
                        iFlag = -1;
                    }
                }
                else
                    iFlag = -1;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                // Runs on success, on the early paths and on exceptions, so the connection opened
                // above is released on every route out of the method.
                conn_ConnectionOracle.DisconnectDB(ref conn_Connection);
            }
            return iFlag;
        }




        /// <summary>
        /// Inserts the current symbol, ISIN code and both descriptions, and returns the new id from
        /// prm_ID. The id is also written to CountryId, so a later UpdateCountry or DeleteCountry
        /// on the same object targets that row.
        /// </summary>
        public int InsertCountry()
        {
            OracleConnection conn_Connection;
            ConnectionOracle conn_ConnectionOracle = new ConnectionOracle();
            conn_Connection = new OracleConnection();

            try
            {
                if (conn_ConnectionOracle.ConnectToDB(ref conn_Connection))
                {

                    OracleCommand cmd_Command = new OracleCommand("HC_INSERT_COUNTRIES", conn_Connection);
                    cmd_Command.CommandType = CommandType.StoredProcedure;
                    OracleParameter pc_Symbol = new OracleParameter("pc_Symbol", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter pc_Isin_Code = new OracleParameter("pc_Isin_Code", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter pc_ENG_DESC = new OracleParameter("pc_ENG_DESC", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter pc_Arb_Desc = new OracleParameter("pc_Arb_Desc", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter Pc_User_Grp = new OracleParameter("Pc_User_Grp", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter Pc_User_Name = new OracleParameter("Pc_User_Name", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter pc_TERM_ID = new OracleParameter("pc_TERM_ID", OracleDbType.Varchar2, ParameterDirection.Input);
                    // Output only. It must stay last, because positional binding pairs it with the
                    // procedure's final parameter.
                    OracleParameter prm_ID = new OracleParameter("prm_ID", OracleDbType.Int32, ParameterDirection.Output);
                    pc_Symbol.Value = sCountrySymbol;
                    pc_Isin_Code.Value = sCountryISINCode;
                    pc_ENG_DESC.Value = sEnCountryDesc;
                    pc_Arb_Desc.Value = sArCountryDesc;
                    Pc_User_Grp.Value = sUserGroup;
                    Pc_User_Name.Value = sUserName;
                    pc_TERM_ID.Value = sTermId;
                    cmd_Command.Parameters.Add(pc_Symbol);
                    cmd_Command.Parameters.Add(pc_Isin_Code);
                    cmd_Command.Parameters.Add(pc_ENG_DESC);
                    cmd_Command.Parameters.Add(pc_Arb_Desc);
                    cmd_Command.Parameters.Add(Pc_User_Grp);
                    cmd_Command.Parameters.Add(Pc_User_Name);
                    cmd_Command.Parameters.Add(pc_TERM_ID);
                    cmd_Command.Parameters.Add(prm_ID);
                    cmd_Command.ExecuteNonQuery();

                    try
                    {
                        // Example: an output of 57 gives "57", so CountryId becomes 57 and the
                        // method returns 57. A null output or one that is not numeric gives -1.
                        iCountryId = Convert.ToInt32(prm_ID.Value.ToString());
                    }
                    catch
                    {
                        iCountryId = -1;
                    }
                }
                else
                    iCountryId = -1;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                conn_ConnectionOracle.DisconnectDB(ref conn_Connection);
            }
            return iCountryId;
        }

        /// <summary>
        /// Writes all four country fields for the row whose id is in CountryId. datatype goes to
        /// the procedure as prm_datatype, and the C# code does not look at it.
        /// </summary>
        public bool UpdateCountry(int datatype)
        {
            OracleConnection conn_Connection;
            ConnectionOracle conn_ConnectionOracle = new ConnectionOracle();
            conn_Connection = new OracleConnection();

            try
            {
                if (conn_ConnectionOracle.ConnectToDB(ref conn_Connection))
                {
                    OracleCommand cmd_Command = new OracleCommand("HC_UPDATE_COUNTRIES", conn_Connection);
                    cmd_Command.CommandType = CommandType.StoredProcedure;
                    OracleParameter pc_Symbol = new OracleParameter("pc_Symbol", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter pc_Isin_Code = new OracleParameter("pc_Isin_Code", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter pc_ENG_DESC = new OracleParameter("pc_ENG_DESC", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter pc_Arb_Desc = new OracleParameter("pc_Arb_Desc", OracleDbType.Varchar2, ParameterDirection.Input);
                    //User Parameters
                    OracleParameter Pc_User_Grp = new OracleParameter("Pc_User_Grp", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter Pc_User_Name = new OracleParameter("Pc_User_Name", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter pc_TERM_ID = new OracleParameter("pc_TERM_ID", OracleDbType.Varchar2, ParameterDirection.Input);
                    //Parameters
                    OracleParameter prm_ID = new OracleParameter("prm_ID", OracleDbType.Int32, ParameterDirection.Input);
                    OracleParameter prm_datatype = new OracleParameter("prm_datatype", OracleDbType.Int32, ParameterDirection.Input);
                    pc_Symbol.Value = sCountrySymbol;
                    pc_Isin_Code.Value = sCountryISINCode;
                    pc_ENG_DESC.Value = sEnCountryDesc;
                    pc_Arb_Desc.Value = sArCountryDesc;
                    Pc_User_Grp.Value = sUserGroup;
                    Pc_User_Name.Value = sUserName;
                    pc_TERM_ID.Value = sTermId;
                    prm_ID.Value = iCountryId;
                    prm_datatype.Value = datatype;
                    cmd_Command.Parameters.Add(pc_Symbol);
                    cmd_Command.Parameters.Add(pc_Isin_Code);
                    cmd_Command.Parameters.Add(pc_ENG_DESC);
                    cmd_Command.Parameters.Add(pc_Arb_Desc);
                    cmd_Command.Parameters.Add(Pc_User_Grp);
                    cmd_Command.Parameters.Add(Pc_User_Name);
                    cmd_Command.Parameters.Add(pc_TERM_ID);
                    cmd_Command.Parameters.Add(prm_ID);  
                    cmd_Command.Parameters.Add(prm_datatype);
                    cmd_Command.ExecuteNonQuery();
                    // Returns true once the command runs, without checking whether any row
                    // changed. The finally block still disconnects after this return.
                    return true;
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                conn_ConnectionOracle.DisconnectDB(ref conn_Connection);
            }
            // Reached only when ConnectToDB returned false. A database error throws instead of
            // returning false.
            return false;
        }

        /// <summary>
        /// Asks HC_delete_countries to remove the row in CountryId and returns the procedure's
        /// ck_delete output, also kept in ck_deleted. The code only gives meaning to -1, which it
        /// uses for a failed connection or an unreadable output.
        /// </summary>
        public int DeleteCountry()
        {
            OracleConnection conn_Connection;
            ConnectionOracle conn_ConnectionOracle = new ConnectionOracle();
            conn_Connection = new OracleConnection();
            
            try
            {
                if (conn_ConnectionOracle.ConnectToDB(ref conn_Connection))
                {

                    OracleCommand cmd_Command = new OracleCommand("HC_delete_countries", conn_Connection);
                    cmd_Command.CommandType = CommandType.StoredProcedure;
                    // This constructor takes the Oracle type from the .NET value, so the id goes
                    // as a number and the identity strings as text.
                    cmd_Command.Parameters.Add(new OracleParameter("pc_CountryId", iCountryId));
                    cmd_Command.Parameters.Add(new OracleParameter("Pc_User_Grp", sUserGroup));
                    cmd_Command.Parameters.Add(new OracleParameter("Pc_User_Name", sUserName));
                    cmd_Command.Parameters.Add(new OracleParameter("pc_TERM_ID", sTermId));
                    // The C# name prm_ck_deleted is local. With positional binding the name
                    // "ck_delete" does not decide which procedure parameter it fills.
                    OracleParameter prm_ck_deleted = new OracleParameter("ck_delete", OracleDbType.Int32, ParameterDirection.Output);
                    cmd_Command.Parameters.Add(prm_ck_deleted);
                    cmd_Command.ExecuteNonQuery();

                    try
                    {
                        ick_deleted = Convert.ToInt32(prm_ck_deleted.Value.ToString());
                    }
                    catch
                    {
                        ick_deleted = -1;
                    }
                }
                else
                    ick_deleted = -1;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                conn_ConnectionOracle.DisconnectDB(ref conn_Connection);
            }
            return ick_deleted;
        }





        /// <summary>
        /// Runs HC_GET_COUNTRIES and loads the rows of the ref cursor it returns into a new
        /// DataTable. Language, WhereStatment and intDataType go in as inputs.
        /// </summary>
        public DataTable GetCountry(int intDataType)
        {
            OracleDataAdapter da_dataAdapter = new OracleDataAdapter();
            OracleConnection conn_Connection;
            DataTable tbl_Result = new DataTable();
            ConnectionOracle conn_ConnectionOracle = new ConnectionOracle();
            conn_Connection = new OracleConnection();
            
            try
            {
                if (conn_ConnectionOracle.ConnectToDB(ref conn_Connection))
                {

                    OracleCommand cmd_Command = new OracleCommand("HC_GET_COUNTRIES", conn_Connection);
                    // Output ref cursor that the data adapter reads rows from. It comes first, so
                    // the procedure's first parameter must be the cursor.
                    OracleParameter refcur=new OracleParameter("refcur_country",OracleDbType.RefCursor,DBNull.Value,ParameterDirection.Output);
                    OracleParameter prmlang = new OracleParameter("prmlang", OracleDbType.Char, ParameterDirection.Input);
                    OracleParameter prmWHERE = new OracleParameter("prmWHERE", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter datatype = new OracleParameter("datatype", OracleDbType.Int32, ParameterDirection.Input);
                    prmlang.Value = cLanguage;
                    prmWHERE.Value = sWhereStatment;
                    datatype.Value = intDataType;
                    cmd_Command.Parameters.Add(refcur);
                    cmd_Command.Parameters.Add(prmlang);
                    cmd_Command.Parameters.Add(prmWHERE);
                    cmd_Command.Parameters.Add(datatype);
                    cmd_Command.CommandType = CommandType.StoredProcedure;

                    da_dataAdapter.TableMappings.Add("Table", "tblCountry");

                    da_dataAdapter.SelectCommand = cmd_Command;

                    tbl_Result.Clear();
                    // Fill reads through the SelectCommand on the connection that is already open,
                    // and adds both the columns and the rows to tbl_Result.
                    da_dataAdapter.Fill(tbl_Result);

                    // Clearing the parameters after the fill lets go of the cursor parameter. The
                    // rows are already copied into the table.
                    cmd_Command.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                conn_ConnectionOracle.DisconnectDB(ref conn_Connection);
            }
            // An empty table with no columns means the connection failed, because query errors
            // throw rather than reach this line.
            return tbl_Result;
        }
    }
}
