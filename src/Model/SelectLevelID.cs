/*
 * Carries the large, middle and small level numbers that select one small level in a setting
 * request. FormatSettingRequestMessage fills all three from hex ids; any value left unset stays 0.
 */
using System;
using Dradevio.Consoles.Domains.Datas.SystemConfigDomain;

namespace Dradevio.Consoles.Domains.Extenders.InitializationDomainExtender.Model
{
    public class SelectLevelID : Dradevio.Consoles.Domains.Datas.SystemConfigDomain.ISelectLevelID
    {
        private UInt32 _largeLevel = 0;

        public UInt32 LargeLevel
        {
            get { return _largeLevel; }
            set { _largeLevel = value; }
        }
        private UInt32 _middleLevel = 0;

        public UInt32 MiddleLevel
        {
            get { return _middleLevel; }
            set { _middleLevel = value; }
        }

        private UInt32 _smallLevel = 0;

        public UInt32 SmallLevel
        {
            get { return _smallLevel; }
            set { _smallLevel = value; }
        }
    }
}
