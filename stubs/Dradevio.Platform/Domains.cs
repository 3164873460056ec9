// Stand-in for the console SDK's system config data and the maintenance domain's interfaces:
// only the members the plug-in and the host stand-in use.
namespace Dradevio.Consoles.Domains.Datas.SystemConfigDomain
{
    public enum SettingMode
    {
        R_SUPPLY,
        R_START
    }

    public enum LayoutType
    {
        PAPER
    }

    public enum TargetLevel
    {
        MIDDLE_LEVEL
    }

    public enum SelectLevel
    {
        SMALL_LEVEL
    }

    /// <summary>
    /// The level a request targets.
    /// </summary>
    public interface ITargetLevelID
    {
        uint LargeLevel { get; set; }
        uint MiddleLevel { get; set; }
    }

    /// <summary>
    /// The level a request selects.
    /// </summary>
    public interface ISelectLevelID
    {
        uint LargeLevel { get; set; }
        uint MiddleLevel { get; set; }
        uint SmallLevel { get; set; }
    }

    /// <summary>
    /// A setting request: which mode and layout, and which level it targets and selects.
    /// </summary>
    public class SettingRequestData
    {
        private SettingMode _settingMode;
        private LayoutType _layoutType;
        private TargetLevel _targetLevel;
        private ITargetLevelID _targetLevelID;
        private SelectLevel _selectLevel;
        private ISelectLevelID _selectLevelID;

        public SettingMode SettingMode
        {
            get { return _settingMode; }
            set { _settingMode = value; }
        }

        public LayoutType LayoutType
        {
            get { return _layoutType; }
            set { _layoutType = value; }
        }

        public TargetLevel TargetLevel
        {
            get { return _targetLevel; }
            set { _targetLevel = value; }
        }

        public ITargetLevelID TargetLevelID
        {
            get { return _targetLevelID; }
            set { _targetLevelID = value; }
        }

        public SelectLevel SelectLevel
        {
            get { return _selectLevel; }
            set { _selectLevel = value; }
        }

        public ISelectLevelID SelectLevelID
        {
            get { return _selectLevelID; }
            set { _selectLevelID = value; }
        }
    }
}

namespace Dradevio.Consoles.Domains.Interfaces.MaintenanceDomain
{
    /// <summary>
    /// The maintenance domain's message category, which the extender requires.
    /// </summary>
    public interface IMaintenanceDomainMessageManageInterface
    {
    }
}

namespace Dradevio.Consoles.Domain.Interfaces.MaintenanceDomain
{
    /// <summary>
    /// Gives the administrator password.
    /// </summary>
    public interface IPasswordManage
    {
        string GetPassword();
    }

    /// <summary>
    /// Told when a setting is done.
    /// </summary>
    public interface ITileStyleLayoutManage
    {
        void SettingCompleted(int result, int detail);
    }
}
