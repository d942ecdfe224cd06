/*
 * Runs one maintenance task, chosen by a single command-line argument, after first copying
 * configuration settings into this program's own settings. Main calls LoadConfig before
 * dispatching, so every task runs after the copy. Each task method builds its own NOAL(false) and
 * calls the method of the same purpose on it. Failures are caught per task and logged, except in
 * the crawl task, which prints them to the console.
 */
using System;
using System.Collections;
using System.Reflection;
using DORLERIA.Fortis;
using DORLERIA.FortisBlue.OAL;
using DORLERIA.FortisBlue.Util;

namespace FortisBlue.UpgradeUtility
{
	class Program
	{
		static void Main(string[] args)
        {
            Program program = new Program();
            program.LoadConfig();
            // Any other argument count, or an unrecognized word, leaves the run doing nothing
            // beyond the configuration copy.
            if (args.Length == 1)
            {
                // ToUpper makes matching case-insensitive, so "removeUnique" also selects
                // RemoveUnique.
                switch (args[0].ToUpper())
                {
                    case "REMOVEUNIQUE":
                        program.RemoveUnique();
                        break;

                    case "UPGRADEPROCESSES":
                        program.UpgradeProcesses15();
                        break;

                    case "ADDFTCRAWLS":
                        program.AddDefaultCrawls16();
                        break;

                    case "FIXPDFANNOTATIONS":
                        program.ShiftAnnotations(2.173913F);
                        break;

                    case "UNDOFIXPDFANNOTATIONS":
                        // 0.46 × 2.173913 ≈ 1.0, so this factor is the reciprocal of the one above
                        // and scales annotations back by the same ratio.
                        program.ShiftAnnotations(0.46F);
                        break;
                }
            }
        }

        private void RemoveUnique()
        {
            try
            {
                NOAL noal = new NOAL(false);
                noal.RemoveUniqueOnTypeTables();
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
            }
        }

        /// <summary>
        /// The factor and the "application/pdf" type go straight to NOAL.ShiftAnnotations; Main
        /// supplies either of two reciprocal factors.
        /// </summary>
        private void ShiftAnnotations(float factor)
        {
            try
            {
                NOAL noal = new NOAL(false);
                noal.ShiftAnnotations(factor, "application/pdf");
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
            }
        }

        private void UpgradeProcesses15()
        {
            try
            {
                NOAL noal = new NOAL(false);
                noal.UpgradeProcesses15();
            }
            catch (Exception ex)
            {
                LogManager.LogError(ex);
            }
        }

        private void AddDefaultCrawls16()
        {
            try
            {
                NOAL noal = new NOAL(false);
                noal.AddDefaultCrawls16();
                Console.Write("FTCrawls Created");
            }
            catch (Exception ex)
            {
                // Unlike the other tasks, errors here are not sent to LogManager; only the message
                // followed by the stack trace is written to the console.
                Console.Write(ex.Message + ex.StackTrace);
            }
        }

		void LoadConfig()
		{
			try 
			{
                ArrayList appSections = new ArrayList();
                ArrayList logSections = new ArrayList();
                // These namespaces are passed with the source path when reading the application
                // sections; the log sections are read without them.
                string[] namespaces = {
                    "DORLERIA.Fortis.Settings",
                    "DORLERIA.Fortis.DB.Settings",
                    "OAL.Settings",
                    "DORLERIA.Image.Processing",
                    "DORLERIA.ImageReadingLibrary.Support",
                    "OAL.Cache"
                };
                
                appSections = ConfigurationManager.GetAllSectionsAndItems("/FortisBlueServices", namespaces);
                logSections = ConfigurationManager.GetAllLogSectionsAndItems("/FortisBlueServices");
                // Save to the app.config of the current running application
                string appConfigPath = Assembly.GetExecutingAssembly().Location;
                // If any read or write throws, the catch logs it and the remaining steps are
                // skipped, so the settings may be only partly written.
                ConfigurationManager.SetAllSectionsAndItems(appConfigPath, appSections);
                ConfigurationManager.SetAllLogSectionsAndItems(appConfigPath, logSections);
            }
			catch (Exception exc) 
			{
				LogManager.LogError(exc);
			}
			
		}
	}
}
