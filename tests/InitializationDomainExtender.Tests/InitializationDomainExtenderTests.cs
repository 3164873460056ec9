using System;
using System.IO;
using System.Reflection;
using ConsoleHost;
using Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain;
using Dradevio.Consoles.Domains.Interfaces.MaintenanceDomain;
using Dradevio.Platform.Frameworks.Creators;
using Dradevio.Platform.Frameworks.Infos;
using Dradevio.Platform.Frameworks.Interfaces;
using Xunit;
using Extender = Dradevio.Consoles.Domains.Extenders.InitializationDomainExtender.InitializationDomainExtender;
using ItemInfo = Dradevio.Consoles.Domains.Extenders.InitializationDomainExtender.Model.ItemInfo;
using ItemSettingMode = Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.SettingMode;

namespace InitializationDomainExtender.Tests
{
    /// <summary>
    /// The plug-in's jobs, driven through the host stand-in as it loads the plug-in.
    /// </summary>
    public class InitializationDomainExtenderTests
    {
        // Where the tool stand-in, installed at the plug-in's tool path, writes its arguments.
        private const string ToolLog = "/DradeVio/Console/Bin/Initialization.log";
        /// <summary>
        /// Upper bound in milliseconds for a SettingCompleted report; a wait that runs out returns
        /// false and fails the assertion instead of hanging the test.
        /// </summary>
        private const int Timeout = 30000;

        [Fact]
        public void IdentityAndInterfaceQuery()
        {
            Extender plugin = Program.LoadPlugin(new LocalizeDictionary());

            Assert.Equal("InitializationDomainExtender", plugin.GetOfficialName());
            Assert.Equal("DRADEVIO", plugin.GetAutherName());
            Assert.Equal("InitializationDomainExtender", plugin.GetDescription());
            Assert.Equal(typeof(Extender).Assembly.GetCustomAttribute<AssemblyFileVersionAttribute>().Version, plugin.GetVersion());
            Assert.Same(plugin, plugin.QueryInterface<IPluginCreator>());
            Assert.Same(plugin, plugin.QueryInterface<IDomainExtenderCreator>());
            // An interface the plug-in does not hand out through QueryInterface gives null, as
            // IQuery does here.
            Assert.Null(plugin.QueryInterface<IQuery>());
            Assert.Same(plugin, plugin.GetPlugin());
        }

        [Fact]
        public void InitializeAndInitializeEndLogThroughTheHostLogger()
        {
            // Console.Out is swapped for a StringWriter because ConsoleLog writes each log line to
            // the console as "[level] message"; the finally block restores the real writer even
            // when loading throws.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Extender plugin = Program.LoadPlugin(new LocalizeDictionary());
                Assert.Equal(PluginInitializeResult.SUCCESS, plugin.InitializeEnd());
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Contains("[TRACE] InitializationDomainExtender:Initialize()", output.ToString());
            Assert.Contains("[TRACE] InitializationDomainExtender:InitializeEnd()", output.ToString());
        }

        [Fact]
        public void RegistersOneInstanceWithTheMaintenanceDomain()
        {
            IDomainExtenderCreator creator = Program.LoadPlugin(new LocalizeDictionary()).QueryInterface<IDomainExtenderCreator>();

            // Assert.Single fails unless exactly one element comes back, and it returns that
            // element.
            DomainExtenderFeatureInfo feature = Assert.Single(creator.GetDomainExtenderFeatureInfo());
            DomainExtenderInstanceInfo instance = Assert.Single(creator.GetDomainExtenderInstanceInfo(new DomainModel(""), new DomainExtenderOption()));
            Assert.Equal("MaintenanceDomain", feature.DomainExtenderSupportedInfo.DomainName);
            Assert.Equal(new[] { typeof(IMaintenanceDomainMessageManageInterface) }, feature.DomainExtenderSupportedInfo.RequireCategoryInterfaces);
            Assert.Equal(typeof(IMaintenanceItem), feature.DomainExtenderSupportedInfo.ItemInterface);
            Assert.Equal("InitializationDomainExtender", instance.Name);
            Assert.Equal(feature.DomainExtenderInstanceInfo.Name, instance.Name);
            Assert.Equal(feature.DomainExtenderInstanceInfo.Instance, instance.Instance);
        }

        [Fact]
        public void EachPaperModeGivesOnlyItsOwnItemsWithTheirAlternateRequests()
        {
            IMaintenanceItem items = OpenItems(new DomainModel(""));

            // Each line comes from Program.DescribeItems, and the request's numeric ids are the
            // item's hex level ids read as numbers, so 0x01/0x1A/0x2F gives target (1, 26) and
            // select (1, 26, 47); no RSTART item may appear in the RSUPPLY list, and no RSUPPLY
            // item in the RSTART list.
            Assert.Equal(new[]
            {
                "RSUPPLY 0x01/0x1A/0x01 SEND_ALTERNATE_YES: R_SUPPLY PAPER, target MIDDLE_LEVEL (1, 26), select SMALL_LEVEL (1, 26, 1)",
                "RSUPPLY 0x01/0x1A/0x2F SEND_ALTERNATE_YES: R_SUPPLY PAPER, target MIDDLE_LEVEL (1, 26), select SMALL_LEVEL (1, 26, 47)"
            }, Program.DescribeItems(items, ItemSettingMode.RSUPPLY));
            Assert.Equal(new[]
            {
                "RSTART 0x02/0x0B/0x03 SEND_ALTERNATE_YES: R_START PAPER, target MIDDLE_LEVEL (2, 11), select SMALL_LEVEL (2, 11, 3)",
                "RSTART 0x02/0x0B/0xC4 SEND_ALTERNATE_YES: R_START PAPER, target MIDDLE_LEVEL (2, 11), select SMALL_LEVEL (2, 11, 196)"
            }, Program.DescribeItems(items, ItemSettingMode.RSTART));
        }

        [Fact]
        public void PreparePageStartsTheToolWithThePasswordAsOneArgumentAndReportsEachExitOnce()
        {
            // The password holds a space, a double quote and a backslash, so a single log line
            // equal to it shows that the tool got it as one argument, neither split nor altered.
            DomainModel domainModel = new DomainModel("pa ss\"w\\");
            ItemInfo itemInfo = OpenPage(domainModel);
            Assert.Equal(new[] { "pa ss\"w\\" }, File.ReadAllLines(ToolLog));

            // OpenPage has already consumed the first report, so this second PreparePage must give
            // exactly one more, and the 2000 ms wait after it must time out.
            itemInfo.PreparePage();
            Assert.True(domainModel.WaitForSettingCompleted(Timeout));
            Assert.False(domainModel.WaitForSettingCompleted(2000));
            Assert.True(itemInfo.ValidatePage());
            Assert.True(itemInfo.ReflectPage());
        }

        [Fact]
        public void AnEmptyPasswordGivesTheToolNoArgument()
        {
            OpenPage(new DomainModel(""));
            // An empty log file reads as no lines, which shows the tool was started without any
            // argument.
            Assert.Empty(File.ReadAllLines(ToolLog));
        }

        [Fact]
        public void TheExtenderHasNoBaseViewAndHandsOnTheHostDictionary()
        {
            LocalizeDictionary dictionary = new LocalizeDictionary();
            IDomainExtender extender = Program.OpenExtender(Program.LoadPlugin(dictionary), new DomainModel(""));

            Assert.Same(dictionary, extender.CreateDictionary());
            Assert.False(extender.HasPluginBaseView());
            Assert.Throws<NotSupportedException>(() => extender.GetPluginBaseView());
        }

        private static IMaintenanceItem OpenItems(DomainModel domainModel)
        {
            // The extender that OpenExtender returns is also the plug-in's IMaintenanceItem; the
            // cast throws InvalidCastException if it is not.
            return (IMaintenanceItem)Program.OpenExtender(Program.LoadPlugin(new LocalizeDictionary()), domainModel);
        }

        private static ItemInfo OpenPage(DomainModel domainModel)
        {
            // Only the instance id, 0, is set and no level ids; GetItemView must return null for
            // this item, and PreparePage must still end in one SettingCompleted, which is awaited
            // here so callers see the finished job.
            ItemInfo itemInfo = new ItemInfo(0);
            Assert.Null(OpenItems(domainModel).GetItemView(itemInfo));
            itemInfo.PreparePage();
            Assert.True(domainModel.WaitForSettingCompleted(Timeout));
            return itemInfo;
        }
    }
}
