/*
 * Tests three warehouse views: an attribute row given no item, the bag's search for biomaterials,
 * and the upgrade window's cost as materials are added and removed. Biomaterials installs a
 * one-row biomaterial table that the material search and the cost both read. Prop builds the bag
 * items. The upgrade test goes through the process-wide ModifiedStatic selection, which Dispose
 * clears so each test starts with no selection.
 */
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
            // Clearing the static selection and the list keeps one test's chosen equipment and
            // materials out of the next test.
            ModifiedStatic.CurSecletedData = null;
            ModifiedStatic.CurSecletedDataList.Clear();
            EngineHost.Reset();
        }

        /// <summary>
        /// The id serves as both item id and base id. The name becomes "prop" plus the id, which
        /// the upgrade test expects as "prop8001x2".
        /// </summary>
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
            // This replaces any earlier biomaterial table, so only id 8001 counts as a material.
            doc.LoadXml("<ROW><id>8001</id><money>10</money><exp>5</exp></ROW>");
            XmlsManager.Inst._biomaterialXToData = new BiomaterialXToData();
            XmlsManager.Inst._biomaterialXToData.list.Add(new BiomaterialData(doc.DocumentElement));
        }

        [Fact]
        public void AnAttributeRowGivenNoItemKeepsItsValue()
        {
            new GameObject("LanguageCache").AddComponent<LanguageCache>();
            ContrastAttributeItem row = new GameObject("Row").AddComponent<ContrastAttributeItem>();
            row.Attribute = new GameObject("Value").AddComponent<UILabel>();
            row.Attribute.text = "31";

            // With a null item and index 0, the row must leave the label's earlier "31" untouched.
            row.UpdateUI((Uibase)null, 0);
            Assert.Equal("31", row.Attribute.text);
        }

        [Fact]
        public void TheBagsMaterialsAreFoundPastItsFirstFiveProps()
        {
            Biomaterials();
            ItemListDataManager bag = new ItemListDataManager();
            // Props 101 to 105 fill the first five places, so 8001 is sixth and the search has to
            // go past them.
            for (int i = 1; i <= 5; i++)
                bag.AddPropItemData(Prop(100 + i, 1));
            bag.AddPropItemData(Prop(8001, 3));

            List<DataItemForProp> materials = bag.GetMateriaItemList();
            Assert.Single(materials);
            Assert.Equal(8001, materials[0].id);
        }

        [Fact]
        public void TheLastMaterialTakenOutOfTheUpgradeLeavesNoCostAndAnEmptySlot()
        {
            Biomaterials();
            GameObject root = new GameObject("Intensify");
            // The root stays inactive while the window's fields are wired, so the window starts up
            // only after they are all set.
            root.SetActive(false);
            IntensifyEquipManager window = root.AddComponent<IntensifyEquipManager>();
            window.btnOK = new GameObject("btnOK");
            window.btnOneKeyAdd = new GameObject("btnOneKeyAdd");
            window.btnSelectEquip = new GameObject("btnSelectEquip");
            window.tipSp = new GameObject("tip");
            window.equipPanel = new GameObject("equip").transform;
            window.costValue = new GameObject("cost").AddComponent<UILabel>();
            window.equipAttribute = new GameObject("attribute").AddComponent<EquipAttribute>();
            GameObject slot = new GameObject("slot");
            slot.transform.parent = root.transform;
            MaterialItem material = slot.AddComponent<MaterialItem>();
            material.btnDeduct = new GameObject("btnDeduct");
            material.itemIcon = new GameObject("icon").AddComponent<UISprite>();
            material.itemNameAndNum = new GameObject("name").AddComponent<UILabel>();
            window.materialItemList = new List<MaterialItem> { material };
            root.SetActive(true);
            EngineHost.RunFrames(1);

            ModifiedStatic.CurSecletedData = new DataItemForEquip();
            ModifiedStatic.CurSecletedDataList.Add(Prop(8001, 2));
            window.InitIntensifyListItem();
            // Two pieces at 10 gold each give a cost of 20.
            Assert.Equal("20", window.costValue.text);
            Assert.Equal("prop8001x2", material.itemNameAndNum.text);

            // Taking out both pieces empties the selection. The cost falls to 0 and the slot's
            // name label is hidden.
            material.SetItemNum(-2);
            Assert.Empty(ModifiedStatic.CurSecletedDataList);
            Assert.Equal("0", window.costValue.text);
            Assert.False(material.itemNameAndNum.gameObject.activeSelf);
        }
    }
}
