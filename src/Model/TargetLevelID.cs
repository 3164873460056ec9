/*
 * Carries the large and middle level numbers that name the target of a setting request.
 * FormatSettingRequestMessage fills both from the same hex ids as the selection; unset values stay
 * 0.
 */
using System;
using Dradevio.Consoles.Domains.Datas.SystemConfigDomain;

namespace Dradevio.Consoles.Domains.Extenders.InitializationDomainExtender.Model
{
    public class TargetLevelID : Dradevio.Consoles.Domains.Datas.SystemConfigDomain.ITargetLevelID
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
    }
}
