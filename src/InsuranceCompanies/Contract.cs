/*
 * Wraps stored procedures for insurance-company contract detail rows: a caller sets the
 * properties, then calls one method that opens its own connection through ConnectionOracle, binds
 * fields as parameters, runs one procedure and disconnects in a finally block. InsertContract
 * sends a single caller-built text in a CLOB together with the user fields and returns the integer
 * status the procedure reports, keeping it in pc_flag. UpdateContract and DeleteContract address a
 * row by ContractCode, and GetContract returns a DataTable from a ref cursor filtered by Language
 * and WhereStatment. Field values persist on the instance between calls.
 */
using System;
using FinancialLibrary.General;
using Oracle.DataAccess.Client;
using System.Data;

namespace FinancialLibrary.InsuranceCompanies
{
    /// <summary>
    /// Nothing is set by a constructor; each field a method sends has to be assigned first, or it
    /// goes out as 0 or an empty string.
    /// </summary>
    public class Contract
    {

        #region Proprties
        public char Language
        {
            set
            {
                cLanguage = value;
            }
            get
            {
                return cLanguage;
            }
        }
        public String WhereStatment
        {
            set
            {
                sWhereStatment = value;
            }
            get
            {
                return sWhereStatment;
            }
        }
        /// <summary>
        /// UserGroup, UserName and TermId are sent by every method except GetContract.
        /// </summary>
        public String UserGroup
        {
            set
            {
                sUserGroup = value;
            }
            get
            {
                return sUserGroup;
            }
        }
        public String UserName
        {
            set
            {
                sUserName = value;
            }
            get
            {
                return sUserName;
            }
        }
        public String TermId
        {
            set
            {
                sTermId = value;
            }
            get
            {
                return sTermId;
            }
        }
        /// <summary>
        /// Sent as pc_CONFIRM_REQUIRED only by UpdateContract; starts at 0.
        /// </summary>
        public Int32 Require
        {
            get { return iRequire; }
            set { iRequire = value; }
        }

        /// <summary>
        /// Row key: UpdateContract sends it as prm_id and DeleteContract as pc_CD_CODE.
        /// </summary>
        public Int32 ContractCode
        {
            set
            {
                iContractCode = value;
            }
            get
            {
                return iContractCode;
            }
        }
        public Int32 ContractInsuranceComapnyCode
        {
            set
            {
                iContractInsuranceComapnyCode = value;
            }
            get
            {
                return iContractInsuranceComapnyCode;
            }
        }
        public Int32 ContractMediclaCenterCode
        {
            set
            {
                iContractMediclaCenterCode = value;
            }
            get
            {
                return iContractMediclaCenterCode;
            }
        }
        /// <summary>
        /// The item, price, coverage and class fields are sent only by UpdateContract;
        /// InsertContract takes its row data from InsertContractStatment instead.
        /// </summary>
        public String ContractEItem
        {
            set
            {
                sContractEItem = value;
            }
            get
            {
                return sContractEItem;
            }
        }
        public String ContractAItem
        {
            set
            {
                sContractAItem = value;
            }
            get
            {
                return sContractAItem;
            }
        }
        public Double ContractItemPrice
        {
            set
            {
                dContractItemPrice = value;
            }
            get
            {
                return dContractItemPrice;
            }
        }
        public String ConverageType
        {
            set
            {
                sConverageType = value;
            }
            get
            {
                return sConverageType;
            }
        }
        public String ItemClass
        {
            set
            {
                sItemClass = value;
            }
            get
            {
                return sItemClass;
            }
        }
        /// <summary>
        /// The whole insert payload as one string; its layout is defined by
        /// HC_insert_IC_CONT_DETAILS, and this class passes it without checking it.
        /// </summary>
        public String InsertContractStatment
        {
            set
            {
                sInsertContractStatment = value;
            }
            get
            {
                return sInsertContractStatment;
            }
        }
        /// <summary>
        /// Result of the last InsertContract: the procedure's pc_flag output, or -1 when no
        /// connection was made or the output could not be read as an integer.
        /// </summary>
        public int pc_flag
        {
            get { return ipc_flag; }
            set { ipc_flag = value; }
        }
        #endregion

        #region Variables

        /// <summary>
        /// new int() is 0, so pc_flag reads 0 before any insert has run.
        /// </summary>
        Int32 ipc_flag = new int();
        Char cLanguage = 'E';
        String sWhereStatment = "";
        String sUserGroup = "";
        String sUserName = "";
        String sTermId = "";
        Int32 iContractCode;
        Int32 iContractInsuranceComapnyCode;
        Int32 iContractMediclaCenterCode;
        String sInsertContractStatment = "";
        String sContractEItem = "";
        String sContractAItem = "";
        Double dContractItemPrice;
        String sConverageType = "";
        String sItemClass = "";
        Int32 iRequire = 0;
        #endregion

        #region Methods

        /// <summary>
        /// Runs HC_insert_IC_CONT_DETAILS with the user fields and InsertContractStatment, then
        /// reads the pc_flag output into ipc_flag and returns it. Database exceptions propagate
        /// after disconnecting.
        /// </summary>
        public int InsertContract()
        {
            OracleConnection con;
            ConnectionOracle conn = new ConnectionOracle();
            con = new OracleConnection();
            try
            {
                if (conn.ConnectToDB(ref con))
                {
                    // BindByName is not set, so ODP.NET binds by position and the Add order below
                    // must match the procedure's parameter order.
                    OracleCommand cmd = new OracleCommand("HC_insert_IC_CONT_DETAILS", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add(new OracleParameter("Pc_User_Grp", sUserGroup));
                    cmd.Parameters.Add(new OracleParameter("Pc_User", sUserName));
                    cmd.Parameters.Add(new OracleParameter("pc_TERM_ID", sTermId));

                    // A CLOB parameter lets the payload run past the length limit of a Varchar2
                    // input.
                    OracleParameter parameter = new OracleParameter("Pc_Insert_contract", OracleDbType.Clob, ParameterDirection.Input);
                    parameter.Size = 800000000;
                    parameter.Value = sInsertContractStatment;
                    cmd.Parameters.Add(parameter);



                    /************** begin flag ***************/
                    OracleParameter parmeter_flg = new OracleParameter("pc_flag", OracleDbType.Int32, ParameterDirection.Output);
                    cmd.Parameters.Add(parmeter_flg);
                    /************** end   flag  ***************/

                    cmd.ExecuteNonQuery();

                    /************** begin flag ***************/
                    try
                    {
                        // If the output is null or not numeric, ToString or the conversion throws
                        // and the catch below turns the result into -1.
                        ipc_flag = Convert.ToInt32(parmeter_flg.Value.ToString());

                    }
                    catch 
                    {
                        // -1 is also what the no-connection branch returns, so callers see one
                        // value for both failures.
                        ipc_flag = -1;

                    }
                    /************** end   flag ***************/
                    


                }
                else
                    ipc_flag = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conn.DisconnectDB(ref con);
            }
            return ipc_flag;
        }

        /// <summary>
        /// Sends every contract detail field plus ContractCode as prm_id and inDataType to
        /// HC_UPDATE_IC_CONT_DETAILS, returning true once it runs and false only when no connection
        /// opened.
        /// </summary>
        public Boolean UpdateContract( int inDataType)
        {
            OracleConnection con;
            ConnectionOracle conn = new ConnectionOracle();
            con = new OracleConnection();
            try
            {
                if (conn.ConnectToDB(ref con))
                {
                    OracleCommand cmd = new OracleCommand("HC_UPDATE_IC_CONT_DETAILS", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(new OracleParameter("pc_IC_CODE", iContractInsuranceComapnyCode));
                    cmd.Parameters.Add(new OracleParameter("pc_MED_CENTER_CODE", iContractMediclaCenterCode));
                    cmd.Parameters.Add(new OracleParameter("pc_e_ITEM", sContractEItem));
                    cmd.Parameters.Add(new OracleParameter("pc_a_ITEM", sContractAItem));
                    cmd.Parameters.Add(new OracleParameter("PC_ITEM_PRICE", dContractItemPrice));
                    cmd.Parameters.Add(new OracleParameter("pc_COVERAGE_TYPE", sConverageType));
                    cmd.Parameters.Add(new OracleParameter("pc_ITEM_CLASS", sItemClass));
                    cmd.Parameters.Add(new OracleParameter("pc_CONFIRM_REQUIRED", iRequire));
                    cmd.Parameters.Add(new OracleParameter("Pc_User_Grp", sUserGroup));
                    cmd.Parameters.Add(new OracleParameter("Pc_User", sUserName));
                    cmd.Parameters.Add(new OracleParameter("pc_TERM_ID", sTermId));
                    cmd.Parameters.Add(new OracleParameter("prm_id", iContractCode));
                    cmd.Parameters.Add(new OracleParameter("prm_datatype", inDataType));
                    cmd.ExecuteNonQuery();
                    // Returning inside try still runs finally, so the connection is closed before
                    // true reaches the caller.
                    return true;

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conn.DisconnectDB(ref con);
            }
            return false;
        }

        /// <summary>
        /// Deletes by ContractCode with the user fields; returns false only when ConnectToDB fails.
        /// </summary>
        public Boolean DeleteContract()
        {
            OracleConnection con;
            ConnectionOracle conn = new ConnectionOracle();
            con = new OracleConnection();
            try
            {
                if (conn.ConnectToDB(ref con))
                {
                    OracleCommand cmd = new OracleCommand("HC_DELETE_IC_CONT_DETAILS", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(new OracleParameter("pc_CD_CODE", iContractCode));
                    cmd.Parameters.Add(new OracleParameter("Pc_User_Grp", sUserGroup));
                    cmd.Parameters.Add(new OracleParameter("Pc_User", sUserName));
                    cmd.Parameters.Add(new OracleParameter("Pc_Term_Id", sTermId));
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conn.DisconnectDB(ref con);
            }
            return false;
        }

        /// <summary>
        /// Fills a DataTable from the ref cursor opened by HC_Get_IC_CONT_DETAILS using Language,
        /// WhereStatment and intDataType. The ref cursor output is bound first to match positional
        /// binding.
        /// </summary>
        public DataTable GetContract(int intDataType)
        {
            OracleDataAdapter da = new OracleDataAdapter();
            OracleConnection con;
            DataTable dt = new DataTable();
            ConnectionOracle conn = new ConnectionOracle();
            con = new OracleConnection();
            try
            {
                if (conn.ConnectToDB(ref con))
                {
                    OracleCommand cmd = new OracleCommand("HC_Get_IC_CONT_DETAILS", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    OracleParameter parameter = new OracleParameter("refcur_Countract_Details", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    cmd.Parameters.Add(parameter);
                    cmd.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    cmd.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    cmd.Parameters.Add(new OracleParameter("datatype", intDataType));

                    da.TableMappings.Add("Table", "tblContract");
                    da.SelectCommand = cmd;
                    dt.Clear();
                    da.Fill(dt);
                    cmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            finally
            {
                conn.DisconnectDB(ref con);
            }
            // With no connection the new table is returned empty rather than null, so zero rows
            // may also mean the query never ran.
            return dt;
        }
        #endregion
    }
}
