// Stand-in for the console platform SDK's plug-in base class: keeps what the host hands in and
// answers success; only the members the plug-in and the host stand-in call.
using Dradevio.Platform.Frameworks.Creators;
using Dradevio.Platform.Frameworks.Infos;
using Dradevio.Platform.Frameworks.Interfaces;

namespace Dradevio.Platform.CommonResources.PluginBases
{
    /// <summary>
    /// Base of a domain extender plug-in; the host hands in its accessors and localize dictionary
    /// through SetPlatform before it calls Initialize.
    /// </summary>
    public abstract class DomainExtenderBase : IPluginCreator, IDomainExtenderCreator
    {
        protected IPlatformAccessor platform = null;

        private ILoggerAccessor _loggerAccessor = null;
        private ILocalizeDictionary _localizeDictionary = null;

        protected ILoggerAccessor LoggerAccessor
        {
            get { return _loggerAccessor; }
            set { _loggerAccessor = value; }
        }

        public void SetPlatform(IPlatformAccessor platformAccessor, ILoggerAccessor loggerAccessor, ILocalizeDictionary localizeDictionary)
        {
            platform = platformAccessor;
            LoggerAccessor = loggerAccessor;
            _localizeDictionary = localizeDictionary;
        }

        public virtual PluginInitializeResult Initialize()
        {
            return PluginInitializeResult.SUCCESS;
        }

        public virtual PluginInitializeResult InitializeEnd()
        {
            return PluginInitializeResult.SUCCESS;
        }

        public abstract IPlugin GetPlugin();

        public abstract DomainExtenderInstanceInfo[] GetDomainExtenderInstanceInfo(IDomainModel domainModel, DomainExtenderOption option);

        public abstract DomainExtenderFeatureInfo[] GetDomainExtenderFeatureInfo();

        public abstract IDomainExtender GetDomainExtender(DomainExtenderInstanceInfo domainExtenderInfo, IDomainModel domainModel);

        public ILocalizeDictionary GetLocalizeDictionary()
        {
            return _localizeDictionary;
        }
    }
}
