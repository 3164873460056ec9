// Stand-in for the console platform SDK's framework types (interfaces, creators, infos, views):
// only the members the plug-in and the host stand-in call.
using System;

namespace Dradevio.Platform.Frameworks.Interfaces
{
    /// <summary>
    /// Gives an interface of the object, or null where it has none.
    /// </summary>
    public interface IQuery
    {
        T QueryInterface<T>();
    }

    /// <summary>
    /// Identity of a plug-in.
    /// </summary>
    public interface IPlugin
    {
        string GetAutherName();
        string GetDescription();
        string GetOfficialName();
        string GetVersion();
    }

    /// <summary>
    /// A domain's model, which the host hands to its extenders.
    /// </summary>
    public interface IDomainModel : IQuery
    {
    }

    /// <summary>
    /// An extender that the host attaches to a domain model.
    /// </summary>
    public interface IDomainExtender
    {
        bool AttachDomainModel(IDomainModel domainModel);
        bool DetachDomainModel(IDomainModel domainModel);
        Type[] GetRequireCategoryInterface();
        bool HasPluginBaseView();
        Dradevio.Platform.Frameworks.Views.PluginBaseView GetPluginBaseView();
        ILocalizeDictionary CreateDictionary();
    }

    /// <summary>
    /// The localized texts the host hands to a plug-in.
    /// </summary>
    public interface ILocalizeDictionary
    {
    }

    /// <summary>
    /// The platform's log.
    /// </summary>
    public interface ILog
    {
    }

    /// <summary>
    /// The platform services the host hands to a plug-in.
    /// </summary>
    public interface IPlatformAccessor
    {
        ILog GetLog();
    }

    /// <summary>
    /// Gives each plug-in its standard log.
    /// </summary>
    public interface ILoggerAccessor
    {
        IStandardLog GetStandardLog(IPlugin plugin);
    }

    /// <summary>
    /// Writes one log line.
    /// </summary>
    public interface IStandardLog
    {
        void Log(Dradevio.Platform.Frameworks.Creators.LogLevel level, int code, string category, string message, Exception exception);
    }
}

namespace Dradevio.Platform.Frameworks.Creators
{
    using Dradevio.Platform.Frameworks.Infos;
    using Dradevio.Platform.Frameworks.Interfaces;

    public enum LogLevel
    {
        TRACE
    }

    public enum PluginInitializeResult
    {
        SUCCESS
    }

    /// <summary>
    /// The plug-in's start, as the host calls it.
    /// </summary>
    public interface IPluginCreator
    {
        PluginInitializeResult Initialize();
        PluginInitializeResult InitializeEnd();
        IPlugin GetPlugin();
    }

    /// <summary>
    /// Registers a plug-in's domain extenders with the host and creates them.
    /// </summary>
    public interface IDomainExtenderCreator
    {
        DomainExtenderInstanceInfo[] GetDomainExtenderInstanceInfo(IDomainModel domainModel, DomainExtenderOption option);
        DomainExtenderFeatureInfo[] GetDomainExtenderFeatureInfo();
        IDomainExtender GetDomainExtender(DomainExtenderInstanceInfo domainExtenderInfo, IDomainModel domainModel);
    }
}

namespace Dradevio.Platform.Frameworks.Infos
{
    /// <summary>
    /// One instance of a domain extender, by the plug-in's name and instance number.
    /// </summary>
    public class DomainExtenderInstanceInfo
    {
        private string _name;
        private uint _instance;
        private bool _enabled;

        public DomainExtenderInstanceInfo(string name, uint instance, bool enabled)
        {
            _name = name;
            _instance = instance;
            _enabled = enabled;
        }

        public string Name
        {
            get { return _name; }
        }

        public uint Instance
        {
            get { return _instance; }
        }

        public bool Enabled
        {
            get { return _enabled; }
        }
    }

    /// <summary>
    /// Pairs an extender instance with the domain it supports.
    /// </summary>
    public class DomainExtenderFeatureInfo
    {
        private DomainExtenderInstanceInfo _domainExtenderInstanceInfo;
        private DomainExtenderSupportedInfo _domainExtenderSupportedInfo;

        public DomainExtenderInstanceInfo DomainExtenderInstanceInfo
        {
            get { return _domainExtenderInstanceInfo; }
            set { _domainExtenderInstanceInfo = value; }
        }

        public DomainExtenderSupportedInfo DomainExtenderSupportedInfo
        {
            get { return _domainExtenderSupportedInfo; }
            set { _domainExtenderSupportedInfo = value; }
        }
    }

    /// <summary>
    /// The domain an extender supports, the category interfaces it needs and the interface its
    /// items are reached through.
    /// </summary>
    public class DomainExtenderSupportedInfo
    {
        private string _domainName;
        private Type[] _requireCategoryInterfaces;
        private Type[] _optionalCategoryInterfaces;
        private Type _itemInterface;

        public DomainExtenderSupportedInfo(string domainName, Type[] requireCategoryInterfaces, Type[] optionalCategoryInterfaces, Type itemInterface)
        {
            _domainName = domainName;
            _requireCategoryInterfaces = requireCategoryInterfaces;
            _optionalCategoryInterfaces = optionalCategoryInterfaces;
            _itemInterface = itemInterface;
        }

        public string DomainName
        {
            get { return _domainName; }
        }

        public Type[] RequireCategoryInterfaces
        {
            get { return _requireCategoryInterfaces; }
        }

        public Type[] OptionalCategoryInterfaces
        {
            get { return _optionalCategoryInterfaces; }
        }

        public Type ItemInterface
        {
            get { return _itemInterface; }
        }
    }

    /// <summary>
    /// Options the host passes when it asks for instance info.
    /// </summary>
    public class DomainExtenderOption
    {
    }

    /// <summary>
    /// Base of the infos of a plug-in's views; keeps the instance id.
    /// </summary>
    public class PluginBaseViewInfo
    {
        private uint _instanceID;

        public PluginBaseViewInfo(uint instanceID)
        {
            _instanceID = instanceID;
        }

        public uint InstanceID
        {
            get { return _instanceID; }
        }
    }
}

namespace Dradevio.Platform.Frameworks.Views
{
    /// <summary>
    /// A plug-in's view; no view is built by this stand-in.
    /// </summary>
    public class PluginBaseView
    {
    }
}
