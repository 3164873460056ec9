/*
 * Registers a plugin that contributes one maintenance-domain extender and, on request, creates the
 * model that drives it. Initialize must run first. It fills the static Platform and Plugin
 * holders, and every trace call in this file and in the model classes goes through
 * Platform.Logger, which reads both. The host then learns what the extender offers from the two
 * info methods. It obtains the model from GetDomainExtender, which builds a new one on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dradevio.Platform.Frameworks.Interfaces;
using Platform = Dradevio.Consoles.Domains.Extenders.InitializationDomainExtender.Platform;
using Dradevio.Platform.Frameworks.Creators;
using Dradevio.Platform.Frameworks.Infos;
using Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain;
using Dradevio.Consoles.Domains.Interfaces.MaintenanceDomain;

namespace Dradevio.Consoles.Domains.Extenders.InitializationDomainExtender
{
    /// <summary>
    /// Process-wide holders. Reading Logger before Initialize has set Loginstance and
    /// Plugin.Instance dereferences null.
    /// </summary>
    internal static class Platform
    {
        private static IPlatformAccessor _platform = null;
        internal static IPlatformAccessor Instance
        {
            get { return _platform; }
            set { _platform = value; }
        }
        internal static ILog Log
        {
            get { return _platform.GetLog(); }
        }

        private static ILoggerAccessor _logaccessor = null;
        internal static ILoggerAccessor Loginstance
        {
            get { return _logaccessor; }
            set { _logaccessor = value; }

        }
        /// <summary>
        /// Asks the logger accessor for a log bound to the plugin instance on each read, so nothing
        /// is cached here.
        /// </summary>
        internal static IStandardLog Logger
        {
            get { return Loginstance.GetStandardLog(Plugin.Instance); }
        }
    }
    internal static class Plugin
    {
        private static IPlugin _plugin = null;

        internal static IPlugin Instance
        {
            get { return _plugin; }
            set { _plugin = value; }
        }
    }

    public class InitializationDomainExtender : Dradevio.Platform.CommonResources.PluginBases.DomainExtenderBase, IPlugin, IQuery 
    {
        private Model.InitializationDomainExtenderModel _domainModel;

        public string GetAutherName()
        {
            return "DRADEVIO";
        }
        public string GetDescription()
        {
            return "InitializationDomainExtender";
        }
        public string GetOfficialName()
        {
            return "InitializationDomainExtender";
        }
        public string GetVersion()
        {
            // Reads the file version resource of this assembly's own file. FileVersion is null
            // when that resource carries no file version.
            System.Diagnostics.FileVersionInfo info = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
            return info.FileVersion;
        }

        public T QueryInterface<T>()
        {
            // Only the exact type requested is compared, so a type derived from these two
            // interfaces falls through to the default. For any other type the result is
            // default(T), which is null for interfaces.
            if (typeof(T).Equals(typeof(IPluginCreator)))
            {
                return (T)(object)this;
            }
            else if (typeof(T).Equals(typeof(IDomainExtenderCreator)))
            {
                return (T)(object)this;
            }
            else
            {
                return default(T);
            }
        }

        public override PluginInitializeResult Initialize()
        {
            // These three assignments must come before the first log call below, because
            // Platform.Logger needs both the logger accessor and the plugin instance.
            Platform.Instance = this.platform;
            Plugin.Instance = this;
            Platform.Loginstance = this.LoggerAccessor;

            Platform.Logger.Log(LogLevel.TRACE, 0, "", "InitializationDomainExtender:Initialize()", null);
            return base.Initialize();
        }

        public override IPlugin GetPlugin()
        {
            return this;
        }

        public override DomainExtenderInstanceInfo[] GetDomainExtenderInstanceInfo(IDomainModel domainExtenderModel, DomainExtenderOption option)
        {
            Platform.Logger.Log(LogLevel.TRACE, 0, "", "InitializationDomainExtender:GetDomainExtenderInstanceInfo():Start", null);

            // Both parameters are ignored. The result always holds exactly one entry, named after
            // GetOfficialName.
            List<DomainExtenderInstanceInfo> list = new List<DomainExtenderInstanceInfo>();
            DomainExtenderInstanceInfo info = new DomainExtenderInstanceInfo(this.GetOfficialName(), 0, true);
            list.Add(info);

            Platform.Logger.Log(LogLevel.TRACE, 0, "", "InitializationDomainExtender:GetDomainExtenderInstanceInfo():End", null);
            return list.ToArray();
        }

        public override DomainExtenderFeatureInfo[] GetDomainExtenderFeatureInfo()
        {
            Platform.Logger.Log(LogLevel.TRACE, 0, "", "InitializationDomainExtender:GetDomainExtenderFeatureInfo():Start", null);


            List<DomainExtenderFeatureInfo> infos = new List<DomainExtenderFeatureInfo>();

            DomainExtenderFeatureInfo info = new DomainExtenderFeatureInfo();

            // Built with the same arguments as the single entry from
            // GetDomainExtenderInstanceInfo.
            DomainExtenderInstanceInfo instanceInfo = new DomainExtenderInstanceInfo(this.GetOfficialName(), 0, true);
            info.DomainExtenderInstanceInfo = instanceInfo;

            List<Type> categoryTypes = new List<Type>();
            categoryTypes.Add(typeof(IMaintenanceDomainMessageManageInterface));
            // Declares support for the maintenance domain: the extender needs the message-manage
            // category interface and is exposed as an IMaintenanceItem.
            DomainExtenderSupportedInfo supportedInfo = new DomainExtenderSupportedInfo("MaintenanceDomain", categoryTypes.ToArray(), null, typeof(IMaintenanceItem));

            info.DomainExtenderSupportedInfo = supportedInfo;

            infos.Add(info);

            Platform.Logger.Log(LogLevel.TRACE, 0, "", "InitializationDomainExtender:GetDomainExtenderFeatureInfo():End", null);

            return infos.ToArray();
        }

        public override IDomainExtender GetDomainExtender(DomainExtenderInstanceInfo domainExtenderInfo, IDomainModel domainModel)
        {
            Platform.Logger.Log(LogLevel.TRACE, 0, "", "InitializationDomainExtender:GetDomainExtender()", null);

            // Each call ignores both arguments and replaces the stored model with a new one. The
            // model's constructor loads ItemInfoList.xml, so a missing or malformed file surfaces
            // here as an exception.
            _domainModel = new Model.InitializationDomainExtenderModel(this);

            Platform.Logger.Log(LogLevel.TRACE, 0, "", "InitializationDomainExtender:GetDomainExtender() DE Model Created", null);


            return _domainModel;
        }

        public override PluginInitializeResult InitializeEnd()
        {
            Platform.Logger.Log(LogLevel.TRACE, 0, "", "InitializationDomainExtender:InitializeEnd()", null);

            return base.InitializeEnd();
        }
    }
}
