/*
 * Runs as a custom installer step that writes the chosen installation type into the installed
 * App.config. Install lets the base installer finish first, then loads the file from the target
 * directory. It finds the FormItLib.Properties.Settings section under userSettings and sets the
 * first setting's value to Fortis or Blue. The file is saved only when it can be opened
 * exclusively, and every error is swallowed, so this step never fails the setup.
 */
namespace FormItLib
{
    using System;
    using System.Collections.Generic;
    using System.Collections;
    using System.ComponentModel;
    using System.Configuration.Install;
    using System.IO;
    using System.Xml;


    /// <summary>
    /// Marks the class so that installer tools find it and call Install and Uninstall.
    /// </summary>
    [RunInstaller(true)]
    public class InstallerCustom : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components;

        public InstallerCustom()
        {
            InitializeComponent();
        }

        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);

            try
            {
                // targetdir is joined directly to App.config, so it must end in a backslash.
                string strTargetDirectory = Context.Parameters["targetdir"];
                string[] strTargDir = strTargetDirectory.Split('\\');
                string strInstallType = Context.Parameters["InstallationType"];

                int cTemp = 0;

                XmlDocument xdocEntry = new XmlDocument();
                XmlNodeList xmlNode1 = null,
                            xmlNode2 = null,
                            xmlNode3 = null;

                // With no resolver, loading does not fetch external DTDs or entities.
                xdocEntry.XmlResolver = null;
                xdocEntry.Load(strTargetDirectory + "App.config");

                //Get Grand Parent
                xmlNode1 = xdocEntry.GetElementsByTagName("userSettings");

                //Get Parent
                xmlNode2 = xmlNode1[0].ChildNodes;

                for (cTemp = 0; cTemp <= xmlNode2.Count - 1; cTemp++)
                {
                    if (xmlNode2[cTemp].Name == "FormItLib.Properties.Settings")
                    {
                        //Get Child
                        xmlNode3 = xmlNode2[cTemp].ChildNodes;

                        // InstallationType 1 selects Fortis; any other value, including a missing
                        // one, selects Blue. The first child of the first setting element is its
                        // value node.
                        if (strInstallType == "1")
                        {
                            xmlNode3[0].ChildNodes[0].InnerText = "Fortis";
                        }
                        else
                        {
                            xmlNode3[0].ChildNodes[0].InnerText = "Blue";
                        }
                    }
                }

                // A locked file is left unchanged, and the step still succeeds.
                if (this.FileIsLocked(strTargetDirectory + "App.config") == false)
                {
                    xdocEntry.Save(strTargetDirectory + "App.config");
                }
            }
            catch
            {
            }
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
        }

        /// <summary>
        /// Any failure to open the file for exclusive read-write, including a missing file, is
        /// reported as locked.
        /// </summary>
        private bool FileIsLocked(string fileFullPathName)  // full path to the file
        {
            bool bLocked = false;

            try
            {
                FileStream fsTest = null;

                try
                {
                    fsTest = new FileStream(fileFullPathName, FileMode.Open,
                                            FileAccess.ReadWrite, FileShare.None);
                }
                catch
                {
                    bLocked = true;
                }
                finally
                {
                    if (fsTest != null)
                        fsTest.Close();
                }

            }
            catch
            {
            }

            return bLocked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

    }
}
