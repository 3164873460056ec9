/*
 * Runs an external initialization program for one maintenance item and reports back when it is
 * done. The constructor links itself to the item info, fetches the password through the parent
 * model's domain model, and subscribes to the process exit. PreparePage then starts the program
 * with the password as its single quoted argument. When the process exits, or when
 * CloseDomainExtender runs, the parent's SettingCompleted is called. The other page calls do
 * nothing and report success.
 */
using System;
using System.Linq;
using System.Text;
using Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain;
using Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.Core;
using Platform = Dradevio.Consoles.Domains.Extenders.InitializationDomainExtender.Platform;
using Dradevio.Platform.Frameworks.Interfaces;
using Dradevio.Consoles.Domain.Interfaces.MaintenanceDomain;

namespace Dradevio.Consoles.Domains.Extenders.InitializationDomainExtender.Model
{
    public class InitializationItemModel : IItemViewModel
    {
        private string _password;

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        private IItemInfo _itemInfo = null;
        private InitializationDomainExtenderModel _domainExtenderModel = null;
        /// <summary>
        /// One Process object per view model.
        /// </summary>
        System.Diagnostics.Process externalExe = new System.Diagnostics.Process();

        string _applicationRootPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

        IPasswordManage PasswordIf = null;

        public InitializationItemModel(IItemInfo itemInfo, InitializationDomainExtenderModel model)
        {

            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.TRACE, 0, "", "InitializationItemModel-Constructor:Start", null);

            // Set first so that page calls on the item info are forwarded to this model. The
            // parent must be stored before GetPassword runs, because GetPassword reads it.
            itemInfo.RelativeItemViewModel = this;
            _itemInfo = itemInfo;
            _domainExtenderModel = model;
            externalExe.Exited += OnExeExited;
            GetPassword();

            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.TRACE, 0, "", "InitializationItemModel-Constructor:End", null);
        }

        public void PreparePage()
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.TRACE, 0, "", "InitializationItemModel:PreparePage:Start", null);

            externalExe.StartInfo = new System.Diagnostics.ProcessStartInfo(@"C:\DradeVio\Console\Bin\Initialization.exe");
            externalExe.StartInfo.Arguments = QuoteArgument(Password);
            // Without this the Process object never raises Exited, so OnExeExited would not run.
            externalExe.EnableRaisingEvents = true;

        externalExe.Start();

            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.TRACE, 0, "", "InitializationItemModel:PreparePage:End", null);
        }

        /// <summary>
        /// Quotes one value for the Windows command-line splitting rules. Backslashes before a
        /// quote are doubled and the quote is escaped, so a"b becomes "a\"b". Trailing backslashes
        /// are doubled so they don't escape the closing quote, so x\ becomes "x\\". Backslashes
        /// elsewhere pass through unchanged. Null or empty input is returned as is, which leaves
        /// the program with no argument at all.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            StringBuilder quoted = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char ch in value)
            {
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }
                if (ch == '"')
                {
                    quoted.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    quoted.Append('\\', backslashes);
                }
                backslashes = 0;
                quoted.Append(ch);
            }
            quoted.Append('\\', backslashes * 2);
            quoted.Append('"');
            return quoted.ToString();
        }

        void OnExeExited(object sender, EventArgs e)
        {
            _domainExtenderModel.SettingCompleted();
        }

        public void DeletePage()
        {

        }
        public bool ReflectPage()
        {
            return true;
        }
        public bool ValidatePage()
        {
            return true;
        }
        public void CloseDomainExtender()
        {
            // Close frees the Process object's resources; it does not end the running program.
            externalExe.Close();
            _domainExtenderModel.SettingCompleted();
        }
        public void GetPassword()
        {
            // Fails if no domain model has been attached to the parent yet.
            PasswordIf = _domainExtenderModel.DomainModel.QueryInterface<IPasswordManage>();
            Password = PasswordIf.GetPassword();
        }


    }
}
