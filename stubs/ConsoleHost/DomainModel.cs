// Stand-in for the console host's maintenance domain model and localize dictionary.
using System;
using System.Threading;
using Dradevio.Consoles.Domain.Interfaces.MaintenanceDomain;
using Dradevio.Platform.Frameworks.Interfaces;

namespace ConsoleHost
{
    /// <summary>
    /// The host's domain model: gives the password from the command line, prints each completed
    /// setting and lets the host wait for it; any other interface is null.
    /// </summary>
    public class DomainModel : IDomainModel, IPasswordManage, ITileStyleLayoutManage
    {
        private string _password;
        private SemaphoreSlim _completed = new SemaphoreSlim(0);

        public DomainModel(string password)
        {
            _password = password;
        }

        public T QueryInterface<T>()
        {
            object self = this;
            return self is T ? (T)self : default(T);
        }

        public string GetPassword()
        {
            return _password;
        }

        public void SettingCompleted(int result, int detail)
        {
            Console.WriteLine("SettingCompleted({0}, {1})", result, detail);
            _completed.Release();
        }

        /// <summary>
        /// True once one SettingCompleted call has come, false when none comes in time.
        /// </summary>
        public bool WaitForSettingCompleted(int millisecondsTimeout)
        {
            return _completed.Wait(millisecondsTimeout);
        }
    }

    /// <summary>
    /// The localize dictionary the host hands the plug-in.
    /// </summary>
    public class LocalizeDictionary : ILocalizeDictionary
    {
    }
}
