/*
 * Wraps Oracle stored procedures for an accounting module: invoice headers, currencies and rates,
 * branches (budget units), departments (sections), banks, bank branches, bank accounts, chart of
 * accounts entries, financial transactions, bank trends, beginning balances and budgets. A caller
 * first sets the public properties, which only store values in private fields, and then calls an
 * Insert, Update, Delete or Get method. Each of those methods opens its own connection through
 * ConnectionOracle, builds an OracleCommand from the current field values, runs it and disconnects
 * in a finally block. Insert methods write the procedure's returned id back into a field, so one
 * instance can chain calls; for example, InsertBranch sets iBranchId, which InsertDepartment then
 * sends as pc_BUDGET_U_ID. Get methods fill and return a new DataTable from a ref cursor, chosen
 * by Language, WhereStatment and a data-type number.
 */
using System;
using System.Data;
using FinancialLibrary.General;
using Oracle.DataAccess.Client;

namespace FinancialLibrary.Accounting
{
    /// <summary>
    /// Holds every input and output of the procedures below in private fields. Strings default to
    /// empty, numbers to 0 and the language to 'E', so a property that was never set is sent to
    /// Oracle as an empty string or 0, not as a database null. Insert methods and the int-returning
    /// Delete methods report -1 (or "-1" for the chart of accounts) when the connection fails or
    /// their output value cannot be read. Update methods and the bool-returning Delete methods
    /// return false only when no connection was made. All other errors are rethrown.
    /// </summary>
    public class Invoices
    {
        // InvoicesHeaders
        private string sInvoiceDetails = "";
        /// <summary>
        /// Sent as prmlang to every Get method and to no Insert, Update or Delete method; it
        /// defaults to 'E' until the Language property changes it.
        /// </summary>
        private char cLanguage = 'E';
        /// <summary>
        /// Shared result slot for DeleteBranch, DeleteBank, DeleteBankAccount and
        /// DeleteChartOfAccount. Each of them overwrites it with the procedure's ck_delete output
        /// or with -1, so it reflects only the most recent of those calls.
        /// </summary>
        private int ick_deleted = 0;
        /// <summary>
        /// Sent as prmComp by GetBanksAccounts only.
        /// </summary>
        private string sComp = "";
        /// <summary>
        /// Passed unchanged as prmWHERE to every Get method as an ordinary string parameter value.
        /// It stays set between calls, so a filter set for one getter is also sent by the next
        /// getter unless the caller changes it.
        /// </summary>
        private string sWhereStatment = "";
        /// <summary>
        /// StartDate and EndDate are sent as plain strings only by InsertInvoices, as Pc_Startdate
        /// and Pc_Enddate; this class does no date parsing or checking on them.
        /// </summary>
        private string sStartDate = "";
        private string sEndDate = "";

        /// <summary>
        /// UserGroup, UserName and TermId go with most write calls. InsertInvoices sends the group
        /// and user but not TermId. InsertBranch, UpdateBranch, InsertDepartment, UpdateDepartment
        /// and UpdateBank send none of the three.
        /// </summary>
        private string sUserGroup = "";
        private string sEntryDate = "";
        private string sModifyDate = "";
        private string sUserName = "";
        private string sTermId = "";
        /// <summary>
        /// Sent as Pc_owner_id by InsertInvoices. It is separate from iEntityId, which the bank
        /// account methods send as Pc_owner_code.
        /// </summary>
        private int iOwnerId;
        /// <summary>
        /// Filled from the output of InsertInvoices and later sent as PC_INVOICE_NO by
        /// InsertFinancialTrxnsMain. Calling the two in that order on one instance links the
        /// transaction to the new invoice. After a failed invoice insert the value sent is -1.
        /// </summary>
        private int iInvoiceNo;
        private int iSerNo;
        private string sInvoiceDate = "";
        /// <summary>
        /// Read by both InsertInvoices and InsertFinancialTrxnsMain, so one assignment serves both
        /// calls.
        /// </summary>
        private string sBuySellFlag = "";
        private string sInvoiceType = "";
        /// <summary>
        /// The owner budget unit and owner section are read only by InsertInvoices.
        /// InsertFinancialTrxnsMain sends iDepartmentId as PC_OWNER_SECTION instead of this section
        /// field.
        /// </summary>
        private int iOwnerBudgetUnit;
        private int iOwnerSection;
        private int iClientId;
        private int iSubClientId;
        private int iServProdId;
        /// <summary>
        /// Currency code shared by InsertInvoices, InsertCurrency, UpdateCurrency,
        /// InsertBankAccount, UpdateBankAccount, InsertChartOfAccount, UpdateChartOfAccount and
        /// InsertBankTrends (which sends it as pc_Currency).
        /// </summary>
        private string sCurCode = "";
        /// <summary>
        /// Invoice exchange rate sent as pc_cur_rate by InsertInvoices. It is separate from the
        /// sell, default and buy rates that the currency methods send.
        /// </summary>
        private double dCurRate;
        /// <summary>
        /// Price, quantity and the value, commission and discount fields are sent exactly as
        /// stored. Nothing in this class computes DomesticValue, the net values or any total from
        /// them, so the caller supplies numbers that agree with each other.
        /// </summary>
        private double dItemPrice;
        private int iQuantity;
        private double dDomesticValue;
        private double dInvCurValue;
        private double dInvComm1;
        private double dInvComm2;
        private double dInvComm3;
        private double dInvComm4;
        private double dDiscount1;
        private double dDiscount2;
        /// <summary>
        /// The two net values are read by InsertInvoices and also by InsertFinancialTrxnsMain,
        /// which sends them as PC_DOMESTIC_AMNT and PC_INV_CUR_AMNT.
        /// </summary>
        private double dNetDomValue;
        private double dNetInvCurValue;
        private string sRemarks = "";
        /// <summary>
        /// Written by InsertCurrency from its prm_id output, or set to -1. It is read as the key by
        /// UpdateCurrency and sent as PC_CUR_ID by InsertFinancialTrxnsMain.
        /// </summary>
        private int iCurrencyId;
        /// <summary>
        /// The sell, default and buy rates and Decimals travel together in InsertCurrency and
        /// UpdateCurrency, in the same positional order in both calls.
        /// </summary>
        private double dSellRate;
        private double dDefRate;
        private double dBuyRate;
        private int iDecimals;
        /// <summary>
        /// Sent as Pc_Entity_Id by the branch methods, as pc_ENTITY_ID by the department methods,
        /// and as Pc_owner_code by InsertBankAccount and UpdateBankAccount.
        /// </summary>
        private int iEntityId;
        private string sEnglishBranchName = "";
        private string sArabicBranchName = "";        
        /// <summary>
        /// Set by InsertBranch. UpdateBranch and DeleteBranch use it as the key, and
        /// InsertDepartment and UpdateDepartment send it as pc_BUDGET_U_ID.
        /// </summary>
        private int iBranchId;
        /// <summary>
        /// The bank account name, number and type fields are sent in the same order by
        /// InsertBankAccount and UpdateBankAccount.
        /// </summary>
        private string sArabicAccountName = "";
        private string sEnglishAccountName = "";
        private string sAccountNo = "";
        private string sAccountType = "";        
        
        private string sArabicBankName = "";
        private string sEnglishBankName = "";
        private string sArabicBankBranchName = "";
        private string sEnglishBankBranchName = "";
        /// <summary>
        /// Set by InsertBankAccount. UpdateBankAccount and DeleteBankAccount use it as the key, and
        /// InsertChartOfAccount and UpdateChartOfAccount send it as pc_BANK_ACC_CODE.
        /// </summary>
        private int iBankAccount;
        /// <summary>
        /// Set by InsertDepartment. It is also sent as pc_SN_ID by the chart of accounts methods,
        /// as pc_department by the beginning balance and budget methods, as PC_OWNER_SECTION by
        /// InsertFinancialTrxnsMain and as pc_Company_Department_Code by InsertBankTrends.
        /// </summary>
        private int iDepartmentId;
        /// <summary>
        /// Sent only by InsertDepartment, as pc_MAIN; UpdateDepartment leaves it out.
        /// </summary>
        private int iMainDepartment;
        private string sArabicDepartmentName = "";
        private string sEnglishDepartmentName = "";
        /// <summary>
        /// Sent only by InsertChartOfAccount, as pc_ACCOUNT_NO. Update and delete identify the
        /// entry by sChartofAccount instead.
        /// </summary>
        private string sAccountNoChart = "";
        private string sArabicNameChart = "";
        private string sEnglishNameChart = "";
        private string sCashFlow = "";
        private string sChartStatus = "";
        /// <summary>
        /// Text result of InsertChartOfAccount, or "-1" on failure. The beginning balance and
        /// budget methods convert it with Convert.ToInt32, while UpdateChartOfAccount and
        /// DeleteChartOfAccount send the text itself.
        /// </summary>
        private string sChartofAccount = "";
        /// <summary>
        /// Set by InsertBank. UpdateBank and DeleteBank use it as the key, and InsertBankBranch and
        /// UpdateBankBranch send it as pc_bank_code.
        /// </summary>
        private int iBankCode;
        /// <summary>
        /// Set by InsertBankBranch. UpdateBankBranch and DeleteBankBranch use it as the key, the
        /// bank account insert and update send it as Pc_Bank_branch, and InsertBankTrends sends it
        /// as pc_BANK_ID.
        /// </summary>
        private int iBankBranchCode;

        /// <summary>
        /// The transaction type and payment type are read only by InsertFinancialTrxnsMain.
        /// </summary>
        private string sTrxnType = "";
        private string sPaymentType = "";
        /// <summary>
        /// Sent only by InsertBankBranch, as pc_bank_branch_main; UpdateBankBranch leaves it out.
        /// </summary>
        private int iBankBranchMain;
        /// <summary>
        /// Sent as PC_BNK_CRD_ID by InsertFinancialTrxnsMain.
        /// </summary>
        private int iBankCeadit;
        private string sArabicTransactionDesc = "";
        private string sEnglishTransactionDesc = "";
        /// <summary>
        /// Sent as PC_REVERSE_TRXN_NO by InsertFinancialTrxnsMain; it stays 0 unless the caller
        /// sets it.
        /// </summary>
        private int iReverseTrxnNo;
        /// <summary>
        /// All detail lines of a financial transaction travel in this one string, sent with the
        /// header in a single call. The class neither builds nor checks its format.
        /// </summary>
        private string sFinTrxnsDetails = "";
        /// <summary>
        /// Output of InsertFinancialTrxnsMain: the id it returned, or -1.
        /// </summary>
        private int iFinancialTrxns;
        
        /// <summary>
        /// Output of InsertBankTrends: the id it returned, or -1.
        /// </summary>
        private int iBankTrends;
        /// <summary>
        /// The card number, check date and check value are kept and sent as strings, so no number
        /// or date conversion happens in this class.
        /// </summary>
        private string sCeaditCardNo = "";
        private string sBankCheckDate = "";
        private string sBankCheckValue = "";
        private string sTrendsType = "";

        /// <summary>
        /// Both values are sent as pc_VALE_CC and pc_VALE_COAC by the beginning balance methods and
        /// by the budget methods. Values left from one of those calls are sent by the next unless
        /// the caller changes them.
        /// </summary>
        private double dValueByCurrentCurrency;
        private double dValueByCurrencyAccount;
        /// <summary>
        /// Set by InsertBeginningBalance and sent as prm_id by UpdateBeginningBalance.
        /// </summary>
        private int iBeginningBalance;

        /// <summary>
        /// Set by InsertBudget and sent as prm_id by UpdateBudget.
        /// </summary>
        private int iBudget;
        /// <summary>
        /// BalanceDate feeds the beginning balance methods and BudgetDate the budget methods; both
        /// go out as the pc_DATE string.
        /// </summary>
        private string sBalanceDate = "";
        private string sBudgetDate = "";
        /// <summary>
        /// Sent as Pc_Main only by InsertBranch; UpdateBranch leaves it out.
        /// </summary>
        private int iMain;

        // Budget
        public int BankBranchMain
        {
            get => iBankBranchMain;
            set => iBankBranchMain = value;
        }

        public int Main
        {
            get => iMain;
            set => iMain = value;
        }

        public int MainDepartment
        {
            get => iMainDepartment;
            set => iMainDepartment = value;
        }

        public string BudgetDate
        {
            get => sBudgetDate;
            set => sBudgetDate = value;
        }

        public int Budget
        {
            get => iBudget;
            set => iBudget = value;
        }
        //Beginning Balnce
        public string Comp
        {
            get => sComp;
            set => sComp = value;
        }

        public int BeginningBalance
        {
            get => iBeginningBalance;
            set => iBeginningBalance = value;
        }

        public double ValueByCurrencyAccount
        {
            get => dValueByCurrencyAccount;
            set => dValueByCurrencyAccount = value;
        }

        public double ValueByCurrentCurrency
        {
            get => dValueByCurrentCurrency;
            set => dValueByCurrentCurrency = value;
        }

        public string BalanceDate
        {
            get => sBalanceDate;
            set => sBalanceDate = value;
        }
        //Bank Trends
        public int BankTrends
        {
            get => iBankTrends;
            set => iBankTrends = value;
        }

        public string BankCheckValue
        {
            get => sBankCheckValue;
            set => sBankCheckValue = value;
        }

        public string BankCheckDate
        {
            get => sBankCheckDate;
            set => sBankCheckDate = value;
        }

        public string CeaditCardNo
        {
            get => sCeaditCardNo;
            set => sCeaditCardNo = value;
        }
        // Financial Transaction  
        public string FinTrxnsDetails
        {
            get => sFinTrxnsDetails;
            set => sFinTrxnsDetails = value;
        }

        public int FinancialTrxns
        {
            get => iFinancialTrxns;
            set => iFinancialTrxns = value;
        }

        public int ReverseTrxnNo
        {
            get => iReverseTrxnNo;
            set => iReverseTrxnNo = value;
        }

        public string ArabicTransactionDesc
        {
            get => sArabicTransactionDesc;
            set => sArabicTransactionDesc = value;
        }

        public string EnglishTransactionDesc
        {
            get => sEnglishTransactionDesc;
            set => sEnglishTransactionDesc = value;
        }

        public int BankCeadit
        {
            get => iBankCeadit;
            set => iBankCeadit = value;
        }

        public string TrxnType
        {
            get => sTrxnType;
            set => sTrxnType = value;
        }

        public string PaymentType
        {
            get => sPaymentType;
            set => sPaymentType = value;
        }

        // InvoicesHeaders
        public string InvoiceDetails
        {
            get => sInvoiceDetails;
            set => sInvoiceDetails = value;
        }

        /// <summary>
        /// Lets a caller read the last ck_delete result again. Each int-returning Delete method
        /// overwrites the field before it returns, so a value set here is not sent anywhere.
        /// </summary>
        public int ck_deleted
        {
            get => ick_deleted;
            set => ick_deleted = value;
        }

        /// <summary>
        /// A char, defaulting to 'E', sent to every getter as prmlang.
        /// </summary>
        public char Language
        {
            get => cLanguage;
            set => cLanguage = value;
        }

        public string WhereStatment
        {
            get => sWhereStatment;
            set => sWhereStatment = value;
        }

        public string StartDate
        {
            get => sStartDate;
            set => sStartDate = value;
        }

        public string EndDate
        {
            get => sEndDate;
            set => sEndDate = value;
        }

        public string UserGroup
        {
            get => sUserGroup;
            set => sUserGroup = value;
        }

        public string EntryDate
        {
            get => sEntryDate;
            set => sEntryDate = value;
        }

        public string ModifyDate
        {
            get => sModifyDate;
            set => sModifyDate = value;
        }

        public string UserName
        {
            get => sUserName;
            set => sUserName = value;
        }

        public string TermId
        {
            get => sTermId;
            set => sTermId = value;
        }

        public int OwnerId
        {
            get => iOwnerId;
            set => iOwnerId = value;
        }


        public int SerNo
        {
            get => iSerNo;
            set => iSerNo = value;
        }

        public string InvoiceDate
        {
            get => sInvoiceDate;
            set => sInvoiceDate = value;
        }

        public string BuySellFlag
        {
            get => sBuySellFlag;
            set => sBuySellFlag = value;
        }

        public string InvoiceType
        {
            get => sInvoiceType;
            set => sInvoiceType = value;
        }

        public int OwnerBudgetUnit
        {
            get => iOwnerBudgetUnit;
            set => iOwnerBudgetUnit = value;
        }

        public int OwnerSection
        {
            get => iOwnerSection;
            set => iOwnerSection = value;
        }

        public int ClientId
        {
            get => iClientId;
            set => iClientId = value;
        }

        public int SubClientId
        {
            get => iSubClientId;
            set => iSubClientId = value;
        }

        public int ServProdId
        {
            get => iServProdId;
            set => iServProdId = value;
        }

        public string CurCode
        {
            get => sCurCode;
            set => sCurCode = value;
        }

        public double CurRate
        {
            get => dCurRate;
            set => dCurRate = value;
        }

        public double ItemPrice
        {
            get => dItemPrice;
            set => dItemPrice = value;
        }

        public int Quantity
        {
            get => iQuantity;
            set => iQuantity = value;
        }

        public double DomesticValue
        {
            get => dDomesticValue;
            set => dDomesticValue = value;
        }

        public double InvCurValue
        {
            get => dInvCurValue;
            set => dInvCurValue = value;
        }

        public double InvComm1
        {
            get => dInvComm1;
            set => dInvComm1 = value;
        }

        public double InvComm2
        {
            get => dInvComm2;
            set => dInvComm2 = value;
        }

        public double InvComm3
        {
            get => dInvComm3;
            set => dInvComm3 = value;
        }

        public double InvComm4
        {
            get => dInvComm4;
            set => dInvComm4 = value;
        }

        public double Discount1
        {
            get => dDiscount1;
            set => dDiscount1 = value;
        }

        public double Discount2
        {
            get => dDiscount2;
            set => dDiscount2 = value;
        }

        public double NetDomValue
        {
            get => dNetDomValue;
            set => dNetDomValue = value;
        }

        public double NetInvCurValue
        {
            get => dNetInvCurValue;
            set => dNetInvCurValue = value;
        }

        public string Remarks
        {
            get => sRemarks;
            set => sRemarks = value;
        }

        public int InvoiceNo
        {
            get => iInvoiceNo;
            set => iInvoiceNo = value;
        }

        //Currency
        public int CurrencyId
        {
            get => iCurrencyId;
            set => iCurrencyId = value;
        }

        public double SellRate
        {
            get => dSellRate;
            set => dSellRate = value;
        }

        public double DefRate
        {
            get => dDefRate;
            set => dDefRate = value;
        }

        public double BuyRate
        {
            get => dBuyRate;
            set => dBuyRate = value;
        }

        public int Decimals
        {
            get => iDecimals;
            set => iDecimals = value;
        }

        // Branches
        public int EntityId
        {
            get => iEntityId;
            set => iEntityId = value;
        }

        public string EnglishBranchName
        {
            get => sEnglishBranchName;
            set => sEnglishBranchName = value;
        }

        public string ArabicBranchName
        {
            get => sArabicBranchName;
            set => sArabicBranchName = value;
        }

        public int BranchId
        {
            get => iBranchId;
            set => iBranchId = value;
        }

        public string ArabicAccountName
        {
            get => sArabicAccountName;
            set => sArabicAccountName = value;
        }

        public string EnglishAccountName
        {
            get => sEnglishAccountName;
            set => sEnglishAccountName = value;
        }

        public string AccountNo
        {
            get => sAccountNo;
            set => sAccountNo = value;
        }

        public string AccountType
        {
            get => sAccountType;
            set => sAccountType = value;
        }

        public string ArabicBankName
        {
            get => sArabicBankName;
            set => sArabicBankName = value;
        }

        public string EnglishBankName
        {
            get => sEnglishBankName;
            set => sEnglishBankName = value;
        }

        public string ArabicBankBranchName
        {
            get => sArabicBankBranchName;
            set => sArabicBankBranchName = value;
        }

        public string EnglishBankBranchName
        {
            get => sEnglishBankBranchName;
            set => sEnglishBankBranchName = value;
        }

        public int BankAccount
        {
            get => iBankAccount;
            set => iBankAccount = value;
        }

        public int DepartmentId
        {
            get => iDepartmentId;
            set => iDepartmentId = value;
        }

        public string ArabicDepartmentName
        {
            get => sArabicDepartmentName;
            set => sArabicDepartmentName = value;
        }

        public string EnglishDepartmentName
        {
            get => sEnglishDepartmentName;
            set => sEnglishDepartmentName = value;
        }

        public string AccountNoChart
        {
            get => sAccountNoChart;
            set => sAccountNoChart = value;
        }

        public string ArabicNameChart
        {
            get => sArabicNameChart;
            set => sArabicNameChart = value;
        }

        public string EnglishNameChart
        {
            get => sEnglishNameChart;
            set => sEnglishNameChart = value;
        }

        public string CashFlow
        {
            get => sCashFlow;
            set => sCashFlow = value;
        }

        public string ChartStatus
        {
            get => sChartStatus;
            set => sChartStatus = value;
        }

        /// <summary>
        /// Besides holding the InsertChartOfAccount result, this is the key that
        /// UpdateChartOfAccount, DeleteChartOfAccount and the beginning balance and budget methods
        /// read. To work on an existing entry, set it here before calling those methods.
        /// </summary>
        public string ChartofAccount
        {
            get => sChartofAccount;
            set => sChartofAccount = value;
        }

        public int BankCode
        {
            get => iBankCode;
            set => iBankCode = value;
        }

        public int BankBranchCode
        {
            get => iBankBranchCode;
            set => iBankBranchCode = value;
        }

        public string TrendsType
        {
            get => sTrendsType;
            set => sTrendsType = value;
        }

        /// <summary>
        /// Inserts an invoice header from the invoice fields and returns the new invoice number,
        /// also stored in iInvoiceNo. It returns -1 if the connection fails or the output cannot be
        /// read as an int, and rethrows any other exception after the finally block disconnects.
        /// </summary>
        public int InsertInvoices()
        {
            // Starts as null so the finally block always has a definitely assigned variable to
            // hand to DisconnectDB, even if creating the connection throws.
            OracleConnection ConnToDB = null;
            // A new ConnectionOracle for each call. No method here keeps a connection on the
            // instance; each opens and closes its own.
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                // ConnectToDB takes the connection by ref and returns a bool. On false, no command
                // is built and the else branch sets the result to -1.
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm;

                    // OracleCommand binds parameters by position unless BindByName is set, and it
                    // is not set here. This list must therefore follow the procedure's declared
                    // parameter order; the quoted names do not decide the match. Adding, removing
                    // or reordering one entry shifts every value after it onto the wrong procedure
                    // parameter.
                    OraComm = new OracleCommand("ac_insert_invoices_headers", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("Pc_buy_sell_flag", sBuySellFlag),
                            new OracleParameter("Pc_invoice_type", sInvoiceType),
                            new OracleParameter("Pc_owner_id", iOwnerId),
                            new OracleParameter("pc_owner_budget_unit", iOwnerBudgetUnit),
                            new OracleParameter("pc_owner_section", iOwnerSection),
                            new OracleParameter("Pc_client_id", iClientId),
                            new OracleParameter("pc_sub_client_id", iSubClientId),
                            new OracleParameter("pc_serv_prod_id", iServProdId),
                            new OracleParameter("pc_cur_code", sCurCode),
                            new OracleParameter("pc_cur_rate", dCurRate),
                            new OracleParameter("Pc_item_price", dItemPrice),
                            new OracleParameter("Pc_quantity", iQuantity),
                            new OracleParameter("Pc_domestic_value", dDomesticValue),
                            new OracleParameter("Pc_inv_cur_value", dInvCurValue),
                            new OracleParameter("Pc_inv_comm_1", dInvComm1),
                            new OracleParameter("Pc_inv_comm_2", dInvComm2),
                            new OracleParameter("Pc_inv_comm_3", dInvComm3),
                            new OracleParameter("Pc_inv_comm_4", dInvComm4),
                            new OracleParameter("Pc_discount_1", dDiscount1),
                            new OracleParameter("Pc_discount_2", dDiscount2),
                            new OracleParameter("Pc_net_dom_value", dNetDomValue),
                            new OracleParameter("Pc_net_inv_cur_value", dNetInvCurValue),
                            new OracleParameter("Pc_remarks", sRemarks),

                            new OracleParameter("Pc_user_grp", sUserGroup),
                            new OracleParameter("Pc_user", sUserName),
                            new OracleParameter("Pc_Startdate", sStartDate),
                            new OracleParameter("Pc_Enddate", sEndDate),
                        }
                    };

                    // Added after all inputs, so it is the last positional parameter; the
                    // procedure writes the new invoice number into it.
                    OracleParameter OraPrm = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);

                    // An Oracle error here escapes to the outer catch and is rethrown, and
                    // iInvoiceNo keeps whatever value it held before the call.
                    OraComm.ExecuteNonQuery();

                    try
                    {
                        // The output is read through its text form: a returned 2045 becomes "2045"
                        // and then 2045. A null Value makes ToString throw, and text that is not a
                        // whole number makes Convert throw; both are caught here.
                        iInvoiceNo = Convert.ToInt32(OraPrm.Value.ToString());
                    }
                    catch
                    {
                        // Uses the same -1 as a failed connection, so the return value alone does
                        // not show which of the two happened.
                        iInvoiceNo = -1;
                    }
                }
                else
                    iInvoiceNo = -1;
            }
            catch (Exception e)
            {
                // Rethrows to the caller; the finally block still runs and disconnects before the
                // exception reaches the caller's handler.
                throw e;
            }
            finally
            {
                // Runs on every path (a result, -1 or an exception), so the connection from
                // ConnectToDB is released each time.
                clsConnDB.DisconnectDB(ref ConnToDB);
            }

            // The number is also left in iInvoiceNo, where InsertFinancialTrxnsMain picks it up as
            // PC_INVOICE_NO.
            return iInvoiceNo;
        }



        //tblEntities
        public DataTable GetEntities(int intDataType)
        {
            // Reads entities through HC_Get_CV_ENTITIES into a new DataTable. Like every getter
            // here, it adds the ref cursor output first, then the language, the where text and
            // intDataType, and binds them by position, so the procedure must declare them in that
            // order. If ConnectToDB fails, the method returns this new, empty table with no
            // columns, not null, so a caller checking Rows.Count gets 0.
            OracleDataAdapter OraAdp = new OracleDataAdapter();
            OracleConnection ConnToDB;
            DataTable tblTemp = new DataTable();
            ConnectionOracle clsConnDB = new ConnectionOracle();

            ConnToDB = new OracleConnection();

            try
            {
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand
                    {
                        Connection = ConnToDB,
                        CommandText = "HC_Get_CV_ENTITIES",
                        CommandType = CommandType.StoredProcedure
                    };
                    // Output-only ref cursor starting as DBNull; the adapter reads its rows after
                    // the procedure opens it.
                    OracleParameter OraPrm = new OracleParameter("refcur_CV_ENTITIES", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    OraComm.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    // intDataType is passed straight through as datatype; this class gives it no
                    // meaning of its own.
                    OraComm.Parameters.Add(new OracleParameter("datatype", intDataType));
                    // Registers a mapping for the adapter's default source name "Table". The rows
                    // still land in tblTemp, the table object passed to Fill.
                    OraAdp.TableMappings.Add("Table", "tblEntities");
                    OraAdp.SelectCommand = OraComm;

                    tblTemp.Clear();
                    // Fill runs the procedure and copies the cursor's rows into tblTemp, creating
                    // the table's columns from the result set.
                    OraAdp.Fill(tblTemp);
                    // Reached only after a successful Fill; it detaches the parameters from the
                    // command before the table is returned.
                    OraComm.Parameters.Clear();
                }
            }
            catch (OracleException e)
            {
                // OracleException and all other exceptions are rethrown the same way, and the
                // finally block disconnects first.
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            // Either the filled table or, when no connection was made, the empty one created at
            // the start.
            return tblTemp;
        }


        // Ac_Banks_accounts
        public DataTable GetBanksAccounts(int intDataType)
        {
            // Same flow as GetEntities but against AC_Get_BANKS_ACCOUNTS, with one extra input:
            // sComp goes in as prmComp between the language and the where text. That procedure
            // therefore receives five positional parameters instead of four.
            OracleDataAdapter OraAdp = new OracleDataAdapter();
            OracleConnection ConnToDB;
            DataTable tblTemp = new DataTable();
            ConnectionOracle clsConnDB = new ConnectionOracle();

            ConnToDB = new OracleConnection();

            try
            {
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand
                    {
                        Connection = ConnToDB,
                        CommandText = "AC_Get_BANKS_ACCOUNTS",
                        CommandType = CommandType.StoredProcedure
                    };
                    OracleParameter OraPrm = new OracleParameter("refcur_BANKS_ACCOUNTS", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    // Position matters: this entry must stay between prmlang and prmWHERE to line
                    // up with the procedure's signature.
                    OraComm.Parameters.Add(new OracleParameter("prmComp", sComp));
                    OraComm.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    OraComm.Parameters.Add(new OracleParameter("datatype", intDataType));
                    OraAdp.TableMappings.Add("Table", "tblBanksAccounts");
                    OraAdp.SelectCommand = OraComm;

                    tblTemp.Clear();
                    OraAdp.Fill(tblTemp);
                    OraComm.Parameters.Clear();
                }
            }
            catch (OracleException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            return tblTemp;
        }





        // tblBudgetUnits
        public DataTable GetBudgetUnits(int intDataType)
        {
            // Reads budget units through AC_Get_BUDGET_UNITS, the read counterpart of
            // InsertBranch, UpdateBranch and DeleteBranch. It uses the usual order: cursor,
            // language, where text, data type.
            OracleDataAdapter OraAdp = new OracleDataAdapter();
            OracleConnection ConnToDB;
            DataTable tblTemp = new DataTable();
            ConnectionOracle clsConnDB = new ConnectionOracle();

            ConnToDB = new OracleConnection();

            try
            {
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand
                    {
                        Connection = ConnToDB,
                        CommandText = "AC_Get_BUDGET_UNITS",
                        CommandType = CommandType.StoredProcedure
                    };
                    OracleParameter OraPrm = new OracleParameter("refcur_BUDGET_UNITS", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    OraComm.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    OraComm.Parameters.Add(new OracleParameter("datatype", intDataType));
                    OraAdp.TableMappings.Add("Table", "tblBudgetUnits");
                    OraAdp.SelectCommand = OraComm;

                    tblTemp.Clear();
                    OraAdp.Fill(tblTemp);
                    OraComm.Parameters.Clear();
                }
            }
            catch (OracleException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            return tblTemp;
        }

        // tblSections
        public DataTable GetSections(int intDataType)
        {
            // Reads sections through AC_Get_Sections, the read counterpart of the department
            // methods. Its cursor parameter is named refcur_Ac_Sections; the order is the usual
            // cursor, language, where, data type.
            OracleDataAdapter OraAdp = new OracleDataAdapter();
            OracleConnection ConnToDB;
            DataTable tblTemp = new DataTable();
            ConnectionOracle clsConnDB = new ConnectionOracle();

            ConnToDB = new OracleConnection();

            try
            {
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand
                    {
                        Connection = ConnToDB,
                        CommandText = "AC_Get_Sections",
                        CommandType = CommandType.StoredProcedure
                    };
                    OracleParameter OraPrm = new OracleParameter("refcur_Ac_Sections", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    OraComm.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    OraComm.Parameters.Add(new OracleParameter("datatype", intDataType));
                    OraAdp.TableMappings.Add("Table", "tblBudgetUnits");
                    OraAdp.SelectCommand = OraComm;

                    tblTemp.Clear();
                    OraAdp.Fill(tblTemp);
                    OraComm.Parameters.Clear();
                }
            }
            catch (OracleException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            return tblTemp;
        }

        // tblCurrenciesRates
        public DataTable GetCurrenciesRates(int intDataType)
        {
            // Reads currency rates through AC_Get_Currencies_Rates. UpdateCurrency writes the same
            // rate fields through AC_Update_CURRENCIES_RATES.
            OracleDataAdapter OraAdp = new OracleDataAdapter();
            OracleConnection ConnToDB;
            DataTable tblTemp = new DataTable();
            ConnectionOracle clsConnDB = new ConnectionOracle();

            ConnToDB = new OracleConnection();

            try
            {
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand
                    {
                        Connection = ConnToDB,
                        CommandText = "AC_Get_Currencies_Rates",
                        CommandType = CommandType.StoredProcedure
                    };
                    OracleParameter OraPrm = new OracleParameter("refcur_Currencies_Rates", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    OraComm.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    OraComm.Parameters.Add(new OracleParameter("datatype", intDataType));
                    OraAdp.TableMappings.Add("Table", "tblCurrenciesRates");
                    OraAdp.SelectCommand = OraComm;

                    tblTemp.Clear();
                    OraAdp.Fill(tblTemp);
                    OraComm.Parameters.Clear();
                }
            }
            catch (OracleException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            return tblTemp;
        }


        /// <summary>
        /// Same shape as GetCurrenciesRates, but runs AC_Get_Ch_Currencies_Rates with its own
        /// cursor name. The two methods differ only in the procedure and cursor they use.
        /// </summary>
        public DataTable GetChCurrenciesRates(int intDataType)
        {
            OracleDataAdapter OraAdp = new OracleDataAdapter();
            OracleConnection ConnToDB;
            DataTable tblTemp = new DataTable();
            ConnectionOracle clsConnDB = new ConnectionOracle();

            ConnToDB = new OracleConnection();

            try
            {
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand
                    {
                        Connection = ConnToDB,
                        CommandText = "AC_Get_Ch_Currencies_Rates",
                        CommandType = CommandType.StoredProcedure
                    };
                    OracleParameter OraPrm = new OracleParameter("refcur_Ch_Currencies_Rates", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    OraComm.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    OraComm.Parameters.Add(new OracleParameter("datatype", intDataType));
                    OraAdp.TableMappings.Add("Table", "tbCHCurrenciesRates");
                    OraAdp.SelectCommand = OraComm;

                    tblTemp.Clear();
                    OraAdp.Fill(tblTemp);
                    OraComm.Parameters.Clear();
                }
            }
            catch (OracleException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            return tblTemp;
        }


        /// <summary>
        /// Reads financial transaction headers through AC_Get_FIN_TRXNS_MAIN, the read side of
        /// InsertFinancialTrxnsMain, filtered by WhereStatment and intDataType.
        /// </summary>
        public DataTable GetFinTrxnsMain(int intDataType)
        {
            OracleDataAdapter OraAdp = new OracleDataAdapter();
            OracleConnection ConnToDB;
            DataTable tblTemp = new DataTable();
            ConnectionOracle clsConnDB = new ConnectionOracle();

            ConnToDB = new OracleConnection();

            try
            {
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand
                    {
                        Connection = ConnToDB,
                        CommandText = "AC_Get_FIN_TRXNS_MAIN",
                        CommandType = CommandType.StoredProcedure
                    };
                    OracleParameter OraPrm = new OracleParameter("refcur_FIN_TRXNS_MAIN", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    OraComm.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    OraComm.Parameters.Add(new OracleParameter("datatype", intDataType));
                    OraAdp.TableMappings.Add("Table", "tbFinTrxnsMain");
                    OraAdp.SelectCommand = OraComm;

                    tblTemp.Clear();
                    OraAdp.Fill(tblTemp);
                    OraComm.Parameters.Clear();
                }
            }
            catch (OracleException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            return tblTemp;
        }

        /// <summary>
        /// Reads financial transaction details through AC_Get_Fin_Trxns_Details.
        /// InsertFinancialTrxnsMain sends details as one string, while this method returns each row
        /// of the procedure's cursor as its own DataRow.
        /// </summary>
        public DataTable GetFinTrxnsDetails(int intDataType)
        {
            OracleDataAdapter OraAdp = new OracleDataAdapter();
            OracleConnection ConnToDB;
            DataTable tblTemp = new DataTable();
            ConnectionOracle clsConnDB = new ConnectionOracle();

            ConnToDB = new OracleConnection();

            try
            {
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand
                    {
                        Connection = ConnToDB,
                        CommandText = "AC_Get_Fin_Trxns_Details",
                        CommandType = CommandType.StoredProcedure
                    };
                    OracleParameter OraPrm = new OracleParameter("refcur_Fin_Trxns_Details", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    OraComm.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    OraComm.Parameters.Add(new OracleParameter("datatype", intDataType));
                    OraAdp.TableMappings.Add("Table", "tbFinTrxnsDetail");
                    OraAdp.SelectCommand = OraComm;

                    tblTemp.Clear();
                    OraAdp.Fill(tblTemp);
                    OraComm.Parameters.Clear();
                }
            }
            catch (OracleException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            return tblTemp;
        }

        /// <summary>
        /// Calls HC_Get_Visit_all with the usual four parameters, but declares the where parameter
        /// explicitly instead of letting the provider infer it.
        /// </summary>
        public DataTable GetVisitAll(int intDataType)
        {
            OracleDataAdapter OraAdp = new OracleDataAdapter();
            OracleConnection ConnToDB;
            DataTable tblTemp = new DataTable();
            ConnectionOracle clsConnDB = new ConnectionOracle();

            ConnToDB = new OracleConnection();

            try
            {
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand
                    {
                        Connection = ConnToDB,
                        CommandText = "HC_Get_Visit_all",
                        CommandType = CommandType.StoredProcedure
                    };
                    OracleParameter OraPrm = new OracleParameter("refcur_Visit_all", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    
                    // The only getter that types prmWHERE as Varchar2 with a Size of 8000 rather
                    // than letting the provider infer both from the string. It still sits third in
                    // position, after the cursor and the language.
                    OracleParameter PrmWHERE = new OracleParameter("prmWHERE", OracleDbType.Varchar2, ParameterDirection.Input) { Size = 8000, Value = sWhereStatment };
                    OraComm.Parameters.Add(PrmWHERE);

                    OraComm.Parameters.Add(new OracleParameter("datatype", intDataType));
                    OraAdp.TableMappings.Add("Table", "tbVisitAll");
                    OraAdp.SelectCommand = OraComm;

                    tblTemp.Clear();
                    OraAdp.Fill(tblTemp);
                    OraComm.Parameters.Clear();
                }
            }
            catch (OracleException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            return tblTemp;
        }

        /// <summary>
        /// Reads invoice headers through AC_Get_Invoices_Headers, the read counterpart of
        /// InsertInvoices. WhereStatment and intDataType choose which rows come back.
        /// </summary>
        public DataTable GetInvoicesHeaders(int intDataType)
        {
            OracleDataAdapter OraAdp = new OracleDataAdapter();
            OracleConnection ConnToDB;
            DataTable tblTemp = new DataTable();
            ConnectionOracle clsConnDB = new ConnectionOracle();

            ConnToDB = new OracleConnection();

            try
            {
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand
                    {
                        Connection = ConnToDB,
                        CommandText = "AC_Get_Invoices_Headers",
                        CommandType = CommandType.StoredProcedure
                    };
                    OracleParameter OraPrm = new OracleParameter("refcur_Invoices_Headers", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    OraComm.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    OraComm.Parameters.Add(new OracleParameter("datatype", intDataType));
                    OraAdp.TableMappings.Add("Table", "tblInvoicesHeaders");
                    OraAdp.SelectCommand = OraComm;

                    tblTemp.Clear();
                    OraAdp.Fill(tblTemp);
                    OraComm.Parameters.Clear();
                }
            }
            catch (OracleException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            return tblTemp;
        }

        // tblInvoicesDetails
        public DataTable GetInvoicesDetails(int intDataType)
        {
            // Reads invoice detail rows through AC_Get_Invoices_Details, with the same cursor,
            // language, where and data type order as the header getter.
            OracleDataAdapter OraAdp = new OracleDataAdapter();
            OracleConnection ConnToDB;
            DataTable tblTemp = new DataTable();
            ConnectionOracle clsConnDB = new ConnectionOracle();

            ConnToDB = new OracleConnection();

            try
            {
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand
                    {
                        Connection = ConnToDB,
                        CommandText = "AC_Get_Invoices_Details",
                        CommandType = CommandType.StoredProcedure
                    };
                    OracleParameter OraPrm = new OracleParameter("refcur_Invoices_Details", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    OraComm.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    OraComm.Parameters.Add(new OracleParameter("datatype", intDataType));
                    OraAdp.TableMappings.Add("Table", "tblInvoicesDetails");
                    OraAdp.SelectCommand = OraComm;

                    tblTemp.Clear();
                    OraAdp.Fill(tblTemp);
                    OraComm.Parameters.Clear();
                }
            }
            catch (OracleException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            return tblTemp;
        }

        /// <summary>
        /// Adds a currency with its code, sell, default and buy rates and decimal places, plus user
        /// group, user and terminal. It returns the procedure's prm_id as the new currency id, also
        /// kept in iCurrencyId for UpdateCurrency and InsertFinancialTrxnsMain. -1 marks a failed
        /// connection or an unreadable id.
        /// </summary>
        public int InsertCurrency()
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand("Ac_insert_Currency", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("pc_CUR_CODE", sCurCode),
                            new OracleParameter("pc_SELL_RATE", dSellRate),
                            new OracleParameter("pc_DEF_RATE", dDefRate),
                            new OracleParameter("pc_BUY_RATE", dBuyRate),
                            new OracleParameter("pc_DECIMALS", iDecimals),
                            new OracleParameter("pc_USER_GRP", sUserGroup),
                            new OracleParameter("pc_USER", sUserName),
                            new OracleParameter("pc_TERM_ID", sTermId),
                        }
                    };

                    // The last positional parameter, after the eight inputs.
                    OracleParameter OraPrm = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.ExecuteNonQuery();


                    try
                    {
                        // For example, a returned 7 gives iCurrencyId = 7, and a later
                        // UpdateCurrency on the same instance then sends 7 as prm_id.
                        iCurrencyId = Convert.ToInt32(OraPrm.Value.ToString());
                    }
                    catch
                    {
                        iCurrencyId = -1;
                    }
                }
                else
                    iCurrencyId = -1;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }

            return iCurrencyId;
        }

        /// <summary>
        /// Rewrites the code, rates and decimals of the currency whose id is iCurrencyId, passing
        /// inDataType after it as prm_datatype. Here prm_id is an input carrying the stored id, and
        /// there is no output. The method returns true as soon as ExecuteNonQuery finishes without
        /// error and does not check how many rows changed, so an id that matches nothing still
        /// yields true.
        /// </summary>
        public bool UpdateCurrency(int inDataType)
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand("AC_Update_CURRENCIES_RATES", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("pc_CUR_CODE", sCurCode),
                            new OracleParameter("pc_SELL_RATE", dSellRate),
                            new OracleParameter("pc_DEF_RATE", dDefRate),
                            new OracleParameter("pc_BUY_RATE", dBuyRate),
                            new OracleParameter("pc_DECIMALS", iDecimals),
                            new OracleParameter("pc_USER_GRP", sUserGroup),
                            new OracleParameter("pc_USER", sUserName),
                            new OracleParameter("pc_TERM_ID", sTermId),
                            new OracleParameter("prm_id", iCurrencyId),
                            new OracleParameter("prm_datatype", inDataType),
                        }
                    };
                    OraComm.ExecuteNonQuery();
                    // The finally block disconnects before this true reaches the caller.
                    return true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }

            // Reached only when ConnectToDB returned false: success returns inside the try, and
            // every exception is rethrown.
            return false;
        }

        /// <summary>
        /// Creates a budget unit from EntityId, Main and the two names and returns its new id,
        /// stored in iBranchId. InsertDepartment and UpdateDepartment send that id as
        /// pc_BUDGET_U_ID, so a new branch followed by a new department on one instance links the
        /// two. If this insert failed, they would send -1.
        /// </summary>
        public int InsertBranch()
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();

            // insert into BUDGET_UNITS table
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand("AC_insert_BUDGET_UNITS", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("Pc_Entity_Id", iEntityId),
                            new OracleParameter("Pc_Main", iMain),
                            new OracleParameter("Pc_Eng_Name", sEnglishBranchName),
                            new OracleParameter("pc_ARB_NAME", sArabicBranchName)
                        }
                    };


                    // The output id comes last, after the four inputs; user group, user and
                    // terminal are not passed to this procedure.
                    OracleParameter OraPrm = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.ExecuteNonQuery();


                    try
                    {
                        // For example, a returned 12 sets iBranchId = 12, which DeleteBranch and
                        // UpdateBranch then send as their key.
                        iBranchId = Convert.ToInt32(OraPrm.Value.ToString());
                    }
                    catch
                    {
                        iBranchId = -1;
                    }
                }
                else
                    iBranchId = -1;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }

            

            return iBranchId;
        }

        /// <summary>
        /// Renames budget unit iBranchId and resends its entity, with inDataType last. Main is not
        /// part of this call, so it cannot be changed here. Returns true once the procedure runs
        /// without error and false without a connection.
        /// </summary>
        public bool UpdateBranch(int inDataType)
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand("AC_Update_BUDGET_UNITS", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("PC_ENTITY_ID", iEntityId),
                            new OracleParameter("PC_ENG_NAME", sEnglishBranchName),
                            new OracleParameter("PC_ARB_NAME", sArabicBranchName),
                            new OracleParameter("prm_id", iBranchId),
                            new OracleParameter("prm_datatype", inDataType)
                        }
                    };
                    OraComm.ExecuteNonQuery();
                    // Success is judged only by ExecuteNonQuery not throwing.
                    return true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }

            return false;
        }

        /// <summary>
        /// Asks AC_delete_BUDGET_UNITS to remove branch iBranchId, passing user group, user and
        /// terminal. It returns the procedure's ck_delete output, also kept in ick_deleted; -1
        /// means no connection or an output that did not read as an int. Unlike UpdateBranch, it
        /// reports through that output value rather than a bool.
        /// </summary>
        public int DeleteBranch()
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand("AC_delete_BUDGET_UNITS", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("Pc_branch", iBranchId),
                            new OracleParameter("Pc_User_Grp", sUserGroup),
                            new OracleParameter("Pc_User", sUserName),
                            new OracleParameter("Pc_Term_Id", sTermId)
                        }
                    };

                    // The output the procedure fills; it is added after the four inputs so it
                    // lines up with the procedure's last parameter.
                    OracleParameter OraPrm = new OracleParameter("ck_delete", OracleDbType.Int32, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.ExecuteNonQuery();


                    try
                    {
                        // Same read pattern as the inserts: a returned 1 sets ick_deleted = 1, and
                        // anything unreadable becomes -1.
                        ick_deleted = Convert.ToInt32(OraPrm.Value.ToString());
                    }
                    catch
                    {
                        ick_deleted = -1;
                    }
                }
                else
                    ick_deleted = -1;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }

            return ick_deleted;
        }

        /// <summary>
        /// Creates a bank account for owner EntityId under bank branch iBankBranchCode and returns
        /// the new id, kept in iBankAccount. Calling InsertBank, then InsertBankBranch, then this
        /// method on one instance chains the ids: the branch insert reads iBankCode, and this call
        /// reads the branch code the branch insert produced.
        /// </summary>
        public int InsertBankAccount()
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand("ac_insert_banks_accounts", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("Pc_owner_code", iEntityId),
                            new OracleParameter("Pc_arb_name", sArabicAccountName),
                            new OracleParameter("Pc_eng_name", sEnglishAccountName),
                            new OracleParameter("Pc_acc_no", sAccountNo),
                            new OracleParameter("Pc_acc_type", sAccountType),
                            new OracleParameter("Pc_cur_code", sCurCode),
                            new OracleParameter("Pc_Bank_branch", iBankBranchCode),
                            new OracleParameter("Pc_User_Grp", sUserGroup),
                            new OracleParameter("Pc_User", sUserName),
                            new OracleParameter("Pc_term_id", sTermId)
                        }
                    };

                    // Added after the ten inputs, as the final positional parameter.
                    OracleParameter OraPrm = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.ExecuteNonQuery();


                    try
                    {
                        // This id is later sent as pc_BANK_ACC_CODE by InsertChartOfAccount and
                        // UpdateChartOfAccount.
                        iBankAccount = Convert.ToInt32(OraPrm.Value.ToString());
                    }
                    catch
                    {
                        iBankAccount = -1;
                    }
                }
                else
                    iBankAccount = -1;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }

            return iBankAccount;
        }

        /// <summary>
        /// Creates a section under branch iBranchId and entity iEntityId, with both names and the
        /// MainDepartment value. It returns the new id, kept in iDepartmentId, which several other
        /// methods send. No user group, user or terminal is passed.
        /// </summary>
        public int InsertDepartment()
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand("AC_insert_SECTIONS", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("pc_BUDGET_U_ID", iBranchId),
                            new OracleParameter("pc_ENTITY_ID", iEntityId),
                            new OracleParameter("pc_ENG_DESC", sEnglishDepartmentName),
                            new OracleParameter("pc_ARB_DESC", sArabicDepartmentName),
                            new OracleParameter("pc_MAIN", iMainDepartment)
                        }
                    };

                    // The five inputs are followed by this sixth, output-only id.
                    OracleParameter OraPrm = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.ExecuteNonQuery();


                    try
                    {
                        // For example, a returned 40 sets iDepartmentId = 40, which
                        // InsertChartOfAccount then sends as pc_SN_ID.
                        iDepartmentId = Convert.ToInt32(OraPrm.Value.ToString());
                    }
                    catch
                    {
                        iDepartmentId = -1;
                    }
                }
                else
                    iDepartmentId = -1;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }

            return iDepartmentId;
        }

        /// <summary>
        /// Removes section iDepartmentId. Unlike DeleteBranch and DeleteBank, it reads no ck_delete
        /// output and returns a bool: true when the call completed, false only when no connection
        /// was made.
        /// </summary>
        public bool DeleteDepartment()
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    // The initializer sets Parameters before CommandType. Object initializer order
                    // does not matter here, since both are set before ExecuteNonQuery runs.
                    OracleCommand OraComm = new OracleCommand("AC_Delete_SECTIONS", ConnToDB)
                    {
                        Parameters =
                        {
                            new OracleParameter("pc_department", iDepartmentId),
                            new OracleParameter("Pc_User_Grp", sUserGroup),
                            new OracleParameter("Pc_User", sUserName),
                            new OracleParameter("Pc_Term_Id", sTermId)
                        },
                        CommandType = CommandType.StoredProcedure
                    };
                    OraComm.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            // Only the failed-connection path reaches this line.
            return false;
        }

        /// <summary>
        /// Updates section iDepartmentId with its branch, entity and names, followed by inDataType
        /// as prm_datatype. MainDepartment is not sent, so it cannot be changed through this
        /// method.
        /// </summary>
        public bool UpdateDepartment(int inDataType)
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {

                    OracleCommand OraComm = new OracleCommand("AC_Update_SECTIONS", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("pc_BUDGET_U_ID", iBranchId),
                            new OracleParameter("pc_ENTITY_ID", iEntityId),
                            new OracleParameter("pc_ENG_DESC", sEnglishDepartmentName),
                            new OracleParameter("pc_ARB_DESC", sArabicDepartmentName),
                            new OracleParameter("prm_id", iDepartmentId),
                            new OracleParameter("prm_datatype", inDataType)
                        }
                    };
                    OraComm.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            return false;
        }

        /// <summary>
        /// Adds a chart of accounts entry under section iDepartmentId with account number, names,
        /// currency, cash flow flag, linked bank account and status. It returns the procedure's id
        /// as text, stored in sChartofAccount. The string "-1" stands for a failed connection or an
        /// unreadable output, matching the int -1 that the other inserts use.
        /// </summary>
        public string InsertChartOfAccount()
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand("AC_insert_CHART_OF_ACCOUNTS", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("pc_SN_ID", iDepartmentId),
                            new OracleParameter("pc_ACCOUNT_NO", sAccountNoChart),
                            new OracleParameter("pc_ARB_NAME", sArabicNameChart),
                            new OracleParameter("pc_ENG_NAME", sEnglishNameChart),
                            new OracleParameter("pc_CUR_CODE", sCurCode),
                            new OracleParameter("pc_CASH_FLOW_FLAG", sCashFlow),
                            new OracleParameter("pc_BANK_ACC_CODE", iBankAccount),
                            new OracleParameter("pc_STATUS", sChartStatus),
                            new OracleParameter("pc_USER_GRP", sUserGroup),
                            new OracleParameter("pc_USER", sUserName),
                            new OracleParameter("pc_TERM_ID", sTermId)
                        }
                    };

                    // The output is a Varchar2 with a declared Size of 2000, so the id comes back
                    // as text rather than as the Int32 the other inserts use.
                    OracleParameter OraPrm = new OracleParameter("prm_id", OracleDbType.Varchar2, ParameterDirection.Output) { Size = 2000 };
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.ExecuteNonQuery();


                    try
                    {
                        // The value is kept as text with no parsing; only an exception while
                        // reading it falls to the catch. A later Convert.ToInt32 in the balance
                        // and budget methods is where non-numeric text would surface.
                        sChartofAccount = OraPrm.Value.ToString();
                    }
                    catch
                    {
                        sChartofAccount = "-1";
                    }
                }
                else
                    sChartofAccount = "-1";
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }

            return sChartofAccount;
        }

        /// <summary>
        /// Reads chart of accounts rows through AC_Get_CHART_OF_ACCOUNTS in the standard cursor,
        /// language, where, data type order.
        /// </summary>
        public DataTable GetChartOfAccount(int intDataType)
        {
            OracleDataAdapter OraAdp = new OracleDataAdapter();
            OracleConnection ConnToDB;
            DataTable tblTemp = new DataTable();
            ConnectionOracle clsConnDB = new ConnectionOracle();

            ConnToDB = new OracleConnection();

            try
            {
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand
                    {
                        Connection = ConnToDB,
                        CommandText = "AC_Get_CHART_OF_ACCOUNTS",
                        CommandType = CommandType.StoredProcedure
                    };
                    OracleParameter OraPrm = new OracleParameter("refcur_CHART_OF_ACCOUNTS", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    OraComm.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    OraComm.Parameters.Add(new OracleParameter("datatype", intDataType));
                    OraAdp.TableMappings.Add("Table", "tbChartOfAccount");
                    OraAdp.SelectCommand = OraComm;

                    tblTemp.Clear();
                    OraAdp.Fill(tblTemp);
                    OraComm.Parameters.Clear();
                }
            }
            catch (OracleException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            return tblTemp;
        }

        /// <summary>
        /// Creates a bank from its English and Arabic names, with user details, and returns the new
        /// code, stored in iBankCode for UpdateBank, DeleteBank and the bank branch methods.
        /// </summary>
        public int InsertBank()
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand("ac_insert_bank", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("pc_ENGLISH_BANK_NAME", sEnglishBankName),
                            new OracleParameter("pc_ARABIC_BANK_NAME", sArabicBankName),
                            new OracleParameter("pc_user_grp", sUserGroup),
                            new OracleParameter("pc_user", sUserName),
                            new OracleParameter("pc_term_id", sTermId)
                        }
                    };

                    // Added after the five inputs, as the last positional parameter.
                    OracleParameter OraPrm = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.ExecuteNonQuery();

                    try
                    {
                        iBankCode = Convert.ToInt32(OraPrm.Value.ToString());
                    }
                    catch
                    {
                        iBankCode = -1;
                    }
                }
                else
                    iBankCode = -1;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }

            return iBankCode;
        }

        // tblbank
        public DataTable GetBank(int intDataType)
        {
            // Reads banks through AC_Get_Bank; if no connection is made, it returns an empty
            // table.
            OracleDataAdapter OraAdp = new OracleDataAdapter();
            OracleConnection ConnToDB;
            DataTable tblTemp = new DataTable();
            ConnectionOracle clsConnDB = new ConnectionOracle();

            ConnToDB = new OracleConnection();

            try
            {
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand
                    {
                        Connection = ConnToDB,
                        CommandText = "AC_Get_Bank",
                        CommandType = CommandType.StoredProcedure
                    };
                    OracleParameter OraPrm = new OracleParameter("refcur_Ac_Bank", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    OraComm.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    OraComm.Parameters.Add(new OracleParameter("datatype", intDataType));
                    OraAdp.TableMappings.Add("Table", "tblBank");
                    OraAdp.SelectCommand = OraComm;

                    tblTemp.Clear();
                    OraAdp.Fill(tblTemp);
                    OraComm.Parameters.Clear();
                }
            }
            catch (OracleException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            return tblTemp;
        }

        /// <summary>
        /// Renames bank iBankCode. The names come before prm_id and prm_datatype, and no user
        /// group, user or terminal is sent. Returns true when the call completes.
        /// </summary>
        public bool UpdateBank(int inDataType)
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand("AC_Update_BANK", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("pc_ENGLISH_BANK_NAME", sEnglishBankName),
                            new OracleParameter("pc_ARABIC_BANK_NAME", sArabicBankName),
                            new OracleParameter("prm_id", iBankCode),
                            new OracleParameter("prm_datatype", inDataType)
                        }
                    };
                    OraComm.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }

            return false;
        }

        /// <summary>
        /// Deletes bank iBankCode through AC_Delete_BANK and returns its ck_delete output through
        /// ick_deleted. This overwrites any result left there by an earlier delete of a branch,
        /// account or chart entry.
        /// </summary>
        public int DeleteBank()
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand("AC_Delete_BANK", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("PC_Bank_Code", iBankCode),
                            new OracleParameter("Pc_User_Grp", sUserGroup),
                            new OracleParameter("Pc_User", sUserName),
                            new OracleParameter("Pc_Term_Id", sTermId)
                        }
                    };

                    OracleParameter OraPrm = new OracleParameter("ck_delete", OracleDbType.Int32, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.ExecuteNonQuery();

                    try
                    {
                        // A returned 0 gives ick_deleted = 0; -1 only comes from this catch or
                        // from a failed connection.
                        ick_deleted = Convert.ToInt32(OraPrm.Value.ToString());
                    }
                    catch
                    {
                        ick_deleted = -1;
                    }
                }
                else
                    ick_deleted = -1;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }

            return ick_deleted;
        }

        /// <summary>
        /// Creates a branch under bank iBankCode with the BankBranchMain value and both names, and
        /// returns the new code in iBankBranchCode. That code becomes the Pc_Bank_branch of
        /// InsertBankAccount and the pc_BANK_ID of InsertBankTrends on this instance.
        /// </summary>
        public int InsertBankBranch()
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand("AC_insert_BANK_BRANCH", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("pc_bank_code", iBankCode),
                            new OracleParameter("pc_bank_branch_main", iBankBranchMain),
                            new OracleParameter("pc_ENGLISH_BANK_BRANCH_NAME", sEnglishBankBranchName),
                            new OracleParameter("pc_ARABIC_BANK_BRANCH_NAME", sArabicBankBranchName),
                            new OracleParameter("pc_user_grp", sUserGroup),
                            new OracleParameter("pc_user", sUserName),
                            new OracleParameter("pc_term_id", sTermId)
                        }
                    };

                    // Added after the seven inputs, so it lines up with the procedure's last
                    // parameter.
                    OracleParameter OraPrm = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.ExecuteNonQuery();


                    try
                    {
                        iBankBranchCode = Convert.ToInt32(OraPrm.Value.ToString());
                    }
                    catch
                    {
                        iBankBranchCode = -1;
                    }
                }
                else
                    iBankBranchCode = -1;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }

            return iBankBranchCode;
        }


        // tblBankBranch
        public DataTable GetBankBranch(int intDataType)
        {
            // Reads bank branches through AC_Get_Bank_Branch, with the cursor first and the data
            // type last.
            OracleDataAdapter OraAdp = new OracleDataAdapter();
            OracleConnection ConnToDB;
            DataTable tblTemp = new DataTable();
            ConnectionOracle clsConnDB = new ConnectionOracle();

            ConnToDB = new OracleConnection();

            try
            {
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand
                    {
                        Connection = ConnToDB,
                        CommandText = "AC_Get_Bank_Branch",
                        CommandType = CommandType.StoredProcedure
                    };
                    OracleParameter OraPrm = new OracleParameter("refcur_Ac_Bank_Branch", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    OraComm.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    OraComm.Parameters.Add(new OracleParameter("datatype", intDataType));
                    OraAdp.TableMappings.Add("Table", "tblBankBranch");
                    OraAdp.SelectCommand = OraComm;

                    tblTemp.Clear();
                    OraAdp.Fill(tblTemp);
                    OraComm.Parameters.Clear();
                }
            }
            catch (OracleException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            return tblTemp;
        }

        /// <summary>
        /// Posts a financial transaction header together with its details in one procedure call and
        /// returns the new transaction id, kept in iFinancialTrxns. The header mixes values from
        /// other flows: iInvoiceNo comes from InsertInvoices, iCurrencyId from InsertCurrency and
        /// iDepartmentId from InsertDepartment. Fields left over from earlier calls on the same
        /// instance are sent unless the caller resets them.
        /// </summary>
        public int InsertFinancialTrxnsMain()
        {
            OracleConnection ConnToDB = null;

            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    // Fifteen inputs in procedure order. The details string and the output are
                    // appended after this list, making seventeen positional parameters in all.
                    OracleCommand OraComm = new OracleCommand("AC_insert_FIN_TRXNS_MAIN", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("PC_BUY_SELL_FLAG", sBuySellFlag),
                            new OracleParameter("PC_TRXN_TYPE", sTrxnType),
                            new OracleParameter("PC_PAYMENT_TYPE", sPaymentType),
                            new OracleParameter("PC_BNK_CRD_ID", iBankCeadit),
                            new OracleParameter("PC_OWNER_SECTION", iDepartmentId),
                            new OracleParameter("PC_INVOICE_NO", iInvoiceNo),
                            new OracleParameter("PC_CUR_ID", iCurrencyId),
                            new OracleParameter("PC_DOMESTIC_AMNT", dNetDomValue),
                            new OracleParameter("PC_INV_CUR_AMNT", dNetInvCurValue),
                            new OracleParameter("PC_ARB_DESC", sArabicTransactionDesc),
                            new OracleParameter("PC_ENG_DESC", sEnglishTransactionDesc),
                            new OracleParameter("PC_REVERSE_TRXN_NO", iReverseTrxnNo),
                            
                            new OracleParameter("pc_user_grp", sUserGroup),
                            new OracleParameter("pc_user", sUserName),
                            new OracleParameter("pc_term_id", sTermId),
                        }
                    };
                    // Declared with an explicit Varchar2 type and a Size of 8000, and placed after
                    // pc_term_id so it is the sixteenth positional parameter. Moving it would hand
                    // the details to a different procedure parameter.
                    OracleParameter OraPrm1 = new OracleParameter("Pc_Insert_Fin_Trxns_Details", OracleDbType.Varchar2, ParameterDirection.Input) { Size = 8000, Value = sFinTrxnsDetails };
                    OraComm.Parameters.Add(OraPrm1);

                    // The output id comes last, at position seventeen.
                    OracleParameter OraPrm = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output) ;
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.ExecuteNonQuery();


                    try
                    {
                        // For example, a returned 315 sets iFinancialTrxns = 315; if the value
                        // cannot be read, the catch sets -1.
                        iFinancialTrxns = Convert.ToInt32(OraPrm.Value.ToString());
                    }
                    catch
                    {
                        iFinancialTrxns = -1;
                    }
                }
                else
                    iFinancialTrxns = -1;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }

            return iFinancialTrxns;
        }


        /// <summary>
        /// Deletes bank branch iBankBranchCode with user group, user and terminal. It returns a
        /// bool and reads no ck_delete output: true when the call completes, false without a
        /// connection.
        /// </summary>
        public bool DeleteBankBranch()
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand("AC_Delete_BANK_BRANCH", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("pc_Bank_Branch_Code", iBankBranchCode),
                            new OracleParameter("pc_User_Grp", sUserGroup),
                            new OracleParameter("pc_user", sUserName),
                            new OracleParameter("pc_Term_Id", sTermId)
                        }
                    };
                    OraComm.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            return false;
        }

        /// <summary>
        /// Updates branch iBankBranchCode. Bank code, names and user details come first, then
        /// prm_id and prm_datatype. BankBranchMain is not sent here, unlike in InsertBankBranch.
        /// </summary>
        public bool UpdateBankBranch(int inDataType)
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand("AC_Update_BANK_BRANCH", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("pc_bank_code", iBankCode),
                            new OracleParameter("pc_ENGLISH_BANK_BRANCH_NAME", sEnglishBankBranchName),
                            new OracleParameter("pc_ARABIC_BANK_BRANCH_NAME", sArabicBankBranchName),
                            new OracleParameter("pc_user_grp", sUserGroup),
                            new OracleParameter("pc_user", sUserName),
                            new OracleParameter("pc_term_id", sTermId),
                            new OracleParameter("prm_id", iBankBranchCode),
                            new OracleParameter("prm_datatype", inDataType)
                        }
                    };
                    OraComm.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }

            return false;
        }

        /// <summary>
        /// Resends all InsertBankAccount inputs in the same order, then iBankAccount as prm_id and
        /// inDataType as prm_datatype. Returns true on completion and false without a connection.
        /// </summary>
        public bool UpdateBankAccount(int inDataType)
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand("AC_Update_BANKS_ACCOUNTS", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("Pc_owner_code", iEntityId),
                            new OracleParameter("Pc_arb_name", sArabicAccountName),
                            new OracleParameter("Pc_eng_name", sEnglishAccountName),
                            new OracleParameter("Pc_acc_no", sAccountNo),
                            new OracleParameter("Pc_acc_type", sAccountType),
                            new OracleParameter("Pc_cur_code", sCurCode),
                            new OracleParameter("Pc_Bank_branch", iBankBranchCode),
                            new OracleParameter("Pc_User_Grp", sUserGroup),
                            new OracleParameter("Pc_User", sUserName),
                            new OracleParameter("Pc_term_id", sTermId),
                            new OracleParameter("prm_id", iBankAccount),
                            new OracleParameter("prm_datatype", inDataType)
                        }
                    };
                    OraComm.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            return false;
        }


        /// <summary>
        /// Deletes account iBankAccount with user details and returns the ck_delete output through
        /// the shared ick_deleted field, or -1.
        /// </summary>
        public int DeleteBankAccount()
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand("AC_Delete_BANKS_ACCOUNTS", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("pc_Bank_Account_Code", iBankAccount),
                            new OracleParameter("pc_User_Grp", sUserGroup),
                            new OracleParameter("pc_user", sUserName),
                            new OracleParameter("pc_Term_Id", sTermId)
                        }
                    };

                    OracleParameter OraPrm = new OracleParameter("ck_delete", OracleDbType.Int32, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.ExecuteNonQuery();


                    try
                    {
                        ick_deleted = Convert.ToInt32(OraPrm.Value.ToString());
                    }
                    catch
                    {
                        ick_deleted = -1;
                    }
                }
                else
                    ick_deleted = -1;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            return ick_deleted;
        }

        /// <summary>
        /// Records a bank entry for department iDepartmentId and bank branch iBankBranchCode with
        /// the trend type, currency code, card number and check date and value, all sent as stored.
        /// It returns the new id in iBankTrends. The check value goes over as a string, so a caller
        /// holding a number formats it first.
        /// </summary>
        public int InsertBankTrends()
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand("AC_insert_BANK_TRENDS", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("pc_Company_Department_Code", iDepartmentId),
                            new OracleParameter("pc_BANK_ID", iBankBranchCode),
                            new OracleParameter("pc_TRENDS_TYPE", sTrendsType),
                            new OracleParameter("pc_Currency", sCurCode),
                            new OracleParameter("pc_CC_NO", sCeaditCardNo),
                            new OracleParameter("pc_CH_DATE", sBankCheckDate),
                            new OracleParameter("pc_CH_VALUE", sBankCheckValue),
                            new OracleParameter("pc_user_grp", sUserGroup),
                            new OracleParameter("pc_user", sUserName),
                            new OracleParameter("pc_term_id", sTermId)
                        }
                    };

                    // Added after the ten inputs, as the final positional parameter.
                    OracleParameter OraPrm = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.ExecuteNonQuery();


                    try
                    {
                        iBankTrends = Convert.ToInt32(OraPrm.Value.ToString());
                    }
                    catch
                    {
                        iBankTrends = -1;
                    }
                }
                else
                    iBankTrends = -1;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }

            return iBankTrends;
        }

        /// <summary>
        /// Reads rows through HC_Get_SYS_VARS with the same cursor, language, where and data type
        /// layout as the other getters. Like them, it writes no field, so its result exists only in
        /// the returned table.
        /// </summary>
        public DataTable GetSysVars(int intDataType)
        {
            OracleDataAdapter OraAdp = new OracleDataAdapter();
            OracleConnection ConnToDB;
            DataTable tblTemp = new DataTable();
            ConnectionOracle clsConnDB = new ConnectionOracle();

            ConnToDB = new OracleConnection();

            try
            {
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand
                    {
                        Connection = ConnToDB,
                        CommandText = "HC_Get_SYS_VARS",
                        CommandType = CommandType.StoredProcedure
                    };
                    OracleParameter OraPrm = new OracleParameter("refcur_SYS_VARS", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    OraComm.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    OraComm.Parameters.Add(new OracleParameter("datatype", intDataType));
                    OraAdp.TableMappings.Add("Table", "tblSysVars");
                    OraAdp.SelectCommand = OraComm;

                    tblTemp.Clear();
                    OraAdp.Fill(tblTemp);
                    OraComm.Parameters.Clear();
                }
            }
            catch (OracleException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            return tblTemp;
        }

        /// <summary>
        /// Records an opening balance for section iDepartmentId and chart entry sChartofAccount on
        /// BalanceDate with the two values, and returns the new id in iBeginningBalance, or -1.
        /// </summary>
        public int InsertBeginningBalance()
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();

            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    // The initializer converts sChartofAccount with Convert.ToInt32 while building
                    // the command. "4101" sends 4101 and the failure text "-1" sends -1, but text
                    // that is not a whole number throws FormatException and a value outside the
                    // Int32 range throws OverflowException. This happens inside the try, so the
                    // exception is rethrown after disconnecting, and no procedure runs.
                    OracleCommand OraComm = new OracleCommand("AC_insert_Beginning_Balance", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("pc_department", iDepartmentId),
                            new OracleParameter("pc_CHART_ACCOUNT_CDOE", Convert.ToInt32(sChartofAccount) ),
                            new OracleParameter("pc_DATE", sBalanceDate),
                            new OracleParameter("pc_VALE_CC", dValueByCurrentCurrency),
                            new OracleParameter("pc_VALE_COAC", dValueByCurrencyAccount),
                            new OracleParameter("pc_user_grp", sUserGroup),
                            new OracleParameter("pc_user", sUserName),
                            new OracleParameter("pc_term_id", sTermId)
                        }
                    };


                    // Added after the eight inputs, so the procedure's last parameter receives the
                    // id.
                    OracleParameter OraPrm = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.ExecuteNonQuery();


                    try
                    {
                        iBeginningBalance = Convert.ToInt32(OraPrm.Value.ToString());
                    }
                    catch
                    {
                        iBeginningBalance = -1;
                    }
                }
                else
                    iBeginningBalance = -1;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }

            return iBeginningBalance;
        }

        /// <summary>
        /// Sends the same eight inputs as InsertBeginningBalance, including the same
        /// Convert.ToInt32 of sChartofAccount, then iBeginningBalance as prm_id and inDataType.
        /// Returns true once the call completes.
        /// </summary>
        public bool UpdateBeginningBalance(int inDataType)
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand("AC_Update_BEGINNING_BALANCE", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("pc_department", iDepartmentId),
                            new OracleParameter("pc_CHART_ACCOUNT_CDOE", Convert.ToInt32( sChartofAccount)),
                            new OracleParameter("pc_DATE", sBalanceDate),
                            new OracleParameter("pc_VALE_CC", dValueByCurrentCurrency),
                            new OracleParameter("pc_VALE_COAC", dValueByCurrencyAccount),
                            new OracleParameter("pc_user_grp", sUserGroup),
                            new OracleParameter("pc_user", sUserName),
                            new OracleParameter("pc_term_id", sTermId),
                            new OracleParameter("prm_id", iBeginningBalance),
                            new OracleParameter("prm_datatype", inDataType)
                        }
                    };
                    OraComm.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }

            return false;
        }

        // tblBeginningBalance
        public DataTable GetBeginningBalance(int intDataType)
        {
            // Reads beginning balances through AC_Get_BEGINNING_BALANCE in the standard
            // four-parameter order.
            OracleDataAdapter OraAdp = new OracleDataAdapter();
            OracleConnection ConnToDB;
            DataTable tblTemp = new DataTable();
            ConnectionOracle clsConnDB = new ConnectionOracle();

            ConnToDB = new OracleConnection();

            try
            {
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand
                    {
                        Connection = ConnToDB,
                        CommandText = "AC_Get_BEGINNING_BALANCE",
                        CommandType = CommandType.StoredProcedure
                    };
                    OracleParameter OraPrm = new OracleParameter("refcur_BEGINNING_BALANCE", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    OraComm.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    OraComm.Parameters.Add(new OracleParameter("datatype", intDataType));
                    OraAdp.TableMappings.Add("Table", "tblBeginningBalance");
                    OraAdp.SelectCommand = OraComm;

                    tblTemp.Clear();
                    OraAdp.Fill(tblTemp);
                    OraComm.Parameters.Clear();
                }
            }
            catch (OracleException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            return tblTemp;
        }

        /// <summary>
        /// Updates the entry whose id is sChartofAccount, sent as text for prm_id, with section,
        /// names, currency, cash flow flag, bank account and status. AccountNoChart is not part of
        /// this call. Unlike the balance and budget methods, no integer conversion happens, so any
        /// text in sChartofAccount reaches the procedure.
        /// </summary>
        public bool UpdateChartOfAccount(int inDataType)
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand("AC_Update_CHART_OF_ACCOUNTS", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("pc_SN_ID", iDepartmentId),
                            new OracleParameter("pc_ARB_NAME", sArabicNameChart),
                            new OracleParameter("pc_ENG_NAME", sEnglishNameChart),
                            new OracleParameter("pc_CUR_CODE", sCurCode),
                            new OracleParameter("pc_CASH_FLOW_FLAG", sCashFlow),
                            new OracleParameter("pc_BANK_ACC_CODE", iBankAccount),
                            new OracleParameter("pc_STATUS", sChartStatus),
                            new OracleParameter("pc_USER_GRP", sUserGroup),
                            new OracleParameter("pc_USER", sUserName),
                            new OracleParameter("pc_TERM_ID", sTermId),
                            new OracleParameter("prm_id", sChartofAccount),
                            new OracleParameter("prm_datatype", inDataType)

                        }
                    };
                    OraComm.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }

            return false;
        }


        /// <summary>
        /// Deletes the chart entry identified by the text in sChartofAccount together with section
        /// iDepartmentId, and returns the ck_delete output through ick_deleted, or -1.
        /// </summary>
        public int DeleteChartOfAccount()
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand("AC_Delete_CHART_OF_ACCOUNTS", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("Pc_Account_No", sChartofAccount),
                            new OracleParameter("pc_SN_ID", iDepartmentId),
                            new OracleParameter("Pc_User_Grp", sUserGroup),
                            new OracleParameter("Pc_User", sUserName),
                            new OracleParameter("Pc_Term_Id", sTermId)
                        }
                    };

                    OracleParameter OraPrm = new OracleParameter("ck_delete", OracleDbType.Int32, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.ExecuteNonQuery();

                    try
                    {
                        ick_deleted = Convert.ToInt32(OraPrm.Value.ToString());
                    }
                    catch
                    {
                        ick_deleted = -1;
                    }
                }
                else
                    ick_deleted = -1;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            return ick_deleted;
        }

        /// <summary>
        /// Same parameter layout as InsertBeginningBalance, but it reads BudgetDate instead of
        /// BalanceDate and writes the new id to iBudget. The two value fields are shared with the
        /// balance methods.
        /// </summary>
        public int InsertBudget()
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();

            // insert into BUDGET  table
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    // As in InsertBeginningBalance, Convert.ToInt32(sChartofAccount) runs while
                    // the command is being built, so non-numeric text stops the call before the
                    // procedure executes.
                    OracleCommand OraComm = new OracleCommand("AC_insert_Budget", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("pc_department", iDepartmentId),
                            new OracleParameter("pc_CHART_ACCOUNT_CDOE", Convert.ToInt32(sChartofAccount)),
                            new OracleParameter("pc_DATE", sBudgetDate),
                            new OracleParameter("pc_VALE_CC", dValueByCurrentCurrency),
                            new OracleParameter("pc_VALE_COAC", dValueByCurrencyAccount),
                            new OracleParameter("pc_user_grp", sUserGroup),
                            new OracleParameter("pc_user", sUserName),
                            new OracleParameter("pc_term_id", sTermId)
                        }
                    };


                    OracleParameter OraPrm = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.ExecuteNonQuery();


                    try
                    {
                        // For example, a returned 88 sets iBudget = 88, which UpdateBudget then
                        // sends as prm_id.
                        iBudget = Convert.ToInt32(OraPrm.Value.ToString());
                    }
                    catch
                    {
                        iBudget = -1;
                    }
                }
                else
                    iBudget = -1;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }

            return iBudget;
        }

        /// <summary>
        /// Resends the budget inputs with the same conversion of sChartofAccount, then iBudget as
        /// prm_id and inDataType. Returns true once ExecuteNonQuery completes and false without a
        /// connection.
        /// </summary>
        public bool UpdateBudget(int inDataType)
        {
            OracleConnection ConnToDB = null;
            ConnectionOracle clsConnDB = new ConnectionOracle();
            try
            {
                ConnToDB = new OracleConnection();
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand("AC_Update_BUDGET", ConnToDB)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                        {
                            new OracleParameter("pc_department", iDepartmentId),
                            new OracleParameter("pc_CHART_ACCOUNT_CDOE", Convert.ToInt32( sChartofAccount)),
                            new OracleParameter("pc_DATE", sBudgetDate),
                            new OracleParameter("pc_VALE_CC", dValueByCurrentCurrency),
                            new OracleParameter("pc_VALE_COAC", dValueByCurrencyAccount),
                            new OracleParameter("pc_user_grp", sUserGroup),
                            new OracleParameter("pc_user", sUserName),
                            new OracleParameter("pc_term_id", sTermId),
                            new OracleParameter("prm_id", iBudget),
                            new OracleParameter("prm_datatype", inDataType)
                        }
                    };
                    OraComm.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }

            return false;
        }

        // tblBudget
        public DataTable GetBudget(int intDataType)
        {
            // Reads budget rows through AC_Get_BUDGET with the cursor, language, where text and
            // data type in that positional order.
            OracleDataAdapter OraAdp = new OracleDataAdapter();
            OracleConnection ConnToDB;
            DataTable tblTemp = new DataTable();
            ConnectionOracle clsConnDB = new ConnectionOracle();

            ConnToDB = new OracleConnection();

            try
            {
                if (clsConnDB.ConnectToDB(ref ConnToDB))
                {
                    OracleCommand OraComm = new OracleCommand
                    {
                        Connection = ConnToDB,
                        CommandText = "AC_Get_BUDGET",
                        CommandType = CommandType.StoredProcedure
                    };
                    OracleParameter OraPrm = new OracleParameter("refcur_BUDGET", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    OraComm.Parameters.Add(OraPrm);
                    OraComm.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    OraComm.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    OraComm.Parameters.Add(new OracleParameter("datatype", intDataType));
                    OraAdp.TableMappings.Add("Table", "tblBudget");
                    OraAdp.SelectCommand = OraComm;

                    tblTemp.Clear();
                    OraAdp.Fill(tblTemp);
                    OraComm.Parameters.Clear();
                }
            }
            catch (OracleException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                clsConnDB.DisconnectDB(ref ConnToDB);
            }
            return tblTemp;
        }
    }
}
