// Stand-in for the console host program: loads the plug-in as the host does, registers it with
// the maintenance domain and opens the first paper supply item's page, printing each step.
using System;
using System.Collections.Generic;
using Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain;
using Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.Core;
using Dradevio.Consoles.Domains.Datas.SystemConfigDomain;
using Dradevio.Consoles.Domains.Extenders.InitializationDomainExtender;
using Dradevio.Platform.Frameworks.Creators;
using Dradevio.Platform.Frameworks.Infos;
using Dradevio.Platform.Frameworks.Interfaces;
using ItemSettingMode = Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.SettingMode;
using ItemLayoutType = Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.LayoutType;

namespace ConsoleHost
{
    /// <summary>
    /// Usage: ConsoleHost [password]; the password is what the domain model gives the plug-in.
    /// </summary>
    public static class Program
    {
        private const int CompletionTimeout = 30000;

        public static int Main(string[] args)
        {
            DomainModel domainModel = new DomainModel(args.Length > 0 ? args[0] : "");
            LocalizeDictionary dictionary = new LocalizeDictionary();

            InitializationDomainExtender plugin = LoadPlugin(dictionary);
            Console.WriteLine("Plug-in: {0} by {1}, \"{2}\", version {3}", plugin.GetOfficialName(), plugin.GetAutherName(), plugin.GetDescription(), plugin.GetVersion());

            IDomainExtender extender = OpenExtender(plugin, domainModel);
            Console.WriteLine("CreateDictionary: {0}", extender.CreateDictionary() == dictionary ? "the host's dictionary" : "another dictionary");

            IMaintenanceItem items = (IMaintenanceItem)extender;
            foreach (ItemSettingMode mode in new[] { ItemSettingMode.RSUPPLY, ItemSettingMode.RSTART })
            {
                Console.WriteLine("Items of {0}/{1}:", mode, ItemLayoutType.PAPER);
                foreach (string line in DescribeItems(items, mode))
                {
                    Console.WriteLine("  " + line);
                }
            }

            Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.Core.SettingMode setting = items.GetItemInfo(ItemSettingMode.RSUPPLY, ItemLayoutType.PAPER)[0];
            LargeLevel large = setting.Type.ListLargeLevel[0];
            MidLevel middle = large.MidLevelList[0];
            Dradevio.Consoles.Domains.Extenders.InitializationDomainExtender.Model.ItemInfo itemInfo = new Dradevio.Consoles.Domains.Extenders.InitializationDomainExtender.Model.ItemInfo(0)
            {
                LargeLevelID = large.LargeLevelID,
                MiddleLevelID = middle.MiddleLevelID,
                SmallLevelID = middle.SmallLevelList[0].SmallLevelID,
                Mode = setting.Mode,
                Type = setting.Type.Type,
                Parent = items
            };
            Console.WriteLine("Item {0}/{1}/{2}: {3} {4}, instance {5}", itemInfo.LargeLevelID, itemInfo.MiddleLevelID, itemInfo.SmallLevelID, itemInfo.Mode, itemInfo.Type, itemInfo.InstanceID);

            Console.WriteLine("GetItemView: {0}", items.GetItemView(itemInfo) == null ? "no view" : "a view");
            itemInfo.PreparePage();
            if (!domainModel.WaitForSettingCompleted(CompletionTimeout))
            {
                Console.WriteLine("SettingCompleted did not come within {0} ms", CompletionTimeout);
                return 1;
            }
            Console.WriteLine("ValidatePage: {0}", itemInfo.ValidatePage());
            Console.WriteLine("ReflectPage: {0}", itemInfo.ReflectPage());
            itemInfo.DeletePage();
            Console.WriteLine("DeletePage done");
            Console.WriteLine("DetachDomainModel: {0}", extender.DetachDomainModel(domainModel));
            return 0;
        }

        /// <summary>
        /// Creates the plug-in, hands its base the host's accessors and dictionary, and starts it.
        /// </summary>
        public static InitializationDomainExtender LoadPlugin(ILocalizeDictionary dictionary)
        {
            ConsoleLog log = new ConsoleLog();
            InitializationDomainExtender plugin = new InitializationDomainExtender();
            plugin.SetPlatform(log, log, dictionary);
            Console.WriteLine("Initialize: {0}", plugin.Initialize());
            return plugin;
        }

        /// <summary>
        /// Registers the plug-in with the maintenance domain, creates its extender and attaches the
        /// domain model to it.
        /// </summary>
        public static IDomainExtender OpenExtender(InitializationDomainExtender plugin, DomainModel domainModel)
        {
            IDomainExtenderCreator creator = plugin.QueryInterface<IDomainExtenderCreator>();
            foreach (DomainExtenderFeatureInfo feature in creator.GetDomainExtenderFeatureInfo())
            {
                DomainExtenderSupportedInfo supported = feature.DomainExtenderSupportedInfo;
                List<string> required = new List<string>();
                foreach (Type type in supported.RequireCategoryInterfaces)
                {
                    required.Add(type.Name);
                }
                Console.WriteLine("Feature: {0} instance {1} extends {2}, requires {3}, items through {4}", feature.DomainExtenderInstanceInfo.Name, feature.DomainExtenderInstanceInfo.Instance, supported.DomainName, string.Join(", ", required), supported.ItemInterface.Name);
            }

            DomainExtenderInstanceInfo[] instances = creator.GetDomainExtenderInstanceInfo(domainModel, new DomainExtenderOption());
            foreach (DomainExtenderInstanceInfo instance in instances)
            {
                Console.WriteLine("Instance: {0} {1}, enabled {2}", instance.Name, instance.Instance, instance.Enabled);
            }

            IDomainExtender extender = creator.GetDomainExtender(instances[0], domainModel);
            Console.WriteLine("InitializeEnd: {0}", plugin.InitializeEnd());
            Console.WriteLine("AttachDomainModel: {0}", extender.AttachDomainModel(domainModel));
            return extender;
        }

        /// <summary>
        /// One line for each small level of the mode's paper items: its ids and its alternate request.
        /// </summary>
        public static List<string> DescribeItems(IMaintenanceItem items, ItemSettingMode mode)
        {
            List<string> lines = new List<string>();
            foreach (Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.Core.SettingMode setting in items.GetItemInfo(mode, ItemLayoutType.PAPER))
            {
                foreach (LargeLevel large in setting.Type.ListLargeLevel)
                {
                    foreach (MidLevel middle in large.MidLevelList)
                    {
                        foreach (SmallLevel small in middle.SmallLevelList)
                        {
                            SettingRequestData request = small.AlternateRequestData;
                            lines.Add(string.Format("{0} {1}/{2}/{3} {4}: {5} {6}, target {7} ({8}, {9}), select {10} ({11}, {12}, {13})", setting.Mode, large.LargeLevelID, middle.MiddleLevelID, small.SmallLevelID, small.SendAlternateRequest,
                                request.SettingMode, request.LayoutType, request.TargetLevel, request.TargetLevelID.LargeLevel, request.TargetLevelID.MiddleLevel,
                                request.SelectLevel, request.SelectLevelID.LargeLevel, request.SelectLevelID.MiddleLevel, request.SelectLevelID.SmallLevel));
                        }
                    }
                }
            }
            return lines;
        }
    }
}
