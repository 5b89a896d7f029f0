/*
 * Stores, updates, lists and deletes policy-holder records through Oracle stored procedures. One
 * instance carries a full record in its properties: names in English and Arabic, status, type and
 * logo, contact numbers and emails, two identity documents and an address with location ids, plus
 * the user group, user name and terminal id sent with each write. InsertPolicyHolder sends those
 * values and keeps the new key in PolicyHolderCode. UpdatePolicyHolder and DeletePolicyHolder read
 * that same field, so an instance can be inserted and then changed or removed without setting the
 * key again. GetPolicyHolder is a separate read path that uses Language and WhereStatment. Every
 * method opens and closes its own connection.
 */
using System;
using System.Data;
using Oracle.DataAccess.Client;
using FinancialLibrary.General;


namespace FinancialLibrary.InsuranceCompanies
{
    /// <summary>
    /// Mutable record plus data-access methods; the property values are what the stored procedures
    /// receive, so set them before calling a write method.
    /// </summary>
    public class PolicyHolder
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
        /// sWhereStatment
        /// </summary>
        public string WhereStatment
        {
            // Passed unchanged as the prmWHERE string argument of HC_GET_POLICY_HOLDERS; it is not
            // used by any write method.
            set { sWhereStatment = value; }
            get { return sWhereStatment; }
        }

        /// <summary>
        /// sUserGroup
        /// </summary>
        public string UserGroup
        {
            set { sUserGroup = value; }
            get { return sUserGroup; }
        }

        /// <summary>
        /// sUserName
        /// </summary>
        public string UserName
        {
            set { sUserName = value; }
            get { return sUserName; }
        }

        /// <summary>
        /// sTermId
        /// </summary>
        public string TermId
        {
            set { sTermId = value; }
            get { return sTermId; }
        }

        /// <summary>
        /// PolicyHolderCode
        /// </summary>
        public int PolicyHolderCode
        {
            // Written by InsertPolicyHolder with the procedure's output id, or -1 on failure; read
            // by UpdatePolicyHolder and DeletePolicyHolder to target the record.
            set { iPolicyHolderCode = value; }
            get { return iPolicyHolderCode; }
        }

        /// <summary>
        /// PolicyHolderLongEnglishName
        /// </summary>
        public string PolicyHolderLongEnglishName
        {
            set { sPolicyHolderLongEnglishName = value; }
            get { return sPolicyHolderLongEnglishName; }
        }

        /// <summary>
        /// PolicyHolderLongArabicName
        /// </summary>
        public string PolicyHolderLongArabicName
        {
            set { sPolicyHolderLongArabicName = value; }
            get { return sPolicyHolderLongArabicName; }
        }

        /// <summary>
        /// PolicyHolderShortEnglishName
        /// </summary>
        public string PolicyHolderShortEnglishName
        {
            set { sPolicyHolderShortEnglishName = value; }
            get { return sPolicyHolderShortEnglishName; }
        }

        /// <summary>
        /// PolicyHolderShortArabicName
        /// </summary>
        public string PolicyHolderShortArabicName
        {
            set { sPolicyHolderShortArabicName = value; }
            get { return sPolicyHolderShortArabicName; }
        }

        /// <summary>
        /// PolicyHolderStatus
        /// </summary>
        public string PolicyHolderStatus
        {
            set { sPolicyHolderStatus = value; }
            get { return sPolicyHolderStatus; }
        }

        /// <summary>
        /// PolicyHolderRepresentativeId
        /// </summary>
        public int PolicyHolderRepresentativeId
        {
            set { iPolicyHolderRepresentativeId = value; }
            get { return iPolicyHolderRepresentativeId; }
        }

        /// <summary>
        /// PolicyHolderType
        /// </summary>
        public string PolicyHolderType
        {
            set { sPolicyHolderType = value; }
            get { return sPolicyHolderType; }
        }

        /// <summary>
        /// PolicyHolderLogo
        /// </summary>
        public string PolicyHolderLogo
        {
            set { sPolicyHolderLogo = value; }
            get { return sPolicyHolderLogo; }
        }

        /// <summary>
        /// ContactCode
        /// </summary>
        public int ContactCode
        {
            // Only UpdatePolicyHolder sends this value (as pc_Contact_id); insert does not, and
            // the read and delete paths ignore it.
            set { iContactCode = value; }
            get { return iContactCode; }
        }

        /// <summary>
        /// Phone1
        /// </summary>
        public string Phone1
        {
            set { sPhone1 = value; }
            get { return sPhone1; }
        }

        /// <summary>
        /// sPhone2
        /// </summary>
        public string Phone2
        {
            set { sPhone2 = value; }
            get { return sPhone2; }
        }

        /// <summary>
        /// Email1
        /// </summary>
        public string Email1
        {
            set { sEmail1 = value; }
            get { return sEmail1; }
        }

        /// <summary>
        /// Email2
        /// </summary>
        public string Email2
        {
            set { sEmail2 = value; }
            get { return sEmail2; }
        }

        /// <summary>
        /// Mobile1
        /// </summary>
        public string Mobile1
        {
            set { sMobile1 = value; }
            get { return sMobile1; }
        }

        /// <summary>
        /// Mobile2
        /// </summary>
        public string Mobile2
        {
            set { sMobile2 = value; }
            get { return sMobile2; }
        }

        /// <summary>
        /// Fax
        /// </summary>
        public string Fax
        {
            set { sFax = value; }
            get { return sFax; }
        }

        /// <summary>
        /// ID1Value
        /// </summary>
        public string ID1Value
        {
            set { sID1Value = value; }
            get { return sID1Value; }
        }

        /// <summary>
        /// ID1No
        /// </summary>
        public string ID1No
        {
            set { sID1No = value; }
            get { return sID1No; }
        }

        /// <summary>
        /// ID2Value
        /// </summary>
        public string ID2Value
        {
            set { sID2Value = value; }
            get { return sID2Value; }
        }
        /// <summary>
        /// ID2No
        /// </summary>
        public string ID2No
        {
            set { sID2No = value; }
            get { return sID2No; }
        }

        /// <summary>
        /// Address1
        /// </summary>
        public string Address1
        {
            set { sAddress1 = value; }
            get { return sAddress1; }
        }

        /// <summary>
        /// Address2
        /// </summary>
        public string Address2
        {
            set { sAddress2 = value; }
            get { return sAddress2; }
        }

        /// <summary>
        /// CountryId
        /// </summary>
        public int CountryId
        {
            set { iCountryId = value; }
            get { return iCountryId; }
        }

        /// <summary>
        /// StateId
        /// </summary>
        public int StateId
        {
            set { iStateId = value; }
            get { return iStateId; }
        }

        /// <summary>
        /// CityId
        /// </summary>
        public int CityId
        {
            set { iCityId = value; }
            get { return iCityId; }
        }

        /// <summary>
        /// RegionId
        /// </summary>
        public int RegionId
        {
            set { iRegionId = value; }
            get { return iRegionId; }
        }

        /// <summary>
        /// PostalCode
        /// </summary>
        public string PostalCode
        {
            set { sPostalCode = value; }
            get { return sPostalCode; }
        }

        /// <summary>
        /// POBox
        /// </summary>
        public string POBox
        {
            set { sPOBox = value; }
            get { return sPOBox; }
        }

        /// <summary>
        /// CoordinateXY
        /// </summary>
        public string CoordinateXY
        {
            set { sCoordinateXY = value; }
            get { return sCoordinateXY; }
        }


        #endregion

        #region Member Functions

        /// <summary>
        /// Inserts a policy holder with its contact and address data in one procedure call and
        /// returns the new id. The same id is kept in PolicyHolderCode, so a following
        /// UpdatePolicyHolder or DeletePolicyHolder on this instance targets the new row. The
        /// method returns -1 when no connection could be made or the output value does not convert
        /// to an int.
        /// </summary>
        public int InsertPolicyHolder()
        {
            OracleConnection cnnOracleConnection;
            ConnectionOracle conOracle = new ConnectionOracle();
            cnnOracleConnection = new OracleConnection();

            try
            {
                if (conOracle.ConnectToDB(ref cnnOracleConnection) == true)
                {
                    // Output parameter that receives the key generated by
                    // hc_insert_New_Pol_Holder; its value is read after ExecuteNonQuery.
                    OracleParameter PrmPolicy_Holder_id = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    OracleCommand cmdOracleCommand = new OracleCommand("hc_insert_New_Pol_Holder", cnnOracleConnection);
                    cmdOracleCommand.CommandType = CommandType.StoredProcedure;
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_e_long_name", this.sPolicyHolderLongEnglishName));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_a_long_name", this.sPolicyHolderLongArabicName));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_e_short_name", this.sPolicyHolderShortEnglishName));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_a_short_name", this.sPolicyHolderShortArabicName));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_status", this.sPolicyHolderStatus));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_representative_id", this.iPolicyHolderRepresentativeId));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_type", this.sPolicyHolderType));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_logo", this.sPolicyHolderLogo));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_user_grp", this.sUserGroup));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_user", this.UserName));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_term_id", this.TermId));
                    // Because parameters bind by position, the output id must stay in twelfth
                    // place, after pc_term_id and before pc_email_1; adding or moving any
                    // parameter shifts every later argument.
                    cmdOracleCommand.Parameters.Add(PrmPolicy_Holder_id);
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_email_1", this.sEmail1));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_email_2", this.sEmail2));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_tel_no_1", this.sPhone1));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_tel_no_2", this.sPhone2));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_mobile_no_1", this.sMobile1));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_mobile_no_2", this.sMobile2));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_fax_no", this.sFax));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_id1_type", this.sID1Value));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_id1", this.sID1No));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_id2_type", this.sID2Value));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_id2", this.sID2No));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_address_1", this.sAddress1));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_address_2", this.sAddress2));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_country_id", this.iCountryId));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_state_id", this.iStateId));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_city_id", this.iCityId));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_region_id", this.iRegionId));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_postal_code", this.sPostalCode));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_pobox", this.sPOBox));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_xy", this.sCoordinateXY));
                    // The procedure only runs here, so any database error is thrown from this line
                    // and reaches the outer catch, while the finally block still disconnects.
                    cmdOracleCommand.ExecuteNonQuery();
                    try
                    {
                        // The output value is turned into text and then parsed, so an output of
                        // 1234 becomes "1234" and then 1234, which is stored and returned.
                        this.iPolicyHolderCode = Convert.ToInt32(PrmPolicy_Holder_id.Value.ToString());
                    }
                    catch
                    {
                        // A value that cannot be parsed as an int is turned into the -1 sentinel
                        // instead of an exception; this catch only covers the conversion, not the
                        // insert itself.
                        this.iPolicyHolderCode = -1;
                    }
                }
                else
                    this.iPolicyHolderCode = -1;
            }
            catch (Exception e)
            {
                throw (e);
            }
            finally
            {
                conOracle.DisconnectDB(ref cnnOracleConnection);
            }
            // Returns the field rather than a local, so the caller's result and PolicyHolderCode
            // always agree.
            return this.iPolicyHolderCode;
        }

        /// <summary>
        /// Sends every property, plus PolicyHolderCode and ContactCode as keys, to
        /// hc_Update_Pol_Holder_Info in one call. DataType is forwarded as the procedure's last
        /// argument.
        /// </summary>
        public bool UpdatePolicyHolder(int DataType)
        {
            OracleConnection cnnOracleConnection;
            ConnectionOracle conOracle = new ConnectionOracle();
            cnnOracleConnection = new OracleConnection();

            try
            {
                if (conOracle.ConnectToDB(ref cnnOracleConnection) == true)
                {
                    // The parameter names differ in case from the insert call; with positional
                    // binding only the order matters, and it must match this procedure's own
                    // signature.
                    OracleCommand cmdOracleCommand = new OracleCommand("hc_Update_Pol_Holder_Info", cnnOracleConnection);
                    cmdOracleCommand.CommandType = CommandType.StoredProcedure;
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_E_LONG_NAME", this.sPolicyHolderLongEnglishName));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_A_LONG_NAME", this.sPolicyHolderLongArabicName));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_E_SHORT_NAME", this.sPolicyHolderShortEnglishName));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_A_SHORT_NAME", this.sPolicyHolderShortArabicName));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_STATUS", this.sPolicyHolderStatus));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_REPRESENTATIVE_ID", this.iPolicyHolderRepresentativeId));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_TYPE", this.sPolicyHolderType));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_LOGO", this.sPolicyHolderLogo));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_UserGroup", this.sUserGroup));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_USER", this.UserName));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_TERM_ID", this.TermId));
                    // The record key sits in twelfth position, where the insert call has its
                    // output id; the contact fields that follow use the same order as the insert.
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_Pol_Holder_id", this.iPolicyHolderCode));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_email_1", this.sEmail1));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_email_2", this.sEmail2));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_tel_no_1", this.sPhone1));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_tel_no_2", this.sPhone2));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_mobile_no_1", this.sMobile1));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_mobile_no_2", this.sMobile2));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_fax_no", this.sFax));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_id1_type", this.sID1Value));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_id1", this.sID1No));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_id2_type", this.sID2Value));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_id2", this.sID2No));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_address_1", this.sAddress1));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_address_2", this.sAddress2));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_country_id", this.iCountryId));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_state_id", this.iStateId));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_city_id", this.iCityId));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_region_id", this.iRegionId));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_postal_code", this.sPostalCode));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_pobox", this.sPOBox));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_xy", this.sCoordinateXY));
                    // The contact id and data type are appended after pc_xy, making 34 arguments
                    // in total.
                    cmdOracleCommand.Parameters.Add(new OracleParameter("pc_Contact_id", this.iContactCode));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("prm_datatype", DataType));
                    cmdOracleCommand.ExecuteNonQuery();
                    // The row count from ExecuteNonQuery is not checked, so true means the
                    // procedure ran without error, not that a row changed.
                    return (true);
                }
            }
            catch (Exception e)
            {
                throw (e);
            }
            finally
            {
                conOracle.DisconnectDB(ref cnnOracleConnection);
            }
            // Reached only when ConnectToDB returned false; database errors throw instead of
            // returning false.
            return (false);
        }

        /// <summary>
        /// Lists policy holders for the current Language and WhereStatment, with intDataType
        /// forwarded as datatype. When ConnectToDB fails, an empty DataTable is returned.
        /// </summary>
        public DataTable GetPolicyHolder(int intDataType)
        {
            OracleDataAdapter cmdOracleDataAdapter = new OracleDataAdapter();
            OracleConnection cnnOracleConnection;
            DataTable dtbDataTable = new DataTable();
            ConnectionOracle conOracle = new ConnectionOracle();
            cnnOracleConnection = new OracleConnection();
            try
            {
                if (conOracle.ConnectToDB(ref cnnOracleConnection) == true)
                {
                    OracleCommand cmdOracleCommand = new OracleCommand("HC_GET_POLICY_HOLDERS", cnnOracleConnection);
                    cmdOracleCommand.CommandType = CommandType.StoredProcedure;
                    // The cursor comes first, then language, the where text and the data type,
                    // matching HC_GET_POLICY_HOLDERS positionally.
                    OracleParameter PrmCursor = new OracleParameter("refcur_POLICY_HOLDERS", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    cmdOracleCommand.Parameters.Add(PrmCursor);
                    cmdOracleCommand.Parameters.Add(new OracleParameter("prmlang", this.cLanguage));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("prmWHERE", this.sWhereStatment));
                    cmdOracleCommand.Parameters.Add(new OracleParameter("datatype", intDataType));
                    cmdOracleDataAdapter.TableMappings.Add("Table", "tblPolicyHolder");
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
                // Runs after Fill or after a rethrow, so the connection is closed either way.
                conOracle.DisconnectDB(ref cnnOracleConnection);
            }
            return dtbDataTable;
        }

        /// <summary>
        /// Calls HC_delete_POLICY_HOLDERS for the current PolicyHolderCode. It returns true after
        /// the call runs and false only when no connection could be made. If the code was never set
        /// it stays 0, and 0 is what gets sent.
        /// </summary>
        public bool DeletePolicyHolder()
        {
            OracleConnection cnnOracleConnection;
            ConnectionOracle conOracle = new ConnectionOracle();
            cnnOracleConnection = new OracleConnection();

            try
            {
                if (conOracle.ConnectToDB(ref cnnOracleConnection) == true)
                {
                    OracleCommand cmdOracleCommand = new OracleCommand("HC_delete_POLICY_HOLDERS", cnnOracleConnection);
                    cmdOracleCommand.CommandType = CommandType.StoredProcedure;
                    // The only argument is the key, so the code must be set, directly or by a
                    // prior InsertPolicyHolder, before calling.
                    cmdOracleCommand.Parameters.Add(new OracleParameter("Pc_policy_holder_code", this.iPolicyHolderCode));
                    cmdOracleCommand.ExecuteNonQuery();
                    // Returning from inside try still runs the finally block, so the connection is
                    // released before the caller sees true.
                    return (true);
                }
            }
            catch (Exception e)
            {
                throw (e);
            }
            finally
            {
                conOracle.DisconnectDB(ref cnnOracleConnection);
            }
            return (false);
        }
        #endregion

        #region Data Members
        /// <summary>
        /// String fields start empty rather than null, so every procedure argument has a value even
        /// when the caller sets only a few properties.
        /// </summary>
        char cLanguage = 'E';
        /// <summary>
        /// Free text passed to the list procedure; an empty string is what it receives when the
        /// property is never set.
        /// </summary>
        string sWhereStatment = "";
        string sUserGroup = "";
        string sUserName = "";
        string sTermId = "";
        int iPolicyHolderCode;   // Primary Key
        string sPolicyHolderLongEnglishName = "";
        string sPolicyHolderLongArabicName = "";
        string sPolicyHolderShortEnglishName = "";
        string sPolicyHolderShortArabicName = "";
        string sPolicyHolderStatus = "";
        /// <summary>
        /// Numeric ids default to 0 and are sent as-is when not set, as are the location ids
        /// further down.
        /// </summary>
        int iPolicyHolderRepresentativeId;
        string sPolicyHolderType = "";
        string sPolicyHolderLogo = "";
        int iContactCode;                        // FK: For Contact Details
        string sPhone1 = "";
        string sPhone2 = "";
        string sEmail1 = "";
        string sEmail2 = "";
        string sMobile1 = "";
        string sMobile2 = "";
        string sFax = "";
        /// <summary>
        /// The two identity slots each pair a document type (the Value fields, sent as pc_id1_type
        /// and pc_id2_type) with its number (the No fields).
        /// </summary>
        string sID1Value = "";
        string sID1No = "";
        string sID2Value = "";
        string sID2No = "";
        string sAddress1 = "";
        string sAddress2 = "";
        int iCountryId;
        int iStateId;
        int iCityId;
        int iRegionId;
        string sPostalCode = "";
        string sPOBox = "";
        /// <summary>
        /// Sent as pc_xy on insert and update, the last shared argument before the update-only
        /// parameters.
        /// </summary>
        string sCoordinateXY = "";
        #endregion
    }
}
