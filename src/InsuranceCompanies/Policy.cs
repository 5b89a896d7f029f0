/*
 * Moves one insurance policy record, and its links to medical centers, between the fields below
 * and Oracle stored procedures. Callers set properties, then call a method. Each method opens its
 * own connection through ConnectionOracle, builds a stored-procedure command from the current
 * field values, runs it, and closes the connection in a finally block. The insert methods write
 * the code returned by the procedure back into InsurancePolicyCode or PolicyGrantingCode, so a
 * later update or delete on the same instance targets that row. The two get methods return a
 * DataTable read from a ref cursor, filtered by Language, WhereStatment and a data-type argument.
 */
using Oracle.DataAccess.Client;
using FinancialLibrary.General;
using System.Data;
using System;

namespace FinancialLibrary.InsuranceCompanies
{

    /// <summary>
    /// No connection object is kept between calls, so one instance can be reused for several calls
    /// in a row; each call reads the fields as they are at that moment.
    /// </summary>
    public class Policy
    {

        /// <summary>
        /// Sent as prmlang to both get procedures, and stays 'E' when never set.
        /// </summary>
        char cLanguage = 'E';
        /// <summary>
        /// Passed unchanged as prmWHERE to both get procedures, and is an empty string unless a
        /// caller sets it.
        /// </summary>
        string sWhereStatment = "";
        /// <summary>
        /// Together with sUserName and sTermId, this is sent by every insert and update and by the
        /// policy delete as pc_user_grp, pc_user and pc_term_id; DeletePolicyNetwork sends none of
        /// them.
        /// </summary>
        string sUserGroup = "";
        string sUserName = "";
        string sTermId = "";

        string sInsurancePolicyEnglishName = "";
        string sInsurancePolicyArabicName = "";
        /// <summary>
        /// Sent as pc_Limited_unLimited by insert and update; which values are accepted is decided
        /// by the procedures.
        /// </summary>
        string sLimited_unLimited = "";

        string sInsurancePolicyClass = "";

        /// <summary>
        /// Filled by InsertInsurancePolicy from the procedure output (or -1), then read as prm_id
        /// by UpdateInsurancePolicy and as Pc_insurance_policy_code by DeleteInsurancePolicy; it is
        /// 0 on an instance where neither happened nor the property was set.
        /// </summary>
        int iInsurancePolicyCode;
        int iInsuranceComapnyId;

        /// <summary>
        /// Ceilings are whole numbers, and each maps to one pc_..._CEILING parameter of the insert
        /// and update procedures.
        /// </summary>
        int iInsurancePolicyMonthlyCeiling;
        int iInsurancePolicyYearlyCeiling;
        int iInsurancePolicyOBSCeiling;
        int iInsurancePolicyChronicCeiling;
        int iInsurancePolicyDentalCeiling;
        int iInsurancePolicyOpticalCeiling;

        /// <summary>
        /// Sent as Pc_General_Surgery_Ceiling on insert but as Pc_Surgery_Ceiling on update; with
        /// positional binding only its place in the Add order decides which procedure parameter
        /// receives it.
        /// </summary>
        int iInsurancePolicySurgeryCeiling;

        /// <summary>
        /// Include flags are plain strings sent as pc_INCULDE_...; nothing here checks their
        /// content.
        /// </summary>
        string sInsurancePolicyIncludeDental = "";
        string sInsurancePolicyIncludeOBS = "";
        string sInsurancePolicyIncludeOptical = "";

        string sInsurancePolicyIncludeSurgery = "";

        /// <summary>
        /// Coverage values are ints; iInsurancePolicyCoverageOperations below is the one sent as
        /// pc_coverage_surgery.
        /// </summary>
        int iInsurancePolicyCoverageNormal;
        int iInsurancePolicyCoverageOBS;
        int iInsurancePolicyCoverageOptical;
        int iInsurancePolicyCoverageDental;
        int iInsurancePolicyCoverageOperations;
        string sInsurancePolicyAdmitionRoom = "";

                              /// <summary>
                              /// Filled by InsertPolicyGranting (or -1), then read as prm_id by
                              /// UpdatePolicyNetwork and as Pc_Policy_Network_CODE by
                              /// DeletePolicyNetwork.
                              /// </summary>
                              int iPolicyGrantingCode;
                       /// <summary>
                       /// Sent as pc_MEDICAL_CENTER_CODE by the granting insert and update.
                       /// </summary>
                       int iGrantMedicalCenterCode;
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

public string Limited_unLimited
{
    get { return sLimited_unLimited; }
    set { sLimited_unLimited = value; }
}

public int InsurancePolicyCode
{
    get { return iInsurancePolicyCode; }
    set { iInsurancePolicyCode = value; }
}

public int InsurancePolicyCoverageOperations
{
    get { return iInsurancePolicyCoverageOperations; }
    set { iInsurancePolicyCoverageOperations = value; }
}

public int InsuranceComapnyId
{
    get { return iInsuranceComapnyId; }
    set { iInsuranceComapnyId = value; }
}

public string InsurancePolicyEnglishName
{
    get { return sInsurancePolicyEnglishName; }
    set { sInsurancePolicyEnglishName = value; }
}

public string InsurancePolicyArabicName
{
    get { return sInsurancePolicyArabicName; }
    set { sInsurancePolicyArabicName = value; }
}

public string InsurancePolicyClass
{
    get { return sInsurancePolicyClass; }
    set { sInsurancePolicyClass = value; }
}


public int InsurancePolicyMonthlyCeiling
{
    get { return iInsurancePolicyMonthlyCeiling; }
    set { iInsurancePolicyMonthlyCeiling = value; }
}

public int InsurancePolicyYearlyCeiling
{
    get { return iInsurancePolicyYearlyCeiling; }
    set { iInsurancePolicyYearlyCeiling = value; }
}

public int InsurancePolicyOBSCeiling
{
    get { return iInsurancePolicyOBSCeiling; }
    set { iInsurancePolicyOBSCeiling = value; }
}

public int InsurancePolicyChronicCeiling
{
    get { return iInsurancePolicyChronicCeiling; }
    set { iInsurancePolicyChronicCeiling = value; }
}

public int InsurancePolicyDentalCeiling
{
    get { return iInsurancePolicyDentalCeiling; }
    set { iInsurancePolicyDentalCeiling = value; }
}

public int InsurancePolicyOpticalCeiling
{
    get { return iInsurancePolicyOpticalCeiling; }
    set { iInsurancePolicyOpticalCeiling = value; }
}

public int InsurancePolicySurgeryCeiling
{
    get { return iInsurancePolicySurgeryCeiling; }
    set { iInsurancePolicySurgeryCeiling = value; }
}

public string InsurancePolicyIncludeDental
{
    get { return sInsurancePolicyIncludeDental; }
    set { sInsurancePolicyIncludeDental = value; }
}

public string InsurancePolicyIncludeOBS
{
    get { return sInsurancePolicyIncludeOBS; }
    set { sInsurancePolicyIncludeOBS = value; }
}

public string InsurancePolicyIncludeOptical
{
    get { return sInsurancePolicyIncludeOptical; }
    set { sInsurancePolicyIncludeOptical = value; }
}

public string InsurancePolicyIncludeSurgery
{
    get { return sInsurancePolicyIncludeSurgery; }
    set { sInsurancePolicyIncludeSurgery = value; }
}

public int InsurancePolicyCoverageNormal
{
    get { return iInsurancePolicyCoverageNormal; }
    set { iInsurancePolicyCoverageNormal = value; }
}

public int InsurancePolicyCoverageOBS
{
    get { return iInsurancePolicyCoverageOBS; }
    set { iInsurancePolicyCoverageOBS = value; }
}

public int InsurancePolicyCoverageOptical
{
    get { return iInsurancePolicyCoverageOptical; }
    set { iInsurancePolicyCoverageOptical = value; }
}

public int InsurancePolicyCoverageDental
{
    get { return iInsurancePolicyCoverageDental; }
    set { iInsurancePolicyCoverageDental = value; }
}

public string InsurancePolicyAdmitionRoom
{
    get { return sInsurancePolicyAdmitionRoom; }
    set { sInsurancePolicyAdmitionRoom = value; }
}

public int PolicyGrantingCode
{
    get { return iPolicyGrantingCode; }
    set { iPolicyGrantingCode = value; }
}

public int GrantMedicalCenterCode
{
    get { return iGrantMedicalCenterCode; }
    set { iGrantMedicalCenterCode = value; }
}

/// <summary>
/// The policy code sent with a granting row as pc_POLICY_CODE. It is a separate field from
/// InsurancePolicyCode, which the granting methods never read, so linking a newly inserted policy
/// means copying its code here.
/// </summary>
public int GrantPolicyCode
{
    get { return iGrantPolicyCode; }
    set { iGrantPolicyCode = value; }
}

int iGrantPolicyCode;















        /// <summary>
        /// Inserts a policy from the current fields and returns its new code, which is also stored
        /// in InsurancePolicyCode. It returns -1 when ConnectToDB returns false or when the output
        /// cannot be converted to an int. Errors thrown during execution reach the caller after the
        /// connection is closed. Example: if the procedure sets prm_id to "42", the method returns
        /// 42, and a later UpdateInsurancePolicy on this instance targets row 42.
        /// </summary>
        public int InsertInsurancePolicy()
        {

            OracleConnection Con;
            ConnectionOracle ConDB = new ConnectionOracle();
            Con = new OracleConnection();

            try
            {
                // ConnectToDB receives Con by reference, so it may replace the connection created
                // above; the command below uses whatever Con holds on return.
                if (ConDB.ConnectToDB(ref Con))
                {
                    // ODP.NET binds parameters by position unless BindByName is set, so the order
                    // of the Add calls below must match the procedure's parameter list; the names
                    // play no part in matching.
                    OracleCommand cmmd = new OracleCommand("HC_insert_INSURANCE_POLICIES", Con);
                    cmmd.CommandType = CommandType.StoredProcedure;

                    cmmd.Parameters.Add(new OracleParameter("pc_INS_COMP_ID", iInsuranceComapnyId));
                    cmmd.Parameters.Add(new OracleParameter("pc_E_NAME", sInsurancePolicyEnglishName));
                    cmmd.Parameters.Add(new OracleParameter("pc_A_NAME", sInsurancePolicyArabicName));
                    cmmd.Parameters.Add(new OracleParameter("pc_Limited_unLimited", sLimited_unLimited));

                    cmmd.Parameters.Add(new OracleParameter("pc_CLASS", sInsurancePolicyClass));

                    cmmd.Parameters.Add(new OracleParameter("pc_MONTHLY_CEILING", iInsurancePolicyMonthlyCeiling));
                    cmmd.Parameters.Add(new OracleParameter("pc_YEARLY_CEILING", iInsurancePolicyYearlyCeiling));
                    cmmd.Parameters.Add(new OracleParameter("pc_OBS_CEILING", iInsurancePolicyOBSCeiling));
                    cmmd.Parameters.Add(new OracleParameter("pc_CHRONIC_CEILING", iInsurancePolicyChronicCeiling));
                    cmmd.Parameters.Add(new OracleParameter("pc_DENTAL_CEILING", iInsurancePolicyDentalCeiling));
                    cmmd.Parameters.Add(new OracleParameter("pc_OPTICAL_CEILING", iInsurancePolicyOpticalCeiling));

                    cmmd.Parameters.Add(new OracleParameter("Pc_General_Surgery_Ceiling", iInsurancePolicySurgeryCeiling));


                    cmmd.Parameters.Add(new OracleParameter("pc_INCULDE_DENTAL", sInsurancePolicyIncludeDental));
                    cmmd.Parameters.Add(new OracleParameter("pc_INCULDE_OBS", sInsurancePolicyIncludeOBS));
                    cmmd.Parameters.Add(new OracleParameter("pc_INCULDE_OPTICAL", sInsurancePolicyIncludeOptical));

                    cmmd.Parameters.Add(new OracleParameter("Pc_Inculde_Surgery", sInsurancePolicyIncludeSurgery));


                    cmmd.Parameters.Add(new OracleParameter("pc_COVERAGE_NORM", iInsurancePolicyCoverageNormal));
                    cmmd.Parameters.Add(new OracleParameter("pc_COVERAGE_OBS", iInsurancePolicyCoverageOBS));
                    cmmd.Parameters.Add(new OracleParameter("pc_COVERAGE_OPTICAL", iInsurancePolicyCoverageOptical));
                    cmmd.Parameters.Add(new OracleParameter("pc_COVERAGE_DENTAL", iInsurancePolicyCoverageDental));
                    cmmd.Parameters.Add(new OracleParameter("pc_coverage_surgery", iInsurancePolicyCoverageOperations));

                    cmmd.Parameters.Add(new OracleParameter("pc_ADMITION_ROOM", sInsurancePolicyAdmitionRoom));

                    cmmd.Parameters.Add(new OracleParameter("pc_user_grp", sUserGroup));
                    // UserName and TermId are read through the properties, which return the same
                    // fields as sUserName and sTermId.
                    cmmd.Parameters.Add(new OracleParameter("pc_user", UserName));
                    cmmd.Parameters.Add(new OracleParameter("pc_term_id", TermId));

                    // The new code comes back as text in a Varchar2 output parameter. Size gives
                    // the provider a 2000-character buffer, which ODP.NET needs for a
                    // variable-length output.
                    OracleParameter outPara = new OracleParameter("prm_id", OracleDbType.Varchar2, ParameterDirection.Output);
                    outPara.Size = 2000;
                    cmmd.Parameters.Add(outPara);

                    cmmd.ExecuteNonQuery();
                    // The conversion is guarded on its own so that a missing or non-numeric
                    // output, or a number outside the int range, yields -1 instead of an
                    // exception.
                    try
                    {
                        iInsurancePolicyCode = System.Convert.ToInt32(outPara.Value.ToString());

                    }
                    catch
                    {
                        
                        iInsurancePolicyCode = -1;

                    }
                }
                else
                    iInsurancePolicyCode = -1;
            }
            catch (Exception ex)
            {
                throw ex;                
            }
            finally
            {
                // Runs on every path, including the exception path, so the connection is released
                // before either the result or the error leaves the method.
                ConDB.DisconnectDB(ref Con);
            }


    
            return iInsurancePolicyCode;    

        }




        /// <summary>
        /// Updates the row identified by InsurancePolicyCode with all current field values.
        /// inDataType is forwarded as prm_datatype, and its effect is decided by the procedure.
        /// Returns true once the procedure has run and false only when ConnectToDB returns false;
        /// execution errors propagate to the caller.
        /// </summary>
        public bool UpdateInsurancePolicy(int inDataType)
        {

            OracleConnection Con;
            ConnectionOracle ConDB = new ConnectionOracle();
            Con = new OracleConnection();

            try
            {
                if (ConDB.ConnectToDB(ref Con))
                {
                    OracleCommand cmmd = new OracleCommand("HC_Update_INSURANCE_POLICIES", Con);
                    cmmd.CommandType = CommandType.StoredProcedure;

                    cmmd.Parameters.Add(new OracleParameter("pc_INS_COMP_ID", iInsuranceComapnyId));
                    cmmd.Parameters.Add(new OracleParameter("pc_E_NAME", sInsurancePolicyEnglishName));
                    cmmd.Parameters.Add(new OracleParameter("pc_A_NAME", sInsurancePolicyArabicName));
                    cmmd.Parameters.Add(new OracleParameter("pc_Limited_unLimited", sLimited_unLimited));
                    cmmd.Parameters.Add(new OracleParameter("pc_CLASS", sInsurancePolicyClass));

                    cmmd.Parameters.Add(new OracleParameter("pc_MONTHLY_CEILING", iInsurancePolicyMonthlyCeiling));
                    cmmd.Parameters.Add(new OracleParameter("pc_YEARLY_CEILING", iInsurancePolicyYearlyCeiling));
                    cmmd.Parameters.Add(new OracleParameter("pc_OBS_CEILING", iInsurancePolicyOBSCeiling));
                    cmmd.Parameters.Add(new OracleParameter("pc_CHRONIC_CEILING", iInsurancePolicyChronicCeiling));
                    cmmd.Parameters.Add(new OracleParameter("pc_DENTAL_CEILING", iInsurancePolicyDentalCeiling));
                    cmmd.Parameters.Add(new OracleParameter("pc_OPTICAL_CEILING", iInsurancePolicyOpticalCeiling));

                    cmmd.Parameters.Add(new OracleParameter("Pc_Surgery_Ceiling", iInsurancePolicySurgeryCeiling));


                    cmmd.Parameters.Add(new OracleParameter("pc_INCULDE_DENTAL", sInsurancePolicyIncludeDental));
                    cmmd.Parameters.Add(new OracleParameter("pc_INCULDE_OBS", sInsurancePolicyIncludeOBS));
                    cmmd.Parameters.Add(new OracleParameter("pc_INCULDE_OPTICAL", sInsurancePolicyIncludeOptical));
                    cmmd.Parameters.Add(new OracleParameter("Pc_Inculde_Surgery", sInsurancePolicyIncludeSurgery));


                    cmmd.Parameters.Add(new OracleParameter("pc_COVERAGE_NORM", iInsurancePolicyCoverageNormal));
                    cmmd.Parameters.Add(new OracleParameter("pc_COVERAGE_OBS", iInsurancePolicyCoverageOBS));
                    cmmd.Parameters.Add(new OracleParameter("pc_COVERAGE_OPTICAL", iInsurancePolicyCoverageOptical));
                    cmmd.Parameters.Add(new OracleParameter("pc_COVERAGE_DENTAL", iInsurancePolicyCoverageDental));
                    cmmd.Parameters.Add(new OracleParameter("pc_coverage_surgery", iInsurancePolicyCoverageOperations));

                    cmmd.Parameters.Add(new OracleParameter("pc_ADMITION_ROOM", sInsurancePolicyAdmitionRoom));

                    cmmd.Parameters.Add(new OracleParameter("pc_user_grp", sUserGroup));
                    cmmd.Parameters.Add(new OracleParameter("pc_user", UserName));
                    cmmd.Parameters.Add(new OracleParameter("pc_term_id", TermId));


                    // prm_id and prm_datatype are added last, so under positional binding they
                    // must stay at the end to line up with the procedure's final two parameters.
                    cmmd.Parameters.Add(new OracleParameter("prm_id", iInsurancePolicyCode));
                    cmmd.Parameters.Add(new OracleParameter("prm_datatype", inDataType));

                    cmmd.ExecuteNonQuery();
                    // Returning from inside the try still runs the finally block, so the
                    // connection is closed before true reaches the caller.
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ConDB.DisconnectDB(ref Con);
            }



            return false;

        }














        /// <summary>
        /// Fetches policies through a ref cursor, with intDataType forwarded as datatype. When
        /// ConnectToDB returns false, the method returns the new empty DataTable rather than null,
        /// so an empty table covers both a failed connection and no matching rows.
        /// </summary>
        public DataTable GetInsurancePolicy(int intDataType)
        {
            OracleDataAdapter Adap = new OracleDataAdapter();
            OracleConnection Con;

            DataTable dt = new DataTable();
            ConnectionOracle ConDB = new ConnectionOracle();
            Con = new OracleConnection();

            try
            {
                if (ConDB.ConnectToDB(ref Con))
                {
                    OracleCommand cmmd = new OracleCommand();
                    cmmd.Connection = Con;
                    cmmd.CommandText = "HC_GET_INSURANCE_POLICY";
                    cmmd.CommandType = CommandType.StoredProcedure;

                    // The cursor is added first so that, under positional binding, it fills the
                    // procedure's first parameter; DBNull is only the initial value, since the
                    // procedure supplies the cursor.
                    OracleParameter outPara = new OracleParameter("refcur_Policy", OracleDbType.RefCursor, System.DBNull.Value, ParameterDirection.Output);
                    cmmd.Parameters.Add(outPara);

                    cmmd.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    cmmd.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    cmmd.Parameters.Add(new OracleParameter("datatype", intDataType));


                    // Maps the adapter's default source table name "Table" to tblPOLICY.
                    Adap.TableMappings.Add("Table", "tblPOLICY");
                    Adap.SelectCommand = cmmd;

                    dt.Clear();
                    // Fill runs the command and copies the rows of the output ref cursor into dt,
                    // taking its columns from the cursor's select list.
                    Adap.Fill(dt);

                    // Cleared only after Fill, once the cursor rows are already copied into dt.
                    cmmd.Parameters.Clear();
                }
            }

            catch (OracleException oraexp)
            {
                throw oraexp;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ConDB.DisconnectDB(ref Con);
            }
            return dt;
        }



        /// <summary>
        /// Deletes the policy whose code is in InsurancePolicyCode and passes the user fields with
        /// it. Returns true after the procedure runs and false only when ConnectToDB returns false.
        /// An instance that never set the code sends 0.
        /// </summary>
        public bool DeleteInsurancePolicy()
        {

            OracleConnection Con;
            ConnectionOracle ConDB = new ConnectionOracle();
            Con = new OracleConnection();

            try
            {
                if (ConDB.ConnectToDB(ref Con))
                {
                    OracleCommand cmmd = new OracleCommand("HC_delete_INSURANCE_POLICIES", Con);
                    cmmd.CommandType = CommandType.StoredProcedure;

                    cmmd.Parameters.Add(new OracleParameter("Pc_insurance_policy_code", iInsurancePolicyCode));

                    cmmd.Parameters.Add(new OracleParameter("pc_user_grp", sUserGroup));
                    cmmd.Parameters.Add(new OracleParameter("pc_user", UserName));
                    cmmd.Parameters.Add(new OracleParameter("pc_term_id", TermId));

                    cmmd.ExecuteNonQuery();
                    return true;


                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ConDB.DisconnectDB(ref Con);
            }

            return false;

        }





        /// <summary>
        /// Links a policy to a medical center using GrantPolicyCode and GrantMedicalCenterCode. It
        /// returns the new granting code and stores it in PolicyGrantingCode. It returns -1 in the
        /// same cases as InsertInsurancePolicy: no connection, or an output that does not convert
        /// to an int.
        /// </summary>
        public int InsertPolicyGranting()
        {

            OracleConnection Con;
            ConnectionOracle ConDB = new ConnectionOracle();
            Con = new OracleConnection();

            try
            {
                if (ConDB.ConnectToDB(ref Con))
                {
                    OracleCommand cmmd = new OracleCommand("HC_insert_POLICY_GRANTING", Con);
                    cmmd.CommandType = CommandType.StoredProcedure;

                    cmmd.Parameters.Add(new OracleParameter("pc_MEDICAL_CENTER_CODE", iGrantMedicalCenterCode));
                    cmmd.Parameters.Add(new OracleParameter("pc_POLICY_CODE", iGrantPolicyCode));

                    cmmd.Parameters.Add(new OracleParameter("pc_USER_GRP", sUserGroup));
                    cmmd.Parameters.Add(new OracleParameter("pc_USER", UserName));
                    cmmd.Parameters.Add(new OracleParameter("pc_TERM_ID", TermId));


                    // Uses the same 2000-character Varchar2 output buffer as the policy insert;
                    // the text is converted to an int below.
                    OracleParameter outPara = new OracleParameter("prm_id", OracleDbType.Varchar2, ParameterDirection.Output);
                    outPara.Size = 2000;
                    cmmd.Parameters.Add(outPara);

                    cmmd.ExecuteNonQuery();
                    try
                    {
                        // For example, an output of "7" sets PolicyGrantingCode to 7, which
                        // UpdatePolicyNetwork and DeletePolicyNetwork then send as the row key.
                        iPolicyGrantingCode = System.Convert.ToInt32(outPara.Value.ToString());

                    }
                    catch
                    {
                        
                        iPolicyGrantingCode = -1;

                    }
                }
                else
                    iPolicyGrantingCode = -1;
            }
            catch (Exception ex)
            {
                throw ex;                
            }
            finally
            {
                ConDB.DisconnectDB(ref Con);
            }

    
            return iPolicyGrantingCode;    

        }





        /// <summary>
        /// Follows the same flow as GetInsurancePolicy against HC_Get_POLICY_GRANTING: cursor
        /// first, then prmlang, prmWHERE and datatype in that order. It returns an empty table when
        /// no connection is made.
        /// </summary>
        public DataTable GetPolicyGranting(int intDataType)
        {
            OracleDataAdapter Adap = new OracleDataAdapter();
            OracleConnection Con;

            DataTable dt = new DataTable();
            ConnectionOracle ConDB = new ConnectionOracle();
            Con = new OracleConnection();

            try
            {
                if (ConDB.ConnectToDB(ref Con))
                {
                    OracleCommand cmmd = new OracleCommand();
                    cmmd.Connection = Con;
                    cmmd.CommandText = "HC_Get_POLICY_GRANTING";
                    cmmd.CommandType = CommandType.StoredProcedure;

                    OracleParameter outPara = new OracleParameter("refcur_POLICY_GRANTING", OracleDbType.RefCursor, System.DBNull.Value, ParameterDirection.Output);
                    cmmd.Parameters.Add(outPara);

                    cmmd.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    cmmd.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    cmmd.Parameters.Add(new OracleParameter("datatype", intDataType));


                    // Granting rows use the same tblPOLICY mapping as the policy query.
                    Adap.TableMappings.Add("Table", "tblPOLICY");
                    Adap.SelectCommand = cmmd;

                    dt.Clear();
                    Adap.Fill(dt);

                    cmmd.Parameters.Clear();
                }
            }

            catch (OracleException oraexp)
            {
                throw oraexp;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ConDB.DisconnectDB(ref Con);
            }
            return dt;
        }





        /// <summary>
        /// Updates the granting row named by PolicyGrantingCode with the current medical center and
        /// policy codes, passing inDataType as prm_datatype. Returns true after the call and false
        /// only when ConnectToDB returns false.
        /// </summary>
        public bool UpdatePolicyNetwork(int inDataType)
        {

            OracleConnection Con;
            ConnectionOracle ConDB = new ConnectionOracle();
            Con = new OracleConnection();

            try
            {
                if (ConDB.ConnectToDB(ref Con))
                {
                  OracleCommand cmmd = new OracleCommand("HC_update_POLICY_GRANTING", Con);
                    cmmd.CommandType = CommandType.StoredProcedure;

                    cmmd.Parameters.Add(new OracleParameter("pc_MEDICAL_CENTER_CODE", iGrantMedicalCenterCode));
                    cmmd.Parameters.Add(new OracleParameter("pc_POLICY_CODE", iGrantPolicyCode));

                    cmmd.Parameters.Add(new OracleParameter("pc_USER_GRP", sUserGroup));
                    cmmd.Parameters.Add(new OracleParameter("pc_USER", UserName));
                    cmmd.Parameters.Add(new OracleParameter("pc_TERM_ID", TermId));


                    // prm_id takes iPolicyGrantingCode, so that value has to be set, by
                    // InsertPolicyGranting or through the property, before this call; otherwise it
                    // is still 0.
                    cmmd.Parameters.Add(new OracleParameter("prm_id", iPolicyGrantingCode));
                    cmmd.Parameters.Add(new OracleParameter("prm_datatype", inDataType));

                    cmmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ConDB.DisconnectDB(ref Con);
            }



            return false;

        }








        /// <summary>
        /// Deletes the granting row by PolicyGrantingCode alone; unlike the other write methods, it
        /// sends no user group, user name or terminal id. Returns true after the procedure runs and
        /// false only when ConnectToDB returns false.
        /// </summary>
        public bool DeletePolicyNetwork()
        {

            OracleConnection Con;
            ConnectionOracle ConDB = new ConnectionOracle();
            Con = new OracleConnection();

            try
            {
                if (ConDB.ConnectToDB(ref Con))
                {
                    OracleCommand cmmd = new OracleCommand("HC_Delete_POLICY_GRANTING", Con);
                    cmmd.CommandType = CommandType.StoredProcedure;

                    cmmd.Parameters.Add(new OracleParameter("Pc_Policy_Network_CODE", iPolicyGrantingCode));

                    cmmd.ExecuteNonQuery();
                    return true;


                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closes the connection on the success, failure and exception paths alike, as in
                // every other method here.
                ConDB.DisconnectDB(ref Con);
            }

            return false;

        }


    }



}
