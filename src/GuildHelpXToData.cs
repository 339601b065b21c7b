/*
 * Collects Guildhelp records keyed by id from two entry points that share one dictionary.
 * OnParseElement takes elements delivered through the callback passed to LoadXmlDataToDic, and
 * dataToMyClass takes XML nodes parsed with Guildhelp.Parse.
 */
using System.Collections.Generic;
using System.Xml;

public class GuildHelpXToData : DataBasicXml
{
    private Dictionary<int, Guildhelp> _Dic;

    public GuildHelpXToData()
    {
        _Dic = new Dictionary<int, Guildhelp>();
        GetXmlFromPath("guildhelp");
        LoadXmlDataToDic<Guildhelp>(XmlsManager.Xml.guildhelp, new Callback<Guildhelp>(OnParseElement));
    }

    public Dictionary<int, Guildhelp> Dic { get { return _Dic; } }

    protected override void OnParseElement(ScriptableBase elem)
    {
        Guildhelp temp = elem as Guildhelp;
        // A repeated id from either path makes Add throw.
        _Dic.Add(temp.id, temp);
    }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);

        Guildhelp temp = new Guildhelp();
        temp.Parse(childxml);
        _Dic.Add(temp.id, temp);
    }
}
