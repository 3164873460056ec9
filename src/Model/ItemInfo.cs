/*
 * Describes one maintenance item: its setting mode, layout, large, middle and small level ids,
 * their captions and its parent. It forwards the four page lifecycle calls to whichever item view
 * model was assigned. InitializationItemModel assigns itself through the write-only
 * RelativeItemViewModel in its constructor. Calling any page method before that dereferences null.
 */
using System;
using Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain;
using Dradevio.Platform.Frameworks.Infos;

namespace Dradevio.Consoles.Domains.Extenders.InitializationDomainExtender.Model
{
    public class ItemInfo : PluginBaseViewInfo, IItemInfo
    {
        private String _LargeLevelID;
        private String _MiddleLevelID;
        private String _SmallLevelID;
        private String _LargeLevelCaption;
        private String _MiddleLevelCaption;
        private String _SmallLevelCaption;

        private IMaintenanceItem _Parent;
        private IItemViewModel _ItemViewModelInstance;

        private SettingMode _Mode;
        private LayoutType _Type;

        public SettingMode Mode
        {
            get { return _Mode; }
            set { _Mode = value; }
        }

        public LayoutType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        
        public String LargeLevelID
        {
            get { return this._LargeLevelID; }       
            set { this._LargeLevelID = value; }  
        }

        public String MiddleLevelID
        {
            get { return this._MiddleLevelID; }     
            set { this._MiddleLevelID = value; }
        }

        public String SmallLevelID
        {
            get { return this._SmallLevelID; }     
            set { this._SmallLevelID = value; }
        }

        public String LargeLevelCaption
        {
            get { return this._LargeLevelCaption; }     
            set { this._LargeLevelCaption = value; }
        }

        public String MiddleLevelCaption
        {
            get { return this._MiddleLevelCaption; }     
            set { this._MiddleLevelCaption = value; }
        }

        public String SmallLevelCaption
        {
            get { return this._SmallLevelCaption; }     
            set { this._SmallLevelCaption = value; }
        }

        public IMaintenanceItem Parent
        {
            get { return this._Parent; }     
            set { this._Parent = value; }
        }

        /// <summary>
        /// Write-only. The stored model is the target of all four page methods below.
        /// </summary>
        public IItemViewModel RelativeItemViewModel
        {
            set { this._ItemViewModelInstance = value; }        
        }

        /// <summary>
        /// The instance id is handed unchanged to the PluginBaseViewInfo base.
        /// </summary>
        public ItemInfo(uint instanceID) : base(instanceID)
        {

        }

        /// <summary>
        /// With InitializationItemModel attached, this starts the external program.
        /// </summary>
        public void PreparePage()
        {
            this._ItemViewModelInstance.PreparePage();
        }

        public void DeletePage()
        {
            this._ItemViewModelInstance.DeletePage();
        }

        public bool ValidatePage()
        {
            return this._ItemViewModelInstance.ValidatePage();
        }

        /// <summary>
        /// Returns whatever the view model reports. InitializationItemModel always returns true for
        /// this and for ValidatePage.
        /// </summary>
        public bool ReflectPage()
        {
            return this._ItemViewModelInstance.ReflectPage();
        }
    }
}
