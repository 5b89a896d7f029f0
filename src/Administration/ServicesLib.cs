/*
 * Wraps an Oracle database for an administration and accounting front end. Each data method
 * creates its own connection through ConnectionOracle, runs one stored procedure (or, to stamp the
 * last login, one SQL UPDATE) and disconnects in a finally block. Inputs are not method arguments
 * but instance properties the caller sets first, so one object is a shared parameter bag for
 * cities, users, system parameters, customer companies, employees, agreements, chart accounts,
 * invoices, assets, SMS text and income-tax data. List methods return a DataTable filled from a
 * ref-cursor output. Most write methods read an Int32 output into a result property and return it,
 * using -1 when the connection did not open or the output was not an integer. Some values chain
 * calls: the id InsertOwerEmployee stores in EmpId is what InsertCompEmpSalaryTaxNeeded and
 * UpdateEmpIncomFile send, and InsertCity leaves the new id in CityId for UpdateCity and
 * DeleteCity.
 */
using System;
using Oracle.DataAccess.Client;
using System.Data;
using FinancialLibrary.General;

namespace FinancialLibrary.Administration
{
    /// <summary>
    /// Keeps no connection between calls: each data method builds a new ConnectionOracle and
    /// OracleConnection and releases them before returning. An instance therefore carries only
    /// property values and the last results. Because inputs and results sit in fields, reusing one
    /// instance for a second operation sends whatever the first left behind unless the caller
    /// resets every property that operation reads.
    /// </summary>
    public class ServicesLib
    {
        #region Private Variable

        /// <summary>
        /// Country, state and city ids feed the city procedures. iCityId is both the output of
        /// InsertCity and the key that UpdateCity sends as prm_ID and DeleteCity sends as
        /// pc_CityId. So an insert followed by an update on the same instance targets the row just
        /// created.
        /// </summary>
        private int iCountryId;
        private int iStateId;
        private int iCityId;
        /// <summary>
        /// Holds the integer DeleteCity reads from the ck_delete output, or -1 when the connection
        /// failed or the output did not convert to an integer. DeleteCity also returns it.
        /// </summary>
        private int ick_deleted;
        /// <summary>
        /// Symbol, ISIN code and the two descriptions are sent verbatim by InsertCity and
        /// UpdateCity. The class neither trims nor validates them, and a field the caller never
        /// sets goes out with its initial value.
        /// </summary>
        private string sCitySymbol = "";
        private string sCityISINCode = "";
        private string sEnCityDesc = "";
        private string sArCityDesc = "";
        /// <summary>
        /// Sent as the Char prmlang input of GetCity. The initial 'E' is what goes out when the
        /// caller never sets Language.
        /// </summary>
        private char cLanguage = 'E';
        /// <summary>
        /// Passed as prmWHERE by GetCity only. The other list methods read the separate Where
        /// property, so setting one has no effect on the other.
        /// </summary>
        private string sWhereStatment = "";
        /// <summary>
        /// Group, user name and terminal id are sent by the three city write methods. The rest of
        /// the class identifies the acting user through SUser instead.
        /// </summary>
        private string sUserGroup = "";
        private string sUserName = "";
        private string sTermId = "";

        /// <summary>
        /// Major key of the system parameters. InsertUpdateDeleteParmeters sends it as pc_MAJOR and
        /// GetParameters as pc_Major, so a list taken after a change on the same instance covers
        /// the same major key.
        /// </summary>
        private string sParmeterMAJOR = "";
        /// <summary>
        /// Login name read by GetUsers, UpdateUserLastLogin, getUserToolStipMenu, GetTabs and
        /// CheckUser. It is also sent as pc_USER by most write methods outside the city group.
        /// </summary>
        private string sSUser = "";
        private string sParmeterDesc = "";
        /// <summary>
        /// Written by InsertUpdateDeleteParmeters from its prm_id output, or -1 on a failed
        /// connection or an unparsable output. iMainorID below is the minor key that method sends
        /// as pc_Minor.
        /// </summary>
        private int iParametersID;
        private int iMainorID;
        /// <summary>
        /// Sent together with sSUser to GetUsers and to the last-login UPDATE. In the UPDATE a row
        /// changes only when both values match it and its status is 'a'.
        /// </summary>
        private string sPassword = "";
        /// <summary>
        /// Result of CheckUser: the integer from the procedure's prim output, or -1 on a failed
        /// connection or an unparsable output.
        /// </summary>
        private int iCkUser;

        private string sVersion = "";

        /// <summary>
        /// Filter sent as pc_Where by GetCompanyAgreement, GetEmpIncomTaxYears, GetCustomerComp,
        /// GetCustomerAssests and GetEhlakAssests. The class binds it as a string parameter value
        /// and does not splice it into any command text itself.
        /// </summary>
        private string sWhere = "";
        /// <summary>
        /// Customer and company fields read only by InsertCustomerCompany, each mapped to one pc_
        /// input. Dates such as sCOMP_ESTABLISH_DATE travel as strings, and the class does no
        /// parsing or formatting, so the caller supplies whatever text the procedure accepts.
        /// </summary>
        private string sCUSTOMER_NAME = "";
        private int iCUSTOMER_NATIO;
        private int iCUSTOMER_DOCTYPE;
        private string sCUSTOMER_DOCTYPENO = "";
        private string sCUSTOMER_FILE = "";
        private string sCUSTOMER_MOBILE = "";
        private int iCOMP_TYPE;
        private int iCOMP_SUBTYPE;
        private string sCOMP_NAME = "";
        private string sCOMP_ESTABLISH_DATE = "";
        private string sCOMP_COMER_NO = "";
        private string sCOM_TAX_NO = "";
        private string sCOMP_NATIO_ID = "";
        /// <summary>
        /// A double despite its i prefix. Because the parameter is built from the .NET value, it
        /// binds as a floating-point number rather than an integer.
        /// </summary>
        private double iCOMP_MONEY_CAPITAL;
        private string sCOMP_ADDRESS = "";
        private string sCOMP_PHONE = "";
        private string sCOMP_EMAIL = "";
        private string sCOMP_SPECIALIZATION = "";

        /// <summary>
        /// Delegate name and category are ordinary string inputs. sDelegates, sGoals and sOwners
        /// are sent as Varchar2 inputs with an explicit Size of 8000 so that long text travels in a
        /// single call.
        /// </summary>
        private string sDelegateName = "";
        private string sDelegateCategory = "";
        private string sDelegates = "";
        private string sGoals = "";
        private string sOwners = "";
        /// <summary>
        /// Written by InsertCustomerCompany from its prm_id output, or -1. GetCompGoals and
        /// GetCompOwners read iCompId instead; these are separate fields and nothing in the class
        /// copies one into the other.
        /// </summary>
        private int iCustomerCompOwner;
        private int iCompId;

        /// <summary>
        /// Employee fields read by InsertOwerEmployee. Emp_NAME is also the pc_Emp_Name input of
        /// GetEmpIncomTaxYears. Dates are strings and the salary is a double, each bound by the
        /// type of its .NET value.
        /// </summary>
        private string sEmp_NAME = "";
        private int iEmp_Marital_Status;
        private int iEmp_Gender;
        private int iEmp_Nationality;
        private string sEMP_BAITHDATE = "";
        private int iEMP_DOCTYPE;
        private string sEMP_DOCTYPENO = "";
        private int iEmp_EDUCATION;
        private int iEmp_SPICIALIST;
        private string sEMP_JOINDATE = "";
        private int iEmp_JOBTITLE;
        private string sEMP_SocialGovNo = "";
        private string sEMP_ADDRESS = "";
        private string sEMP_MOBILE = "";
        private string sEMP_EMAIL = "";
        private double iEmp_SALARY;
        private string sEMP_FILE = "";
        private string sEMP_PHOTO = "";
        /// <summary>
        /// Set from the prm_id output of InsertOwerEmployee, or -1. It is read as pc_emp_id by
        /// InsertCompEmpSalaryTaxNeeded and as pc_Emp_ID by UpdateEmpIncomFile, so inserting the
        /// employee first on the same instance ties those later calls to that employee.
        /// </summary>
        private int iEmpId;

        /// <summary>
        /// Customer key passed by InsertAgrement, the chart and account methods,
        /// GetConnectedAssestAccount, InsertInvoice, InsertDepreciation and GetChildOfAccounts. Set
        /// it before calling any of them; otherwise they send whatever value the field already
        /// holds.
        /// </summary>
        private int iCUSTOMER_ID;
        /// <summary>
        /// Agreement terms sent by InsertAgrement. The date is a string and the total price an
        /// Int32, so only whole amounts can be passed through this class.
        /// </summary>
        private string sAgrementDate = "";
        private int iCONTRATETIME;
        private int iYEARORMONTH;
        private int iTOTALPRICE;
        private int iONSING;
        private int iPAYMENTCOUNT;
        private int iTIRMINATECONTRACTDAYS;
        private string sNOTES = "";
        /// <summary>
        /// Result of InsertAgrement from its prm_id output, or -1.
        /// </summary>
        private int iAgrementCompID;
        /// <summary>
        /// Services text sent by InsertAgrement as a Varchar2 input with Size 8000, placed after
        /// the nine fixed agreement inputs.
        /// </summary>
        private string sAgrementServices = "";

        /// <summary>
        /// Result of InsertCustomerChartOfAccount from its prm_id output, or -1.
        /// </summary>
        private int iInsertCustomerChartResult;
        /// <summary>
        /// Level sent as pc_Level by GetChartOfAccount.
        /// </summary>
        private int iChartOfAccountLevel;
        /// <summary>
        /// Chart text sent by InsertCustomerChartOfAccount as a Clob input with Size 32767, the
        /// largest size any parameter in this class declares.
        /// </summary>
        private string sCustomerChart = "";
        /// <summary>
        /// Result of CheckCustomerChartOfAccount, read from its pc_Check_Customer output, or -1.
        /// </summary>
        private int iCheckCustomerChart;
        /// <summary>
        /// Name, number, parent and operation are sent by InsertUpdateCustomerChartAccount.
        /// sAccountNumber is also converted with Convert.ToInt32 by GetConnectedAssestAccount,
        /// which throws FormatException when the text is not an integer.
        /// </summary>
        private string sAccountName = "";
        private string sAccountNumber = "";
        private string sAccountPairent = "";
        private string sOperation = "";
        /// <summary>
        /// Result of InsertUpdateCustomerChartAccount from its prm_id output, or -1.
        /// </summary>
        private int iInsUpchartAccountResult;
        /// <summary>
        /// Sent as pc_type by GetAccounts.
        /// </summary>
        private int iTypeGetAccount;



        /// <summary>
        /// Invoice fields sent by InsertInvoice, together with the asset and depreciation fields
        /// declared further down that it also reads.
        /// </summary>
        private int iINV_SUPPLIER_ID;
        private int iINV_TYPE;
        private double iINV_AMOUNT;
        private string sINV_NUMBER = "";
        private string sINV_DATE = "";
        private string sINV_DESC = "";
        private string sINV_ATTACHMENT = "";
        /// <summary>
        /// Invoice details sent by InsertInvoice as a Varchar2 input with Size 8000.
        /// </summary>
        private string sInv_Details = "";
        /// <summary>
        /// Result of InsertInvoice from its prm_id output, or -1.
        /// </summary>
        private int iInv_insert_Result;
        /// <summary>
        /// Depreciation percentage shared by two calls: InsertDepreciation sends it as
        /// pc_DP_PERSANTAGE and InsertInvoice as pc_ELHALKPERCANTAGE.
        /// </summary>
        private double iDP_PERSANTAGE;
        /// <summary>
        /// Procurement date string sent only by InsertInvoice.
        /// </summary>
        private string sPRECURMENT_DATE = "";
        /// <summary>
        /// Asset account number, name and total cost go only to InsertDepreciation. The start date
        /// and the two depreciation account numbers are also sent by InsertInvoice, as
        /// pc_ASSEST_WORKING_DATE, pc_EHLAKACCOUNT and pc_COMPLEXEHLAKACCOUNT.
        /// </summary>
        private string sASSEST_ACOUNT_NUMBER = "";
        private string sASSEST_NAME = "";
        private string sASSEST_START_DATE = "";
        private string sDP_Complx_ACCOUNT_NUMBER = "";
        private string sDP_ACCOUNT_NUMBER = "";
        private double iASSEST_TOTAL_COST;
        /// <summary>
        /// Result of InsertDepreciation from its prm_id output, or -1.
        /// </summary>
        private int iInsertDepreciationResult;
        /// <summary>
        /// Sent by InsertInvoice as pc_AssestAccountNumber. It is distinct from
        /// sASSEST_ACOUNT_NUMBER, which only InsertDepreciation sends.
        /// </summary>
        private string sAssestAccountNumber = "";
        /// <summary>
        /// Tax percentage, guidance type and count are further InsertInvoice inputs.
        /// </summary>
        private double iTAX_PERSANTAGE;
        private int iINV_GUIDANCE_TYPE;
        private int iCOUNT;
        /// <summary>
        /// Parent number sent as pc_PairentNo by GetChildOfAccounts.
        /// </summary>
        private int iPairentID;
        /// <summary>
        /// Text sent by InsertBlukSMS as a Clob input.
        /// </summary>
        private string sSMSInseALL = "";
        /// <summary>
        /// Bank id for GetBankBranchs. It is separate from iBankId, which
        /// InsertSignedContractAndVoucher sends.
        /// </summary>
        private int iBankIDR;
        /// <summary>
        /// Year sent as pc_Year by GetExemptionYears.
        /// </summary>
        private int iExemptionYearsR;

        /// <summary>
        /// Employee tax-declaration fields sent in a single call by InsertCompEmpSalaryTaxNeeded,
        /// in the order they appear in that method's parameter list.
        /// </summary>
        private string sEST_EMP_NAME = "";
        private string sEST_EMP_TAXNO = "";
        private int iEST_EMP_NATIONALITY;
        private int iEST_EMP_IDENTIFIED_TYPE;
        private string sEST_EMP_IDENTIFIED_NO = "";
        private string sEST_EMP_ADDRESS = "";
        private string sEST_EMP_MOBILE = "";
        private string sEST_EMP_EMAIL = "";
        private int iEST_EMP_WORKPLACE;
        private int iEST_EMP_WORKPLACE_TYPE;
        private int iEST_EMP_MARITAL_STATUS;
        private int iEST_EMP_GENDER;
        private string sEST_EMP_BIRTHDATE = "";
        private int iEST_EMP_BANK;
        private int iEST_EMP_BANK_BRANCH;
        private string sEST_EMP_IBAN = "";
        private int iEST_EMP_TAX_DEPARTMENT;
        /// <summary>
        /// Tax year shared by GetTAXItems, GetEmpIncomTaxYears, InsertCompEmpSalaryTaxNeeded and
        /// UpdateEmpIncomFile, which sends it as pc_Year.
        /// </summary>
        private int iTAX_YEAR;
        private int iINDIVIDUAL_MERGE;
        private int iWIFE_WORK_STATUS;
        private string sWIFE_NAME = "";
        private string sWIFE_NATIONALITY_ID = "";
        private string sWIFE_TAX_ACCOUNT_NO = "";
        private string sWIFE_AGREE_FILE = "";

        /// <summary>
        /// Each amount here is paired with an attachment string. InsertCompEmpSalaryTaxNeeded sends
        /// every pair as the value followed by its attachment.
        /// </summary>
        private double dEMP_ANNUAL_SALARY;
        private string sEMP_ANNUAL_SALARY_ATTACH = "";

        private double dWIFE_ANNUAL_SALARY;
        private string sWIFE_ANNUAL_SALARY_ATTACH = "";

        /// <summary>
        /// An integer count, unlike dCOUNT_DEPENDENTS below, which is a double and binds as a
        /// floating-point value.
        /// </summary>
        private int iCOUNT_DISABLED_CHILDREN;
        private string sCOUNT_DISABLED_ATTACH = "";

        private double dANNUAL_Emp_EXPENSES;
        private string sANNUAL_Emp_EXPENSES_ATTACH = "";

        private double dANNUAL_Wife_EXPENSES;
        private string sANNUAL_Wife_EXPENSES_ATTACH = "";

        private double dC_1_LEARNING_EXPENSE;
        private string sC_1_LEARNING_EXPENSE_ATTACH = "";

        private double dC_2_LEARNING_EXPENSE;
        private string sC_2_LEARNING_EXPENSE_ATTACH = "";

        private double dC_3_LEARNING_EXPENSE;
        private string sC_3_LEARNING_EXPENSE_ATTACH = "";

        private double dCOUNT_DEPENDENTS;
        private string sCOUNT_DEPENDENTS_ATTACH = "";

        private double dDONATIONS_TO_GOVERNMENT;
        private string sDONATIONS_TO_GOV_ATTACH = "";

        private double dDONATIONS_SOCIAL;
        private string sDONATIONS_SOCIAL_ATTACH = "";

        private double dSALARY_DEDUCTIONS;
        private string sSALARY_DEDUCTIONS_ATTACH = "";

        private double dCAR_CUSTOMS_FEES;
        private string sCAR_CUSTOMS_FEES_ATTACH = "";

        /// <summary>
        /// Four totals passed through unchanged to the pc_Total_ inputs. The class computes nothing
        /// from the amounts above.
        /// </summary>
        private double dTotal_3307;
        private double dTotal_9027;
        private double dTotal_9028;
        private double dTotal_9029;
        /// <summary>
        /// Dependents text sent by InsertCompEmpSalaryTaxNeeded as a Clob input with Size 8000.
        /// </summary>
        private string sDependance = "";
        /// <summary>
        /// Result of InsertCompEmpSalaryTaxNeeded from its prm_id output, or -1.
        /// </summary>
        private int iEmpTaxNeed;

        #endregion

        #region public Variable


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

        public int StateId
        {
            get { return iStateId; }
            set { iStateId = value; }
        }

        /// <summary>
        /// After InsertCity this holds the new id or -1. Set it by hand before UpdateCity or
        /// DeleteCity when targeting an existing row.
        /// </summary>
        public int CityId
        {
            get { return iCityId; }
            set { iCityId = value; }
        }

        public string CitySymbol
        {
            get { return sCitySymbol; }
            set { sCitySymbol = value; }
        }

        public string CityISINCode
        {
            get { return sCityISINCode; }
            set { sCityISINCode = value; }
        }

        public string EnCityDesc
        {
            get { return sEnCityDesc; }
            set { sEnCityDesc = value; }
        }

        public string ArCityDesc
        {
            get { return sArCityDesc; }
            set { sArCityDesc = value; }
        }

        /// <summary>
        /// Language code sent to GetCity; no other method reads it.
        /// </summary>
        public char Language
        {
            get { return cLanguage; }
            set { cLanguage = value; }
        }

        /// <summary>
        /// Filter text for GetCity only; the other list methods use Where.
        /// </summary>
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


        #endregion

        #region Metods
        #region cities

        /// <summary>
        /// Inserts a city through HC_INSERT_CITIES from the country, state, four text fields and
        /// the three user fields, and returns the new id, which it also stores in CityId. Returns
        /// -1 when ConnectToDB reports failure or when the prm_ID output does not convert to an
        /// integer. An exception from the procedure is rethrown after the connection is released,
        /// and CityId then keeps its previous value.
        /// </summary>
        public int InsertCity()
        {
            // A new ConnectionOracle and connection per call means nothing is shared with other
            // calls. ConnectToDB receives the connection by ref, so it is able to replace the
            // instance created here.
            OracleConnection _oCon;
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                // All database work sits inside this gate. When ConnectToDB returns false, the
                // method skips the procedure and reports -1 through the else branch.
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("HC_INSERT_CITIES", _oCon);
                    _oCmd.CommandType = System.Data.CommandType.StoredProcedure;

                    // Each parameter gets an explicit OracleDbType and direction. prm_ID is the
                    // only output and receives the new id.
                    OracleParameter _Par1 = new OracleParameter("pc_COUNTRY_ID", OracleDbType.Int32, ParameterDirection.Input);
                    OracleParameter _Par2 = new OracleParameter("Pc_State_Id", OracleDbType.Int32, ParameterDirection.Input);
                    OracleParameter _Par3 = new OracleParameter("pc_SYMBOL", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter _Par4 = new OracleParameter("pc_ISIN_CODE", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter _Par5 = new OracleParameter("pc_ENG_DESC", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter _Par6 = new OracleParameter("Pc_Arb_Desc", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter _Par7 = new OracleParameter("Pc_User_Grp", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter _Par8 = new OracleParameter("Pc_User_Name", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter _Par9 = new OracleParameter("pc_TERM_ID", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter _Par10 = new OracleParameter("prm_ID", OracleDbType.Int32, ParameterDirection.Output);

                    _Par1.Value = iCountryId;
                    _Par2.Value = iStateId;
                    _Par3.Value = sCitySymbol;
                    _Par4.Value = sCityISINCode;
                    _Par5.Value = sEnCityDesc;
                    _Par6.Value = sArCityDesc;
                    _Par7.Value = sUserGroup;
                    _Par8.Value = sUserName;
                    _Par9.Value = sTermId;
                   
                    // ODP.NET binds parameters by position unless BindByName is set, which this
                    // command does not do. The order of these Add calls, not the names, must
                    // therefore match the procedure's parameter list; inserting a parameter in the
                    // middle shifts every later one.
                    _oCmd.Parameters.Add(_Par1);
                    _oCmd.Parameters.Add(_Par2);
                    _oCmd.Parameters.Add(_Par3);
                    _oCmd.Parameters.Add(_Par4);
                    _oCmd.Parameters.Add(_Par5);
                    _oCmd.Parameters.Add(_Par6);
                    _oCmd.Parameters.Add(_Par7);
                    _oCmd.Parameters.Add(_Par8);
                    _oCmd.Parameters.Add(_Par9);
                    _oCmd.Parameters.Add(_Par10);
                    
                    // Runs the insert. A database error here skips the output read and goes to the
                    // outer catch, which rethrows it after finally disconnects.
                    _oCmd.ExecuteNonQuery();

                    try
                    {
                        // Converts the output through its text: an output of 57 becomes 57. Any
                        // value whose text is not an integer throws inside this try and yields -1
                        // instead.
                        iCityId = Convert.ToInt32(_Par10.Value.ToString());
                    }
                    catch
                    {
                        iCityId = -1;
                        // Returning from inside the catch still runs the outer finally, so the
                        // connection is released on this path as well.
                        return iCityId;
                    }
                }
                else
                    iCityId = -1;
                // At this point iCityId is either the new id or -1 from the failed-connection
                // branch.
                return iCityId;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success, on the -1 paths and on exceptions alike, so no connection
                // outlives the call.
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }


        }

        /// <summary>
        /// Rewrites the city whose id is in CityId through HC_UPDATE_CITIES, sending the same nine
        /// values as InsertCity plus that id and the caller's datatype. Returns true once the
        /// procedure returns without an exception, and false only when the connection could not be
        /// opened. The number of rows the procedure changed is not examined.
        /// </summary>
        public Boolean UpdateCity(Int32 datatype)
        {
            OracleConnection _oCon;
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("HC_UPDATE_CITIES", _oCon);
                    _oCmd.CommandType = System.Data.CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("pc_COUNTRY_ID", OracleDbType.Int32, ParameterDirection.Input);
                    OracleParameter _Par2 = new OracleParameter("Pc_State_Id", OracleDbType.Int32, ParameterDirection.Input);
                    OracleParameter _Par3 = new OracleParameter("pc_SYMBOL", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter _Par4 = new OracleParameter("pc_ISIN_CODE", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter _Par5 = new OracleParameter("pc_ENG_DESC", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter _Par6 = new OracleParameter("Pc_Arb_Desc", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter _Par7 = new OracleParameter("Pc_User_Grp", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter _Par8 = new OracleParameter("Pc_User_Name", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter _Par9 = new OracleParameter("pc_TERM_ID", OracleDbType.Varchar2, ParameterDirection.Input);
                    // Here prm_ID is an input carrying CityId, whereas InsertCity declares the
                    // same name as an output. CityId must already hold the target id, from
                    // InsertCity or set by the caller.
                    OracleParameter _Par10 = new OracleParameter("prm_ID", OracleDbType.Int32, ParameterDirection.Input);
                    // The caller's datatype is forwarded unchanged; what it selects is decided
                    // inside the procedure.
                    OracleParameter _Par11 = new OracleParameter("prm_datatype", OracleDbType.Int32, ParameterDirection.Input);

                    _Par1.Value = iCountryId;
                    _Par2.Value = iStateId;
                    _Par3.Value = sCitySymbol;
                    _Par4.Value = sCityISINCode;
                    _Par5.Value = sEnCityDesc;
                    _Par6.Value = sArCityDesc;
                    _Par7.Value = sUserGroup;
                    _Par8.Value = sUserName;
                    _Par9.Value = sTermId;
                    _Par10.Value = iCityId;
                    _Par11.Value = datatype;

                    _oCmd.Parameters.Add(_Par1);
                    _oCmd.Parameters.Add(_Par2);
                    _oCmd.Parameters.Add(_Par3);
                    _oCmd.Parameters.Add(_Par4);
                    _oCmd.Parameters.Add(_Par5);
                    _oCmd.Parameters.Add(_Par6);
                    _oCmd.Parameters.Add(_Par7);
                    _oCmd.Parameters.Add(_Par8);
                    _oCmd.Parameters.Add(_Par9);
                    _oCmd.Parameters.Add(_Par10);
                    _oCmd.Parameters.Add(_Par11);

                    _oCmd.ExecuteNonQuery();
                    // Returning from inside try still runs finally, so the connection is closed
                    // before the caller sees true.
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            // Reached only when ConnectToDB reported failure; every other path either returns true
            // or rethrows.
            return false;
        }

        /// <summary>
        /// Deletes the city in CityId through HC_delete_cities, passing the three user fields, and
        /// returns the procedure's ck_delete output, also kept in ck_deleted. Gives -1 when the
        /// connection fails or the output is not an integer; procedure errors are rethrown after
        /// disconnecting.
        /// </summary>
        public Int32 DeleteCity()
        {

            OracleConnection _oCon;
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    // The initializer adds four inputs whose Oracle types are inferred from their
                    // .NET values. The output is appended after them, so it binds fifth by
                    // position.
                    OracleCommand _oCmd = new OracleCommand("HC_delete_cities", _oCon)
                    { CommandType = CommandType.StoredProcedure
                    ,Parameters =
                    {
                     new OracleParameter("pc_CityId", iCityId)
                     ,new OracleParameter("Pc_User_Grp", sUserGroup)
                     ,new OracleParameter("Pc_User_Name", sUserName)
                     ,new OracleParameter("pc_TERM_ID", sTermId)
                    }};
                   
                    OracleParameter _Param = new OracleParameter("ck_delete", OracleDbType.Int32, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Param);
                 
                    _oCmd.ExecuteNonQuery();

                    try
                    {
                        // Same text-based conversion as the other writes: an output of 1 gives 1,
                        // and text that is not an integer falls to the catch and gives -1.
                        ick_deleted = Convert.ToInt32(_Param.Value.ToString());
                    }
                    catch
                    {
                        ick_deleted = -1;
                    }
                }
                else
                    ick_deleted = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            // A single return after finally serves both the success path and the -1 paths.
            return ick_deleted;
        }

        /// <summary>
        /// Lists cities through HC_GET_CITIES for StateId, filtered by WhereStatment, with Language
        /// and intDataType forwarded, and returns the rows as a DataTable. When ConnectToDB fails,
        /// the table comes back with no rows and no columns.
        /// </summary>
        public DataTable GetCity(Int32 intDataType)
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("HC_GET_CITIES", _oCon);

                    // The ref cursor is added first, so it binds to the procedure's first
                    // parameter by position. Fill then reads its rows.
                    OracleParameter _Par1 = new OracleParameter("refcur_state", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    OracleParameter _Par2 = new OracleParameter("prmlang", OracleDbType.Char, ParameterDirection.Input);
                    OracleParameter _Par3 = new OracleParameter("prm_state_id", OracleDbType.Int32, ParameterDirection.Input);
                    OracleParameter _Par4 = new OracleParameter("prmWHERE", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter _Par5 = new OracleParameter("datatype", OracleDbType.Int32, ParameterDirection.Input);
                    
                    _Par2.Value = cLanguage;
                    _Par3.Value = iStateId;
                    _Par4.Value = sWhereStatment;
                    _Par5.Value = intDataType;
            
                    _oCmd.Parameters.Add(_Par1);
                    _oCmd.Parameters.Add(_Par2);
                    _oCmd.Parameters.Add(_Par3);
                    _oCmd.Parameters.Add(_Par4);
                    _oCmd.Parameters.Add(_Par5);
                    
                    // CommandType is set only after the parameters are added. That order is fine,
                    // because the command does not execute until Fill runs.
                    _oCmd.CommandType = CommandType.StoredProcedure;
                    // Unlike the other list methods, this one does not set TableName on the
                    // returned table; only the adapter mapping carries the name tblCity.
                    _ODA.TableMappings.Add("Table", "tblCity");
                    _ODA.SelectCommand = _oCmd;
                    // Clearing a newly created table removes nothing. Fill then creates the
                    // columns from the cursor and adds its rows.
                    _oTable.Clear();
                    _ODA.Fill(_oTable);
                    // Clearing the parameters after Fill leaves the command empty; the rows
                    // already live in the table.
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            // Returned even when the connection failed. An empty table alone therefore does not
            // tell the caller whether the state had no cities or the database was unreachable.
            return _oTable;

        }

        #endregion
        #region Sign In

        /// <summary>
        /// Holds the output of InsertSignedContractAndVoucher, or -1.
        /// </summary>
        public Int32 SignAgrementResult
        {
            get { return iSignAgrementResult; }
            set { iSignAgrementResult = value; }
        }

        /// <summary>
        /// Agreement id sent as pc_Agremeent_Id by InsertSignedContractAndVoucher.
        /// </summary>
        public Int32 AgremeentId
        {
            get { return iAgremeentId; }
            set { iAgremeentId = value; }
        }

        public Double PayAmount
        {
            get { return dPayAmount; }
            set { dPayAmount = value; }
        }

        public String ReciptName
        {
            get { return sReciptName; }
            set { sReciptName = value; }
        }

        public Int32 PayType
        {
            get { return iPayType; }
            set { iPayType = value; }
        }

        public Int32 BankId
        {
            get { return iBankId; }
            set { iBankId = value; }
        }

        /// <summary>
        /// An Int32, so cheque numbers are bound as numbers rather than text and cannot exceed
        /// Int32.MaxValue.
        /// </summary>
        public Int32 ChequeNo
        {
            get { return iChequeNo; }
            set { iChequeNo = value; }
        }

        /// <summary>
        /// Sent as pc_type by GetCompanyAgreement only.
        /// </summary>
        public Int32 Type
        {
            get { return iType; }
            set { iType = value; }
        }
     
      
        /// <summary>
        /// Backing fields for the payment properties above. They are declared after their
        /// properties, which C# permits.
        /// </summary>
        private int iSignAgrementResult;
        private int iAgremeentId;

        private double dPayAmount;
        private string sReciptName = "";

        private int iPayType;
        private int iBankId;
        private int iChequeNo;

        private int iType;


        /// <summary>
        /// Records a payment against an agreement through FA_Insert_Agreement_Payments, from
        /// AgremeentId, PayAmount, ReciptName, PayType, BankId, ChequeNo and SUser. Returns the
        /// prm_id output, also stored in SignAgrementResult, or -1 when the connection fails or the
        /// output is not an integer.
        /// </summary>
        public Int32 InsertSignedContractAndVoucher()
        {
            OracleConnection _oCon;
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Insert_Agreement_Payments", _oCon)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        //pc_Agremeent_Id  pc_PayAmount pc_Recipt_Name pc_Pay_Type pc_Bank_id pc_ChequeNo  pc_USER
                        {
                            new OracleParameter("pc_Agremeent_Id", AgremeentId)
                            ,new OracleParameter("pc_PayAmount", PayAmount)
                            ,new OracleParameter("pc_Recipt_Name", ReciptName)
                            ,new OracleParameter("pc_Pay_Type", PayType)
                            ,new OracleParameter("pc_Bank_id", BankId)
                            ,new OracleParameter("pc_ChequeNo", ChequeNo)
                            ,new OracleParameter("pc_USER", SUser)
                        }
                    };

                    // The output is added after the seven initializer inputs, so it binds eighth
                    // by position.
                    OracleParameter _Param = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Param);

                    _oCmd.ExecuteNonQuery();

                    try
                    {
                        // The result goes through the property setter, which writes
                        // iSignAgrementResult; the return below reads the same value back.
                        SignAgrementResult = Convert.ToInt32(_Param.Value.ToString());
                    }
                    catch
                    {
                        SignAgrementResult = -1;
                    }
                }
                else
                    SignAgrementResult = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return SignAgrementResult;
        }
        #endregion

        #region Emp Incom tax

        /// <summary>
        /// Item type sent as pc_type by GetTAXItems and GetEmpIncomTaxYears.
        /// </summary>
        private int iTAXItemsType;

        public Int32 TAXItemsType
        {
            get { return iTAXItemsType; }
            set { iTAXItemsType = value; }
        }

        /// <summary>
        /// Returns the rows of FA_Get_TAX_Items for TAXItemsType and ITAX_YEAR as a table named
        /// tblTAXItems. If the connection fails, the table is empty.
        /// </summary>
        public DataTable GetTAXItems()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Get_TAX_Items", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_SYSTEM_TAX_Items", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    // Positional order is cursor, type, then year; swapping these two Add calls
                    // would send the year as the type.
                    _oCmd.Parameters.Add(new OracleParameter("pc_type", TAXItemsType));
                    _oCmd.Parameters.Add(new OracleParameter("pc_Tax_Year", ITAX_YEAR));

                    _ODA.TableMappings.Add("Table", "tblTAXItems");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    // The table is named here as well as in the adapter mapping, so callers that
                    // look it up by name find tblTAXItems.
                    _oTable.TableName = "tblTAXItems";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }

        /// <summary>
        /// Returns the rows of FA_Get_Company_Agreements as tblCompanyAgreement, passing Where and
        /// Type. If the connection fails, the table is empty.
        /// </summary>
        public DataTable GetCompanyAgreement()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Get_Company_Agreements", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_SYSTEM_Comp_Agreements", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    // Where is shared with four other list methods, so a value left over from one
                    // of them applies here unless it is reset.
                    _oCmd.Parameters.Add(new OracleParameter("pc_Where", Where));
                    _oCmd.Parameters.Add(new OracleParameter("pc_type", Type));

                    _ODA.TableMappings.Add("Table", "tblCompanyAgreement");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    _oTable.TableName = "tblCompanyAgreement";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }

        /// <summary>
        /// Returns the rows of FA_Get_Emp_incom_Tax_years as tblIncomYears. The inputs are Where,
        /// ITAX_YEAR, Emp_NAME and TAXItemsType, bound in that order after the cursor.
        /// </summary>
        public DataTable GetEmpIncomTaxYears()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Get_Emp_incom_Tax_years", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_SYSTEM_incom_Tax_years", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    _oCmd.Parameters.Add(new OracleParameter("pc_Where", Where));
                    _oCmd.Parameters.Add(new OracleParameter("pc_Tax_Year", ITAX_YEAR));
                    // Emp_NAME is the same property InsertOwerEmployee sends, so after an insert
                    // on the same instance this filters on that employee's name.
                    _oCmd.Parameters.Add(new OracleParameter("pc_Emp_Name", Emp_NAME));
                    _oCmd.Parameters.Add(new OracleParameter("pc_type", TAXItemsType)); 

 

                    _ODA.TableMappings.Add("Table", "tblIncomYears");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    _oTable.TableName = "tblIncomYears";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }


        #region Emp Salry For Tax

        /// <summary>
        /// Declaration fields for InsertCompEmpSalaryTaxNeeded; each property simply exposes its
        /// backing field.
        /// </summary>
        public String SEST_EMP_NAME
        {
            get { return sEST_EMP_NAME; }
            set { sEST_EMP_NAME = value; }
        }

        public String SEST_EMP_TAXNO
        {
            get { return sEST_EMP_TAXNO; }
            set { sEST_EMP_TAXNO = value; }
        }

        public Int32 IEST_EMP_NATIONALITY
        {
            get { return iEST_EMP_NATIONALITY; }
            set { iEST_EMP_NATIONALITY = value; }
        }

        public Int32 IEST_EMP_IDENTIFIED_TYPE
        {
            get { return iEST_EMP_IDENTIFIED_TYPE; }
            set { iEST_EMP_IDENTIFIED_TYPE = value; }
        }

        public String SEST_EMP_IDENTIFIED_NO
        {
            get { return sEST_EMP_IDENTIFIED_NO; }
            set { sEST_EMP_IDENTIFIED_NO = value; }
        }

        public String SEST_EMP_ADDRESS
        {
            get { return sEST_EMP_ADDRESS; }
            set { sEST_EMP_ADDRESS = value; }
        }

        public String SEST_EMP_MOBILE
        {
            get { return sEST_EMP_MOBILE; }
            set { sEST_EMP_MOBILE = value; }
        }

        public String SEST_EMP_EMAIL
        {
            get { return sEST_EMP_EMAIL; }
            set { sEST_EMP_EMAIL = value; }
        }

        public Int32 IEST_EMP_WORKPLACE
        {
            get { return iEST_EMP_WORKPLACE; }
            set { iEST_EMP_WORKPLACE = value; }
        }

        public Int32 IEST_EMP_WORKPLACE_TYPE
        {
            get { return iEST_EMP_WORKPLACE_TYPE; }
            set { iEST_EMP_WORKPLACE_TYPE = value; }
        }

        public Int32 IEST_EMP_MARITAL_STATUS
        {
            get { return iEST_EMP_MARITAL_STATUS; }
            set { iEST_EMP_MARITAL_STATUS = value; }
        }

        public Int32 IEST_EMP_GENDER
        {
            get { return iEST_EMP_GENDER; }
            set { iEST_EMP_GENDER = value; }
        }

        public String SEST_EMP_BIRTHDATE
        {
            get { return sEST_EMP_BIRTHDATE; }
            set { sEST_EMP_BIRTHDATE = value; }
        }

        public Int32 IEST_EMP_BANK
        {
            get { return iEST_EMP_BANK; }
            set { iEST_EMP_BANK = value; }
        }

        public Int32 IEST_EMP_BANK_BRANCH
        {
            get { return iEST_EMP_BANK_BRANCH; }
            set { iEST_EMP_BANK_BRANCH = value; }
        }

        public String SEST_EMP_IBAN
        {
            get { return sEST_EMP_IBAN; }
            set { sEST_EMP_IBAN = value; }
        }

        public Int32 IEST_EMP_TAX_DEPARTMENT
        {
            get { return iEST_EMP_TAX_DEPARTMENT; }
            set { iEST_EMP_TAX_DEPARTMENT = value; }
        }

        /// <summary>
        /// Tax year read by four methods, including the list calls GetTAXItems and
        /// GetEmpIncomTaxYears.
        /// </summary>
        public Int32 ITAX_YEAR
        {
            get { return iTAX_YEAR; }
            set { iTAX_YEAR = value; }
        }

        public Int32 IINDIVIDUAL_MERGE
        {
            get { return iINDIVIDUAL_MERGE; }
            set { iINDIVIDUAL_MERGE = value; }
        }

        public Int32 IWIFE_WORK_STATUS
        {
            get { return iWIFE_WORK_STATUS; }
            set { iWIFE_WORK_STATUS = value; }
        }

        public String SWIFE_NAME
        {
            get { return sWIFE_NAME; }
            set { sWIFE_NAME = value; }
        }

        public String SWIFE_NATIONALITY_ID
        {
            get { return sWIFE_NATIONALITY_ID; }
            set { sWIFE_NATIONALITY_ID = value; }
        }

        public String SWIFE_TAX_ACCOUNT_NO
        {
            get { return sWIFE_TAX_ACCOUNT_NO; }
            set { sWIFE_TAX_ACCOUNT_NO = value; }
        }

        public String SWIFE_AGREE_FILE
        {
            get { return sWIFE_AGREE_FILE; }
            set { sWIFE_AGREE_FILE = value; }
        }

        public Double DEMP_ANNUAL_SALARY
        {
            get { return dEMP_ANNUAL_SALARY; }
            set { dEMP_ANNUAL_SALARY = value; }
        }

        public String SEMP_ANNUAL_SALARY_ATTACH
        {
            get { return sEMP_ANNUAL_SALARY_ATTACH; }
            set { sEMP_ANNUAL_SALARY_ATTACH = value; }
        }

        public Double DWIFE_ANNUAL_SALARY
        {
            get { return dWIFE_ANNUAL_SALARY; }
            set { dWIFE_ANNUAL_SALARY = value; }
        }

        public String SWIFE_ANNUAL_SALARY_ATTACH
        {
            get { return sWIFE_ANNUAL_SALARY_ATTACH; }
            set { sWIFE_ANNUAL_SALARY_ATTACH = value; }
        }

        public Int32 ICOUNT_DISABLED_CHILDREN
        {
            get { return iCOUNT_DISABLED_CHILDREN; }
            set { iCOUNT_DISABLED_CHILDREN = value; }
        }

        public String SCOUNT_DISABLED_ATTACH
        {
            get { return sCOUNT_DISABLED_ATTACH; }
            set { sCOUNT_DISABLED_ATTACH = value; }
        }

        public Double DANNUAL_Emp_EXPENSES
        {
            get { return dANNUAL_Emp_EXPENSES; }
            set { dANNUAL_Emp_EXPENSES = value; }
        }

        public String SANNUAL_Emp_EXPENSES_ATTACH
        {
            get { return sANNUAL_Emp_EXPENSES_ATTACH; }
            set { sANNUAL_Emp_EXPENSES_ATTACH = value; }
        }

        public Double DANNUAL_Wife_EXPENSES
        {
            get { return dANNUAL_Wife_EXPENSES; }
            set { dANNUAL_Wife_EXPENSES = value; }
        }

        public String SANNUAL_Wife_EXPENSES_ATTACH
        {
            get { return sANNUAL_Wife_EXPENSES_ATTACH; }
            set { sANNUAL_Wife_EXPENSES_ATTACH = value; }
        }

        public Double DC_1_LEARNING_EXPENSE
        {
            get { return dC_1_LEARNING_EXPENSE; }
            set { dC_1_LEARNING_EXPENSE = value; }
        }

        public String SC_1_LEARNING_EXPENSE_ATTACH
        {
            get { return sC_1_LEARNING_EXPENSE_ATTACH; }
            set { sC_1_LEARNING_EXPENSE_ATTACH = value; }
        }

        public Double DC_2_LEARNING_EXPENSE
        {
            get { return dC_2_LEARNING_EXPENSE; }
            set { dC_2_LEARNING_EXPENSE = value; }
        }

        public String SC_2_LEARNING_EXPENSE_ATTACH
        {
            get { return sC_2_LEARNING_EXPENSE_ATTACH; }
            set { sC_2_LEARNING_EXPENSE_ATTACH = value; }
        }

        public Double DC_3_LEARNING_EXPENSE
        {
            get { return dC_3_LEARNING_EXPENSE; }
            set { dC_3_LEARNING_EXPENSE = value; }
        }

        public String SC_3_LEARNING_EXPENSE_ATTACH
        {
            get { return sC_3_LEARNING_EXPENSE_ATTACH; }
            set { sC_3_LEARNING_EXPENSE_ATTACH = value; }
        }

        public Double DCOUNT_DEPENDENTS
        {
            get { return dCOUNT_DEPENDENTS; }
            set { dCOUNT_DEPENDENTS = value; }
        }

        public String SCOUNT_DEPENDENTS_ATTACH
        {
            get { return sCOUNT_DEPENDENTS_ATTACH; }
            set { sCOUNT_DEPENDENTS_ATTACH = value; }
        }

        public Double DDONATIONS_TO_GOVERNMENT
        {
            get { return dDONATIONS_TO_GOVERNMENT; }
            set { dDONATIONS_TO_GOVERNMENT = value; }
        }

        public String SDONATIONS_TO_GOV_ATTACH
        {
            get { return sDONATIONS_TO_GOV_ATTACH; }
            set { sDONATIONS_TO_GOV_ATTACH = value; }
        }

        public Double DDONATIONS_SOCIAL
        {
            get { return dDONATIONS_SOCIAL; }
            set { dDONATIONS_SOCIAL = value; }
        }

        public String SDONATIONS_SOCIAL_ATTACH
        {
            get { return sDONATIONS_SOCIAL_ATTACH; }
            set { sDONATIONS_SOCIAL_ATTACH = value; }
        }

        public Double DSALARY_DEDUCTIONS
        {
            get { return dSALARY_DEDUCTIONS; }
            set { dSALARY_DEDUCTIONS = value; }
        }

        public String SSALARY_DEDUCTIONS_ATTACH
        {
            get { return sSALARY_DEDUCTIONS_ATTACH; }
            set { sSALARY_DEDUCTIONS_ATTACH = value; }
        }

        public Double DCAR_CUSTOMS_FEES
        {
            get { return dCAR_CUSTOMS_FEES; }
            set { dCAR_CUSTOMS_FEES = value; }
        }

        public String SCAR_CUSTOMS_FEES_ATTACH
        {
            get { return sCAR_CUSTOMS_FEES_ATTACH; }
            set { sCAR_CUSTOMS_FEES_ATTACH = value; }
        }

        /// <summary>
        /// The four totals are stored and sent as given; nothing in the class derives them.
        /// </summary>
        public Double DTotal_3307
        {
            get { return dTotal_3307; }
            set { dTotal_3307 = value; }
        }

        public Double DTotal_9027
        {
            get { return dTotal_9027; }
            set { dTotal_9027 = value; }
        }

        public Double DTotal_9028
        {
            get { return dTotal_9028; }
            set { dTotal_9028 = value; }
        }

        public Double DTotal_9029
        {
            get { return dTotal_9029; }
            set { dTotal_9029 = value; }
        }


        /// <summary>
        /// File name sent as pc_File_name by UpdateEmpIncomFile.
        /// </summary>
        public String IncomEmpFile
        {
            get { return sIncomEmpFile; }
            set { sIncomEmpFile = value; }
        }

        public String SDependance
        {
            get { return sDependance; }
            set { sDependance = value; }
        }

        private string sIncomEmpFile = "";

        

        /// <summary>
        /// Result of InsertCompEmpSalaryTaxNeeded, or -1.
        /// </summary>
        public Int32 IEmpTaxNeed
        {
            get { return iEmpTaxNeed; }
            set { iEmpTaxNeed = value; }
        }
        #endregion

        /// <summary>
        /// Sends one employee's full tax declaration to FA_insert_Emp_Sal_For_Tax: EmpId, the EST_
        /// personal and bank fields, tax year, spouse data, and every amount with its attachment,
        /// followed by the four totals, the dependents Clob and SUser. Returns the prm_id output,
        /// stored in IEmpTaxNeed, or -1. EmpId should already point at the employee, for example
        /// from InsertOwerEmployee on the same instance.
        /// </summary>
        public Int32 InsertCompEmpSalaryTaxNeeded()
        {
            OracleConnection _oCon;
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_insert_Emp_Sal_For_Tax", _oCon)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {   
                            new OracleParameter("pc_emp_id",EmpId)
                             ,new OracleParameter("pc_EST_EMP_NAME",SEST_EMP_NAME)
                             ,new OracleParameter("pc_EST_EMP_TAXNO",SEST_EMP_TAXNO)
                             ,new OracleParameter("pc_EST_EMP_NATIONALITY",IEST_EMP_NATIONALITY)
                             ,new OracleParameter("pc_EST_EMP_IDENTIFIED_TYPE",IEST_EMP_IDENTIFIED_TYPE)
                             ,new OracleParameter("pc_EST_EMP_IDENTIFIED_NO",SEST_EMP_IDENTIFIED_NO)
                             ,new OracleParameter("pc_EST_EMP_ADDRESS",SEST_EMP_ADDRESS)
                             ,new OracleParameter("pc_EST_EMP_MOBILE",SEST_EMP_MOBILE)
                             ,new OracleParameter("pc_EST_EMP_EMAIL",SEST_EMP_EMAIL)
                             ,new OracleParameter("pc_EST_EMP_WORKPLACE",IEST_EMP_WORKPLACE)
                             ,new OracleParameter("pc_EST_EMP_WORKPLACE_TYPE",IEST_EMP_WORKPLACE_TYPE)
                             ,new OracleParameter("pc_EST_EMP_MARITAL_STATUS",IEST_EMP_MARITAL_STATUS)
                             ,new OracleParameter("pc_EST_EMP_GENDER",IEST_EMP_GENDER)
                             ,new OracleParameter("pc_EST_EMP_BIRTHDATE",SEST_EMP_BIRTHDATE)
                             ,new OracleParameter("pc_EST_EMP_BANK",IEST_EMP_BANK)
                             ,new OracleParameter("pc_EST_EMP_BANK_BRANCH",IEST_EMP_BANK_BRANCH)
                             ,new OracleParameter("pc_EST_EMP_IBAN",SEST_EMP_IBAN)
                             ,new OracleParameter("pc_EST_EMP_TAX_DEPARTMENT",IEST_EMP_TAX_DEPARTMENT)
                             ,new OracleParameter("pc_TAX_YEAR",ITAX_YEAR)
                             ,new OracleParameter("pc_INDIVIDUAL_MERGE",IINDIVIDUAL_MERGE)
                             ,new OracleParameter("pc_WIFE_WORK_STATUS",IWIFE_WORK_STATUS)
                             ,new OracleParameter("pc_WIFE_NAME",SWIFE_NAME)
                             ,new OracleParameter("pc_WIFE_NATIONALITY_ID",SWIFE_NATIONALITY_ID)
                             ,new OracleParameter("pc_WIFE_TAX_ACCOUNT_NO",SWIFE_TAX_ACCOUNT_NO)
                             ,new OracleParameter("pc_WIFE_AGREE_FILE",SWIFE_AGREE_FILE)
                             ,new OracleParameter("pc_EMP_ANNUAL_SALARY",DEMP_ANNUAL_SALARY)
                             ,new OracleParameter("pc_EMP_ANNUAL_SALARY_ATTACH",SEMP_ANNUAL_SALARY_ATTACH)
                             ,new OracleParameter("pc_WIFE_ANNUAL_SALARY",DWIFE_ANNUAL_SALARY)
                             ,new OracleParameter("pc_WIFE_ANNUAL_SALARY_ATTACH",SWIFE_ANNUAL_SALARY_ATTACH)
                             ,new OracleParameter("pc_COUNT_DISABLED_CHILDREN",ICOUNT_DISABLED_CHILDREN)
                             ,new OracleParameter("pc_COUNT_DISABLED_ATTACH",SCOUNT_DISABLED_ATTACH)
                             ,new OracleParameter("pc_Annual_Emp_expenses",DANNUAL_Emp_EXPENSES)
                             ,new OracleParameter("pc_Annual_Emp_expenses_Attach",SANNUAL_Emp_EXPENSES_ATTACH)
                             ,new OracleParameter("pc_Annual_Wife_expenses",DANNUAL_Wife_EXPENSES)
                             ,new OracleParameter("pc_Annual_Wife_expenses_Attach",SANNUAL_Wife_EXPENSES_ATTACH)
                             ,new OracleParameter("pc_C_1_LEARNING_EXPENSE",DC_1_LEARNING_EXPENSE)
                             ,new OracleParameter("pc_C_1_LEARNING_EXPENSE_ATTACH",SC_1_LEARNING_EXPENSE_ATTACH)
                             ,new OracleParameter("pc_C_2_LEARNING_EXPENSE",DC_2_LEARNING_EXPENSE)
                             ,new OracleParameter("pc_C_2_LEARNING_EXPENSE_ATTACH",SC_2_LEARNING_EXPENSE_ATTACH)
                             ,new OracleParameter("pc_C_3_LEARNING_EXPENSE",DC_3_LEARNING_EXPENSE)
                             ,new OracleParameter("pc_C_3_LEARNING_EXPENSE_ATTACH",SC_3_LEARNING_EXPENSE_ATTACH)
                             ,new OracleParameter("pc_COUNT_DEPENDENTS",DCOUNT_DEPENDENTS)
                             ,new OracleParameter("pc_COUNT_DEPENDENTS_ATTACH",SCOUNT_DEPENDENTS_ATTACH)
                             ,new OracleParameter("pc_DONATIONS_TO_GOVERNMENT",DDONATIONS_TO_GOVERNMENT)
                             ,new OracleParameter("pc_DONATIONS_TO_GOV_ATTACH",SDONATIONS_TO_GOV_ATTACH)
                             ,new OracleParameter("pc_DONATIONS_SOCIAL",DDONATIONS_SOCIAL)
                             ,new OracleParameter("pc_DONATIONS_SOCIAL_ATTACH",SDONATIONS_SOCIAL_ATTACH)
                             ,new OracleParameter("pc_SALARY_DEDUCTIONS",DSALARY_DEDUCTIONS)
                             ,new OracleParameter("pc_SALARY_DEDUCTIONS_ATTACH",SSALARY_DEDUCTIONS_ATTACH)
                             ,new OracleParameter("pc_CAR_CUSTOMS_FEES",DCAR_CUSTOMS_FEES)
                             ,new OracleParameter("pc_CAR_CUSTOMS_FEES_ATTACH",SCAR_CUSTOMS_FEES_ATTACH)
                             ,new OracleParameter("pc_Total_3307",DTotal_3307)
                             ,new OracleParameter("pc_Total_9027",DTotal_9027)
                             ,new OracleParameter("pc_Total_9028",DTotal_9028)
                             ,new OracleParameter("pc_Total_9029",DTotal_9029)

                        }
                    };

                    // The dependents text is bound as a Clob input with Size 8000. It is added
                    // after the 55 initializer parameters and before pc_USER and the output, so it
                    // binds 56th by position.
                    OracleParameter _Param1 = new OracleParameter("Pc_Insert_Dependance", OracleDbType.Clob, ParameterDirection.Input);
                    _Param1.Size = 8000;
                    _Param1.Value = SDependance;
                    _oCmd.Parameters.Add(_Param1);

                    // pc_USER comes after the dependents Clob here, so it binds 57th and the
                    // output 58th.
                    _oCmd.Parameters.Add(new OracleParameter("pc_USER", SUser));
                   
                    OracleParameter _Param = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Param);

                    _oCmd.ExecuteNonQuery();

                    try
                    {
                        // The output becomes an int through its text; for example an output of 12
                        // gives 12, while a non-integer output gives -1 in the catch.
                        IEmpTaxNeed = Convert.ToInt32(_Param.Value.ToString());
                    }
                    catch
                    {
                        IEmpTaxNeed = -1;
                    }
                }
                else
                    IEmpTaxNeed = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return IEmpTaxNeed;
        }

        #endregion

        #region DropDowns

        #region Get Version

        public String Version
        {
            get { return sVersion; }
            set { sVersion = value; }
        }

        /// <summary>
        /// Returns the cursor of FA_chk_SYSTEM_Version as tblVersion. It takes no inputs, and the
        /// result reaches the caller only through the returned table.
        /// </summary>
        public DataTable getVersion()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_chk_SYSTEM_Version", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_Version", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    _ODA.TableMappings.Add("Table", "tblVersion");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    _oTable.TableName = "tblVersion";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }
        #endregion

        #region Banks

        /// <summary>
        /// Returns all rows of FA_Get_Banks as tblBanks. It takes no inputs.
        /// </summary>
        public DataTable GetBanks()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Get_Banks", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_SYSTEM_BankS", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    _ODA.TableMappings.Add("Table", "tblBanks");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    _oTable.TableName = "tblBanks";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }

        /// <summary>
        /// Returns the branches from FA_Get_Bank_Branchs for BankIDR as tblBranchBanks. If the
        /// connection fails, the table is empty.
        /// </summary>
        public DataTable GetBankBranchs()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Get_Bank_Branchs", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_SYSTEM_Bank_Branchs", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    _oCmd.Parameters.Add(new OracleParameter("pc_BankID", BankIDR));

                    _ODA.TableMappings.Add("Table", "tblBranchBanks");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    _oTable.TableName = "tblBranchBanks";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }

        /// <summary>
        /// Bank filter for GetBankBranchs only.
        /// </summary>
        public Int32 BankIDR
        {
            get { return iBankIDR; }
            set { iBankIDR = value; }
        }

        #endregion

        #region Where Neded

        /// <summary>
        /// Returns the rows of FA_Get_EXEMPTION_YEAR for ExemptionYearsR as tblExemptionYears.
        /// </summary>
        public DataTable GetExemptionYears()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Get_EXEMPTION_YEAR", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_SYSTEM_EXEMPTION_YEAR", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    _oCmd.Parameters.Add(new OracleParameter("pc_Year", ExemptionYearsR));

                    _ODA.TableMappings.Add("Table", "tblExemptionYears");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    _oTable.TableName = "tblExemptionYears";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }

        /// <summary>
        /// Year filter for GetExemptionYears only.
        /// </summary>
        public Int32 ExemptionYearsR
        {
            get { return iExemptionYearsR; }
            set { iExemptionYearsR = value; }
        }

        #endregion


        #endregion

        #region User

        /// <summary>
        /// Runs FA_Get_SYSTEM_USER with SUser and Password and returns its rows as tblFAUsers. The
        /// match is made inside the procedure, so an empty table here can mean either no matching
        /// user or a failed connection.
        /// </summary>
        public DataTable GetUsers()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Get_SYSTEM_USER", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_SYSTEM_USER", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    // User then password, bound by position after the cursor.
                    _oCmd.Parameters.Add(new OracleParameter("pc_user", sSUser));
                    _oCmd.Parameters.Add(new OracleParameter("pc_password",sPassword));

                    _ODA.TableMappings.Add("Table", "tblFAUsers");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    _oTable.TableName = "tblFAUsers";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }


        /// <summary>
        /// Stamps SU_LAST_LOGON_DATE with the database's sysdate on rows of FA_SYSTEM_USERS whose
        /// user and password match SUser and Password and whose status is 'a'. Returns true
        /// whenever the statement executes, including when no row matched, and false only when the
        /// connection fails.
        /// </summary>
        public Boolean UpdateUserLastLogin()
        {
            OracleConnection _oCon;
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            // The command is created before the connection is open and attached to it just before
            // execution.
            OracleCommand _oCmd = new OracleCommand();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                 // Plain SQL with bind variables rather than a stored procedure. The values travel
                 // as parameters, so user and password text is never joined into the statement.
                 string strQuery = @"update  FA_SYSTEM_USERS su set su.SU_LAST_LOGON_DATE=sysdate  where su.SU_USER =:pc_user and SU_USER_PASSWORD =:pc_password and su.SU_STATUS='a'";
                  
                    _oCmd.CommandText = strQuery;
                    // With positional binding, pc_user must be added before pc_password because
                    // that is the order in which :pc_user and :pc_password appear in the
                    // statement.
                    _oCmd.Parameters.Add(new OracleParameter("pc_user", sSUser));
                    _oCmd.Parameters.Add(new OracleParameter("pc_password", sPassword));
                    _oCmd.Connection = _oCon ;
                    _oCmd.CommandType = CommandType.Text ;
                    // The affected-row count returned here is discarded, which is why a missing
                    // user still yields true.
                    _oCmd.ExecuteNonQuery();
                    return true;
                
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }
          
            return false;
        }


        /// <summary>
        /// Returns the sub-menu rows from FA_Get_SYSTEM_SubTabMenu for SUser as tblSubTabsMenu. If
        /// the connection fails, the table is empty.
        /// </summary>
        public DataTable getUserToolStipMenu()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Get_SYSTEM_SubTabMenu", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_SYSTEM_SubTabsMenu", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    _oCmd.Parameters.Add(new OracleParameter("pc_user", sSUser));

                    _ODA.TableMappings.Add("Table", "tblSubTabsMenu");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    _oTable.TableName = "tblSubTabsMenu";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }

        /// <summary>
        /// Returns the tab rows from FA_Get_SYSTEM_Tabs for SUser as tblTabs. If the connection
        /// fails, the table is empty.
        /// </summary>
        public DataTable GetTabs()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Get_SYSTEM_Tabs", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_SYSTEM_Tabs", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    _oCmd.Parameters.Add(new OracleParameter("pc_user", sSUser));

                    _ODA.TableMappings.Add("Table", "tblTabs");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    _oTable.TableName = "tblTabs";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }

        /// <summary>
        /// Calls FA_chk_SYSTEM_user with SUser and returns its prim output, kept in CkUser. Returns
        /// -1 when the connection fails or the output is not an integer, so a caller cannot tell
        /// those cases apart from a procedure that itself returns -1.
        /// </summary>
        public Int32 CheckUser()
        {
            OracleConnection _oCon;
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_chk_SYSTEM_user", _oCon)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("pc_user",sSUser)
                        }
                    };
                    // The output is named prim here, unlike the prm_id outputs elsewhere; only its
                    // position after pc_user matters for binding.
                    OracleParameter _Param = new OracleParameter("prim", OracleDbType.Int32, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Param);

                    _oCmd.ExecuteNonQuery();

                    try
                    {
                        iCkUser = Convert.ToInt32(_Param.Value.ToString());
                    }
                    catch
                    {
                        iCkUser = -1;
                    }
                }
                else
                    iCkUser = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return iCkUser;
        }




        #endregion

        #region System Parameters

        public String ParmeterMAJOR
        {
            get { return sParmeterMAJOR; }
            set { sParmeterMAJOR = value; }
        }

        /// <summary>
        /// Acting user for most non-city writes and the key of every user lookup.
        /// </summary>
        public String SUser
        {
            get { return sSUser; }
            set { sSUser = value; }
        }

        public String ParmeterDesc
        {
            get { return sParmeterDesc; }
            set { sParmeterDesc = value; }
        }

        public String Password
        {
            get { return sPassword; }
            set { sPassword = value; }
        }

        public Int32 CkUser
        {
            get { return iCkUser; }
            set { iCkUser = value; }
        }

        public Int32 ParametersID
        {
            get { return iParametersID; }
            set { iParametersID = value; }
        }

        public Int32 MainorID
        {
            get { return iMainorID; }
            set { iMainorID = value; }
        }

        /// <summary>
        /// Sends ActionType, the major key, the minor id, the description and SUser to
        /// FA_InsUpDel_SYSTEM_PARAMETERS, and returns the prm_id output, kept in ParametersID, or
        /// -1. Which operation runs is decided by the procedure from the ActionType value,
        /// forwarded unchanged.
        /// </summary>
        public Int32 InsertUpdateDeleteParmeters(Int32 ActionType)
        {
            OracleConnection _oCon;
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_InsUpDel_SYSTEM_PARAMETERS", _oCon)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {  new OracleParameter("pc_ActionType", ActionType),
                       new OracleParameter("pc_MAJOR", sParmeterMAJOR),
                       new OracleParameter("pc_Minor", iMainorID),
                       new OracleParameter("pc_A_DESCRIPTION", sParmeterDesc),
                       new OracleParameter("pc_USER", sSUser)
                        }
                    };

                    // The output is added last, so it binds sixth after the five initializer
                    // inputs.
                    OracleParameter _Param = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Param);

                    _oCmd.ExecuteNonQuery();

                    try
                    {
                        // Text-based conversion: an output of 3 becomes 3, and a non-integer
                        // output becomes -1 in the catch.
                        iParametersID = Convert.ToInt32(_Param.Value.ToString());
                    }
                    catch
                    {
                        iParametersID = -1;
                    }

                    
                }
                else
                    iParametersID = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return iParametersID;
        }


        #endregion
        #region Customers

        #region Company

        public String CUSTOMER_NAME
        {
            get { return sCUSTOMER_NAME; }
            set { sCUSTOMER_NAME = value; }
        }

        public Int32 CUSTOMER_NATIO
        {
            get { return iCUSTOMER_NATIO; }
            set { iCUSTOMER_NATIO = value; }
        }

        public Int32 CUSTOMER_DOCTYPE
        {
            get { return iCUSTOMER_DOCTYPE; }
            set { iCUSTOMER_DOCTYPE = value; }
        }

        public String CUSTOMER_DOCTYPENO
        {
            get { return sCUSTOMER_DOCTYPENO; }
            set { sCUSTOMER_DOCTYPENO = value; }
        }

        public String CUSTOMER_FILE
        {
            get { return sCUSTOMER_FILE; }
            set { sCUSTOMER_FILE = value; }
        }

        public String CUSTOMER_MOBILE
        {
            get { return sCUSTOMER_MOBILE; }
            set { sCUSTOMER_MOBILE = value; }
        }

        public Int32 COMP_TYPE
        {
            get { return iCOMP_TYPE; }
            set { iCOMP_TYPE = value; }
        }

        public Int32 COMP_SUBTYPE
        {
            get { return iCOMP_SUBTYPE; }
            set { iCOMP_SUBTYPE = value; }
        }

        public String COMP_NAME
        {
            get { return sCOMP_NAME; }
            set { sCOMP_NAME = value; }
        }

        public String COMP_ESTABLISH_DATE
        {
            get { return sCOMP_ESTABLISH_DATE; }
            set { sCOMP_ESTABLISH_DATE = value; }
        }

        public String COMP_COMER_NO
        {
            get { return sCOMP_COMER_NO; }
            set { sCOMP_COMER_NO = value; }
        }

        public String COM_TAX_NO
        {
            get { return sCOM_TAX_NO; }
            set { sCOM_TAX_NO = value; }
        }

        public String COMP_NATIO_ID
        {
            get { return sCOMP_NATIO_ID; }
            set { sCOMP_NATIO_ID = value; }
        }

        /// <summary>
        /// A double, so capital amounts keep their fractional part when bound.
        /// </summary>
        public Double COMP_MONEY_CAPITAL
        {
            get { return iCOMP_MONEY_CAPITAL; }
            set { iCOMP_MONEY_CAPITAL = value; }
        }

        public String COMP_ADDRESS
        {
            get { return sCOMP_ADDRESS; }
            set { sCOMP_ADDRESS = value; }
        }

        public String COMP_PHONE
        {
            get { return sCOMP_PHONE; }
            set { sCOMP_PHONE = value; }
        }

        public String COMP_EMAIL
        {
            get { return sCOMP_EMAIL; }
            set { sCOMP_EMAIL = value; }
        }

        public String COMP_SPECIALIZATION
        {
            get { return sCOMP_SPECIALIZATION; }
            set { sCOMP_SPECIALIZATION = value; }
        }

        public String DelegateName
        {
            get { return sDelegateName; }
            set { sDelegateName = value; }
        }

        public String Delegates
        {
            get { return sDelegates; }
            set { sDelegates = value; }
        }

        public String Goals
        {
            get { return sGoals; }
            set { sGoals = value; }
        }

        public String Owners
        {
            get { return sOwners; }
            set { sOwners = value; }
        }

        public Int32 CustomerCompOwner
        {
            get { return iCustomerCompOwner; }
            set { iCustomerCompOwner = value; }
        }

        /// <summary>
        /// Company id read by GetCompGoals and GetCompOwners; InsertCustomerCompany does not set
        /// it.
        /// </summary>
        public Int32 CompId
        {
            get { return iCompId; }
            set { iCompId = value; }
        }

        /// <summary>
        /// Creates a customer with its company through FA_insert_Customer_Company from the
        /// customer, company and delegate fields. It then sends the delegates, goals and owners
        /// text, SUser, and an output whose value becomes CustomerCompOwner and the return value,
        /// or -1 when the connection fails or the output is not an integer.
        /// </summary>
        public Int32 InsertCustomerCompany()
        {
            OracleConnection _oCon;
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_insert_Customer_Company", _oCon)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters = 
                        {
                            new OracleParameter("pc_CUSTOMER_NAME", CUSTOMER_NAME)
                            ,new OracleParameter("pc_CUSTOMER_NATIO", CUSTOMER_NATIO)
                            ,new OracleParameter("pc_CUSTOMER_DOCTYPE", CUSTOMER_DOCTYPE)
                            ,new OracleParameter("pc_CUSTOMER_DOCTYPENO", CUSTOMER_DOCTYPENO)
                            ,new OracleParameter("pc_CUSTOMER_FILE", CUSTOMER_FILE)
                            ,new OracleParameter("pc_CUSTOMER_MOBILE", CUSTOMER_MOBILE)
                            ,new OracleParameter("pc_COMP_TYPE", COMP_TYPE)
                            ,new OracleParameter("pc_COMP_SUBTYPE", COMP_SUBTYPE)
                            ,new OracleParameter("pc_COMP_NAME", COMP_NAME)
                            ,new OracleParameter("pc_COMP_ESTABLISH_DATE", COMP_ESTABLISH_DATE)
                            ,new OracleParameter("pc_COMP_COMER_NO", COMP_COMER_NO)
                            ,new OracleParameter("pc_COM_TAX_NO", COM_TAX_NO)
                            ,new OracleParameter("pc_COMP_NATIO_ID", COMP_NATIO_ID)
                            ,new OracleParameter("pc_COMP_MONEY_CAPITAL", COMP_MONEY_CAPITAL)
                            ,new OracleParameter("pc_COMP_ADDRESS", COMP_ADDRESS)
                            ,new OracleParameter("pc_COMP_PHONE", COMP_PHONE)
                            ,new OracleParameter("pc_COMP_EMAIL", COMP_EMAIL)
                            ,new OracleParameter("pc_COMP_SPECIALIZATION", COMP_SPECIALIZATION)
                            ,new OracleParameter("pc_DelegateName", DelegateName)
                            ,new OracleParameter("pc_DelegateCategory", DelegateCategory)
                           
                        }
                    };

                    // The three long texts are explicit Varchar2 inputs with Size 8000, added
                    // after the 20 initializer inputs, so they bind 21st to 23rd.
                    OracleParameter _Par1 = new OracleParameter("pc_InsertDelegates", OracleDbType.Varchar2, ParameterDirection.Input);
                    _Par1.Size = 8000;
                    _Par1.Value = Delegates;
                    _oCmd.Parameters.Add(_Par1);

                    OracleParameter _Par2 = new OracleParameter("Pc_Insert_Goals", OracleDbType.Varchar2, ParameterDirection.Input);
                    _Par2.Size = 8000;
                    _Par2.Value = Goals;
                    _oCmd.Parameters.Add(_Par2);

                    OracleParameter _Par3 = new OracleParameter("Pc_Insert_Owners", OracleDbType.Varchar2, ParameterDirection.Input);
                    _Par3.Size = 8000;
                    _Par3.Value = Owners;
                    _oCmd.Parameters.Add(_Par3);

             
                    // pc_USER follows the long texts and precedes the output, binding 24th.
                    _oCmd.Parameters.Add(new OracleParameter("pc_USER", SUser));

                    OracleParameter _Param = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Param);

                    _oCmd.ExecuteNonQuery();

                    try
                    {
                        // Goes through the CustomerCompOwner setter; the return below reads the
                        // same field.
                        CustomerCompOwner = Convert.ToInt32(_Param.Value.ToString());
                    }
                    catch
                    {
                        CustomerCompOwner = -1;
                    }
                }
                else
                    CustomerCompOwner = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return CustomerCompOwner;
        }

        /// <summary>
        /// Delegate category for InsertCustomerCompany, declared after the method that reads it.
        /// </summary>
        public String DelegateCategory
        {
            get { return sDelegateCategory; }
            set { sDelegateCategory = value; }
        }

        #endregion

        #region Employees

        public String Emp_NAME
        {
            get { return sEmp_NAME; }
            set { sEmp_NAME = value; }
        }

        public Int32 Emp_Marital_Status
        {
            get { return iEmp_Marital_Status; }
            set { iEmp_Marital_Status = value; }
        }

        public Int32 Emp_Gender
        {
            get { return iEmp_Gender; }
            set { iEmp_Gender = value; }
        }

        public Int32 Emp_Nationality
        {
            get { return iEmp_Nationality; }
            set { iEmp_Nationality = value; }
        }

        public String EMP_BAITHDATE
        {
            get { return sEMP_BAITHDATE; }
            set { sEMP_BAITHDATE = value; }
        }

        public Int32 EMP_DOCTYPE
        {
            get { return iEMP_DOCTYPE; }
            set { iEMP_DOCTYPE = value; }
        }

        public String EMP_DOCTYPENO
        {
            get { return sEMP_DOCTYPENO; }
            set { sEMP_DOCTYPENO = value; }
        }

        public Int32 Emp_EDUCATION
        {
            get { return iEmp_EDUCATION; }
            set { iEmp_EDUCATION = value; }
        }

        public Int32 Emp_SPICIALIST
        {
            get { return iEmp_SPICIALIST; }
            set { iEmp_SPICIALIST = value; }
        }

        public String EMP_JOINDATE
        {
            get { return sEMP_JOINDATE; }
            set { sEMP_JOINDATE = value; }
        }

        public Int32 Emp_JOBTITLE
        {
            get { return iEmp_JOBTITLE; }
            set { iEmp_JOBTITLE = value; }
        }

        public String EMP_SocialGovNo
        {
            get { return sEMP_SocialGovNo; }
            set { sEMP_SocialGovNo = value; }
        }

        public String EMP_ADDRESS
        {
            get { return sEMP_ADDRESS; }
            set { sEMP_ADDRESS = value; }
        }

        public String EMP_MOBILE
        {
            get { return sEMP_MOBILE; }
            set { sEMP_MOBILE = value; }
        }

        public String EMP_EMAIL
        {
            get { return sEMP_EMAIL; }
            set { sEMP_EMAIL = value; }
        }

        public Double Emp_SALARY
        {
            get { return iEmp_SALARY; }
            set { iEmp_SALARY = value; }
        }

        public String EMP_FILE
        {
            get { return sEMP_FILE; }
            set { sEMP_FILE = value; }
        }

        public String EMP_PHOTO
        {
            get { return sEMP_PHOTO; }
            set { sEMP_PHOTO = value; }
        }

        /// <summary>
        /// Id of the employee inserted last on this instance, or set by the caller for the tax
        /// methods.
        /// </summary>
        public Int32 EmpId
        {
            get { return iEmpId; }
            set { iEmpId = value; }
        }

        /// <summary>
        /// Inserts an employee through FA_Insert_Ower_Employee from the Emp_ and EMP_ fields plus
        /// SUser. Returns the prm_id output, stored in EmpId so the tax methods can use it, or -1
        /// when the connection fails or the output is not an integer.
        /// </summary>
        public Int32 InsertOwerEmployee()
        {
            OracleConnection _oCon;
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Insert_Ower_Employee", _oCon)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                             new OracleParameter("pc_Emp_NAME",Emp_NAME)
                            ,new OracleParameter("pc_Emp_Marital_Status",Emp_Marital_Status)
                            ,new OracleParameter("pc_Emp_Gender",Emp_Gender)
                            ,new OracleParameter("pc_Emp_Nationality",Emp_Nationality)
                            ,new OracleParameter("pc_EMP_BAITHDATE",EMP_BAITHDATE)
                            ,new OracleParameter("pc_EMP_DOCTYPE",EMP_DOCTYPE)
                            ,new OracleParameter("pc_EMP_DOCTYPENO",EMP_DOCTYPENO)
                            ,new OracleParameter("pc_Emp_EDUCATION",Emp_EDUCATION)
                            ,new OracleParameter("pc_Emp_SPICIALIST",Emp_SPICIALIST)
                            ,new OracleParameter("pc_EMP_JOINDATE",EMP_JOINDATE)
                            ,new OracleParameter("pc_Emp_JOBTITLE",Emp_JOBTITLE)
                            ,new OracleParameter("pc_EMP_SocialGovNo",EMP_SocialGovNo)
                            ,new OracleParameter("pc_EMP_ADDRESS",EMP_ADDRESS)
                            ,new OracleParameter("pc_EMP_MOBILE",EMP_MOBILE)
                            ,new OracleParameter("pc_EMP_EMAIL",EMP_EMAIL)
                            ,new OracleParameter("pc_Emp_SALARY",Emp_SALARY)
                            ,new OracleParameter("pc_EMP_FILE",EMP_FILE)
                            ,new OracleParameter("pc_EMP_PHOTO",EMP_PHOTO)
                            ,new OracleParameter("pc_USER",SUser)
                           

                        }
                    };

                    // The output binds 20th, after the 19 initializer inputs.
                    OracleParameter _Param = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Param);

                    _oCmd.ExecuteNonQuery();

                    try
                    {
                        // Overwrites EmpId even on -1, so a failed insert also clears the link the
                        // tax methods would otherwise use.
                        EmpId = Convert.ToInt32(_Param.Value.ToString());
                    }
                    catch
                    {
                        EmpId = -1;
                    }
                }
                else
                    EmpId = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return EmpId;
        }


        #endregion

        #region Zoom And Agrements

        /// <summary>
        /// Returns the cursor of FA_Get_FIX_AGREMENT as tblFixAgrement. It takes no inputs.
        /// </summary>
        public DataTable GetFixAgrement()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Get_FIX_AGREMENT", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_SYSTEM_AGREMENT", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    _ODA.TableMappings.Add("Table", "tblFixAgrement");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    _oTable.TableName = "tblFixAgrement";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }

        /// <summary>
        /// Returns the customers from FA_Get_Customers filtered by Where, as tblCustomerComp. If
        /// the connection fails, the table is empty.
        /// </summary>
        public DataTable GetCustomerComp()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Get_Customers", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_SYSTEM_Customers", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    _oCmd.Parameters.Add(new OracleParameter("pc_Where", Where));

                    _ODA.TableMappings.Add("Table", "tblCustomerComp");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    _oTable.TableName = "tblCustomerComp";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }

        /// <summary>
        /// Shared filter for five list methods; see the field it wraps.
        /// </summary>
        public String Where
        {
            get { return sWhere; }
            set { sWhere = value; }
        }

        /// <summary>
        /// Returns the goals from FA_Get_COMP_GOALS for CompId as tblCompGoals.
        /// </summary>
        public DataTable GetCompGoals()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Get_COMP_GOALS", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_SYSTEM_COMP_GOALS", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    _oCmd.Parameters.Add(new OracleParameter("pc_CompId", CompId));

                    _ODA.TableMappings.Add("Table", "tblCompGoals");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    _oTable.TableName = "tblCompGoals";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }

        /// <summary>
        /// Returns the owners from FA_Get_COMP_OWNERS for CompId as tblCompOwners.
        /// </summary>
        public DataTable GetCompOwners()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Get_COMP_OWNERS", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_SYSTEM_COMP_Owners", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    _oCmd.Parameters.Add(new OracleParameter("pc_CompId", CompId));

                    _ODA.TableMappings.Add("Table", "tblCompOwners");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    _oTable.TableName = "tblCompOwners";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }

        /// <summary>
        /// Creates an agreement through FA_Insert_COMPAGREMENT for CUSTOMER_ID with date, duration,
        /// year-or-month flag, price, ONSING, payment count, termination days and notes. It then
        /// sends the services text and SUser, and returns the prm_id output, kept in
        /// AgrementCompID, or -1.
        /// </summary>
        public Int32 InsertAgrement()
        {
            OracleConnection _oCon;
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Insert_COMPAGREMENT", _oCon)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters = 
                        {
                            new OracleParameter("pc_CUSTOMER_ID", CUSTOMER_ID)
                            ,new OracleParameter("pc_AG_AGREMENTDATE", AgrementDate)
                            ,new OracleParameter("pc_AG_CONTRATETIME", CONTRATETIME)
                            ,new OracleParameter("pc_AG_YEARORMONTH", YEARORMONTH)
                            ,new OracleParameter("pc_AG_TOTALPRICE", TOTALPRICE)
                            ,new OracleParameter("pc_AG_ONSING", ONSING)
                            ,new OracleParameter("pc_AG_PAYMENTCOUNT", PAYMENTCOUNT)
                            ,new OracleParameter("pc_AG_TIRMINATECONTRACTDAYS", TIRMINATECONTRACTDAYS)
                            ,new OracleParameter("pc_AG_NOTES", NOTES)
                           

                        }
                    };

                    // The services text is an explicit Varchar2 input with Size 8000, binding
                    // tenth after the nine initializer inputs and before pc_USER.
                    OracleParameter _Par1 = new OracleParameter("Pc_Insert_Services", OracleDbType.Varchar2, ParameterDirection.Input);
                    _Par1.Size = 8000;
                    _Par1.Value = AgrementServices;
                    _oCmd.Parameters.Add(_Par1);
                    _oCmd.Parameters.Add(new OracleParameter("pc_USER", SUser));

                    OracleParameter _Param = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Param);

                    _oCmd.ExecuteNonQuery();

                    try
                    {
                        // Stored through the AgrementCompID setter, which the return reads back.
                        AgrementCompID = Convert.ToInt32(_Param.Value.ToString());
                    }
                    catch
                    {
                        AgrementCompID = -1;
                    }
                }
                else
                    AgrementCompID = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return AgrementCompID;
        }


        public Int32 CUSTOMER_ID
        {
            get { return iCUSTOMER_ID; }
            set { iCUSTOMER_ID = value; }
        }


        public String AgrementDate
        {
            get { return sAgrementDate; }
            set { sAgrementDate = value; }
        }

        public Int32 CONTRATETIME
        {
            get { return iCONTRATETIME; }
            set { iCONTRATETIME = value; }
        }

        public Int32 YEARORMONTH
        {
            get { return iYEARORMONTH; }
            set { iYEARORMONTH = value; }
        }

        public Int32 TOTALPRICE
        {
            get { return iTOTALPRICE; }
            set { iTOTALPRICE = value; }
        }

        public Int32 ONSING
        {
            get { return iONSING; }
            set { iONSING = value; }
        }

        public Int32 PAYMENTCOUNT
        {
            get { return iPAYMENTCOUNT; }
            set { iPAYMENTCOUNT = value; }
        }

        public Int32 TIRMINATECONTRACTDAYS
        {
            get { return iTIRMINATECONTRACTDAYS; }
            set { iTIRMINATECONTRACTDAYS = value; }
        }

        public String NOTES
        {
            get { return sNOTES; }
            set { sNOTES = value; }
        }

        public Int32 AgrementCompID
        {
            get { return iAgrementCompID; }
            set { iAgrementCompID = value; }
        }

        public String AgrementServices
        {
            get { return sAgrementServices; }
            set { sAgrementServices = value; }
        }
        #endregion

        #region Chart
        /// <summary>
        /// Returns the chart levels from FA_Get_ChartOfAccountLevels for ChartOfAccountLevel as
        /// tblChartOfAccount.
        /// </summary>
        public DataTable GetChartOfAccount()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Get_ChartOfAccountLevels", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_SYSTEM_ChartLevel", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    _oCmd.Parameters.Add(new OracleParameter("pc_Level", ChartOfAccountLevel));

                    _ODA.TableMappings.Add("Table", "tblChartOfAccount");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    _oTable.TableName = "tblChartOfAccount";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }

        public Int32 InsertCustomerChartResult
        {
            get { return iInsertCustomerChartResult; }
            set { iInsertCustomerChartResult = value; }
        }

        public Int32 ChartOfAccountLevel
        {
            get { return iChartOfAccountLevel; }
            set { iChartOfAccountLevel = value; }
        }

        public String CustomerChart
        {
            get { return sCustomerChart; }
            set { sCustomerChart = value; }
        }

        /// <summary>
        /// Sends a customer's whole chart text to FA_Insert_Cust_Chart_Account for CUSTOMER_ID,
        /// with SUser. Returns the prm_id output, kept in InsertCustomerChartResult, or -1.
        /// CheckCustomerChartOfAccount below reads the same customer key.
        /// </summary>
        public Int32 InsertCustomerChartOfAccount()
        {
            OracleConnection _oCon;
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Insert_Cust_Chart_Account", _oCon)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                             new OracleParameter("pc_custID", CUSTOMER_ID)
                        }
                    };

                    // The chart travels as a Clob with Size 32767, bound second after pc_custID.
                    OracleParameter _Par1 = new OracleParameter("Pc_Insert_Chart", OracleDbType.Clob, ParameterDirection.Input);
                    _Par1.Size = 32767;
                    _Par1.Value = CustomerChart;
                    _oCmd.Parameters.Add(_Par1);
                    _oCmd.Parameters.Add(new OracleParameter("pc_USER", SUser));

                    OracleParameter _Param = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Param);
                  
                    _oCmd.ExecuteNonQuery();

                    try
                    {
                        InsertCustomerChartResult = Convert.ToInt32(_Param.Value.ToString());
                    }
                    catch
                    {
                        InsertCustomerChartResult = -1;
                    }
                }
                else
                    InsertCustomerChartResult = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return InsertCustomerChartResult;
        }

        public Int32 CheckCustomerChart
        {
            get { return iCheckCustomerChart; }
            set { iCheckCustomerChart = value; }
        }

        /// <summary>
        /// Asks FA_Chk_Customer_have_Chart about CUSTOMER_ID and returns its pc_Check_Customer
        /// output, kept in CheckCustomerChart, or -1 when the connection fails or the output is not
        /// an integer.
        /// </summary>
        public Int32 CheckCustomerChartOfAccount()
        {
            OracleConnection _oCon;
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Chk_Customer_have_Chart", _oCon)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                             new OracleParameter("pc_Customer_Id", CUSTOMER_ID)
                            
                        }
                    };

                    // Declared as Int32 so the output comes back numeric; the conversion below
                    // still goes through its text.
                    OracleParameter _Param = new OracleParameter("pc_Check_Customer", OracleDbType.Int32, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Param);

                    _oCmd.ExecuteNonQuery();

                    try
                    {
                        CheckCustomerChart = Convert.ToInt32(_Param.Value.ToString());
                    }
                    catch
                    {
                        CheckCustomerChart = -1;
                    }
                }
                else
                    CheckCustomerChart = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return CheckCustomerChart;
        }

        public String AccountName
        {
            get { return sAccountName; }
            set { sAccountName = value; }
        }

        public String AccountNumber
        {
            get { return sAccountNumber; }
            set { sAccountNumber = value; }
        }

        public String AccountPairent
        {
            get { return sAccountPairent; }
            set { sAccountPairent = value; }
        }

        public String Operation
        {
            get { return sOperation; }
            set { sOperation = value; }
        }

        public Int32 InsUpchartAccountResult
        {
            get { return iInsUpchartAccountResult; }
            set { iInsUpchartAccountResult = value; }
        }

        /// <summary>
        /// Sends one account's name, number, parent and operation for CUSTOMER_ID, with SUser, to
        /// FA_InsUpdt_Cust_Account. Returns the prm_id output, kept in InsUpchartAccountResult, or
        /// -1. The Operation string is forwarded unchanged; the procedure chooses its action from
        /// it.
        /// </summary>
        public Int32 InsertUpdateCustomerChartAccount()
        {
            OracleConnection _oCon;
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_InsUpdt_Cust_Account", _oCon)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                             new OracleParameter("pc_CUSTOMER_ID", CUSTOMER_ID)
                             ,new OracleParameter("pc_AccountName", AccountName)
                             ,new OracleParameter("pc_AccountNumber", AccountNumber)
                             ,new OracleParameter("pc_AccountPairent", AccountPairent)
                             ,new OracleParameter("pc_Operation", Operation)
                             ,new OracleParameter("pc_USER", SUser)


                        }
                    };

                    // The output binds seventh, after the six initializer inputs.
                    OracleParameter _Param = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Param);

                    _oCmd.ExecuteNonQuery();

                    try
                    {
                        InsUpchartAccountResult = Convert.ToInt32(_Param.Value.ToString());
                    }
                    catch
                    {
                        InsUpchartAccountResult = -1;
                    }
                }
                else
                    InsUpchartAccountResult = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return InsUpchartAccountResult;
        }

        /// <summary>
        /// Runs FA_Update_Chart_Account_Root for CUSTOMER_ID with no output parameter. Returns 1
        /// once the procedure returns without an exception and -1 when the connection fails. The
        /// result is local and not stored in any property.
        /// </summary>
        public Int32 FixUpdateAccountRoot()
        {
            Int32 iResult = 0;
            OracleConnection _oCon;
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Update_Chart_Account_Root", _oCon)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                             new OracleParameter("pc_custID", CUSTOMER_ID)

                        }
                    };

                    _oCmd.ExecuteNonQuery();

                    try
                    {
                        iResult = 1;
                    }
                    catch
                    {
                        iResult = -1;
                    }
                }
                else
                    iResult = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return iResult;
        }

        /// <summary>
        /// Returns the accounts from FA_Get_Accounts for CUSTOMER_ID and TypeGetAccount as
        /// tblAccounts.
        /// </summary>
        public DataTable GetAccounts()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Get_Accounts", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_Account", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    _oCmd.Parameters.Add(new OracleParameter("pc_CustomerId", CUSTOMER_ID));
                    _oCmd.Parameters.Add(new OracleParameter("pc_type", TypeGetAccount));

                    _ODA.TableMappings.Add("Table", "tblAccounts");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    _oTable.TableName = "tblAccounts";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }

        /// <summary>
        /// Returns the linked depreciation accounts from FA_Get_ComplxAndEhlak_Account for
        /// CUSTOMER_ID and the numeric value of AccountNumber, as tblConnectedAssestAccount.
        /// </summary>
        public DataTable GetConnectedAssestAccount()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Get_ComplxAndEhlak_Account", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_SYSTEM_ComplxAndEhlak", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    _oCmd.Parameters.Add(new OracleParameter("pc_CustomerId", CUSTOMER_ID));
                    // AccountNumber is a string converted here: "1201" binds as 1201, while text
                    // that is not an integer throws FormatException before the command runs. That
                    // exception is rethrown after finally disconnects.
                    _oCmd.Parameters.Add(new OracleParameter("pc_AccountNo", Convert.ToInt32(AccountNumber) ));
                   

                    _ODA.TableMappings.Add("Table", "tblConnectedAssestAccount");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    _oTable.TableName = "tblConnectedAssestAccount";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }
        #endregion

        #region Invoices

        public Int32 INV_SUPPLIER_ID
        {
            get { return iINV_SUPPLIER_ID; }
            set { iINV_SUPPLIER_ID = value; }
        }

        public Int32 INV_TYPE
        {
            get { return iINV_TYPE; }
            set { iINV_TYPE = value; }
        }

        public Double INV_AMOUNT
        {
            get { return iINV_AMOUNT; }
            set { iINV_AMOUNT = value; }
        }

        public String INV_NUMBER
        {
            get { return sINV_NUMBER; }
            set { sINV_NUMBER = value; }
        }

        public String INV_DATE
        {
            get { return sINV_DATE; }
            set { sINV_DATE = value; }
        }

        public String INV_DESC
        {
            get { return sINV_DESC; }
            set { sINV_DESC = value; }
        }

        public String INV_ATTACHMENT
        {
            get { return sINV_ATTACHMENT; }
            set { sINV_ATTACHMENT = value; }
        }

        public String Inv_Details
        {
            get { return sInv_Details; }
            set { sInv_Details = value; }
        }

        public Int32 Inv_insert_Result
        {
            get { return iInv_insert_Result; }
            set { iInv_insert_Result = value; }
        }

        /// <summary>
        /// Records an invoice through FA_insert_Invoices from CUSTOMER_ID, the INV_ fields, the
        /// procurement date, the asset account, tax percentage, guidance type, count, asset start
        /// date, depreciation percentage and both depreciation accounts, SUser, then the details
        /// text. Returns the prm_id output, kept in Inv_insert_Result, or -1.
        /// </summary>
        public Int32 InsertInvoice()
        {
            OracleConnection _oCon;
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    //  pc_Customer_ID pc_INV_NUMBER  pc_INV_DATE pc_PRECURMENT_DATE
                    // pc_INV_SUPPLIER_ID pc_INV_TYPE pc_INV_AMOUNT pc_INV_DESC pc_INV_ATTACHMENT
                    OracleCommand _oCmd = new OracleCommand("FA_insert_Invoices", _oCon)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters = 
                        {
                            new OracleParameter("pc_CUSTOMER_id", CUSTOMER_ID)
                            ,new OracleParameter("pc_INV_NUMBER", INV_NUMBER)
                            ,new OracleParameter("pc_INV_DATE", INV_DATE)
                            ,new OracleParameter("pc_PRECURMENT_DATE", PRECURMENT_DATE)
                            ,new OracleParameter("pc_INV_SUPPLIER_ID", INV_SUPPLIER_ID)
                            ,new OracleParameter("pc_INV_TYPE", INV_TYPE)
                            ,new OracleParameter("pc_INV_AMOUNT", INV_AMOUNT)
                            ,new OracleParameter("pc_INV_DESC", INV_DESC)
                            ,new OracleParameter("pc_INV_ATTACHMENT", INV_ATTACHMENT )
                            ,new OracleParameter("pc_AssestAccountNumber",AssestAccountNumber)
                            ,new OracleParameter("pc_TAX_PERSANTAGE",TAX_PERSANTAGE)
                            ,new OracleParameter("pc_INV_GUIDANCE_TYPE",INV_GUIDANCE_TYPE)
                            ,new OracleParameter("pc_COUNT",COUNT)
                            ,new OracleParameter("pc_ASSEST_WORKING_DATE",ASSEST_START_DATE)
                            ,new OracleParameter("pc_ELHALKPERCANTAGE",DP_PERSANTAGE)
                            ,new OracleParameter("pc_EHLAKACCOUNT",DP_ACCOUNT_NUMBER)
                            ,new OracleParameter("pc_COMPLEXEHLAKACCOUNT",DP_Complx_ACCOUNT_NUMBER)
                            ,new OracleParameter("pc_USER", SUser)
                           

                        }
                    };

                    // Here pc_USER is inside the initializer, so the details Varchar2 (Size 8000)
                    // binds 19th after it. Other methods instead add pc_USER after their long
                    // text.
                    OracleParameter _Par1 = new OracleParameter("Pc_Inv_Details", OracleDbType.Varchar2, ParameterDirection.Input);
                    _Par1.Size = 8000;
                    _Par1.Value = Inv_Details;
                    _oCmd.Parameters.Add(_Par1);

                    OracleParameter _Param = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Param);

                    _oCmd.ExecuteNonQuery();

                    try
                    {
                        // Writes the backing field directly; the Inv_insert_Result property reads
                        // the same value.
                        iInv_insert_Result = Convert.ToInt32(_Param.Value.ToString());
                    }
                    catch
                    {
                        iInv_insert_Result = -1;
                    }
                }
                else
                    iInv_insert_Result = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return iInv_insert_Result;
        }

        public String PRECURMENT_DATE
        {
            get { return sPRECURMENT_DATE; }
            set { sPRECURMENT_DATE = value; }
        }

        public Int32 TypeGetAccount
        {
            get { return iTypeGetAccount; }
            set { iTypeGetAccount = value; }
        }
        #endregion

        #region Assests

        public String ASSEST_ACOUNT_NUMBER
        {
            get { return sASSEST_ACOUNT_NUMBER; }
            set { sASSEST_ACOUNT_NUMBER = value; }
        }

        public String ASSEST_NAME
        {
            get { return sASSEST_NAME; }
            set { sASSEST_NAME = value; }
        }

        public String ASSEST_START_DATE
        {
            get { return sASSEST_START_DATE; }
            set { sASSEST_START_DATE = value; }
        }

        public String DP_Complx_ACCOUNT_NUMBER
        {
            get { return sDP_Complx_ACCOUNT_NUMBER; }
            set { sDP_Complx_ACCOUNT_NUMBER = value; }
        }

        public String DP_ACCOUNT_NUMBER
        {
            get { return sDP_ACCOUNT_NUMBER; }
            set { sDP_ACCOUNT_NUMBER = value; }
        }

        /// <summary>
        /// Percentage read by both InsertDepreciation and InsertInvoice.
        /// </summary>
        public Double DP_PERSANTAGE
        {
            get { return iDP_PERSANTAGE; }
            set { iDP_PERSANTAGE = value; }
        }

        public Double ASSEST_TOTAL_COST
        {
            get { return iASSEST_TOTAL_COST; }
            set { iASSEST_TOTAL_COST = value; }
        }

        public Int32 InsertDepreciationResult
        {
            get { return iInsertDepreciationResult; }
            set { iInsertDepreciationResult = value; }
        }

        /// <summary>
        /// Registers an asset for depreciation through FA_Insert_Depreciation from CUSTOMER_ID, the
        /// ASSEST_ account, name, start date, the two depreciation accounts, the percentage, the
        /// total cost and SUser. Returns the prm_id output, kept in InsertDepreciationResult, or
        /// -1.
        /// </summary>
        public Int32 InsertDepreciation()
        {
            OracleConnection _oCon;
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Insert_Depreciation", _oCon)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters = 
                        {
                             new OracleParameter("pc_CUSTOMER_ID", CUSTOMER_ID)
                            ,new OracleParameter("pc_ASSEST_ACOUNT_NUMBER", ASSEST_ACOUNT_NUMBER)
                            ,new OracleParameter("pc_ASSEST_NAME", ASSEST_NAME)
                            ,new OracleParameter("pc_ASSEST_START_DATE", ASSEST_START_DATE)
                            ,new OracleParameter("pc_DP_ACCOUNT_NUMBER", DP_ACCOUNT_NUMBER)
                            ,new OracleParameter("pc_DP_Complx_ACCOUNT_NUMBER", DP_Complx_ACCOUNT_NUMBER)
                            ,new OracleParameter("pc_DP_PERSANTAGE", DP_PERSANTAGE)
                            ,new OracleParameter("pc_ASSEST_TOTAL_COST", ASSEST_TOTAL_COST)
                            ,new OracleParameter("pc_USER", SUser)
                           

                        }
                    };

                    // The output binds tenth, after the nine initializer inputs.
                    OracleParameter _Param = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Param);

                    _oCmd.ExecuteNonQuery();

                    try
                    {
                        InsertDepreciationResult = Convert.ToInt32(_Param.Value.ToString());
                    }
                    catch
                    {
                        InsertDepreciationResult = -1;
                    }
                }
                else
                    InsertDepreciationResult = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return InsertDepreciationResult;
        }

        /// <summary>
        /// Returns the customer assets from FA_Get_Customer_Asstes filtered by Where, as
        /// tblCustomerAssests.
        /// </summary>
        public DataTable GetCustomerAssests()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Get_Customer_Asstes", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_SYSTEM_Customer_Asstes", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    _oCmd.Parameters.Add(new OracleParameter("pc_Where", Where));

                    _ODA.TableMappings.Add("Table", "tblCustomerAssests");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    _oTable.TableName = "tblCustomerAssests";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }

        /// <summary>
        /// Returns the depreciated assets from FA_Get_Ehlak_Asstes filtered by Where, as
        /// tblEhlakAssests; it shares the Where filter with GetCustomerAssests.
        /// </summary>
        public DataTable GetEhlakAssests()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Get_Ehlak_Asstes", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_SYSTEM_Ehlak_Asstes", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    _oCmd.Parameters.Add(new OracleParameter("pc_Where", Where));

                    _ODA.TableMappings.Add("Table", "tblEhlakAssests");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    _oTable.TableName = "tblEhlakAssests";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }

        /// <summary>
        /// Asset account for InsertInvoice, not the one InsertDepreciation sends.
        /// </summary>
        public string AssestAccountNumber
        {
            get { return sAssestAccountNumber; }
            set { sAssestAccountNumber = value; }
        }

        public Double TAX_PERSANTAGE
        {
            get { return iTAX_PERSANTAGE; }
            set { iTAX_PERSANTAGE = value; }
        }

        public Int32 INV_GUIDANCE_TYPE
        {
            get { return iINV_GUIDANCE_TYPE; }
            set { iINV_GUIDANCE_TYPE = value; }
        }

        public Int32 COUNT
        {
            get { return iCOUNT; }
            set { iCOUNT = value; }
        }
        #endregion
        #endregion

        #region Parmeters

        /// <summary>
        /// Returns the system parameters from FA_Get_SYSTEM_PARAMETERS for ParmeterMAJOR as
        /// tblParameters.
        /// </summary>
        public DataTable GetParameters()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Get_SYSTEM_PARAMETERS", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_SYSTEM_PARAMETERS", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    _oCmd.Parameters.Add(new OracleParameter("pc_Major", sParmeterMAJOR));

                    _ODA.TableMappings.Add("Table", "tblParameters");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    _oTable.TableName = "tblParameters";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }
        #endregion

        #region Assest Guidance

        public String SMSInseALL
        {
            get { return sSMSInseALL; }
            set { sSMSInseALL = value; }
        }

        public Int32 PairentID
        {
            get { return iPairentID; }
            set { iPairentID = value; }
        }

        /// <summary>
        /// Returns the children of PairentID for CUSTOMER_ID from FA_Get_AccountsChild as
        /// tblChildAccounts; the two keys bind in that order after the cursor.
        /// </summary>
        public DataTable GetChildOfAccounts()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Get_AccountsChild", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_AccountChild", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    _oCmd.Parameters.Add(new OracleParameter("pc_CustomerId", CUSTOMER_ID));
                    _oCmd.Parameters.Add(new OracleParameter("pc_PairentNo", PairentID));

                    _ODA.TableMappings.Add("Table", "tblChildAccounts");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    _oTable.TableName = "tblChildAccounts";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }

        /// <summary>
        /// Sends the SMSInseALL text as a Clob with SUser to FA_Insert_SMS_TxT and returns the
        /// prm_id output, or -1. The result is local and not kept in any property.
        /// </summary>
        public Int32 InsertBlukSMS()
        {
            Int32 iResult = 0;
            OracleConnection _oCon;
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Insert_SMS_TxT", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("pc_Insert_SMS", OracleDbType.Clob, ParameterDirection.Input);
                    // Clob with Size 8000, bound first, then pc_USER, then the output.
                    _Par1.Size = 8000;
                    _Par1.Value = SMSInseALL;
                    _oCmd.Parameters.Add(_Par1);
                    _oCmd.Parameters.Add(new OracleParameter("pc_USER", SUser));

                    OracleParameter _Param = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Param);

                    _oCmd.ExecuteNonQuery();

                    try
                    {
                        iResult = Convert.ToInt32(_Param.Value.ToString());
                    }
                    catch
                    {
                        iResult = -1;
                    }
                }
                else
                    iResult = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return iResult;
        }

        /// <summary>
        /// Returns the cursor of FA_Get_SYSTEM_FTP as tblFTP. It takes no inputs.
        /// </summary>
        public DataTable GetFTP()
        {
            OracleDataAdapter _ODA = new OracleDataAdapter();
            OracleConnection _oCon;
            DataTable _oTable = new DataTable();
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Get_SYSTEM_FTP", _oCon);
                    _oCmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter _Par1 = new OracleParameter("refcur_SYSTEM_FTP", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Par1);

                    _ODA.TableMappings.Add("Table", "tblFTP");
                    _ODA.SelectCommand = _oCmd;
                    _oTable.Clear();
                    _oTable.TableName = "tblFTP";

                    _ODA.Fill(_oTable);
                    _oCmd.Parameters.Clear();
                }
            }
            catch (OracleException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return _oTable;

        }
        #endregion

        #region Incom Emp Tax

        /// <summary>
        /// Records the income file name for EmpId and ITAX_YEAR through FA_Update_emp_incom_file
        /// and returns the prm_id output, or -1 when the connection fails or the output is not an
        /// integer. The result is local and not stored in a property.
        /// </summary>
        public Int32 UpdateEmpIncomFile()
        {
            Int32 iResult = 0;
            OracleConnection _oCon;
            ConnectionOracle _ConnectionOracle = new ConnectionOracle();
            _oCon = new OracleConnection();

            try
            {
                if (_ConnectionOracle.ConnectToDB(ref _oCon))
                {
                    OracleCommand _oCmd = new OracleCommand("FA_Update_emp_incom_file", _oCon)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                             new OracleParameter("pc_Emp_ID", EmpId)
                             ,new OracleParameter("pc_Year", ITAX_YEAR)
                             ,new OracleParameter("pc_File_name", IncomEmpFile)

                        }
                    };

                    // The output binds fourth, after employee id, year and file name.
                    OracleParameter _Param = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    _oCmd.Parameters.Add(_Param);

                    _oCmd.ExecuteNonQuery();

                    try
                    {
                        iResult = Convert.ToInt32(_Param.Value.ToString());
                    }
                    catch
                    {
                        iResult = -1;
                    }
                }
                else
                    iResult = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _ConnectionOracle.DisconnectDB(ref _oCon);
            }

            return iResult;
        }

        #endregion
        #endregion

    }
}
