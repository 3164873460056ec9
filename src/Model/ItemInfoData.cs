/*
 * Deserializes ItemInfoList.xml from the assembly's folder into a single item-info object at
 * construction. It hands out that object's setting-mode list to the extender model.
 */
using System.Collections.Generic;
using Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.Core;
using Platform = Dradevio.Consoles.Domains.Extenders.InitializationDomainExtender.Platform;
using System.Xml.Serialization;
using System.IO;

namespace Dradevio.Consoles.Domains.Extenders.InitializationDomainExtender.Model
{
    public class ItemInfoData
    {
        /// <summary>
        /// Replaced by the deserialized object on success. If reading fails, the exception leaves
        /// the constructor, so callers never see this default.
        /// </summary>
        private Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.Core.ItemInfo _ItemInfo = new Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.Core.ItemInfo();

        string _ApplicationRootPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        public ItemInfoData()
        {
            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.TRACE, 0, "", "ItemInfoData-Constructor:Start", null);
            XmlSerializer serializer = new XmlSerializer(typeof(Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.Core.ItemInfo));

            // The file is opened relative to the assembly folder, not the working directory; a
            // missing file throws here.
            TextReader reader = new StreamReader(_ApplicationRootPath + @"\ItemInfoList.xml");
            try
            {
                _ItemInfo = (Dradevio.Consoles.DomainExtenders.Interfaces.MaintenanceDomain.Core.ItemInfo)serializer.Deserialize(reader);
            }
            finally
            {
                // Runs even when Deserialize throws on malformed XML, so the file handle is
                // released before the exception leaves.
                reader.Close();
            }

            Platform.Logger.Log(Dradevio.Platform.Frameworks.Creators.LogLevel.TRACE, 0, "", "ItemInfoData-Constructor:End", null);
        }


        /// <summary>
        /// Returns SettingModeList from the loaded object. The extender model edits the small
        /// levels reached through it.
        /// </summary>
        public List<SettingMode> GetItemInfo()
        {
            return _ItemInfo.SettingModeList;
        }
    }
}
