using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Tests.Data
{
    /// <summary>
    /// The tables load the way the start does it: the bundle xmlscriptbale gives XmlsManager.Xml,
    /// filled from the XML text assets, then XmlsManager builds the tables from its rows.
    /// </summary>
    public class TableTests : IDisposable
    {
        public void Dispose()
        {
            // back to the project's own Resources/, where the other tests' views are, and the default data folder
            Resources.RootPath = null;
            EngineHost.DataPath = null;
        }

        static XmlScriptable LoadXml()
        {
            // The test data sits in tests/Data/Resources; the tests run from tests/bin/... (the runner shadow-copies
            // the assembly elsewhere, so walk up from the base folder, not from Assembly.Location)
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Tests.csproj")))
            {
                dir = dir.Parent;
            }
            Resources.RootPath = Path.Combine(dir.FullName, "Data", "Resources");
            XmlScriptable xml = new XmlScriptable();
            XmlsManager.Xml = xml;
            return xml;
        }

        [Fact]
        public void TheTablesLoadFromTheirBundleAndAnswerTheSocketErrorLookup()
        {
            // the project's own Resources/ and StreamingAssets/, and a persistent folder with no downloaded copies
            Resources.RootPath = null;
            EngineHost.DataPath = Path.Combine(Path.GetTempPath(), "TableTests-" + Guid.NewGuid().ToString("N"));
            PathTool.Init();
            __MonoEvent.Init();
            AssetCache.Inst.ClearByName(AssetType.SCRIPT, "xmlscriptbale");
            XmlsManager.Xml = AssetCache.Inst.LoadAsset(AssetType.SCRIPT, "xmlscriptbale") as XmlScriptable;
            Assert.NotNull(XmlsManager.Xml);
            XmlsManager.Inst.Initialization();

            Assert.Equal("TimedOut", XmlsManager.Inst.socketerror.GetDataByID(10060).error);
            // an error code the table does not hold answers with the row of id -1
            Assert.Equal(-1, XmlsManager.Inst.socketerror.GetDataByID(12345).id);
        }

        [Fact]
        public void TabardTableAnswersTheTeamIconLookup()
        {
            XmlScriptable xml = LoadXml();
            xml.tabard = xml.ParseXml<TabardScript>(Resources.Load<TextAsset>("data/tabard"));
            XmlsManager.Inst.GuildIcon = new GuildIconXToData();

            // The first ROW is the column notes and is skipped.
            Assert.Equal(2, xml.tabard.Length);
            Assert.Equal(2, XmlsManager.Inst.GuildIcon.Dic.Count);
            Assert.Equal("second", XmlsManager.Inst.GuildIcon.getDataById(2).des);
            Assert.Equal("guild_icon_2", GameStaticData.GetTeamIconSprite(2));
            Assert.Equal(string.Empty, GameStaticData.GetTeamIconSprite(9));
        }

        [Fact]
        public void UavContainerTableAnswersTheDroneLookup()
        {
            XmlScriptable xml = LoadXml();
            xml.uavcontainer = xml.ParseXml<UavcontainerScript>(Resources.Load<TextAsset>("data/uavcontainer"));
            UavContainerXToData table = new UavContainerXToData();

            Assert.Equal(2, table.list.Count);
            Uavcontainer guard = table.GetDataByID(7010201);
            Assert.NotNull(guard);
            Assert.Equal("Guard", guard.name);
            Assert.Equal(800, guard.hp);
            Assert.Equal(30, guard.hpup);
            Assert.Equal(902, guard.skillid1);
            Assert.Equal(10, guard.needlevel);
            Assert.Null(table.GetDataByID(1));
        }

        [Fact]
        public void PvedateTableGivesTheStageAfterEachOneUpToTheLast()
        {
            XmlScriptable xml = LoadXml();
            // the project's own story stages: 10001-10003, then 10101
            Resources.RootPath = null;
            xml.pvedate = xml.ParseXml<PvedateScript>(Resources.Load<TextAsset>("data/pvedate"));
            PvedateXToData table = new PvedateXToData();

            Assert.Equal(10003, table.GetNextId(10002));
            Assert.Equal(10101, table.GetNextId(10003));
            Assert.Equal(0, table.GetNextId(10101));
        }

        [Fact]
        public void ATableFloatWithADecimalPointReadsTheSameUnderADecimalCommaLocale()
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.LoadXml("<ROW><effectid>1</effectid><offset>1.5|0|-0.25</offset></ROW>");
            System.Globalization.CultureInfo before = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                EffectconfigScript row = new EffectconfigScript();
                row.Parse(doc.DocumentElement);
                Assert.Equal(new float[] { 1.5f, 0f, -0.25f }, row.offset);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = before;
            }
        }
    }
}
