/*
 * Runs a scheduled import from the command line and writes a tab-separated log for it. Run opens
 * ActiveLog.tmp in the task's folder and records the results of the ConnectivityTester checks. If
 * every check passes, it loads Task.imc and runs the import. Engine messages reach the same writer
 * through the mLog field, via the ImportEngineChanged and MessageCreated handlers. When the run
 * ends, the log is renamed to a name built from the tick count and the import totals.
 */
using System;
using System.Windows.Forms;
using GaldeNix.ImportManager.Core;
using System.IO;
using GaldeNix.ImportManager.Core.Helpers;
using GaldeNix.Tools.CrmProxy;

namespace GaldeNix.ImportManager.Studio.BusinessLogic
{
    class CommandlineRunner
    {
        /// <summary>
        /// Shared between Run and MessageCreated so that engine messages land in the same file; it
        /// stays null until Run opens the writer.
        /// </summary>
        private TextWriter mLog;

        public CommandlineRunner()
        { }

        /// <summary>
        /// The task folder must already exist, and the writer is opened outside the try, so a
        /// failure to create ActiveLog.tmp reaches the caller; an existing ActiveLog.tmp is
        /// overwritten.
        /// </summary>
        public void Run(string ScheduledTaskTag)
        {
            string strLogPath = Application.StartupPath + "\\ScheduledTasks\\" + ScheduledTaskTag + "\\";
            string strLogName = strLogPath + "ActiveLog.tmp";
            TextWriter textWriter = new StreamWriter(strLogName);

            mLog = textWriter;

            try
            {
                // These column headings match the five fields that MessageCreated writes on each
                // row.
                textWriter.WriteLine("Date/Time\tRow number\tRule\tMessage\tType");
                textWriter.Flush();

                bool isFailed = false;
                string strText;

                using (ConnectivityTester tester = new ConnectivityTester())
                {
                    // The compound assignment always evaluates its right side, so all five checks
                    // run and are logged even after one fails.
                    isFailed |= !tester.TestCrm(out strText);
                    textWriter.WriteLine("// " + strText);

                    isFailed |= !tester.TestMetadata(out strText);
                    textWriter.WriteLine("// " + strText);

                    isFailed |= !tester.TestSql(out strText);
                    textWriter.WriteLine("// " + strText);

                    isFailed |= !tester.TestLicense(out strText);
                    textWriter.WriteLine("// " + strText);

                    isFailed |= !tester.TestPlugins(out strText);
                    textWriter.WriteLine("// " + strText);
                }

                if (isFailed)
                {
                    textWriter.WriteLine("// One or more steps in the validation process failed");

                    textWriter.Close();
                    // The zero counts keep the same six-part name as a finished run, for example
                    // "<ticks>.0.0.0.0.0.log".
                    File.Move(strLogName, strLogPath + DateTime.Now.Ticks + ".0.0.0.0.0.log");

                    return;
                }

                string strTaskFilename = strLogPath + "Task.imc";

                if (File.Exists(strTaskFilename))
                {
                    System.Collections.Generic.List<string> missingFiles = new System.Collections.Generic.List<string>();
                    System.Collections.Generic.List<string> missingDlls = new System.Collections.Generic.List<string>();
                    ImportRuleSet irs = PersistenceManager.LoadFromDisk(strTaskFilename, out missingFiles, out missingDlls);

                    // This must be subscribed before ExecuteImportToLog, so that MessageCreated is
                    // attached to whichever engine the manager switches to.
                    ImportExecutionManager.Instance.ImportEngineChanged += ImportEngineChanged;

                    if (missingFiles.Count == 0)
                    {
                        ImportExecutionManager.Instance.ExecuteImportToLog(irs, ScheduledTaskTag);
                        textWriter.Flush();
                        // The writer is closed before the move so that the file can be renamed.
                        // Example name: created 5, updated 3, ignored 1, failed 1, total 10 gives
                        // "<ticks>.5.3.1.1.10.log".
                        textWriter.Close();

                        string strPostFilename = string.Format("{0}.{1}.{2}.{3}.{4}.{5}.log",
                                                               DateTime.Now.Ticks,
                                                               ImportExecutionManager.Instance.ImportEngine.TotalSummery
                                                                   .Created,
                                                               ImportExecutionManager.Instance.ImportEngine.TotalSummery
                                                                   .Updated,
                                                               ImportExecutionManager.Instance.ImportEngine.TotalSummery
                                                                   .Ignored,
                                                               ImportExecutionManager.Instance.ImportEngine.TotalSummery
                                                                   .Failed,
                                                               ImportExecutionManager.Instance.ImportEngine.TotalSummery
                                                                   .Total);

                        File.Move(strLogName, strLogPath + strPostFilename);
                    }
                    else
                    {
                        // In this branch, and when Task.imc is absent, the log is not renamed and
                        // stays as ActiveLog.tmp.
                        foreach (var missingFile in missingFiles)
                        {
                            textWriter.WriteLine(string.Format("// Loading error: {0}", missingFile));
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // The writer may already be closed, for example if File.Move threw, so a second
                // failure here is swallowed.
                try
                {
                    textWriter.WriteLine(string.Format("// Unexpected error: {0}", err.Message));
                }
                catch
                {}
            }
            finally
            {
                // After a successful rename ActiveLog.tmp no longer exists, and the writer was
                // already closed, so Close is only attempted while the temporary log is still
                // present.
                if (File.Exists(strLogName))
                {
                    try
                    {
                        textWriter.Close();
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// Runs when the execution manager swaps engines, and hooks message logging onto the new
        /// engine.
        /// </summary>
        void ImportEngineChanged(object sender, EventArgs e)
        {
            ImportExecutionManager.Instance.ImportEngine.MessageCreated += MessageCreated;
        }

        void MessageCreated(object sender, MessageEventArgs e)
        {
            if (mLog != null)
            {
                // Writes one tab-separated row in the header's column order, with the time in the
                // sortable "s" format.
                mLog.WriteLine(string.Format("{0}\t{1}\t{2}\t{3}\t{4}",
                                             e.Time.ToString("s"),
                                             e.RowNumber,
                                             e.Rule,
                                             e.Message,
                                             e.Type.ToString()));
            }
        }
    }
}
