/*
 * Opens and closes Oracle connections using a connection string read from the local machine
 * registry. ConnectToDB takes the connection by ref, so a connection it creates reaches the
 * caller. DisconnectDB closes a connection only if it is open, and the data classes call it from
 * finally after ConnectToDB.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Oracle.DataAccess.Client;
using Microsoft.Win32;

namespace FinancialLibrary.General
{
   public class ConnectionOracle
    {
   
        public Boolean IsConnectionActive(ref OracleConnection objConnection)
        {
            // Only Open counts as active; any other state takes ConnectToDB's branch that sets the
            // connection string and opens.
            if (objConnection.State == ConnectionState.Open)
                return true;
            return false;
        }

        public bool ConnectToDB(ref OracleConnection objConnection)
        {
            try
            {
                RegistryKey regKey;
                if (Environment.Is64BitOperatingSystem)
                {
                    regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\FASettings\FADBConnection");
                }
                else
                {
                    regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\FASettings\FADBConnection");
                }
                // A missing key leaves regKey null. The resulting null reference, like any other
                // failure including Open, is caught below and reported only as false.
                string conn = (string)regKey.GetValue("ConnectionString");
                
                if (objConnection == null)
                {
                    objConnection = new OracleConnection();
                    objConnection.ConnectionString = conn;
                    objConnection.Open();
                }
                else
                    if (!IsConnectionActive(ref objConnection))
                    {
                        objConnection.ConnectionString = conn;
                        objConnection.Open();
                    }
                        else 
                        {
                            // An open connection is closed and reopened with the connection string
                            // it already has; the registry value is not reapplied here.
                            DisconnectDB(ref objConnection);
                            objConnection.Open();
                        }
                return true;
            }
            catch
            {
                return false;
            }
        }



        public void DisconnectDB(ref OracleConnection objConnection)
        {
            try
            {
                if (IsConnectionActive(ref objConnection))
                    objConnection.Close();
            }
            catch
            { }
        }
    }
}
