using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using Xunit;

namespace Tests.UI
{
    // The warehouse's attribute rows, the bag's materials and the upgrade window that spends them.
    public class WarehouseViewsTests : System.IDisposable
    {
        public void Dispose()
        {
            ModifiedStatic.CurSecletedData = null;
            ModifiedStatic.CurSecletedDataList.Clear();
            EngineHost.Reset();
        }

        static DataItemForProp Prop(int id, int number)
        {
            DataItemForProp prop = new DataItemForProp();
            prop.id = id;
            prop.SetBaseItemData(new DataItemBase { baseID = id, name = "prop" + id, number = number }, number);
            return prop;
        }

        // Biomaterial 8001: 10 gold and 5 experience a piece.
        static void Biomaterials()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<ROW><id>8001</id><money>10</money><exp>5</exp></ROW>");
            XmlsManager.Inst._biomaterialXToData = new BiomaterialXToData();
            XmlsManager.Inst._biomaterialXToData.list.Add(new BiomaterialData(doc.DocumentElement));
        }

        [Fact]
        public void TheBagsMaterialsAreFoundPastItsFirstFiveProps()
        {
            Biomaterials();
            ItemListDataManager bag = new ItemListDataManager();
            for (int i = 1; i <= 5; i++)
                bag.AddPropItemData(Prop(100 + i, 1));
            bag.AddPropItemData(Prop(8001, 3));

            List<DataItemForProp> materials = bag.GetMateriaItemList();
            Assert.Single(materials);
            Assert.Equal(8001, materials[0].id);
        }
    }
}
