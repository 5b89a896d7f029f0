/*
 * Gathers shared helpers: an error log writer, two registry readers and a loader for parameter
 * tables from the database. Registry access goes under Software\Fensanor\<folder> in HKLM.
 * GetRegisteryValue decodes its value with Cipher.decryptString, while GetMultiRegisteryValue
 * returns values as stored. The log writer takes its base folder from GetRegisteryValue.
 * GetParameters is the only instance method, and it sends the LangId and Major properties as
 * procedure inputs.
 */
using System;
using System.Data;
using System.IO;
using Microsoft.Win32;
using System.Collections.Generic;
using Oracle.DataAccess.Client;

namespace FinancialLibrary.General
{
    public class GeneralFunctions
    {
        #region Variable

        /// <summary>
        /// Sent as prmlang to GET_PARAMETERS; it is 'E' unless LangId is set.
        /// </summary>
        char cLangId = 'E';
        /// <summary>
        /// Sent as prm_major to GET_PARAMETERS; it is an empty string unless Major is set.
        /// </summary>
        string sMajor = "";
       
        #endregion

        #region Properites

        public char LangId
        {
            get { return cLangId; }
            set { cLangId = value; }
        }

        public string Major
        {
            get { return sMajor; }
            set { sMajor = value; }
        }
      
        #endregion

        #region Methodes

        /// <summary>
        /// Write all exception that happened on the system into the log file parth from registry Key
        /// </summary>
        /// <param name="strUserName">User name</param>
        /// <param name="strTabName">The tap name that exception rose of it</param>
        /// <param name="MethodName">The method name that exception rose in it</param>
        /// <param name="exception">The exception message</param>
        public static void WriteHealthCareErrorLog(string strUserName, string strTabName, string MethodName, string exception)
        {
            try
            {
                // strUserName must not be null, since Trim is called on it; a blank name is logged
                // as Unknown.
                if (strUserName.Trim() == "")
                {
                    strUserName = "Unknown";
                }
               // Labels in log file
                string sLine = "========================================================================";                
                StreamWriter writer;
                // The base folder comes, decoded, from the HealthCareErrorLogDrive value under
                // Config. Logs go to HealthCareLog\<tab>\ beneath it, one file per day, named
                // year-month-day without zero padding.
                string sFilePath = GetRegisteryValue("HealthCareErrorLogDrive", "Config") + "\\HealthCareLog\\";
                if (!Directory.Exists(sFilePath))
                    Directory.CreateDirectory(sFilePath);
                if (!Directory.Exists(sFilePath + strTabName + "\\"))
                    Directory.CreateDirectory(sFilePath + strTabName + "\\");
                // Both branches write the same entry: date, user, method, exception and a
                // separator line, each followed by CRLF. An existing file is appended to;
                // otherwise the file is created and held with no sharing while it is written.
                if (File.Exists(sFilePath + strTabName + "\\" + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + ".txt")
                    )
                {

                    File.AppendAllText(sFilePath + strTabName + "\\" + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + ".txt", "\r\n" + "Date: " + DateTime.Now.ToString() + "\r\n" + "User Name: " + strUserName + "\r\n" + "Method Name: " + MethodName + "\r\n" + "Exception: " + exception + "\r\n" + sLine + "\r\n");
                }
                else
                {
                    writer = new StreamWriter(File.Open(sFilePath + strTabName + "\\" + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + ".txt", FileMode.OpenOrCreate, FileAccess.Write, FileShare.None));
                    writer.Write("\r\n" + "Date: " + DateTime.Now.ToString() + "\r\n" + "User Name: " + strUserName + "\r\n" + "Method Name: " + MethodName + "\r\n" + "Exception: " + exception + "\r\n" + sLine);
                    writer.WriteLine();
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static string GetRegisteryValue(string KeyName, string KeyFolder)
        {

            // KeyFolder names the subkey; for example, "Config" gives Software\Fensanor\Config\
            // under HKLM, opened read-only.
            string sLocation = @"Software\Fensanor" + "\\" + KeyFolder + "\\";
            RegistryKey oKey = null;
            string sValue = null;
            try
            {
                oKey = Registry.LocalMachine.OpenSubKey(sLocation, false);
                if (oKey != null)
                {
                    // A missing subkey returns null. A missing value yields the default 0, whose
                    // cast to string throws, so the named value must exist and be in
                    // encryptString's form.
                    sValue = Cipher.decryptString(((string)oKey.GetValue(KeyName, 0)).Trim());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (oKey != null)
                oKey.Close();
            oKey = null;
            return sValue;
        }
        public static Dictionary<string, string> GetMultiRegisteryValue (string[] KeyNames, string KeyFolder)
        {


            string sLocation = @"Software\Fensanor" + "\\" + KeyFolder + "\\";
            RegistryKey oKey = null;
            string sValue = null;
            Dictionary<string, string> KeyValues = new Dictionary<string, string>();
            try
            {
                oKey = Registry.LocalMachine.OpenSubKey(sLocation, false);
                if (oKey != null)
                {
                    // Values are added in the order the names are given and are only trimmed, not
                    // decoded. A repeated name makes Add throw, and a missing subkey returns an
                    // empty dictionary.
                    foreach (string item in KeyNames)
                    {
                        // As in GetRegisteryValue, a missing value makes the string cast throw.
                        sValue = ((string)oKey.GetValue(item, 0)).Trim();
                        KeyValues.Add(item, sValue);
                    }

                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return KeyValues;
        }


        /// <summary>
        /// GetParameter 
        /// </summary>
        /// <param name="intDataType">Type Of Data</param>
        /// <returns>table of parameters</returns>
        public DataTable GetParameters(int intDataType)
        {
            OracleDataAdapter objDataAdapter = new OracleDataAdapter();
            OracleConnection objDbConnection;
            DataTable objDataTable = new DataTable();
            ConnectionOracle objConn = new ConnectionOracle(); //De clare Database Connection Class Object
            objDbConnection = new OracleConnection(); // Intialisation Database Connection Object
            try
            {

                // When ConnectToDB fails the procedure is not run and the empty table is returned,
                // so a failed connection looks the same as a result with no rows.
                if (objConn.ConnectToDB(ref objDbConnection))
                {
                    // ODP.NET binds parameters by position unless BindByName is set, so the ref
                    // cursor output and the three inputs must be added in the procedure's argument
                    // order.
                    OracleCommand objOracleCommand = new OracleCommand("GET_PARAMETERS", objDbConnection);
                    OracleParameter objOracleParameter = new OracleParameter("refcur_Parameters", OracleDbType.RefCursor, System.DBNull.Value, ParameterDirection.Output);
                    OracleParameter OPrmLang = new OracleParameter("prmlang", OracleDbType.Char, ParameterDirection.Input);
                    OracleParameter OPrmMajor = new OracleParameter("prm_major", OracleDbType.Varchar2, ParameterDirection.Input);
                    OracleParameter ODataType = new OracleParameter("datatype", OracleDbType.Int32, ParameterDirection.Input);
                    OPrmLang.Value = this.cLangId;
                    OPrmMajor.Value = this.sMajor;
                    ODataType.Value = intDataType;
                    objOracleCommand.Parameters.Add(objOracleParameter);                    
                    objOracleCommand.Parameters.Add(OPrmLang);                    
                    objOracleCommand.Parameters.Add(OPrmMajor);                    
                    objOracleCommand.Parameters.Add(ODataType);                    
                    objOracleCommand.CommandType = CommandType.StoredProcedure;
                    objDataAdapter.TableMappings.Add("Table", "tblParameters");
                    objDataAdapter.SelectCommand = objOracleCommand;
                    objDataTable.Clear();
                    // Fill reads the rows of the ref cursor returned in refcur_Parameters into
                    // objDataTable.
                    objDataAdapter.Fill(objDataTable);
                    objOracleCommand.Parameters.Clear();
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
                // Runs on both success and error, closing the connection opened above.
                objConn.DisconnectDB(ref objDbConnection);
            }
            return objDataTable;
        }

        #endregion
    }
}
