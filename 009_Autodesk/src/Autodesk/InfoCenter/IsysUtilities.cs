using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// Initializes the Isys instance and contains method to 
    /// Add & Remove the data file open search index 
    /// </summary>
    class IsysUtilities : IDisposable
    {
        #region Private Variables

        // For creating the link
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CreateHardLink(
            string lpFileName,
            string lpExistingFileName,
            IntPtr lpSecurityAttributes);

        private string mIsysInstallPath;
        private short mIsysInstance;
        private string mIsysIndexPath;
        #endregion

        #region Constructor
        public IsysUtilities(string installPath, string indexPath)
        {
            this.mIsysInstallPath = installPath;
            this.mIsysIndexPath = indexPath;
            // The instance is 0 when initialization failed.
            this.mIsysInstance = InitializeIsysHelper.InitializeIsys(this.mIsysInstallPath);
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds a data file open search index.
        /// </summary>
        /// <param name="file">
        ///  The full path of the file to be added.
        /// </param>
        /// <returns>
        /// true    if successful. 
        /// false   if unsuccessful.
        /// </returns>            
        internal bool AddFileToIndex(string file)
        {
            Error_Control_Block ctlBlock = new Error_Control_Block();

            // CurrentDirectory is process-wide and the branches below change it, so the starting
            // value is kept and put back on the success path.
            string remDirectory = System.Environment.CurrentDirectory;
            try
            {
                if (false == File.Exists(file))
                {
                    return false;
                }

                ISYS.Switch_Instance(mIsysInstance, ref ctlBlock);
                ISYS.Open_Database(mIsysIndexPath, 1, ref ctlBlock);

                //  If isys's status code is bad - let's Create the database
                if (ctlBlock.Msg != "" && ctlBlock.Msg != null)
                {
                    System.Environment.CurrentDirectory = mIsysIndexPath;
                    ISYS.IDB_Function("CREATE", ref ctlBlock);
                }
                ISYS.Close_Database(ref ctlBlock);

                //  It is neccesary to determine the file format
                int formatCode = ISYS.Auto_Determine_File_Format(file, ref ctlBlock);

                //  File Write Time 
                int time = (int)File.GetLastWriteTime(file).ToFileTime();
                // File Size
                FileInfo fi = new FileInfo(file);
                // Length is a long; the cast is exact only up to int.MaxValue.
                int size = (int)fi.Length;

                // Only format codes above 1 are concorded. Any other non-chm file is not indexed,
                // yet the method still returns true.
                if (formatCode > 1)
                {
                    if (InitializeIsysHelper.InstallPath != string.Empty)
                    {
                        // Concording runs with the engine's install folder as the current
                        // directory.
                        System.Environment.CurrentDirectory = InitializeIsysHelper.InstallPath;
                    }
                    ISYS.Open_Database(this.mIsysIndexPath, 1, ref ctlBlock);
                    ISYS.Start_Concording_Run(ref ctlBlock);
                    ISYS.Concord_From_File(file, time, size, formatCode, ref ctlBlock);
                    ISYS.Close_Concording_Run(ref ctlBlock);
                    ISYS.Close_Database(ref ctlBlock);
                }
                // For .chm (html) file posted on live
                // Tricks isys to fill in the proper information.
                else if ((file.Length > 3) && (file.Substring(file.Length - 3) == "chm"))
                {
                    ISYS.Close_Database(ref ctlBlock);

                    FileInfo fileInfo = new FileInfo(file);
                    // The link is named by file name only, so two sources with the same name in
                    // different folders map to one link, and the second add returns false.
                    string linkFile = Path.Combine(mIsysIndexPath, fileInfo.Name);
                    if (File.Exists(linkFile))
                    {
                        return false;
                    }

                    // A compiled help file is linked into the index folder instead of being
                    // concorded. A hard link shares the file's data, so nothing is copied, and
                    // both paths must be on the same NTFS volume.
                    CreateHardLink(linkFile, file, IntPtr.Zero);

                    System.Environment.CurrentDirectory = mIsysIndexPath;
                    ISYS.IDB_Function("ADD", ref ctlBlock);
                }
                System.Environment.CurrentDirectory = remDirectory;
                return true;
            }
            catch (System.Exception ex)
            {
                InfoLog.AppendMessage(ex.ToString());
                return false;
            }

        }

        /// <summary>
        /// Removes a data file from an open search index.
        /// </summary>
        /// <param name="filename">
        ///  The full path of the file being removed.
        /// </param>
        /// <returns>
        /// True    if successful. 
        /// False   if unsuccessful. 
        /// </returns>
        internal bool RemoveFileFromIndex(string filename)
        {
            Error_Control_Block ctlBlock = new Error_Control_Block();

            try
            {
                // For a chm file this means the link exists in the index folder.
                if (false == FileInIndex(filename))
                {
                    return false;
                }

                //  For .chm file (not indexed)
                if (filename.Substring(filename.Length - 3) == "chm")
                {
                    FileInfo fileInfo = new FileInfo(filename);
                    if ((fileInfo.Attributes & FileAttributes.ReadOnly) != 0)
                    {
                        fileInfo.Attributes = fileInfo.Attributes & ~FileAttributes.ReadOnly;
                    }
                    File.Delete(Path.Combine(mIsysIndexPath, fileInfo.Name));
                    return true;
                }

                ISYS.Switch_Instance(mIsysInstance, ref ctlBlock);
                ISYS.Open_Database(mIsysIndexPath, 1, ref ctlBlock);

                //  If isys's status code is bad - do nothing
                if (ctlBlock.Msg != "" && ctlBlock.Msg != null)
                {
                    return false;
                }
                ISYS.Start_Concording_Run(ref ctlBlock);
                // De-concording must happen inside a concording run and be completed before the
                // run is closed; only the DeConcord result is returned.
                bool success = ISYS.DeConcord_From_File(filename, ref ctlBlock);
                ISYS.Complete_DeConcording(ref ctlBlock);
                ISYS.Close_Concording_Run(ref ctlBlock);
                ISYS.Close_Database(ref ctlBlock);

                return success;
            }
            catch (System.Exception ex)
            {
                InfoLog.AppendMessage(ex.ToString());
                return false;
            }

        }

        /// <summary>
        /// Returns true if the file is in the Isys index.
        /// </summary>
        /// <param name="filename">
        ///  The full path of the file being found
        /// </param>
        /// <returns>
        /// True    if successful. 
        /// False   if unsuccessful, file not in the index. 
        /// </returns>
        internal bool FileInIndex(string filename)
        {

            Error_Control_Block ctlBlock = new Error_Control_Block();
            int docId = 0;

            try
            {

                //  For .chm file (not indexed)
                if (filename.Substring(filename.Length - 3) == "chm")
                {
                    FileInfo fileInfo = new FileInfo(filename);
                    if (File.Exists(Path.Combine(mIsysIndexPath, fileInfo.Name)))
                    {
                        docId = 1;
                    }
                }
                else
                {
                    ISYS.Switch_Instance(mIsysInstance, ref ctlBlock);
                    ISYS.Open_Database(mIsysIndexPath, 0, ref ctlBlock);

                    docId = ISYS.Lookup_Document_By_Name(filename, ref ctlBlock);
                    ISYS.Close_Database(ref ctlBlock);
                }

                // A chm file gets the marker 1 when its link exists; otherwise the engine's
                // document id decides.
                return (docId > 0) ? true : false;
            }
            catch (System.Exception ex)
            {
                InfoLog.AppendMessage(ex.ToString());
                return false;
            }
        }
        #endregion

        #region  DeleteData - ISysEngine Initialization

        /// <summary>
        /// Shuts down the ISYS instance.
        /// </summary>
        /// <param name="Disposing">
        /// True when called from Dispose.
        /// </param>
        public virtual void Dispose(bool Disposing)
        {

            Error_Control_Block ctlBlock = new Error_Control_Block();
            // Zero means the instance was never created, so there is nothing to close.
            if (mIsysInstance == 0)
                return;
            try
            {
                ISYS.Switch_Instance(mIsysInstance, ref ctlBlock);
                ISYS.Close_Instance(ref ctlBlock);
            }
            catch (System.Exception ex)
            {
                InfoLog.AppendMessage(ex.ToString());
            }

        }

        void IDisposable.Dispose()
        {
            Dispose(true);
        }
        #endregion
    }


    /// <summary>
    /// Loads the engine library once per process and hands out instances; its state is static and
    /// shared by every IsysUtilities.
    /// </summary>
    class InitializeIsysHelper
    {
        #region Private variables

        private const string mAcadIsysLicense = "<ISYS_LICENSE_KEY>";
        private static IntPtr mIsysDllPtr = IntPtr.Zero;
        private static string mInstallPath = string.Empty;
        private static int kUTF8CodePage = 65001;
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool FreeLibrary(IntPtr hModule);
        #endregion

        #region Public Properties

        public static string InstallPath
        {
            get { return mInstallPath; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the ISYS instance and returns the isys instance Id
        /// </summary>
        /// <param name="installPath">
        /// The path (directory) where the ISYS engine was installed.
        /// </param>
        /// <returns>
        /// The isys instance Id, zero if failed
        /// </returns>
        public static short InitializeIsys(string installPath)
        {
            Instance_Status_Block instBlock = new Instance_Status_Block();
            //  Let us fill in a unique license key for acad
            instBlock.Licensee_ID1 = mAcadIsysLicense;
            instBlock.Licensee_ID2 = "\x0" + "\t" + "acad.exe";
            Error_Control_Block ctlBlock = new Error_Control_Block();
            short isysInstance = 0;

            try
            {
                // Always use the latest version of ISYS
                if (mIsysDllPtr == IntPtr.Zero)
                {
                    mInstallPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles);
                    if (mInstallPath != null || mInstallPath != string.Empty)
                    {
                        mInstallPath += "\\Autodesk Shared\\ISYS8\\";
                    }
                    mIsysDllPtr = LoadLibrary(mInstallPath + "ISYS864.DLL");
                    if (mIsysDllPtr == IntPtr.Zero)
                    {
                        mInstallPath = System.Environment.ExpandEnvironmentVariables("%ADSKSHARED%\\ISYS8\\");
                        mIsysDllPtr = LoadLibrary(mInstallPath + "ISYS864.DLL");
                    }
                    // Neither shared location loaded the library. The caller's path is kept only
                    // as InstallPath, no instance is created, and 0 is returned.
                    if (mIsysDllPtr == IntPtr.Zero)
                    {
                        mInstallPath = installPath;
                    }
                }

                if (mIsysDllPtr != IntPtr.Zero)
                {
                    IntPtr logCalls = new System.IntPtr(0);
                    IntPtr traceCalls = new System.IntPtr(2);
                    // ISYS_DEBUG=1 swaps the logging and tracing values.
                    if (System.Environment.GetEnvironmentVariable("ISYS_DEBUG") == "1")
                    {
                        logCalls = new System.IntPtr(2);
                        traceCalls = new System.IntPtr(0);
                    }
                    // Engine logs go to the current directory at the time of initialization.
                    System.Text.StringBuilder logDir = new System.Text.StringBuilder(System.Environment.CurrentDirectory);
                    ISYS.Set_Engine_Call_Tracing(logCalls, traceCalls, logDir);
                    ISYS.Init_Instance(System.IntPtr.Zero, mInstallPath, ref instBlock, ref isysInstance, ref ctlBlock);
                    // 65001 is the Windows code page for UTF-8, so strings cross the API as UTF-8.
                    ISYS.Set_API_Charset(kUTF8CodePage, ref ctlBlock);
                }

                return isysInstance;
            }
            catch (System.Exception ex)
            {
                InfoLog.AppendMessage(ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// Frees the mIsysDllPtr Handle
        /// </summary>
        public static void DisposeIsys()
        {
            // The library is used by every IsysUtilities instance in the process.
            if (mIsysDllPtr != IntPtr.Zero)
            {
                FreeLibrary(mIsysDllPtr);
            }
        }
        #endregion
    }
}
