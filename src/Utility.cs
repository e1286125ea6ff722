/*
 * Loads host entries for the signed-in user from a SQL Server stored procedure and writes them,
 * one encrypted line per entry, to a text file in the user's Documents folder. CreateCSVFile
 * drives this by calling GetData, which shows its own error box and reports failure through its
 * out flag. GetCurrentUser resolves the user name once into a static field, and CheckPermission
 * tries to grant that Windows account full control over the hosts path.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Deployment.Application;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows;
using SmartX.SmartXUtility;


namespace SmartX
{
    public static class Utility
    {
        /// <summary>
        /// The file is overwritten by CreateCSVFile on each successful import.
        /// </summary>
        public static readonly string mydocpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Sample_hostXV.txt";
        public static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), @"drivers\etc");
        public static readonly String Hostpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), @"drivers\etc\hosts");
        public static string resourceFilepath = "HostEnt.Resources";
        /// <summary>
        /// Computed once when the class is first used, so later identity changes are not seen.
        /// </summary>
        public static readonly string sGetCurrentUser = GetCurrentUser();
        public static string[] Emptyvalue;

        /// <summary>
        /// Prefers the thread principal's name and falls back to the Windows process identity when
        /// that name is blank, so the result can still be empty.
        /// </summary>
        public static string GetCurrentUser()
        {
            string empid;
            try
            {
                empid = Thread.CurrentPrincipal != null ? Thread.CurrentPrincipal.Identity.Name : string.Empty;
                if (string.IsNullOrWhiteSpace(empid))
                {
                    WindowsIdentity windowsId = WindowsIdentity.GetCurrent();
                    empid = (windowsId == null || string.IsNullOrEmpty(windowsId.Name)) ? string.Empty : windowsId.Name;
                }
            }
            catch
            {
                // Any exception gives the fixed name "Host" instead of propagating.
                return "Host";
            }
            return empid;
        }

        /// <summary>
        /// Returns an empty string on success or the exception message on failure, so callers test
        /// the string instead of catching.
        /// </summary>
        public static string CheckPermission()
        {
            try
            {
                DirectoryInfo dInfo = new DirectoryInfo(Hostpath);
                DirectorySecurity dSecurity = dInfo.GetAccessControl();
                dSecurity.AddAccessRule(new FileSystemAccessRule(WindowsIdentity.GetCurrent().User, FileSystemRights.FullControl, InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.NoPropagateInherit, AccessControlType.Allow));
                dInfo.SetAccessControl(dSecurity);
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }


        /// <summary>
        /// The out flag is false only when the catch block ran, and the returned table is then
        /// empty.
        /// </summary>
        public static DataTable GetData(string loggedInUser, out bool flag)
        {
            DataTable myData = new DataTable();
            DataSet ds = new DataSet();
            flag = true;
            SqlConnection MycnnTestOnline = new SqlConnection(ConfigurationManager.ConnectionStrings["HostEntriesDb"].ConnectionString);
            try
            {
                // CurrentDeployment throws when the app was not ClickOnce-deployed, which sends
                // control to the catch block.
                ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;
                var myVersion = ad.CurrentVersion.ToString();
                MycnnTestOnline.Open();
                SqlCommand SQLComm = new SqlCommand("GetHostEntries_1", MycnnTestOnline);
                SQLComm.CommandType = CommandType.StoredProcedure;
                SQLComm.CommandTimeout = 5000;
                SQLComm.Parameters.Add("@User", SqlDbType.VarChar).Value = loggedInUser;
                SQLComm.Parameters.Add("@Tool", SqlDbType.VarChar).Value = myVersion;
                SQLComm.ExecuteNonQuery();
                SqlDataAdapter DataAdapter = new SqlDataAdapter(SQLComm);
                DataAdapter.Fill(ds);
                SQLComm.Dispose();
                MycnnTestOnline.Close();
                myData = ds.Tables[0];
            }
            catch (Exception ex)
            {
                // The error is shown here, so callers only need to check the flag.
                flag = false;
                MessageBox.Show(ex.Message, loggedInUser);
            }
            finally
            {
                MycnnTestOnline.Dispose();
            }
            return myData;
        }

        /// <summary>
        /// Returns without writing if the fetch failed, leaving any earlier file untouched.
        /// </summary>
        public static void CreateCSVFile(bool fupdate,string loggedInUser)
        {
            bool flag = true;
            DataTable myDataTable=  GetData(loggedInUser, out flag);
            try
            {
                if (!flag)
                {
                    return;
                }
                using (StreamWriter DocWriter = new StreamWriter(mydocpath))
                {
                    foreach (DataRow dr in myDataTable.Rows)
                    {
                        DocWriter.WriteLine(Encrypt.EncryptString(dr["EnvID"].ToString().Trim() + "=" + dr["IP"].ToString().Trim() + " " + dr["Site"].ToString().Trim()));
                    }
                }
                MessageBox.Show("Imported all Host Entries", loggedInUser);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, loggedInUser);
            }
        }
    }
}
