/*
 * Reads and updates confirmation records for five kinds of item (operations, rooms, radiology,
 * labs and medicine) through Oracle stored procedures, with one Get and one Update procedure per
 * kind. Callers set the public properties first. Language and WhereStatment feed every Get call,
 * while FormNo, Status, UserGroup, UserName, TermId and the matching Seq value feed the Update
 * call of that kind. Each method creates its own ConnectionOracle, opens a connection with
 * ConnectToDB, runs one stored procedure and calls DisconnectDB in its finally block. Get methods
 * fill a DataTable from a ref cursor output parameter, Update methods run ExecuteNonQuery, and
 * errors reach the caller only after the disconnect has run.
 */
using System;
using Oracle.DataAccess.Client;
using System.Data;
using FinancialLibrary.General;

namespace FinancialLibrary.InsuranceCompanies
{
    /// <summary>
    /// Keeps no connection between calls, only the values the methods read, so one instance can
    /// serve several calls if its properties are reset between them.
    /// </summary>
    public class OperationConfirmation
    {

        /// <summary>
        /// Passed as Pc_Conf_Radiology by UpdateRadiologyConfirmation only; no Get method reads it.
        /// </summary>
        public int SeqRadiology
        {
            get { return iSeqRadiology; }
            set { iSeqRadiology = value; }
        }

        /// <summary>
        /// Passed as Pc_Conf_Lab by UpdateLabsConfirmation only.
        /// </summary>
        public int SeqLab
        {
            get { return iSeqLab; }
            set { iSeqLab = value; }
        }

        /// <summary>
        /// Passed as Pc_Conf_Operation by UpdateOperationConfirmation only.
        /// </summary>
        public int SeqOperation
        {
            get { return iSeqOperation; }
            set { iSeqOperation = value; }
        }

        /// <summary>
        /// Sent as prmlang to every Get procedure and defaults to 'E' through its backing field; no
        /// Update method reads it.
        /// </summary>
        public char Language
        {
            get { return cLanguage; }
            set { cLanguage = value; }
        }
        /// <summary>
        /// Passed unchanged as prmWHERE to every Get procedure; no Update method reads it.
        /// </summary>
        public string WhereStatment
        {
            get { return sWhereStatment; }
            set { sWhereStatment = value; }
        }

        /// <summary>
        /// Sent as Pc_User_Grp to each of the five Update procedures.
        /// </summary>
        public string UserGroup
        {
            get { return sUserGroup; }
            set { sUserGroup = value; }
        }

        /// <summary>
        /// Sent as Pc_User to each of the five Update procedures.
        /// </summary>
        public string UserName
        {
            get { return sUserName; }
            set { sUserName = value; }
        }

        /// <summary>
        /// Sent as pc_termid to each of the five Update procedures.
        /// </summary>
        public string TermId
        {
            get { return sTermId; }
            set { sTermId = value; }
        }

        /// <summary>
        /// Sent as the form visit code parameter to each of the five Update procedures.
        /// </summary>
        public string FormNo
        {
            get { return sFormNo; }
            set { sFormNo = value; }
        }

        /// <summary>
        /// Sent as Pc_CONFIRME to the operation procedure and as Pc_Confirme_Status to the other
        /// four Update procedures.
        /// </summary>
        public string Status
        {
            get { return sStatus; }
            set { sStatus = value; }
        }

        /// <summary>
        /// Passed as Pc_Conf_room by UpdateRoomConfirmation only.
        /// </summary>
        public int SeqRoom
        {
            get { return iSeqRoom; }
            set { iSeqRoom = value; }
        }

        /// <summary>
        /// Passed as Pc_Conf_Medicine by UpdateMedicineConfirmation only.
        /// </summary>
        public int SeqMedicine
        {
            get { return iSeqMedicine; }
            set { iSeqMedicine = value; }
        }

        /// <summary>
        /// The string fields start empty and the int fields at 0, so a call made before the
        /// matching setters run sends those defaults to the procedure.
        /// </summary>
        private int iSeqOperation;
        private char cLanguage = 'E';
        private string sWhereStatment = "";
        private string sUserGroup = "";
        private string sUserName = "";
        private string sTermId = "";
        private string sFormNo = "";
        private string sStatus = "";
        private int iSeqRoom;
        private int iSeqRadiology;
        private int iSeqLab;
        private int iSeqMedicine;

        /// <summary>
        /// Runs HC_Get_confirm_operation with the current Language and WhereStatment plus
        /// intDataType as datatype, and returns the rows of the cursor it opens. If ConnectToDB
        /// returns false, nothing is queried and a new empty table with no columns comes back.
        /// </summary>
        public DataTable GetOperationConfirmation(int intDataType)
        {
            var odtrAdapter = new OracleDataAdapter();
            OracleConnection conObj;
            DataTable dtTable = new DataTable();
            var gConnection = new ConnectionOracle();

            conObj = new OracleConnection();

            try
            {
                if (gConnection.ConnectToDB(ref conObj))
                {
                    // ODP.NET binds parameters by position unless BindByName is set, so the order
                    // of the Add calls below must match the procedure's argument list, with the
                    // cursor first.
                    var objCommand = new OracleCommand("HC_Get_confirm_operation", conObj);
                    objCommand.CommandType = CommandType.StoredProcedure;
                    // The output ref cursor starts as DBNull and is filled in by the procedure;
                    // the adapter reads its rows from it.
                    OracleParameter objParm = new OracleParameter("refcur_confirm_operation", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    objCommand.Parameters.Add(objParm);
                    objCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    objCommand.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    objCommand.Parameters.Add(new OracleParameter("datatype", intDataType));

                    // Maps the adapter's default source name "Table" to tblOperationConfirmation
                    // for this fill.
                    odtrAdapter.TableMappings.Add("Table", "tblOperationConfirmation");
                    odtrAdapter.SelectCommand = objCommand;
                    dtTable.Clear();
                    // Executes the procedure and copies the columns and rows of the returned
                    // cursor into dtTable.
                    odtrAdapter.Fill(dtTable);
                    // Emptied only after Fill has read the whole cursor into dtTable.
                    objCommand.Parameters.Clear();
                    
                }
                // The table is fully loaded at this point, so it stays usable after the finally
                // block closes the connection.
                return dtTable;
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
                // Runs on success, on failure and on the early return above, so every path
                // releases the connection.
                gConnection.DisconnectDB(ref conObj);
            }
        }

        /// <summary>
        /// Sends SeqOperation, FormNo, Status and the user values to HC_Update_confirm_operation.
        /// It returns true once ExecuteNonQuery completes and false only when ConnectToDB fails.
        /// The row count from ExecuteNonQuery is discarded, so true does not show that any row
        /// changed.
        /// </summary>
        public bool UpdateOperationConfirmation(int inDataType)
        {
            OracleConnection conObj;

            var gConnection = new ConnectionOracle();

            conObj = new OracleConnection();

            try
            {
                if (gConnection.ConnectToDB(ref conObj))
                {
                    // The collection initializer adds the parameters in the listed order, and that
                    // order is what the positional binding uses. This procedure names its status
                    // argument Pc_CONFIRME, unlike the other four Update procedures.
                    var objCommand = new OracleCommand("HC_Update_confirm_operation", conObj)
                        {
                            CommandType = CommandType.StoredProcedure,
                            Parameters =
                                {
                                    new OracleParameter("Pc_Conf_Operation", iSeqOperation),
                                    new OracleParameter("pc_FORM_VISIT_CODE", sFormNo),
                                    new OracleParameter("Pc_CONFIRME", sStatus),
                                    new OracleParameter("Pc_User_Grp", sUserGroup),
                                    new OracleParameter("Pc_User", sUserName),
                                    new OracleParameter("pc_termid", sTermId),
                                    new OracleParameter("Prm_Datatype", inDataType)
                                }
                        };
                    objCommand.ExecuteNonQuery();
                    // DisconnectDB in the finally block runs before this value reaches the caller.
                    return true;
                    
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                gConnection.DisconnectDB(ref conObj);
            }
            // Reached only when ConnectToDB returned false; exceptions leave through the catch
            // instead.
            return false;
        }

        /// <summary>
        /// Same flow as GetOperationConfirmation, but it calls HC_Get_confirm_Room and reads the
        /// refcur_confirm_Room cursor. An empty table comes back when no connection is made.
        /// </summary>
        public DataTable GetRoomConfirmation(int intDataType)
        {
            var odtrAdapter = new OracleDataAdapter();
            OracleConnection conObj;
            DataTable dtTable = new DataTable();
            var gConnection = new ConnectionOracle();

            conObj = new OracleConnection();

            try
            {
                if (gConnection.ConnectToDB(ref conObj))
                {
                    var objCommand = new OracleCommand("HC_Get_confirm_Room", conObj);
                    objCommand.CommandType = CommandType.StoredProcedure;
                    OracleParameter objParm = new OracleParameter("refcur_confirm_Room", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    objCommand.Parameters.Add(objParm);
                    objCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    objCommand.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    objCommand.Parameters.Add(new OracleParameter("datatype", intDataType));

                    // Mapping name tblRoomConfirmation is specific to this fill; the new adapter
                    // does not share it with any other call.
                    odtrAdapter.TableMappings.Add("Table", "tblRoomConfirmation");
                    odtrAdapter.SelectCommand = objCommand;
                    dtTable.Clear();
                    odtrAdapter.Fill(dtTable);
                    objCommand.Parameters.Clear();

                }
                return dtTable;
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
                gConnection.DisconnectDB(ref conObj);
            }
        }

        /// <summary>
        /// Writes SeqRoom as Pc_Conf_room together with FormNo, Status and the user values through
        /// HC_Update_confirm_Room. It returns true after execution and false if no connection was
        /// opened.
        /// </summary>
        public bool UpdateRoomConfirmation(int inDataType)
        {
            OracleConnection conObj;

            var gConnection = new ConnectionOracle();

            conObj = new OracleConnection();

            try
            {
                if (gConnection.ConnectToDB(ref conObj))
                {
                    // The seven parameters are bound by position, so inserting or reordering one
                    // here shifts every later value into the wrong argument.
                    var objCommand = new OracleCommand("HC_Update_confirm_Room", conObj)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                                {
                                    new OracleParameter("Pc_Conf_room", iSeqRoom),
                                    new OracleParameter("pc_FORM_VISIT_CODE", sFormNo),
                                    new OracleParameter("Pc_Confirme_Status", sStatus),
                                    new OracleParameter("Pc_User_Grp", sUserGroup),
                                    new OracleParameter("Pc_User", sUserName),
                                    new OracleParameter("pc_termid", sTermId),
                                    new OracleParameter("Prm_Datatype", inDataType)
                                }
                    };
                    objCommand.ExecuteNonQuery();
                    return true;

                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                gConnection.DisconnectDB(ref conObj);
            }
            // Only the failed-connection path gets here.
            return false;
        }

        /// <summary>
        /// Reads radiology confirmations through HC_Get_confirm_Radiology, with the same language,
        /// filter and datatype inputs as the other Get methods and the same empty-table result when
        /// no connection is made.
        /// </summary>
        public DataTable GetRadiologyConfirmation(int intDataType)
        {
            var odtrAdapter = new OracleDataAdapter();
            OracleConnection conObj;
            DataTable dtTable = new DataTable();
            var gConnection = new ConnectionOracle();

            conObj = new OracleConnection();

            try
            {
                if (gConnection.ConnectToDB(ref conObj))
                {
                    var objCommand = new OracleCommand("HC_Get_confirm_Radiology", conObj);
                    objCommand.CommandType = CommandType.StoredProcedure;
                    OracleParameter objParm = new OracleParameter("refcur_confirm_Radiology", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    objCommand.Parameters.Add(objParm);
                    objCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    objCommand.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    objCommand.Parameters.Add(new OracleParameter("datatype", intDataType));

                    odtrAdapter.TableMappings.Add("Table", "tblRadiologyConfirmation");
                    odtrAdapter.SelectCommand = objCommand;
                    dtTable.Clear();
                    odtrAdapter.Fill(dtTable);
                    objCommand.Parameters.Clear();

                }
                return dtTable;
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
                gConnection.DisconnectDB(ref conObj);
            }
        }

        /// <summary>
        /// Sends SeqRadiology as Pc_Conf_Radiology to HC_Update_confirm_Radilogy along with the
        /// shared form, status and user values. For example, with SeqRadiology 0 left unset, 0 is
        /// sent.
        /// </summary>
        public bool UpdateRadiologyConfirmation(int inDataType)
        {
            OracleConnection conObj;

            var gConnection = new ConnectionOracle();

            conObj = new OracleConnection();

            try
            {
                if (gConnection.ConnectToDB(ref conObj))
                {
                    // Parameter order must stay aligned with the procedure's positional arguments;
                    // the status is passed as Pc_Confirme_Status.
                    var objCommand = new OracleCommand("HC_Update_confirm_Radilogy", conObj)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                                {
                                    new OracleParameter("Pc_Conf_Radiology", iSeqRadiology),
                                    new OracleParameter("pc_FORM_VISIT_CODE", sFormNo),
                                    new OracleParameter("Pc_Confirme_Status", sStatus),
                                    new OracleParameter("Pc_User_Grp", sUserGroup),
                                    new OracleParameter("Pc_User", sUserName),
                                    new OracleParameter("pc_termid", sTermId),
                                    new OracleParameter("Prm_Datatype", inDataType)
                                }
                    };
                    objCommand.ExecuteNonQuery();
                    return true;

                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                gConnection.DisconnectDB(ref conObj);
            }
            // Returned when ConnectToDB reports failure; a thrown error never reaches this line.
            return false;
        }

        /// <summary>
        /// Reads lab confirmations from HC_Get_confirm_Lab through the refcur_confirm_Lab cursor,
        /// returning an empty table when no connection is made.
        /// </summary>
        public DataTable GetLabConfirmation(int intDataType)
        {
            var odtrAdapter = new OracleDataAdapter();
            OracleConnection conObj;
            DataTable dtTable = new DataTable();
            var gConnection = new ConnectionOracle();

            conObj = new OracleConnection();

            try
            {
                if (gConnection.ConnectToDB(ref conObj))
                {
                    var objCommand = new OracleCommand("HC_Get_confirm_Lab", conObj);
                    objCommand.CommandType = CommandType.StoredProcedure;
                    OracleParameter objParm = new OracleParameter("refcur_confirm_Lab", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    objCommand.Parameters.Add(objParm);
                    objCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    objCommand.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    objCommand.Parameters.Add(new OracleParameter("datatype", intDataType));

                    // This fill's source table is mapped to tblLabsConfirmation.
                    odtrAdapter.TableMappings.Add("Table", "tblLabsConfirmation");
                    odtrAdapter.SelectCommand = objCommand;
                    dtTable.Clear();
                    odtrAdapter.Fill(dtTable);
                    objCommand.Parameters.Clear();

                }
                return dtTable;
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
                // Releases the connection whether Fill succeeded or threw.
                gConnection.DisconnectDB(ref conObj);
            }

        }

        /// <summary>
        /// Sends SeqLab as Pc_Conf_Lab to HC_Update_confirm_Labs with the shared form, status and
        /// user values. It gives true after execution and false when no connection was obtained.
        /// </summary>
        public bool UpdateLabsConfirmation(int inDataType)
        {
            OracleConnection conObj;

            var gConnection = new ConnectionOracle();

            conObj = new OracleConnection();

            try
            {
                if (gConnection.ConnectToDB(ref conObj))
                {
                    var objCommand = new OracleCommand("HC_Update_confirm_Labs", conObj)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                                {
                                    new OracleParameter("Pc_Conf_Lab", iSeqLab),
                                    new OracleParameter("Pc_Form_Visit_Code", sFormNo),
                                    new OracleParameter("Pc_Confirme_Status", sStatus),
                                    new OracleParameter("Pc_User_Grp", sUserGroup),
                                    new OracleParameter("Pc_User", sUserName),
                                    new OracleParameter("pc_termid", sTermId),
                                    new OracleParameter("Prm_Datatype", inDataType)
                                }
                    };
                    objCommand.ExecuteNonQuery();
                    return true;

                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                gConnection.DisconnectDB(ref conObj);
            }
            // Only the no-connection path falls through to here.
            return false;
        }

        /// <summary>
        /// Reads medicine confirmations from HC_Get_confirm_Medicine through the
        /// refcur_confirm_Medicine cursor, under the same language and filter values as the other
        /// Get methods.
        /// </summary>
        public DataTable GetMedicineConfirmation(int intDataType)
        {
            var odtrAdapter = new OracleDataAdapter();
            OracleConnection conObj;
            DataTable dtTable = new DataTable();
            var gConnection = new ConnectionOracle();

            conObj = new OracleConnection();

            try
            {
                if (gConnection.ConnectToDB(ref conObj))
                {
                    var objCommand = new OracleCommand("HC_Get_confirm_Medicine", conObj);
                    objCommand.CommandType = CommandType.StoredProcedure;
                    OracleParameter objParm = new OracleParameter("refcur_confirm_Medicine", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
                    objCommand.Parameters.Add(objParm);
                    objCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
                    objCommand.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
                    objCommand.Parameters.Add(new OracleParameter("datatype", intDataType));

                    // This fill's source table is mapped to tblMedicineConfirmation.
                    odtrAdapter.TableMappings.Add("Table", "tblMedicineConfirmation");
                    odtrAdapter.SelectCommand = objCommand;
                    dtTable.Clear();
                    odtrAdapter.Fill(dtTable);
                    objCommand.Parameters.Clear();

                }
                return dtTable;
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
                // Runs after the return value is computed but before the caller receives the
                // table.
                gConnection.DisconnectDB(ref conObj);
            }
        }

        /// <summary>
        /// Sends SeqMedicine as Pc_Conf_Medicine to HC_Update_confirm_Medicine with the shared
        /// values. It returns true after the procedure runs and false when ConnectToDB fails.
        /// </summary>
        public bool UpdateMedicineConfirmation(int inDataType)
        {
            OracleConnection conObj;

            var gConnection = new ConnectionOracle();

            conObj = new OracleConnection();

            try
            {
                if (gConnection.ConnectToDB(ref conObj))
                {
                    var objCommand = new OracleCommand("HC_Update_confirm_Medicine", conObj)
                    {
                        CommandType = CommandType.StoredProcedure,
                        Parameters =
                                {
                                    new OracleParameter("Pc_Conf_Medicine", iSeqMedicine),
                                    new OracleParameter("Pc_Form_Visit_Code", sFormNo),
                                    new OracleParameter("Pc_Confirme_Status", sStatus),
                                    new OracleParameter("Pc_User_Grp", sUserGroup),
                                    new OracleParameter("Pc_User", sUserName),
                                    new OracleParameter("pc_termid", sTermId),
                                    new OracleParameter("Prm_Datatype", inDataType)
                                }
                    };
                    // Any Oracle error raised here passes through the catch and leaves only after
                    // DisconnectDB has run.
                    objCommand.ExecuteNonQuery();
                    return true;

                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                gConnection.DisconnectDB(ref conObj);
            }
            // Reached only when ConnectToDB returned false.
            return false;
        }
    }
}
