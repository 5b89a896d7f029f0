/*
 * Keeps one disease record in memory and moves it to and from an Oracle database through stored
 * procedures. Callers fill the properties, then call InsertDiseases, UpdateDiseases,
 * DeleteDiseases or GetDiseases. Each of these opens its own connection through ConnectionOracle,
 * binds the field values as parameters, runs one procedure and disconnects in a finally block. The
 * disease code field is the shared key: InsertDiseases writes it from the procedure's output,
 * while UpdateDiseases and DeleteDiseases read it, so it must hold the right code before either is
 * called. Language and WhereStatment are read only by GetDiseases.
 */
using System;
using System.Data;
using Oracle.DataAccess.Client;
using FinancialLibrary.General;

namespace FinancialLibrary.Administration
{
    public class Disease
    {

        #region Properties

        /// <summary>
        /// Defaults to 'E' and is sent as the prmlang argument of GetDiseases; no other method
        /// reads it.
        /// </summary>
        private char cLanguage = 'E';
        public char Language
        {
            get { return cLanguage; }
            set { cLanguage = value; }
        }

        /// <summary>
        /// Passed unchanged as the prmWHERE argument to HC_Get_DISEASES, so an empty string is sent
        /// when it is never set.
        /// </summary>
        private string sWhereStatment = "";
        public string WhereStatment
        {
            get { return sWhereStatment; }
            set { sWhereStatment = value; }
        }

        /// <summary>
        /// Sent as pc_SUB_CLASS by both InsertDiseases and UpdateDiseases, and not used by
        /// GetDiseases or DeleteDiseases.
        /// </summary>
        private string sSubClass = "";
        public string SubClass
        {
            get { return sSubClass; }
            set { sSubClass = value; }
        }
        #endregion

        /// <summary>
        /// Key of the record. InsertDiseases overwrites it with the new code or with -1;
        /// UpdateDiseases sends it as prm_id and DeleteDiseases as pc_DS_CODE, so it must be set
        /// before either is called.
        /// </summary>
        private int iDiseaseCode;
        public int DiseaseCode
        {
            get { return iDiseaseCode; }
            set { iDiseaseCode = value; }
        }

        private string sEnglishName = "";
        public string EnglishName
        {
            get { return sEnglishName; }
            set { sEnglishName = value; }
        }

        private string sArabicName = "";
        public string ArabicName
        {
            get { return sArabicName; }
            set { sArabicName = value; }

        }

        private string sScientificName = "";
        public string ScientificName
        {
            get { return sScientificName; }
            set { sScientificName = value; }

        }

        private string sIdentificationCode = "";
        public string IdentificationCode
        {
            get { return sIdentificationCode; }
            set { sIdentificationCode = value; }
        }

        private string sStatus = "";
        public string Status
        {
            get { return sStatus; }
            set { sStatus = value; }
        }

        private string sClass = "";
        public string Class
        {
            get { return sClass; }
            set { sClass = value; }
        }

        /// <summary>
        /// The user group, user name and TermId values are sent with every insert, update and
        /// delete alongside the record; GetDiseases does not send them.
        /// </summary>
        private string sUserGroup = "";
        public string UserGroup
        {
            get { return sUserGroup; }
            set { sUserGroup = value; }
        }

        private string sUserName = "";
        public string UserName
        {
            get { return sUserName; }
            set { sUserName = value; }
        }

        private string sTermId = "";
        public string TermId
        {
            get { return sTermId; }
            set { sTermId = value; }
        }


        /// <summary>
        /// Adds the record through HC_INSERT_DISEASES and returns the code the procedure reports,
        /// also storing it in DiseaseCode. Returns -1 without running anything if ConnectToDB
        /// returns false; exceptions from the procedure itself are rethrown after the connection is
        /// closed.
        /// </summary>
        public int InsertDiseases()
        {
            OracleConnection objConnection;
            ConnectionOracle objDBConnection = new ConnectionOracle();
            objConnection = new OracleConnection();

            try
            {
                if (objDBConnection.ConnectToDB(ref objConnection) == true)
                {
                    OracleCommand objOracleCommand = new OracleCommand("HC_INSERT_DISEASES", objConnection);
                    objOracleCommand.CommandType = CommandType.StoredProcedure;

                    OracleParameter[] objOracleParameter = new OracleParameter[10];
                    objOracleParameter[0] = new OracleParameter("pc_e_name", sEnglishName);
                    objOracleParameter[1] = new OracleParameter("pc_a_name", sArabicName);
                    objOracleParameter[2] = new OracleParameter("pc_scientific_name", sScientificName);
                    objOracleParameter[3] = new OracleParameter("pc_ident_code", sIdentificationCode);
                    objOracleParameter[4] = new OracleParameter("pc_status", sStatus);
                    objOracleParameter[5] = new OracleParameter("pc_class", sClass);
                    objOracleParameter[6] = new OracleParameter("pc_SUB_CLASS", sSubClass);
                    objOracleParameter[7] = new OracleParameter("pc_user_grp", sUserGroup);
                    objOracleParameter[8] = new OracleParameter("pc_user", sUserName);
                    objOracleParameter[9] = new OracleParameter("pc_term_id", sTermId);

                    // ODP.NET binds by position unless BindByName is set, so this Add order, not
                    // the parameter names, must match the procedure's argument order; the output
                    // prm_id is added last for the same reason.
                    objOracleCommand.Parameters.Add(objOracleParameter[0]);
                    objOracleCommand.Parameters.Add(objOracleParameter[1]);
                    objOracleCommand.Parameters.Add(objOracleParameter[2]);
                    objOracleCommand.Parameters.Add(objOracleParameter[3]);
                    objOracleCommand.Parameters.Add(objOracleParameter[4]);
                    objOracleCommand.Parameters.Add(objOracleParameter[5]);
                    objOracleCommand.Parameters.Add(objOracleParameter[6]);
                    objOracleCommand.Parameters.Add(objOracleParameter[7]);
                    objOracleCommand.Parameters.Add(objOracleParameter[8]);
                    objOracleCommand.Parameters.Add(objOracleParameter[9]);


                    //********* Out parameters *********
                    OracleParameter objOutput = new OracleParameter("prm_id", OracleDbType.Int32, ParameterDirection.Output);
                    objOracleCommand.Parameters.Add(objOutput);
                    objOracleCommand.ExecuteNonQuery();

                    try
                    {
                        // The output value is turned into text and then parsed; for example a
                        // returned 42 gives "42" and then 42. A missing value or text that is not
                        // an integer falls to the catch and yields -1, so callers should treat -1
                        // as failure.
                        iDiseaseCode = Convert.ToInt32(objOutput.Value.ToString());
                    }
                    catch
                    {

                        iDiseaseCode = -1;
                    }
                }
                else
                    iDiseaseCode = -1;

            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                // Runs on both success and failure, so the connection opened above is released
                // even when the procedure throws.
                objDBConnection.DisconnectDB(ref objConnection);
            }

            return iDiseaseCode;
        }


        /// <summary>
        /// Rewrites the record whose key is DiseaseCode through HC_UPDATE_DISEASES, passing
        /// inDataType as prm_datatype. Returns true once the procedure runs without raising an
        /// error and false only when ConnectToDB fails; the row count from ExecuteNonQuery is not
        /// read, so a code that matches no row still returns true unless the procedure itself
        /// raises.
        /// </summary>
        public bool UpdateDiseases(int inDataType)
        {
            OracleConnection objConnection;
            ConnectionOracle objDBConnection = new ConnectionOracle();
            objConnection = new OracleConnection();

            try
            {
                if (objDBConnection.ConnectToDB(ref objConnection) == true)
                {

                    OracleCommand objOracleCommand = new OracleCommand("HC_UPDATE_DISEASES", objConnection);
                    objOracleCommand.CommandType = CommandType.StoredProcedure;

                    OracleParameter[] objOracleParameter = new OracleParameter[12];
                    objOracleParameter[0] = new OracleParameter("pc_e_name", sEnglishName);
                    objOracleParameter[1] = new OracleParameter("pc_a_name", sArabicName);
                    objOracleParameter[2] = new OracleParameter("pc_scientific_name", sScientificName);
                    objOracleParameter[3] = new OracleParameter("pc_ident_code", sIdentificationCode);
                    objOracleParameter[4] = new OracleParameter("pc_status", sStatus);
                    objOracleParameter[5] = new OracleParameter("pc_class", sClass);
                    objOracleParameter[6] = new OracleParameter("pc_SUB_CLASS", sSubClass);
                    objOracleParameter[7] = new OracleParameter("pc_USER_GRP", sUserGroup);
                    objOracleParameter[8] = new OracleParameter("pc_USER", sUserName);
                    objOracleParameter[9] = new OracleParameter("pc_TERM_ID", sTermId);
                    // Unlike in the insert, prm_id is an input here. It is added after the ten
                    // field values, so with positional binding the procedure must take the key in
                    // eleventh position and the data type in twelfth.
                    objOracleParameter[10] = new OracleParameter("prm_id", iDiseaseCode);
                    objOracleParameter[11] = new OracleParameter("prm_datatype", inDataType);

                    objOracleCommand.Parameters.Add(objOracleParameter[0]);
                    objOracleCommand.Parameters.Add(objOracleParameter[1]);
                    objOracleCommand.Parameters.Add(objOracleParameter[2]);
                    objOracleCommand.Parameters.Add(objOracleParameter[3]);
                    objOracleCommand.Parameters.Add(objOracleParameter[4]);
                    objOracleCommand.Parameters.Add(objOracleParameter[5]);
                    objOracleCommand.Parameters.Add(objOracleParameter[6]);
                    objOracleCommand.Parameters.Add(objOracleParameter[7]);
                    objOracleCommand.Parameters.Add(objOracleParameter[8]);
                    objOracleCommand.Parameters.Add(objOracleParameter[9]);
                    objOracleCommand.Parameters.Add(objOracleParameter[10]);
                    objOracleCommand.Parameters.Add(objOracleParameter[11]);

                    objOracleCommand.ExecuteNonQuery();


                    return true;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBConnection.DisconnectDB(ref objConnection);
            }

            return false;
        }

        /// <summary>
        /// Removes the record keyed by DiseaseCode through HC_Delete_DISEASES. Only the code and
        /// the three user values are passed, so the other properties need not be filled. Returns
        /// true after the call and false when no connection is made.
        /// </summary>
        public bool DeleteDiseases()
        {
            OracleConnection objConnection;
            ConnectionOracle objDBConnection = new ConnectionOracle();
            objConnection = new OracleConnection();

            try
            {
                if (objDBConnection.ConnectToDB(ref objConnection) == true)
                {

                    OracleCommand objOracleCommand = new OracleCommand("HC_Delete_DISEASES", objConnection);
                    objOracleCommand.CommandType = CommandType.StoredProcedure;

                    OracleParameter[] objOracleParameter = new OracleParameter[4];

                    objOracleParameter[0] = new OracleParameter("pc_DS_CODE", iDiseaseCode);
                    objOracleParameter[1] = new OracleParameter("Pc_User_Grp", sUserGroup);
                    objOracleParameter[2] = new OracleParameter("Pc_User", sUserName);
                    objOracleParameter[3] = new OracleParameter("Pc_Term_Id", sTermId);

                    // Bound by position: the code must stay first, followed by the user group, the
                    // user name and TermId in that order.
                    objOracleCommand.Parameters.Add(objOracleParameter[0]);
                    objOracleCommand.Parameters.Add(objOracleParameter[1]);
                    objOracleCommand.Parameters.Add(objOracleParameter[2]);
                    objOracleCommand.Parameters.Add(objOracleParameter[3]);

                    objOracleCommand.ExecuteNonQuery();


                    return true;
                }
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                objDBConnection.DisconnectDB(ref objConnection);
            }

            return false;
        }

        /// <summary>
        /// Returns the rows of the HC_Get_DISEASES ref cursor as a DataTable, filtered by Language,
        /// WhereStatment and intDataType. If ConnectToDB fails, the new empty table is returned
        /// rather than an error.
        /// </summary>
        public DataTable GetDiseases(Int32 intDataType)
        {
            OracleDataAdapter da = new OracleDataAdapter();
            OracleConnection objConnection;
            DataTable dt = new DataTable();
            ConnectionOracle objDBConnection = new ConnectionOracle();
            objConnection = new OracleConnection();

            try
            {
                if (objDBConnection.ConnectToDB(ref objConnection) == true)
                {
                    OracleCommand odCom = new OracleCommand("HC_Get_DISEASES", objConnection);
                    odCom.CommandType = CommandType.StoredProcedure;

                    // The ref cursor output is added first, ahead of the inputs, because binding
                    // is positional; the adapter reads the rows from this cursor when Fill runs.
                    OracleParameter output = new OracleParameter("refcur_DISEASES", Oracle.DataAccess.Client.OracleDbType.RefCursor, System.DBNull.Value, ParameterDirection.Output);
                    odCom.Parameters.Add(output);

                    OracleParameter orPrmLang = new OracleParameter("prmlang", cLanguage);
                    OracleParameter orPrmWhere = new OracleParameter("prmWHERE", sWhereStatment);

                    odCom.Parameters.Add(orPrmLang);
                    odCom.Parameters.Add(orPrmWhere);

                    OracleParameter orPrmDataType = new OracleParameter("datatype", intDataType);

                    odCom.Parameters.Add(orPrmDataType);

                    da.TableMappings.Add("Table", "tblDiseases");
                    da.SelectCommand = odCom;
                    dt.Clear();
                    // Fill runs the command and loads the cursor's rows while the connection is
                    // still open; the connection is closed only afterwards, in the finally block.
                    da.Fill(dt);
                    odCom.Parameters.Clear();
                }
            }

            catch (OracleException objOracleExp)
            {
                throw objOracleExp;
            }
            catch (Exception exp)
            {
                throw exp;
            }

            finally
            {
                objDBConnection.DisconnectDB(ref objConnection);

            }
            // Returned after the finally block, so the table holds rows already read into memory
            // and stays usable after the disconnect.
            return dt;
        }
    }
}
