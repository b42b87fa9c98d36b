using System;
using System.Windows.Forms;
using System.Runtime.Remoting;
using System.Security.Permissions;

namespace ZentaNor.App_Code
{
    /// <summary>
    /// Proxy object shared between application instances.
    /// </summary>
    [Serializable]
    [PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
    class InstanceProxy : MarshalByRefObject
    {
        private static bool firstInstance;
        private static string[] arrCommandLineArgs = null;
        /// <summary>
        /// Whether this is the first instance; usually set in SetCommandLineArgs.
        /// </summary>
        public static bool IsFirstInstance
        {
            get
            {
                return firstInstance;
            }
            set
            {
                firstInstance = value;
            }
        }
        /// <summary>
        /// Command line arguments; usually set in SetCommandLineArgs.
        /// </summary>
        public static string[] CommandLineArgs
        {
            get
            {
                return arrCommandLineArgs;
            }
            set
            {
                arrCommandLineArgs = value;
            }
        }
        /// <summary>
        /// Sets the values received from another instance.
        /// </summary>
        /// <param name="isFirstInstance">Whether to FirstInstance</param>
        /// <param name="commandLineArgs">CommandLine of arguments</param>
        public void SetCommandLineArgs(bool isFirstInstance, string[] commandLineArgs)
        {
            firstInstance = isFirstInstance;
            arrCommandLineArgs = commandLineArgs;
        }

    }
    /// <summary>
    /// Event arguments for the instance callback.
    /// </summary>
    public class InstanceCallbackEventArgs : EventArgs
    {
        private bool firstInstance;
        private string[] arrCommandLineArgs = null;

        internal InstanceCallbackEventArgs(bool isFirstInstance, string[] commandLineArgs)
        {
            firstInstance = isFirstInstance;
            arrCommandLineArgs = commandLineArgs;
        }

        /// <summary>
        /// Returns a value whether to true if the first instance
        /// </summary>
        public bool IsFirstInstance
        {
            get { return firstInstance; }
            set { firstInstance = value; }
        }
        /// <summary>
        /// Arguments commandline.
        /// </summary>
        public string[] CommandLineArgs
        {
            get { return arrCommandLineArgs; }
            set { arrCommandLineArgs = value; }
        }

    }

}
