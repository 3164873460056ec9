/*
 * Loads a tree of setting modes from ItemInfoList.xml, prepares follow-up requests on part of it,
 * and serves it to the maintenance domain. The constructor reads the tree through ItemInfoData.
 * FormatSettingRequestMessage then walks the paper-layout RSUPPLY and RSTART modes and gives every
 * small level an alternate request built from its three hex ids. GetItemInfo later filters those
 * same entries by mode and layout. AttachDomainModel must run before GetItemView or
 * SettingCompleted, because each item model reads its password through DomainModel and
 * SettingCompleted queries the attached domain model.
 */
using System;
using System.Collections.Generic;
using Platform = Dradevio.Consoles.Domains.Extenders.InitializationDomainExtender.Platform;
using SettingMode = Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.Core.SettingMode;
using Dradevio.Platform.Frameworks.Interfaces;
using Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.Core;
using Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain;
using System.Linq;
using Dradevio.Consoles.Domain.Interfaces.MaintenanceDomain;
using Dradevio.Consoles.Domains.Datas.SystemConfigDomain;

namespace Dradevio.Consoles.Domains.Extenders.InitializationDomainExtender.Model
{
    public class InitializationDomainExtenderModel : Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.IMaintenanceItem, IDomainExtender
    {
        /// <summary>
        /// Setting modes read from the XML. FormatSettingRequestMessage updates their small levels
        /// in place, so the lists returned by GetItemInfo already carry those requests.
        /// </summary>
        private List<SettingMode> _listSettingMode;
        private ItemInfoData _ItemInfoData;
        public IDomainModel DomainModel
        {
            get { return _domainModel; }
            set { _domainModel = value; }
        }

        /// <summary>
        /// Grown by GetItemView and never trimmed in this class, so item models and their infos
        /// stay referenced for the model's lifetime. Asking twice for the same item adds a second
        /// entry.
        /// </summary>
        private List<InitializationItemModel> ItemViewModelList = null;
        private List<IItemInfo> ItemInfoList = null;
        private Dradevio.Platform.CommonResources.PluginBases.DomainExtenderBase _extenderBase = null;

        private ILocalizeDictionary _localizeDictionary = null;

        /// <summary>
        /// Stays null until AttachDomainModel or the DomainModel setter supplies one.
        /// </summary>
        private IDomainModel _domainModel = null;

        public InitializationDomainExtenderModel(Dradevio.Platform.CommonResources.PluginBases.DomainExtenderBase extenderBase)
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.TRACE, 0, "", "InitializationDomainExtenderModel-Constructor:Start", null);

            _extenderBase = extenderBase;

            ItemInfoList = new List<IItemInfo>();

            ItemViewModelList = new List<InitializationItemModel>();

            _ItemInfoData = new ItemInfoData();
            // The XML is read before the request formatting below, which walks this list. If the
            // list came back null, the foreach there throws and construction fails.
            _listSettingMode = _ItemInfoData.GetItemInfo();
            FormatSettingRequestMessage();

            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.TRACE, 0, "", "InitializationDomainExtenderModel-Constructor:End", null);

        }

        /// <summary>
        /// Stores the domain model that later supplies the password interface to item models and
        /// the layout interface to SettingCompleted. Always reports success.
        /// </summary>
        public bool AttachDomainModel(IDomainModel domainModel)
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.TRACE, 0, "", "InitializationDomainExtenderModel:AttachDomainModel:Start", null);
            _domainModel = domainModel;
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.TRACE, 0, "", "InitializationDomainExtenderModel:AttachDomainModel:End", null);
            return true;
        }
        public bool DetachDomainModel(IDomainModel domainModel)
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.TRACE, 0, "", "InitializationDomainExtenderModel:DetachDomainModel", null);
            return true;
        }

        public Type[] GetRequireCategoryInterface()
        {
            List<Type> types = new List<Type>();
            types.Add(typeof(Dradevio.Consoles.Domains.Interfaces.MaintenanceDomain.IMaintenanceDomainMessageManageInterface));
            return types.ToArray();
        }
        /// <summary>
        /// Always false, which tells callers not to call GetPluginBaseView, since that throws
        /// NotSupportedException.
        /// </summary>
        public bool HasPluginBaseView()
        {
            return false;
        }

        public Dradevio.Platform.Frameworks.Views.PluginBaseView GetPluginBaseView()
        {
            throw new NotSupportedException();
        }

        public Dradevio.Platform.Frameworks.Views.PluginBaseView GetItemView(IItemInfo iteminfo)
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.TRACE, 0, "", "InitializationDomainExtenderModel:GetItemView:Start", null);


            // The item model's constructor registers itself on iteminfo and fetches the password
            // through DomainModel, so this throws if no domain model has been attached yet.
            InitializationItemModel vm = new InitializationItemModel(iteminfo, this);

            ItemInfoList.Add(iteminfo);
            ItemViewModelList.Add(vm);

            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.TRACE, 0, "", "InitializationDomainExtenderModel:GetItemView:End", null);
            return null;
        }

        public List<SettingMode> GetItemInfo(Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.SettingMode settingMode, Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.LayoutType layoutType)
        {
            // Mode and Type.Type are turned into the requested enum types by numeric value, not by
            // name. An entry matches when its stored number equals the requested member's value.
            // No match yields an empty list. A non-empty result is a new list holding the same
            // entries as the stored one.
            List<SettingMode> result = _listSettingMode.Where(c => (Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.SettingMode)Enum.ToObject(typeof(Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.SettingMode),c.Mode)==settingMode && (Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.LayoutType)Enum.ToObject(typeof(Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.LayoutType),c.Type.Type) == layoutType).ToList() ;
            return result;
        }

        /// <summary>
        /// Runs once, from the constructor. Only modes whose text parses to RSUPPLY or RSTART and
        /// whose layout parses to PAPER are touched. Every small level beneath them is flagged to
        /// send an alternate request that targets its middle level and selects the small level
        /// itself.
        /// </summary>
        private void FormatSettingRequestMessage() 
        { 
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.TRACE, 0, "", "InitializationDomainExtenderModel:FormatSettingRequestMessage:Start", null); 
             
            foreach (SettingMode setmode in _listSettingMode) 
            { 
                // Unlike GetItemInfo, the conversion here goes through ToString and Enum.Parse. A
                // value whose text the enum cannot parse throws ArgumentException and aborts the
                // constructor.
                if ((Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.SettingMode)Enum.Parse(typeof(Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.SettingMode), setmode.Mode.ToString()) == Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.SettingMode.RSUPPLY && (Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.LayoutType)Enum.Parse(typeof(Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.LayoutType), setmode.Type.Type.ToString()) == Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.LayoutType.PAPER) 
                { 
                    foreach (LargeLevel lLevel in setmode.Type.ListLargeLevel)
                    { 
                        // Drops the first two characters and reads the rest as base 16, so an id
                        // of "0x1A" becomes 26. An id shorter than two characters, with non-hex
                        // digits, or above FFFFFFFF throws. That happens even if this large level
                        // has no middle levels.
                        uint lLevelId = Convert.ToUInt32(lLevel.LargeLevelID.Substring(2), 16);
                        
                        foreach (MidLevel mLevel in lLevel.MidLevelList) 
                        { 
                            uint mLevelId = Convert.ToUInt32(mLevel.MiddleLevelID.Substring(2), 16); 
                             
                            foreach (SmallLevel sLevel in mLevel.SmallLevelList) 
                            { 
                                uint sLevelId = Convert.ToUInt32(sLevel.SmallLevelID.Substring(2), 16); 
                                sLevel.SendAlternateRequest = SendAlternativeRequest.SEND_ALTERNATE_YES; 
                                 
                                // The target names only the large and middle ids, while the
                                // selection adds the small id. With ids 0x01, 0x02 and 0x03, the
                                // target is (1, 2) and the selection is (1, 2, 3).
                                sLevel.AlternateRequestData = new SettingRequestData() 
                                { 
									SettingMode = Dradevio.Consoles.Domains.Datas.SystemConfigDomain.SettingMode.R_SUPPLY, 
									LayoutType = Dradevio.Consoles.Domains.Datas.SystemConfigDomain.LayoutType.PAPER, 
                                    TargetLevel = Dradevio.Consoles.Domains.Datas.SystemConfigDomain.TargetLevel.MIDDLE_LEVEL, 
                                    TargetLevelID = new TargetLevelID() 
                                    { 
                                        LargeLevel = lLevelId, 
                                        MiddleLevel = mLevelId 
                                    }, 
									SelectLevel = Dradevio.Consoles.Domains.Datas.SystemConfigDomain.SelectLevel.SMALL_LEVEL, 
                                    SelectLevelID = new SelectLevelID() 
                                    { 
                                        LargeLevel = lLevelId, 
                                        MiddleLevel = mLevelId, 
                                        SmallLevel = sLevelId 
                                    } 
                                }; 
                            } 
                        } 
                    } 
                }
                // Same walk as the RSUPPLY branch. Only the SettingMode written into each request
                // differs: R_START instead of R_SUPPLY.
                if ((Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.SettingMode)Enum.Parse(typeof(Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.SettingMode), setmode.Mode.ToString()) == Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.SettingMode.RSTART && (Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.LayoutType)Enum.Parse(typeof(Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.LayoutType), setmode.Type.Type.ToString()) == Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.LayoutType.PAPER)
                {
                    foreach (LargeLevel lLevel in setmode.Type.ListLargeLevel)
                    {
                        uint lLevelId = Convert.ToUInt32(lLevel.LargeLevelID.Substring(2), 16);

                        foreach (MidLevel mLevel in lLevel.MidLevelList)
                        {
                            uint mLevelId = Convert.ToUInt32(mLevel.MiddleLevelID.Substring(2), 16);

                            foreach (SmallLevel sLevel in mLevel.SmallLevelList)
                            {
                                uint sLevelId = Convert.ToUInt32(sLevel.SmallLevelID.Substring(2), 16);
                                sLevel.SendAlternateRequest = SendAlternativeRequest.SEND_ALTERNATE_YES;

                                sLevel.AlternateRequestData = new SettingRequestData()
                                {
                                    SettingMode = Dradevio.Consoles.Domains.Datas.SystemConfigDomain.SettingMode.R_START,
                                    LayoutType = Dradevio.Consoles.Domains.Datas.SystemConfigDomain.LayoutType.PAPER,
                                    TargetLevel = Dradevio.Consoles.Domains.Datas.SystemConfigDomain.TargetLevel.MIDDLE_LEVEL,
                                    TargetLevelID = new TargetLevelID()
                                    {
                                        LargeLevel = lLevelId,
                                        MiddleLevel = mLevelId
                                    },
                                    SelectLevel = Dradevio.Consoles.Domains.Datas.SystemConfigDomain.SelectLevel.SMALL_LEVEL,
                                    SelectLevelID = new SelectLevelID()
                                    {
                                        LargeLevel = lLevelId,
                                        MiddleLevel = mLevelId,
                                        SmallLevel = sLevelId
                                    }
                                };
                            }
                        }
                    }
                }
            }                 
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.TRACE, 0, "", "InitializationDomainExtenderModel:FormatSettingRequestMessage:End", null); 
        }

        public ILocalizeDictionary CreateDictionary()
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.TRACE, 0, "", "InitializationDomainExtenderModel:CreateDictionary:Start", null);

            // Fetched anew from the plugin base on each call. The field keeps only the latest
            // result.
            _localizeDictionary = _extenderBase.GetLocalizeDictionary();

            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.TRACE, 0, "", "InitializationDomainExtenderModel:CreateDictionary:End", null);
            return _localizeDictionary;
        }

        public void SettingCompleted()
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.TRACE, 0, "", "InitializationDomainExtenderModel:SettingCompleted:Start", null);

            // Needs AttachDomainModel to have run, otherwise _domainModel is null here. This is
            // reached both when the external program exits and when the item model's page is
            // closed.
            ITileStyleLayoutManage tileStyleLayoutManageInterface = _domainModel.QueryInterface<ITileStyleLayoutManage>();
            tileStyleLayoutManageInterface.SettingCompleted(0, 0);

            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.TRACE, 0, "", "InitializationDomainExtenderModel:SettingCompleted:End", null);
        }
    }
}
