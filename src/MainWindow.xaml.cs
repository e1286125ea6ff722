/*
 * Switches a host file between environments by adding and removing address entries, and shows
 * which environment is currently active. A per-user file at Utility.mydocpath holds lines of the
 * form "id=entry", each passed through Encrypt.DecryptString before use. To switch, ChangeEnv
 * first strips every previously written entry from the host file (CleartxtFile →
 * DeleteLinesFromFile). It then appends a "# ENV ..." header plus the entries for the chosen id
 * (ReadTextDocFile → WriteTexttoHostFile) and calls Pageload. Pageload decides the active
 * environment by checking which stored address already appears in the host file text. The window
 * also checks for ClickOnce updates and offers a separate encrypt/decrypt tool for single strings.
 */
using System;
using System.Collections.Generic;
using System.Deployment.Application;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using SmartX.SmartXUtility;

namespace SmartX
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Separator between the id and the entry in each stored line; only the part before the
        /// first '=' is the id.
        /// </summary>
        public static char equal = '=';

        /// <summary>
        /// Lines for the next host file write; ChangeEnv rebuilds it on every call, starting with
        /// the environment's header.
        /// </summary>
        private List<string> listofEntrys;

        public const string Admin = "Please run in Run As Administrator mode after right click on the application for first time only.";
        public const string Space = " ";
        public const string Empty = "";
        public const string ExceptionMessage = "Exception";
        /// <summary>
        /// Every Header constant below begins with this text. ListofEntryes adds it to the removal
        /// patterns, so a header written by one switch is deleted by the next.
        /// </summary>
        public const string DefaultRemove = "# ENV";
        public const string NowitsGE1 = "Now its GE1";
        public const string HeaderNowitsGE1 = "# ENV GE1";

        public const string NowitsGE2 = "Now its GE2";
        public const string HeaderNowitsGE2 = "# ENV GE2";

        public const string NowitsGE3 = "Now its GE3";
        public const string HeaderNowitsGE3 = "# ENV GE3";

        public const string NowitsGE4 = "Now its GE4";
        public const string HeaderNowitsGE4 = "# ENV GE4";

        public const string NowitsPERF = "Now its PERF";
        public const string HeaderNowitsPERF = "# ENV PERF";

        public const string NowitsEMCGE1 = "Now its RENRILIO GE1";
        public const string HeaderNowitsEMCGE1 = "# ENV RENRILIO GE1";

        public const string NowitsEMCGE2 = "Now its RENRILIO GE2";
        public const string HeaderNowitsEMCGE2 = "# ENV RENRILIO GE2";

        public const string NowitsEMCGE3 = "Now its RENRILIO GE3";
        public const string HeaderNowitsEMCGE3 = "# ENV RENRILIO GE3";

        public const string NowitsEMCGE4 = "Now its RENRILIO GE4";
        public const string HeaderNowitsEMCGE4 = "# ENV RENRILIO GE4";

        public const string NowitsEMCPROD = "Now its RENRILIO PROD";
        public const string HeaderNowitsEMCPROD = "# ENV RENRILIO PROD";

        public const string NowitsEMCPERF = "Now its RENRILIO PERF";
        public const string HeaderNowitsEMCPERF = "# ENV RENRILIO PERF";

        public const string NowitsPilot = "Now its Pilot";
        public const string HeaderNowitsPilot = "# ENV Pilot";

        public const string NowitsRENRILIOPilot = "Now its RENRILIO Pilot";
        public const string HeaderNowitsRENRILIOPilot = "# ENV RENRILIO Pilot";

        /// <summary>
        /// Separator used when filling the editors; the host file rewrite in DeleteLinesFromFile
        /// uses Environment.NewLine instead.
        /// </summary>
        public static string NewLine = "\n";
        public const string EnterText = "Please enter some text";

        /// <summary>
        /// Startup order matters: the controls must exist before AutoUpdateCheck touches them, and
        /// the permission check returns before Pageload when it fails.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // Runs before the permission check, so the update tab can appear even for a user who
            // is then told to restart as administrator.
            AutoUpdateCheck();
            // Any non-empty string from CheckPermission counts as failure; the first open window
            // is closed and nothing is loaded.
            if (!string.IsNullOrEmpty(Utility.CheckPermission()))
            {
                MessageBox.Show(Utility.sGetCurrentUser + " " + Admin);
                Application.Current.Windows[0].Close();
                return;
            }

            // Pageload reads this file, so it is created before Pageload runs on a first start.
            if (!File.Exists(Utility.mydocpath)) // If file doesn't exist, create a new one
                Utility.CreateCSVFile(true, Utility.sGetCurrentUser);

            Pageload();
        }

        /// <summary>
        /// Only reports whether an update exists; installing it is left to the update button, which
        /// calls InstallUpdateSyncWithInfo.
        /// </summary>
        private void AutoUpdateCheck()
        {
            UpdateCheckInfo info = null;

            // Outside a ClickOnce network deployment there is nothing to check, and the update tab
            // keeps its default state.
            if (ApplicationDeployment.IsNetworkDeployed)
            {
                ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;

                try
                {
                    info = ad.CheckForDetailedUpdate();
                }
                catch (DeploymentDownloadException dde)
                {
                    MessageBox.Show("The new version of the application cannot be downloaded at this time. \n\nPlease check your network connection, or try again later. Error: " + dde.Message);
                    return;
                }
                catch (InvalidDeploymentException ide)
                {
                    MessageBox.Show("Cannot check for a new version of the application. The ClickOnce deployment is corrupt. Please redeploy the application and try again. Error: " + ide.Message);
                    return;
                }
                catch (InvalidOperationException ioe)
                {
                    MessageBox.Show("This application cannot be updated. It is likely not a ClickOnce application. Error: " + ioe.Message);
                    return;
                }

                // The tab is revealed and selected, and the button is labelled with the available
                // version followed by " Update".
                if (info.UpdateAvailable)
                {
                    NewVersion.Visibility = Visibility.Visible;
                    NewVersion.IsSelected = true;
                    btnUpdate.IsEnabled = true;
                    btnUpdate.Content = info.AvailableVersion.ToString() + " Update";
                }
            }
        }

        //# GET the current status from the file to display on the pageload
        public void Pageload()
        {
            // Both labels are cleared first, so a stale status does not survive when no stored
            // line matches.
            lblHeader.Text = "";
            EMClblHeader.Text = "";
            venu.Title = Utility.GetCurrentUser();
            try
            {
                // Only entries whose decrypted text contains the torritix host name are checked. Each
                // is decrypted twice, once for the filter and once for the result.
                IEnumerable<string> text = from line in File.ReadAllLines(Utility.mydocpath)
                                           where Encrypt.DecryptString(line).Contains("www.torritix.com")
                                           select
                                           Encrypt.DecryptString(line);
                // If the host file cannot be read, this holds the exception message, and the
                // Contains checks below run against that text.
                var gethostfilecontent = GetHostFileText();

                // Lines are checked in stored order. The first line whose address is found in the
                // host file sets the status and ends the loop, so earlier lines take priority.
                foreach (var line in text)
                {
                    var idno = line.Split(equal)[0];
                    // For each listed id, a match sets the status and breaks, and a miss skips to
                    // the next line without reaching the PROD fallback.
                    if (idno == "1" && line.Contains("www.torritix.com"))
                        if (gethostfilecontent.Contains(RemoveA(line).Replace("www.torritix.com", "").Trim()))
                        {
                            lblHeader.Text = "GE1 Assigned";
                            break;
                        }
                        else
                            continue;
                    if (idno == "2" && line.Contains("www.torritix.com"))
                        if (gethostfilecontent.Contains(RemoveA(line).Replace("www.torritix.com", "").Trim()))
                        {
                            lblHeader.Text = "GE2 Assigned";
                            break;
                        }
                        else
                            continue;
                    if (idno == "3" && line.Contains("www.torritix.com"))
                        if (gethostfilecontent.Contains(RemoveA(line).Replace("www.torritix.com", "").Trim()))
                        {
                            lblHeader.Text = "GE3 Assigned";
                            break;
                        }
                        else
                            continue;
                    if (idno == "4" && line.Contains("www.torritix.com"))
                        if (gethostfilecontent.Contains(RemoveA(line).Replace("www.torritix.com", "").Trim()))
                        {
                            lblHeader.Text = "GE4 Assigned";
                            break;
                        }
                        else
                            continue;
                    if (idno == "5" && line.Contains("www.torritix.com"))
                        if (gethostfilecontent.Contains(RemoveA(line).Replace("www.torritix.com", "").Trim()))
                        {
                            // RENRILIO ids (5–8, 11, 13) also switch to the RENRILIO tab so the
                            // status is visible.
                            tabemc.IsSelected = true;
                            EMClblHeader.Text = "RENRILIO GE1 Assigned";
                            break;
                        }
                        else
                            continue;
                    if (idno == "6" && line.Contains("www.torritix.com"))
                        if (gethostfilecontent.Contains(RemoveA(line).Replace("www.torritix.com", "").Trim()))
                        {
                            tabemc.IsSelected = true;
                            EMClblHeader.Text = "RENRILIO GE2 Assigned";
                            break;
                        }
                        else
                            continue;
                    if (idno == "7" && line.Contains("www.torritix.com"))
                        if (gethostfilecontent.Contains(RemoveA(line).Replace("www.torritix.com", "").Trim()))
                        {
                            tabemc.IsSelected = true;
                            EMClblHeader.Text = "RENRILIO GE3 Assigned";
                            break;
                        }
                        else
                            continue;
                    if (idno == "8" && line.Contains("www.torritix.com"))
                        if (gethostfilecontent.Contains(RemoveA(line).Replace("www.torritix.com", "").Trim()))
                        {
                            tabemc.IsSelected = true;
                            EMClblHeader.Text = "RENRILIO GE4 Assigned";
                            break;
                        }
                        else
                            continue;
                    if (idno == "10" && line.Contains("www.torritix.com"))
                        if (gethostfilecontent.Contains(RemoveA(line).Replace("www.torritix.com", "").Trim()))
                        {
                            lblHeader.Text = "PERF Assigned";
                            break;
                        }
                        else
                            continue;
                    if (idno == "11" && line.Contains("www.torritix.com"))
                        if (gethostfilecontent.Contains(RemoveA(line).Replace("www.torritix.com", "").Trim()))
                        {
                            tabemc.IsSelected = true;
                            EMClblHeader.Text = "RENRILIO PERF Assigned";
                            break;
                        }
                        else
                            continue;
                    if (idno == "12" && line.Contains("www.torritix.com"))
                        if (gethostfilecontent.Contains(RemoveA(line).Replace("www.torritix.com", "").Trim()))
                        {
                            lblHeader.Text = "Pilot Assigned";
                            break;
                        }
                        else
                            continue;
                    // Id 13 also clears lblHeader, because an earlier line in this loop may
                    // already have set it to the PROD fallback.
                    if (idno == "13" && line.Contains("www.torritix.com"))
                        if (gethostfilecontent.Contains(RemoveA(line).Replace("www.torritix.com", "").Trim()))
                        {
                            tabemc.IsSelected = true;
                            EMClblHeader.Text = "RENRILIO Pilot Assigned";
                            lblHeader.Text = "";
                            break;
                        }
                        else
                            continue;

                    // Reached only by ids with no branch above, such as 9. It sets both labels and
                    // the loop keeps going, so a later matching line can still overwrite them.
                    lblHeader.Text = "PROD Assigned";
                    EMClblHeader.Text = "PROD Assigned";
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Utility.sGetCurrentUser);
            }
        }

        //# This method is to read the text from the text file fom MyDocuments
        private static IEnumerable<string> ReadTextDocFile(string EnvironmentID)
        {
            var txtLines = new List<string>();
            try
            {
                using (StreamReader sr = new StreamReader(Utility.mydocpath))
                {
                    // Every line is decoded up front. A line that fails to decode throws, so the
                    // message box below is shown and null is returned.
                    while (sr.Peek() >= 0)
                        txtLines.Add(Encrypt.DecryptString(sr.ReadLine()));
                }

                // The query is deferred, so the id comparison and the Split calls run when the
                // caller enumerates the result, outside this try. Only the text between the first
                // and second '=' is returned.
                return from a in txtLines where a.Split(equal)[0].Trim().Equals(EnvironmentID) select a.Split(equal)[1].Trim();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Utility.sGetCurrentUser);
                return null;
            }
        }

        // Add Textbox content to host file
        private bool WriteTexttoHostFile(IEnumerable<string> EntryLines, int id)
        {
            try
            {
                // The first element is always the header that ChangeEnv adds, so more than one
                // element means there is at least one real entry. A header alone writes nothing
                // and returns false.
                if (EntryLines.Count() > 1)
                {
                    // Appending leaves the existing host lines in place; the earlier environment's
                    // entries were already removed by CleartxtFile.
                    File.AppendAllLines(Utility.Hostpath, EntryLines);
                    TextBoxupdate(EntryLines, id);
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Utility.sGetCurrentUser);
                return false;
            }
        }

        /// <summary>
        /// Fills the editor of the tab the environment belongs to. Ids 5–8, 11 and 13 go to RENRILIO
        /// and everything else to Torritix.
        /// </summary>
        private void TextBoxupdate(IEnumerable<string> EntryLines, int i)
        {
            // Both editors are emptied first, so switching from a RENRILIO environment to a
            // Torritix one leaves no old lines behind.
            TorritixEditor.Text = Empty;
            RENRILIOEditor.Text = Empty;
            foreach (var line in EntryLines)
            {

                if (i == 5 || i == 6 || i == 7 || i == 8 || i == 11 || i == 13)
                {
                    RENRILIOEditor.Text += line + NewLine;
                }
                else
                {
                    TorritixEditor.Text += line + NewLine;
                }

                // Id 9 is not in the RENRILIO list, so its lines go to both editors.
                if (i == 9)
                    RENRILIOEditor.Text += line + NewLine;

            }
        }

        /// <summary>
        /// Overwrites the whole host file with contents; DeleteLinesFromFile uses it to write back
        /// the filtered file.
        /// </summary>
        private static bool WriteTexttoHostFile(string contents)
        {
            try
            {
                File.WriteAllText(Utility.Hostpath, contents);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Utility.sGetCurrentUser);
                return false;
            }
        }

        // Removes the environment entries from the host file. Returns true if that succeeded
        private bool CleartxtFile()
        {
            try
            {
                // The removal patterns come from the stored file, so it is recreated here if
                // missing.
                if (!File.Exists(Utility.mydocpath))
                    Utility.CreateCSVFile(true, Utility.sGetCurrentUser);

                return DeleteLinesFromFile();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Utility.sGetCurrentUser);
                return false;
            }
        }

        /// <summary>
        /// Keeps each host line that contains none of the patterns as a substring, then rewrites
        /// the file with the kept lines joined by Environment.NewLine.
        /// </summary>
        private bool DeleteLinesFromFile()
        {
            //Remove the specific lines from Host file
            string[] lines = ListofEntryes();
            var newFile = string.Empty;
            var line = string.Empty;

            // The reader is disposed before the write below, so the same file is not held open
            // while it is overwritten.
            using (var reader = new StreamReader(Utility.Hostpath))
            {
                while ((line = reader.ReadLine()) != null)
                {
                    // A substring match is enough: any line containing a stored address, or the "#
                    // ENV" header text, is dropped.
                    if (!lines.Any(line.Contains))
                    {
                        newFile += line + Environment.NewLine;
                    }
                }
            }
            return WriteTexttoHostFile(newFile);
        }

        /// <summary>
        /// Builds the removal patterns: the entry part of each stored line with letters and hyphens
        /// removed, trailing dots and spaces trimmed, empty results dropped and duplicates merged.
        /// </summary>
        private static string[] ReadAllLinesfromMyDocPath()
        {
            // This read sits outside the try, so an unreadable file throws to the caller, where
            // CleartxtFile catches it.
            var encryptedLines = File.ReadAllLines(Utility.mydocpath);
            try
            {
                return (from str in encryptedLines
                        select Regex.Replace(RemoveA(Encrypt.DecryptString(str)), "[a-zA-Z\\-s]+", string.Empty).TrimEnd('.').Trim()).Where(pattern => pattern.Length > 0).Distinct().ToArray();

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Utility.sGetCurrentUser);
                return null;
            }
        }

        private string[] ListofEntryes()
        {
            // The array is grown by one slot so that DefaultRemove can be added as a pattern
            // alongside the stored addresses.
            var linestobeRemoveonHostFile = ReadAllLinesfromMyDocPath();
            Array.Resize(ref linestobeRemoveonHostFile, linestobeRemoveonHostFile.Length + 1);
            linestobeRemoveonHostFile[linestobeRemoveonHostFile.Length - 1] = DefaultRemove;
            return linestobeRemoveonHostFile;
        }

        /// <summary>
        /// Returns the trimmed text after the first '=' and before any second one. With no '=',
        /// indexing [1] throws, a message box is shown, and the exception message is returned in
        /// place of an entry.
        /// </summary>
        private static string RemoveA(string x)
        {
            try
            {
                var trimKeyValuepair = x.Split(equal)[1];
                return trimKeyValuepair.Trim();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Utility.sGetCurrentUser);
                return e.Message;
            }
        }

        /// <summary>
        /// Returns the whole host file as one string for the substring checks in Pageload; on
        /// failure it returns the exception message after showing it.
        /// </summary>
        private static string GetHostFileText()
        {
            try
            {
                return File.ReadAllText(Utility.Hostpath);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, Utility.sGetCurrentUser);
                return e.Message;
            }

        }

        /// <summary>
        /// Maps an id to its header and display name, clears old entries, appends the new ones and
        /// refreshes the status. It returns true whenever clearing succeeded, even if no entries
        /// were written.
        /// </summary>
        private bool ChangeEnv(string caseSwitch)
        {
            string environmentName = "";
            // A fresh list each call keeps the previous switch's lines from being written again.
            listofEntrys = new List<string>();
            switch (caseSwitch)
            {
                case "1":
                    listofEntrys.Add(HeaderNowitsGE1);
                    environmentName = NowitsGE1;
                    break;
                case "2":
                    listofEntrys.Add(HeaderNowitsGE2);
                    environmentName = NowitsGE2;
                    break;
                case "3":
                    listofEntrys.Add(HeaderNowitsGE3);
                    environmentName = NowitsGE3;
                    break;
                case "4":
                    listofEntrys.Add(HeaderNowitsGE4);
                    environmentName = NowitsGE4;
                    break;
                case "5":
                    listofEntrys.Add(HeaderNowitsEMCGE1);
                    environmentName = NowitsEMCGE1;
                    break;
                case "6":
                    listofEntrys.Add(HeaderNowitsEMCGE2);
                    environmentName = NowitsEMCGE2;
                    break;
                case "7":
                    listofEntrys.Add(HeaderNowitsEMCGE3);
                    environmentName = NowitsEMCGE3;
                    break;
                case "8":
                    listofEntrys.Add(HeaderNowitsEMCGE4);
                    environmentName = NowitsEMCGE4;
                    break;
                // Id 9 clears both editors here, because WriteTexttoHostFile refills them only
                // when it writes entries.
                case "9":
                    TorritixEditor.Text = "";
                    RENRILIOEditor.Text = "";
                    listofEntrys.Add(HeaderNowitsEMCPROD);
                    environmentName = NowitsEMCPROD;
                    break;
                case "10":
                    listofEntrys.Add(HeaderNowitsPERF);
                    environmentName = NowitsPERF;
                    break;
                case "11":
                    listofEntrys.Add(HeaderNowitsEMCPERF);
                    environmentName = NowitsEMCPERF;
                    break;
                case "12":
                    listofEntrys.Add(HeaderNowitsPilot);
                    environmentName = NowitsPilot;
                    break;
                case "13":
                    listofEntrys.Add(HeaderNowitsRENRILIOPilot);
                    environmentName = NowitsRENRILIOPilot;
                    break;
            }

            //If the cleartxt file is successful perform the rest
            if (CleartxtFile())
            {
                // The stored entries follow the header, so the host file gets the header line
                // first. For id "1" with two stored lines, three lines are appended.
                listofEntrys.AddRange(ReadTextDocFile(caseSwitch));
                // Convert.ToInt32 turns the id back into the number that TextBoxupdate uses to
                // pick an editor; every id in the switch is numeric.
                if (WriteTexttoHostFile(listofEntrys, Convert.ToInt32(caseSwitch)))
                    MessageBox.Show(environmentName, Utility.sGetCurrentUser);
                else
                    MessageBox.Show("No entries added for this environment, please contact admin for any changes.", Utility.sGetCurrentUser);
                // Refreshes the labels from the host file as it now is, whether or not entries
                // were written.
                Pageload();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rebuilds the stored file on demand by calling the same CreateCSVFile used at startup, so
        /// the switches read the new contents.
        /// </summary>
        private void CacheUpdate(object sender, RoutedEventArgs e)
        {
            try
            {
                Utility.CreateCSVFile(true, Utility.sGetCurrentUser);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utility.sGetCurrentUser);
            }
        }

        //Button events
        private void Button_Ge1(object sender, RoutedEventArgs e)
        {
            // Each button passes a fixed id string; a false result means CleartxtFile failed, and
            // the generic "Exception" text is shown.
            if (!ChangeEnv("1"))
                MessageBox.Show(ExceptionMessage, Utility.sGetCurrentUser);
        }
        private void Button_Ge2(object sender, RoutedEventArgs e)
        {
            if (!ChangeEnv("2"))
                MessageBox.Show(ExceptionMessage, Utility.sGetCurrentUser);
        }
        private void Button_Ge3(object sender, RoutedEventArgs e)
        {
            if (!ChangeEnv("3"))
                MessageBox.Show(ExceptionMessage, Utility.sGetCurrentUser);
        }
        private void Button_Ge4(object sender, RoutedEventArgs e)
        {
            if (!ChangeEnv("4"))
                MessageBox.Show(ExceptionMessage, Utility.sGetCurrentUser);
        }
        private void Button_Click_Perf(object sender, RoutedEventArgs e)
        {
            if (!ChangeEnv("10"))
                MessageBox.Show(ExceptionMessage, Utility.sGetCurrentUser);
        }
        private void Button_Click_Pilot(object sender, RoutedEventArgs e)
        {
            if (!ChangeEnv("12"))
                MessageBox.Show(ExceptionMessage, Utility.sGetCurrentUser);
        }

        /// <summary>
        /// PROD only removes entries and adds none, so the host file is left with no environment
        /// lines from the stored file.
        /// </summary>
        private void Button_Prod(object sender, RoutedEventArgs e)
        {
            // The editors are cleared and the message is shown only when clearing succeeded, but
            // Pageload runs either way to show the real state.
            if (CleartxtFile())
            {
                TorritixEditor.Text = "";
                RENRILIOEditor.Text = "";
                MessageBox.Show("Now its PROD", Utility.sGetCurrentUser);
            }
            Pageload();
        }

        private void Button_RENRILIOClick_1(object sender, RoutedEventArgs e)
        {
            if (!ChangeEnv("5"))
                MessageBox.Show(ExceptionMessage, Utility.sGetCurrentUser);
        }

        private void Button_RENRILIOClick_2(object sender, RoutedEventArgs e)
        {
            if (!ChangeEnv("6"))
                MessageBox.Show(ExceptionMessage, Utility.sGetCurrentUser);
        }

        private void Button_RENRILIOClick_3(object sender, RoutedEventArgs e)
        {
            if (!ChangeEnv("7"))
                MessageBox.Show(ExceptionMessage, Utility.sGetCurrentUser);
        }

        private void Button_RENRILIOClick_4(object sender, RoutedEventArgs e)
        {
            if (!ChangeEnv("8"))
                MessageBox.Show(ExceptionMessage, Utility.sGetCurrentUser);
        }

        private void Button_RENRILIOClick_5(object sender, RoutedEventArgs e)
        {
            if (!ChangeEnv("9"))
                MessageBox.Show(ExceptionMessage, Utility.sGetCurrentUser);
        }

        //Voyager => To encrypt the input URL
        private void Encrypt_update_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Reads from txtEncryptText and writes to txtDecryptText; the decrypt handler
                // below uses the same pair of boxes.
                if (!string.IsNullOrEmpty(txtEncryptText.Text.Trim()))
                    txtDecryptText.Text = Encrypt.EncryptString(txtEncryptText.Text.Trim());
                else
                    MessageBox.Show(EnterText, Utility.sGetCurrentUser);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utility.sGetCurrentUser);
            }
        }

        //Voyager => To decrypt the input string
        private void Decrypt_update_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Same input box as the encrypt handler; input that cannot be decoded throws and
                // its message is shown.
                if (!string.IsNullOrEmpty(txtEncryptText.Text.Trim()))
                    txtDecryptText.Text = Encrypt.DecryptString(txtEncryptText.Text.Trim());
                else
                    MessageBox.Show(EnterText, Utility.sGetCurrentUser);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utility.sGetCurrentUser);
            }
        }

        //Voyager => To clear the texts
        private void Clear_update_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                // The output text is copied to the clipboard before both boxes are cleared, so
                // clearing also hands over the last result.
                Clipboard.SetText(txtDecryptText.Text);
                txtDecryptText.Text = "";
                txtEncryptText.Text = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Utility.sGetCurrentUser);
            }
        }

        private void Button_RENRILIOClick_Perf(object sender, RoutedEventArgs e)
        {
            if (!ChangeEnv("11"))
                MessageBox.Show(ExceptionMessage, Utility.sGetCurrentUser);
        }

        private void Button_Click_renriLioPilot(object sender, RoutedEventArgs e)
        {
            if (!ChangeEnv("13"))
                MessageBox.Show(ExceptionMessage, Utility.sGetCurrentUser);
        }

        /// <summary>
        /// Installs an update on request. It repeats the same detailed check as AutoUpdateCheck,
        /// then asks the user or announces a mandatory update before installing and restarting.
        /// </summary>
        private void InstallUpdateSyncWithInfo()
        {
            UpdateCheckInfo info = null;

            if (ApplicationDeployment.IsNetworkDeployed)
            {
                ApplicationDeployment ad = ApplicationDeployment.CurrentDeployment;

                try
                {
                    info = ad.CheckForDetailedUpdate();
                }
                catch (DeploymentDownloadException dde)
                {
                    MessageBox.Show("The new version of the application cannot be downloaded at this time. \n\nPlease check your network connection, or try again later. Error: " + dde.Message);
                    return;
                }
                catch (InvalidDeploymentException ide)
                {
                    MessageBox.Show("Cannot check for a new version of the application. The ClickOnce deployment is corrupt. Please redeploy the application and try again. Error: " + ide.Message);
                    return;
                }
                catch (InvalidOperationException ioe)
                {
                    MessageBox.Show("This application cannot be updated. It is likely not a ClickOnce application. Error: " + ioe.Message);
                    return;
                }

                // If no update is available after the check, the method does nothing and shows no
                // message.
                if (info.UpdateAvailable)
                {
                    Boolean doUpdate = true;

                    // An optional update waits for OK; a required one below is announced and
                    // installed without a choice.
                    if (!info.IsUpdateRequired)
                    {
                        System.Windows.Forms.DialogResult dr = System.Windows.Forms.MessageBox.Show("An update is available. Would you like to update the application now?", "Update Available", System.Windows.Forms.MessageBoxButtons.OKCancel);
                        if (System.Windows.Forms.DialogResult.OK != dr)
                        {
                            doUpdate = false;
                        }
                    }
                    else
                    {
                        // Display a message that the app MUST reboot. Display the minimum required version.
                        System.Windows.Forms.MessageBox.Show("This application has detected a mandatory update from your current " +
                            "version to version " + info.MinimumRequiredVersion.ToString() +
                            ". The application will now install the update and restart.",
                            "Update Available", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Information);
                    }

                    if (doUpdate)
                    {
                        try
                        {
                            // Update downloads and applies the new version synchronously; a
                            // download failure is caught below and the running version keeps
                            // going.
                            ad.Update();
                            MessageBox.Show("The application has been upgraded, and will now restart.");
                            // Restart starts a new instance of the program, and Shutdown ends this
                            // WPF application.
                            System.Windows.Forms.Application.Restart();
                            Application.Current.Shutdown();
                            Utility.CreateCSVFile(true, Utility.sGetCurrentUser);
                        }
                        catch (DeploymentDownloadException dde)
                        {
                            MessageBox.Show("Cannot install the latest version of the application. \n\nPlease check your network connection, or try again later. Error: " + dde);
                        }
                    }
                }
            }
        }
        private void Button_Auto_update(object sender, RoutedEventArgs e)
        {
            InstallUpdateSyncWithInfo();

        }

        /// <summary>
        /// Asks for confirmation on every close of this window; any answer other than Yes cancels
        /// the close.
        /// </summary>
        private void Venu_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (MessageBox.Show("Do you want to close this window?", "Confirmation", System.Windows.MessageBoxButton.YesNo) != System.Windows.MessageBoxResult.Yes)
            {
                e.Cancel = true;
            }
        }
    }
}
