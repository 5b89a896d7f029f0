/*
 * Loads monitoring rows from Oracle stored procedures into DataTables. Callers set Language and
 * WhereStatment on an instance first, and each call sends both as input parameters together with a
 * data type number. Each method opens a connection through ConnectionOracle, runs its procedure,
 * fills a new table from the returned ref cursor, and disconnects in a finally block. If no
 * connection is made, the method returns an empty table.
 */
using System; 
using System.Data; 

using FinancialLibrary; 
using FinancialLibrary.General; 
using Oracle.DataAccess.Client; 



namespace FinancialLibrary.Monitoring 
{ 
  public class VisitMointoring
  {
    /// <summary>
    /// Defaults to 'E' and is sent to the procedures as prmlang.
    /// </summary>
    char cLanguage = 'E';
    /// <summary>
    /// Passed unchanged as prmWHERE, and empty unless a caller sets it.
    /// </summary>
    String sWhereStatment = "";
    
    public char Language 
    { 
      get { return cLanguage ; } 
      set { cLanguage = value; } 
    } 
    public String WhereStatment 
    { 
      get { return sWhereStatment; } 
      set { sWhereStatment = value; } 
    }
 
    /// <summary>
    /// Runs HC_Get_Visit_monitoring with the current Language and WhereStatment and the given data
    /// type, and returns the rows read from its ref cursor.
    /// </summary>
    public DataTable GetVisitMointoring(int intDataType) 
    { 
      OracleDataAdapter sqlcmdDataAdapter = new OracleDataAdapter();
      OracleConnection sqlcnsOracleCon;
      DataTable dtbVisitMointoringTable = new DataTable();
      ConnectionOracle cnoOracleCon = new ConnectionOracle();
      sqlcnsOracleCon = new OracleConnection();

      try 
      {
        // When ConnectToDB returns false, the body is skipped and the empty table created above is
        // returned.
        if (cnoOracleCon.ConnectToDB(ref sqlcnsOracleCon))
        {
          OracleCommand cmdOracleCommand = new OracleCommand("HC_Get_Visit_monitoring", sqlcnsOracleCon);
          cmdOracleCommand.CommandType = CommandType.StoredProcedure;

          // ODP.NET binds parameters by position by default, so the order they are added here has
          // to follow the procedure's parameter order, starting with this output cursor.
          OracleParameter outputRef = new OracleParameter("refcur_Visit_monitoring", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
          cmdOracleCommand.Parameters.Add(outputRef);
          cmdOracleCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
          cmdOracleCommand.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
          cmdOracleCommand.Parameters.Add(new OracleParameter("datatype", intDataType));

          sqlcmdDataAdapter.TableMappings.Add("Table", "tblVisitMointoring");
          sqlcmdDataAdapter.SelectCommand = cmdOracleCommand;
          dtbVisitMointoringTable.Clear();
          // Fill reads the rows from the output ref cursor into the table.
          sqlcmdDataAdapter.Fill(dtbVisitMointoringTable);
          cmdOracleCommand.Parameters.Clear();
        }
      }
      catch (OracleException exp)
      {
        throw exp;
      }
      catch (Exception exp)
      {
        throw exp;
      }
      finally
      {
        // Runs on success, on a rethrown exception, or after a failed connect, so the connection
        // is always handed back.
        cnoOracleCon.DisconnectDB(ref sqlcnsOracleCon);
      }
      return dtbVisitMointoringTable;
    }

    /// <summary>
    /// Follows the same steps as GetVisitMointoring, but calls HC_Get_VIXEN_Mointoring and reads
    /// its own cursor parameter.
    /// </summary>
    public DataTable GetVisitVixenMointoring(int intDataType) 
    { 
      OracleDataAdapter sqlcmdDataAdapter = new OracleDataAdapter();
      OracleConnection sqlcnsOracleCon;
      DataTable dtbVisitMointoringTable = new DataTable();
      ConnectionOracle cnoOracleCon = new ConnectionOracle();
      sqlcnsOracleCon = new OracleConnection();

      try 
      {
        if (cnoOracleCon.ConnectToDB(ref sqlcnsOracleCon))
        {
          OracleCommand cmdOracleCommand = new OracleCommand("HC_Get_VIXEN_Mointoring", sqlcnsOracleCon);
          cmdOracleCommand.CommandType = CommandType.StoredProcedure;

          OracleParameter outputRef = new OracleParameter("refcur_VIXEN_Mointoring", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
          cmdOracleCommand.Parameters.Add(outputRef);
          cmdOracleCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
          cmdOracleCommand.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
          cmdOracleCommand.Parameters.Add(new OracleParameter("datatype", intDataType));

          sqlcmdDataAdapter.TableMappings.Add("Table", "tblVisitVixenMointoring");
          sqlcmdDataAdapter.SelectCommand = cmdOracleCommand;
          dtbVisitMointoringTable.Clear();
          sqlcmdDataAdapter.Fill(dtbVisitMointoringTable);
          cmdOracleCommand.Parameters.Clear();
        }
      }
      catch (OracleException exp)
      {
        throw exp;
      }
      catch (Exception exp)
      {
        throw exp;
      }
      finally
      {
        cnoOracleCon.DisconnectDB(ref sqlcnsOracleCon);
      }
      return dtbVisitMointoringTable;
    } 
 
   } 
} 
