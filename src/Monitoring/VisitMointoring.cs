using System; 
using System.Data; 

using FinancialLibrary; 
using FinancialLibrary.General; 
using Oracle.DataAccess.Client; 



namespace FinancialLibrary.Monitoring 
{ 
  public class VisitMointoring
  {
    char cLanguage = 'E';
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
 
    public DataTable GetVisitMointoring(int intDataType) 
    { 
      OracleDataAdapter sqlcmdDataAdapter = new OracleDataAdapter();
      OracleConnection sqlcnsZalveRixCon;
      DataTable dtbVisitMointoringTable = new DataTable();
      ConnectionOracle cnoZalveRixCon = new ConnectionOracle();
      sqlcnsZalveRixCon = new OracleConnection();

      try 
      {
        if (cnoZalveRixCon.ConnectToDB(ref sqlcnsZalveRixCon))
        {
          OracleCommand cmdZalveRixCommand = new OracleCommand("HC_Get_Visit_monitoring", sqlcnsZalveRixCon);
          cmdZalveRixCommand.CommandType = CommandType.StoredProcedure;

          OracleParameter outputRef = new OracleParameter("refcur_Visit_monitoring", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
          cmdZalveRixCommand.Parameters.Add(outputRef);
          cmdZalveRixCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
          cmdZalveRixCommand.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
          cmdZalveRixCommand.Parameters.Add(new OracleParameter("datatype", intDataType));

          sqlcmdDataAdapter.TableMappings.Add("Table", "tblVisitMointoring");
          sqlcmdDataAdapter.SelectCommand = cmdZalveRixCommand;
          dtbVisitMointoringTable.Clear();
          sqlcmdDataAdapter.Fill(dtbVisitMointoringTable);
          cmdZalveRixCommand.Parameters.Clear();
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
        cnoZalveRixCon.DisconnectDB(ref sqlcnsZalveRixCon);
      }
      return dtbVisitMointoringTable;
    }

    public DataTable GetVisitVixenMointoring(int intDataType) 
    { 
      OracleDataAdapter sqlcmdDataAdapter = new OracleDataAdapter();
      OracleConnection sqlcnsZalveRixCon;
      DataTable dtbVisitMointoringTable = new DataTable();
      ConnectionOracle cnoZalveRixCon = new ConnectionOracle();
      sqlcnsZalveRixCon = new OracleConnection();

      try 
      {
        if (cnoZalveRixCon.ConnectToDB(ref sqlcnsZalveRixCon))
        {
          OracleCommand cmdZalveRixCommand = new OracleCommand("HC_Get_VIXEN_Mointoring", sqlcnsZalveRixCon);
          cmdZalveRixCommand.CommandType = CommandType.StoredProcedure;

          OracleParameter outputRef = new OracleParameter("refcur_VIXEN_Mointoring", OracleDbType.RefCursor, DBNull.Value, ParameterDirection.Output);
          cmdZalveRixCommand.Parameters.Add(outputRef);
          cmdZalveRixCommand.Parameters.Add(new OracleParameter("prmlang", cLanguage));
          cmdZalveRixCommand.Parameters.Add(new OracleParameter("prmWHERE", sWhereStatment));
          cmdZalveRixCommand.Parameters.Add(new OracleParameter("datatype", intDataType));

          sqlcmdDataAdapter.TableMappings.Add("Table", "tblVisitVixenMointoring");
          sqlcmdDataAdapter.SelectCommand = cmdZalveRixCommand;
          dtbVisitMointoringTable.Clear();
          sqlcmdDataAdapter.Fill(dtbVisitMointoringTable);
          cmdZalveRixCommand.Parameters.Clear();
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
        cnoZalveRixCon.DisconnectDB(ref sqlcnsZalveRixCon);
      }
      return dtbVisitMointoringTable;
    } 
 
   } 
} 
