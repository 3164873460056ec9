// Stand-in for the console SDK's maintenance domain extender interfaces, and the XML shape of the
// item list (Core) that XmlSerializer reads; only the members the plug-in and the host stand-in use.
using System.Collections.Generic;
using System.Xml.Serialization;
using Dradevio.Consoles.Domains.Datas.SystemConfigDomain;
using Dradevio.Platform.Frameworks.Views;

namespace Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain
{
    // Its own XML type name, since the item list's Core.SettingMode holds it.
    [XmlType("SettingModeValue")]
    public enum SettingMode
    {
        RSUPPLY,
        RSTART
    }

    public enum LayoutType
    {
        PAPER
    }

    /// <summary>
    /// What the maintenance domain asks of an extender: its items and their views.
    /// </summary>
    public interface IMaintenanceItem
    {
        PluginBaseView GetItemView(IItemInfo itemInfo);
        List<Core.SettingMode> GetItemInfo(SettingMode settingMode, LayoutType layoutType);
    }

    /// <summary>
    /// One item that the host shows as a page.
    /// </summary>
    public interface IItemInfo
    {
        IItemViewModel RelativeItemViewModel { set; }
        void PreparePage();
        void DeletePage();
        bool ValidatePage();
        bool ReflectPage();
    }

    /// <summary>
    /// The view model behind an item's page.
    /// </summary>
    public interface IItemViewModel
    {
        void PreparePage();
        void DeletePage();
        bool ValidatePage();
        bool ReflectPage();
    }
}

namespace Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.Core
{
    /// <summary>
    /// Root of the item list: the setting modes.
    /// </summary>
    public class ItemInfo
    {
        private List<SettingMode> _settingModeList = new List<SettingMode>();

        public List<SettingMode> SettingModeList
        {
            get { return _settingModeList; }
            set { _settingModeList = value; }
        }
    }

    /// <summary>
    /// One setting mode with its layout.
    /// </summary>
    public class SettingMode
    {
        private MaintenanceDomain.SettingMode _mode;
        private SettingLayout _type;

        public MaintenanceDomain.SettingMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        public SettingLayout Type
        {
            get { return _type; }
            set { _type = value; }
        }
    }

    /// <summary>
    /// A layout of a setting mode and its large levels.
    /// </summary>
    public class SettingLayout
    {
        private MaintenanceDomain.LayoutType _type;
        private List<LargeLevel> _listLargeLevel = new List<LargeLevel>();

        public MaintenanceDomain.LayoutType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public List<LargeLevel> ListLargeLevel
        {
            get { return _listLargeLevel; }
            set { _listLargeLevel = value; }
        }
    }

    /// <summary>
    /// A large level, by its hex id, with its middle levels.
    /// </summary>
    public class LargeLevel
    {
        private string _largeLevelID;
        private List<MidLevel> _midLevelList = new List<MidLevel>();

        public string LargeLevelID
        {
            get { return _largeLevelID; }
            set { _largeLevelID = value; }
        }

        public List<MidLevel> MidLevelList
        {
            get { return _midLevelList; }
            set { _midLevelList = value; }
        }
    }

    /// <summary>
    /// A middle level, by its hex id, with its small levels.
    /// </summary>
    public class MidLevel
    {
        private string _middleLevelID;
        private List<SmallLevel> _smallLevelList = new List<SmallLevel>();

        public string MiddleLevelID
        {
            get { return _middleLevelID; }
            set { _middleLevelID = value; }
        }

        public List<SmallLevel> SmallLevelList
        {
            get { return _smallLevelList; }
            set { _smallLevelList = value; }
        }
    }

    public enum SendAlternativeRequest
    {
        SEND_ALTERNATE_NO,
        SEND_ALTERNATE_YES
    }

    /// <summary>
    /// A small level, by its hex id, and the alternate request it sends; the request is set at run
    /// time and not read from the list.
    /// </summary>
    public class SmallLevel
    {
        private string _smallLevelID;
        private SendAlternativeRequest _sendAlternateRequest;
        private SettingRequestData _alternateRequestData;

        public string SmallLevelID
        {
            get { return _smallLevelID; }
            set { _smallLevelID = value; }
        }

        public SendAlternativeRequest SendAlternateRequest
        {
            get { return _sendAlternateRequest; }
            set { _sendAlternateRequest = value; }
        }

        [XmlIgnore]
        public SettingRequestData AlternateRequestData
        {
            get { return _alternateRequestData; }
            set { _alternateRequestData = value; }
        }
    }
}
