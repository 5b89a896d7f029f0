/*
 * Wraps a set of Oracle stored procedures for insurance cards: a caller fills the properties (card
 * and policy numbers, customer, holder, dates, six ceiling amounts and user, group and terminal
 * fields), then calls one method. Every method creates its own ConnectionOracle, opens a
 * connection, binds the current field values as parameters, runs one procedure and disconnects in
 * a finally block. InsertCard returns the card number the database produces and stores it in
 * CardNo. The update, renew, deactivate, delete and ceiling methods return true once the procedure
 * has run and false when no connection could be opened. GetInsuranceCard returns a DataTable read
 * from a ref cursor, filtered by Language and WhereStatment. Because the fields persist on the
 * instance, values set for one call are carried into the next unless reassigned.
 */
using System;
using FinancialLibrary.General;
using Oracle.DataAccess.Client;
using System.Data;

namespace FinancialLibrary.InsuranceCompanies
{
    /// <summary>
    /// No constructor sets the fields, so each value a method sends has to be assigned through its
    /// property first; an unassigned number goes to the database as 0 and an unassigned string as
    /// an empty string.
    /// </summary>
    public class Card
    {
        #region Proprties
        /// <summary>
        /// Read only by GetInsuranceCard, which sends it as prmlang; defaults to 'E' until a caller
        /// changes it.
        /// </summary>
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
        /// <summary>
        /// Passed unchanged as prmWHERE to HC_GET_INSURANCE_CARDS; this class builds none of the
        /// text, so the caller must supply whatever filter form the procedure expects, and an empty
        /// string is sent as is.
        /// </summary>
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
        /// Row identifier used by UpdateInsuranceCard, which sends it as prm_id, and by
        /// DeleteInsuranceCard, which sends it as PC_CARD_ID; the other methods identify cards by
        /// CardNo or PolicyHolder instead.
        /// </summary>
        public Int32 CardId
        {
            set
            {
                iCardId = value;
            }
            get
            {
                return iCardId;
            }
        }
        /// <summary>
        /// Key for UpdateInsuranceCard, RenewInsuranceACard and both ceiling updates. InsertCard
        /// overwrites it with the returned number, or with "0" when the insert cannot report one.
        /// </summary>
        public String CardNo
        {
            set
            {
                sCardNo = value;
            }
            get
            {
                return sCardNo;
            }
        }
        /// <summary>
        /// Sent only by InsertCard and UpdateInsuranceCard.
        /// </summary>
        public Int32 CustomerNumber
        {
            get { return iCustomerNumber; }
            set { iCustomerNumber = value; }
        }

        public Int32 PolicyCode
        {
            get { return iPolicyCode; }
            set { iPolicyCode = value; }
        }

        /// <summary>
        /// RenewGroupInsuranceCard and DeactivateGroupInsuranceCard address their target only
        /// through this value, with no card number or policy code.
        /// </summary>
        public Int32 PolicyHolder
        {
            get { return iPolicyHolder; }
            set { iPolicyHolder = value; }
        }


        /// <summary>
        /// Dates travel as plain strings with no parsing or formatting here, so the caller must
        /// supply them in the form the procedures accept.
        /// </summary>
        public String ExpiryDate
        {
            set
            {
                sExpiryDate = value;
            }
            get
            {
                return sExpiryDate;
            }
        }
        public String StartDate
        {
            set
            {
                sStartDate = value;
            }
            get
            {
                return sStartDate;
            }
        }
        /// <summary>
        /// UserGrp, User and TermId are sent by every method except GetInsuranceCard.
        /// </summary>
        public String UserGrp
        {
            set
            {
                sUserGrp = value;
            }
            get
            {
                return sUserGrp;
            }
        }
        public String User
        {
            set
            {
                sUser = value;
            }
            get
            {
                return sUser;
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
        /// The six ceiling amounts are sent together by InsertCard, UpdateInsuranceCardCeiling and
        /// UpdateCardCeiling, and by no other method.
        /// </summary>
        public double Yearly_Ceiling
        {
            get { return iYearly_Ceiling; }
            set { iYearly_Ceiling = value; }
        }

        public double OBS_Ceiling
        {
            get { return iOBS_Ceiling; }
            set { iOBS_Ceiling = value; }
        }

        public double Chronic_Ceiling
        {
            get { return iChronic_Ceiling; }
            set { iChronic_Ceiling = value; }
        }

        public double Dental_Ceiling
        {
            get { return iDental_Ceiling; }
            set { iDental_Ceiling = value; }
        }

        public double Optical_Ceiling
        {
            get { return iOptical_Ceiling; }
            set { iOptical_Ceiling = value; }
        }

        public double Surgery_Ceiling
        {
            get { return iSurgery_Ceiling; }
            set { iSurgery_Ceiling = value; }
        }

        #endregion
        #region Variables

        /// <summary>
        /// 'E' is the language sent when the caller never sets Language.
        /// </summary>
        Char cLanguage = 'E';
        String sWhereStatment = "";
        Int32 iCardId;
        String sCardNo = "";
        Int32 iCustomerNumber;
        Int32 iPolicyCode;
        Int32 iPolicyHolder;
        String sExpiryDate = "";
        String sStartDate = "";
        String sUserGrp = "";
        String sUser = "";
        String sTermId = "";

        /// <summary>
        /// The ceiling fields start at zero, so an amount that is never assigned is written to the
        /// database as 0.
        /// </summary>
        Double iYearly_Ceiling;
        Double iOBS_Ceiling;
        Double iChronic_Ceiling;
        Double iDental_Ceiling;
        Double iOptical_Ceiling;
        Double iSurgery_Ceiling;
        #endregion

        #region Methods

        /// <summary>
        /// Runs HC_INSERT_INSURANCE_CARDS with the card fields and all six ceilings and returns the
        /// card number from the pc_CARD_NO output. Returns "0" if the connection cannot be opened
        /// or the output cannot be converted to a string, so "0" covers both cases for the caller.
        /// Database exceptions propagate after the connection is closed.
        /// </summary>
        public String InsertCard()
        {
            OracleConnection con;
            // A new helper and connection are made for each call, so no connection is shared
            // between methods or kept open between calls.
            ConnectionOracle conn = new ConnectionOracle();
            con = new OracleConnection();
            try
            {
                // ConnectToDB fills con through the ref argument; when it returns false the
                // procedure is skipped and CardNo is set to "0".
                if (conn.ConnectToDB(ref con))
                {
                    // BindByName is not set, so ODP.NET binds parameters by position: the order of
                    // the Add calls below must match the procedure's parameter list, and the names
                    // do not select the slot.
                    OracleCommand cmd = new OracleCommand("HC_INSERT_INSURANCE_CARDS", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    // An output Varchar2 needs a Size so the provider can allocate a buffer; 2000
                    // characters is the room for the returned card number.
                    OracleParameter parameterNew1 = new OracleParameter("pc_CARD_NO", OracleDbType.Varchar2, ParameterDirection.Output);
                    parameterNew1.Size = 2000;
                    cmd.Parameters.Add(parameterNew1);

                    cmd.Parameters.Add(new OracleParameter("pc_POLICY_CODE", iPolicyCode));
                    cmd.Parameters.Add(new OracleParameter("pc_CUSTOMER_NO", iCustomerNumber));
                    cmd.Parameters.Add(new OracleParameter("pc_YEARLY_CEILING", iYearly_Ceiling));
                    cmd.Parameters.Add(new OracleParameter("pc_OBS_CEILING", iOBS_Ceiling));
                    cmd.Parameters.Add(new OracleParameter("pc_CHRONIC_CEILING", iChronic_Ceiling));
                    cmd.Parameters.Add(new OracleParameter("pc_DENTAL_CEILING", iDental_Ceiling));
                    cmd.Parameters.Add(new OracleParameter("pc_OPTICAL_CEILING", iOptical_Ceiling));
                    cmd.Parameters.Add(new OracleParameter("pc_SURGERY_CEILING", iSurgery_Ceiling));
                    
                    cmd.Parameters.Add(new OracleParameter("pc_POLICY_HOLDER", iPolicyHolder));
                    cmd.Parameters.Add(new OracleParameter("pc_EXPIRY_DATE", sExpiryDate));
                    cmd.Parameters.Add(new OracleParameter("pc_START_DATE", sStartDate));
                    cmd.Parameters.Add(new OracleParameter("pc_USER_GRP", sUserGrp));
                    cmd.Parameters.Add(new OracleParameter("pc_USER", sUser));
                    cmd.Parameters.Add(new OracleParameter("pc_TERM_ID", sTermId));

                    OracleParameter parameterNew = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    parameterNew.Size = 2000;
                    cmd.Parameters.Add(parameterNew);

                    // Only after ExecuteNonQuery has completed does the output parameter hold the
                    // value the procedure wrote.
                    cmd.ExecuteNonQuery();
                    try
                    {
                        // If Value is missing and ToString throws, the catch below puts "0" in its
                        // place instead of failing the whole insert.
                        sCardNo = parameterNew1.Value.ToString();
                    }
                    catch
                    {
                        sCardNo = "0";
                    }
                }
                else
                    sCardNo = "0";
            }
            catch (Exception ex)
            {
                // Any failure from connecting or running the procedure reaches the caller; the
                // finally block still releases the connection first.
                throw ex;
            }
            finally
            {
                // Runs on normal completion, on the early returns and when an exception leaves the
                // try, so the connection is closed on every path.
                conn.DisconnectDB(ref con);
            }
            return sCardNo;
        }

        /// <summary>
        /// Sends CardNo, PolicyCode, CustomerNumber, PolicyHolder, both dates and the user fields,
        /// with CardId as prm_id and the caller's inDataType, to HC_Update_INSURANCE_CARDS.
        /// Ceilings are not sent here, so changing them needs one of the ceiling methods.
        /// </summary>
        public Boolean UpdateInsuranceCard(int inDataType)
        {
            OracleConnection con;
            ConnectionOracle conn = new ConnectionOracle();
            con = new OracleConnection();
            try
            {
                if (conn.ConnectToDB(ref con))
                {
                    // Parameters are bound positionally, as in InsertCard, so the order here must
                    // follow this procedure's signature.
                    OracleCommand cmd = new OracleCommand("HC_Update_INSURANCE_CARDS", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add(new OracleParameter("pc_CARD_NO", sCardNo));
                    cmd.Parameters.Add(new OracleParameter("pc_POLICY_CODE", iPolicyCode));
                    cmd.Parameters.Add(new OracleParameter("pc_CUSTOMER_NO", iCustomerNumber));
                    cmd.Parameters.Add(new OracleParameter("pc_POLICY_HOLDER", iPolicyHolder));
                    cmd.Parameters.Add(new OracleParameter("pc_EXPIRY_DATE", sExpiryDate));
                    cmd.Parameters.Add(new OracleParameter("pc_START_DATE", sStartDate));
                    cmd.Parameters.Add(new OracleParameter("pc_USER_GRP", sUserGrp));
                    cmd.Parameters.Add(new OracleParameter("pc_USER", sUser));
                    cmd.Parameters.Add(new OracleParameter("pc_TERM_ID", sTermId));
                    cmd.Parameters.Add(new OracleParameter("prm_id", iCardId));
                    cmd.Parameters.Add(new OracleParameter("prm_datatype", inDataType));
                    cmd.ExecuteNonQuery();
                    // Returning inside try still runs finally, so the connection is closed before
                    // the caller receives true.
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
            // Reached only when ConnectToDB returned false; exceptions do not arrive here because
            // they are rethrown.
            return false;
        }
        /// <summary>
        /// Sends CardNo, PolicyCode, the new start and expiry dates, the user fields and inDataType
        /// to HC_Renew_INSURANCE_CARDS. A true result means only that the procedure ran without an
        /// exception, not that any row was matched.
        /// </summary>
        public Boolean RenewInsuranceACard(int inDataType)
        {
            OracleConnection con;
            ConnectionOracle conn = new ConnectionOracle();
            con = new OracleConnection();
            try
            {
                if (conn.ConnectToDB(ref con))
                {
                    OracleCommand cmd = new OracleCommand("HC_Renew_INSURANCE_CARDS", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    // Parameter names here differ in case from the other methods, which has no
                    // effect on binding because it is positional.
                    cmd.Parameters.Add(new OracleParameter("pc_Card_number", sCardNo));
                    cmd.Parameters.Add(new OracleParameter("pc_Policy_Code", iPolicyCode));
                    cmd.Parameters.Add(new OracleParameter("pc_EXPIRY_DATE", sExpiryDate));
                    cmd.Parameters.Add(new OracleParameter("pc_START_DATE", sStartDate));
                    cmd.Parameters.Add(new OracleParameter("pc_USER_GRP", sUserGrp));
                    cmd.Parameters.Add(new OracleParameter("pc_USER", sUser));
                    cmd.Parameters.Add(new OracleParameter("pc_TERM_ID", sTermId));
                    cmd.Parameters.Add(new OracleParameter("prm_datatype", inDataType));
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
        /// Same flow as RenewInsuranceACard, but the target is given only by PolicyHolder, with no
        /// card number or policy code, so which cards change is decided by
        /// HC_Renew_Group_INSURANCE_CARDS.
        /// </summary>
        public Boolean RenewGroupInsuranceCard(int inDataType)
        {
            OracleConnection con;
            ConnectionOracle conn = new ConnectionOracle();
            con = new OracleConnection();
            try
            {
                if (conn.ConnectToDB(ref con))
                {
                    OracleCommand cmd = new OracleCommand("HC_Renew_Group_INSURANCE_CARDS", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    
                    cmd.Parameters.Add(new OracleParameter("pc_POLICY_HOLDER", iPolicyHolder));
                    cmd.Parameters.Add(new OracleParameter("pc_EXPIRY_DATE", sExpiryDate));
                    cmd.Parameters.Add(new OracleParameter("pc_START_DATE", sStartDate));
                    cmd.Parameters.Add(new OracleParameter("pc_USER_GRP", sUserGrp));
                    cmd.Parameters.Add(new OracleParameter("pc_USER", sUser));
                    cmd.Parameters.Add(new OracleParameter("pc_TERM_ID", sTermId));
                    cmd.Parameters.Add(new OracleParameter("prm_datatype", inDataType));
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
        /// Sends only PolicyHolder, the user fields and inDataType to
        /// HC_Deact_Group_INSURANCE_CARDS; no dates or card number are involved.
        /// </summary>
        public Boolean DeactivateGroupInsuranceCard(int inDataType)
        {
            OracleConnection con;
            ConnectionOracle conn = new ConnectionOracle();
            con = new OracleConnection();
            try
            {
                if (conn.ConnectToDB(ref con))
                {
                    OracleCommand cmd = new OracleCommand("HC_Deact_Group_INSURANCE_CARDS", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    
                    cmd.Parameters.Add(new OracleParameter("pc_POLICY_HOLDER", iPolicyHolder));
                    cmd.Parameters.Add(new OracleParameter("pc_USER_GRP", sUserGrp));
                    cmd.Parameters.Add(new OracleParameter("pc_USER", sUser));
                    cmd.Parameters.Add(new OracleParameter("pc_TERM_ID", sTermId));
                    cmd.Parameters.Add(new OracleParameter("prm_datatype", inDataType));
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
        /// Removes by CardId rather than CardNo and takes no data-type argument, unlike the other
        /// write methods.
        /// </summary>
        public Boolean DeleteInsuranceCard()
        {
            OracleConnection con;
            ConnectionOracle conn = new ConnectionOracle();
            con = new OracleConnection();
            try
            {
                if (conn.ConnectToDB(ref con))
                {
                    OracleCommand cmd = new OracleCommand("HC_Delete_INSURANCE_CARDS", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.Add(new OracleParameter("PC_CARD_ID", iCardId));
              
                    cmd.Parameters.Add(new OracleParameter("Pc_User_Grp", sUserGrp));
                    cmd.Parameters.Add(new OracleParameter("Pc_User", sUser));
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
        /// Fills and returns a DataTable from the ref cursor that HC_GET_INSURANCE_CARDS opens,
        /// passing Language, WhereStatment and intDataType. If the connection fails, the new table
        /// comes back with no rows rather than null.
        /// </summary>
        public DataTable GetInsuranceCard(int intDataType)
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
                    OracleCommand cmd = new OracleCommand("HC_GET_INSURANCE_CARDS", con);
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The ref cursor output is bound first because binding is positional;
                    // DBNull.Value is its initial value since nothing is sent in.
                    OracleParameter parameter = new OracleParameter("refcur_INSURANCE_CARDS", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    cmd.Parameters.Add(parameter);
                    cmd.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    cmd.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    cmd.Parameters.Add(new OracleParameter("datatype", intDataType));

                    da.TableMappings.Add("Table", "tblInsuranceCard");
                    da.SelectCommand = cmd;
                    dt.Clear();
                    // Fill runs the command and reads every row from the returned cursor into dt,
                    // creating columns from the cursor's shape.
                    da.Fill(dt);
                    cmd.Parameters.Clear();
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
                conn.DisconnectDB(ref con);
            }
            // An empty table means either no matching rows or no connection; the method does not
            // tell the two apart.
            return dt;
        }

        /// <summary>
        /// Sends CardNo, all six ceilings, the user fields and inDataType to
        /// HC_UPDATE_IC_card_ceiling. Its inputs match UpdateCardCeiling exactly; only the
        /// procedure called differs, so the caller picks the method by the procedure wanted.
        /// </summary>
        public bool UpdateInsuranceCardCeiling(int inDataType)
        {
            OracleConnection con;
            ConnectionOracle conn = new ConnectionOracle();
            con = new OracleConnection();
            try
            {
                if (conn.ConnectToDB(ref con))
                {
                    OracleCommand cmd = new OracleCommand("HC_UPDATE_IC_card_ceiling", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    // CardNo is the only key sent, so it must hold the target card number, for
                    // example the value InsertCard returned.
                    cmd.Parameters.Add(new OracleParameter("pc_card_Number", sCardNo));

                    cmd.Parameters.Add(new OracleParameter("pc_YEARLY_CEILING", iYearly_Ceiling));
                    cmd.Parameters.Add(new OracleParameter("pc_OBS_CEILING", iOBS_Ceiling));
                    cmd.Parameters.Add(new OracleParameter("pc_CHRONIC_CEILING", iChronic_Ceiling));
                    cmd.Parameters.Add(new OracleParameter("pc_DENTAL_CEILING", iDental_Ceiling));
                    cmd.Parameters.Add(new OracleParameter("pc_OPTICAL_CEILING", iOptical_Ceiling));
                    cmd.Parameters.Add(new OracleParameter("pc_SURGERY_CEILING", iSurgery_Ceiling));

                    cmd.Parameters.Add(new OracleParameter("pc_USER_GRP", sUserGrp));
                    cmd.Parameters.Add(new OracleParameter("pc_USER", sUser));
                    cmd.Parameters.Add(new OracleParameter("pc_TERM_ID", sTermId));
                    cmd.Parameters.Add(new OracleParameter("prm_datatype", inDataType));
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
        /// Same inputs and flow as UpdateInsuranceCardCeiling, but calls HC_Update_ceiling; the
        /// differently cased Prm_Datatype name does not matter under positional binding.
        /// </summary>
        public bool UpdateCardCeiling(int inDataType)
        {
            OracleConnection con;
            ConnectionOracle conn = new ConnectionOracle();
            con = new OracleConnection();
            try
            {
                if (conn.ConnectToDB(ref con))
                {
                    OracleCommand cmd = new OracleCommand("HC_Update_ceiling", con);
                    cmd.CommandType = CommandType.StoredProcedure;

                    cmd.Parameters.Add(new OracleParameter("pc_card_Number", sCardNo));

                    cmd.Parameters.Add(new OracleParameter("pc_YEARLY_CEILING", iYearly_Ceiling));
                    cmd.Parameters.Add(new OracleParameter("pc_OBS_CEILING", iOBS_Ceiling));
                    cmd.Parameters.Add(new OracleParameter("pc_CHRONIC_CEILING", iChronic_Ceiling));
                    cmd.Parameters.Add(new OracleParameter("pc_DENTAL_CEILING", iDental_Ceiling));
                    cmd.Parameters.Add(new OracleParameter("pc_OPTICAL_CEILING", iOptical_Ceiling));
                    cmd.Parameters.Add(new OracleParameter("pc_SURGERY_CEILING", iSurgery_Ceiling));
                    cmd.Parameters.Add(new OracleParameter("pc_USER_GRP", sUserGrp));
                    cmd.Parameters.Add(new OracleParameter("pc_USER", sUser));
                    cmd.Parameters.Add(new OracleParameter("pc_TERM_ID", sTermId));
                    cmd.Parameters.Add(new OracleParameter("Prm_Datatype", inDataType));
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
        #endregion
    }
}
