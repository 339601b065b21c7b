/*
 * Holds camera settings as CameraData records keyed by id, each built by CameraData.Parse from one
 * XML node passed to the dataToMyClass override.
 */
using System.Collections.Generic;
using System.Xml;

public class CameraDataXToData : DataBasicXml
{
    private Dictionary<int, CameraData> _list;

    public CameraDataXToData()
    {
        _list = new Dictionary<int, CameraData>();
        GetXmlFromPath("cameraData");
    }

    public Dictionary<int, CameraData> list { get { return _list; } }

    protected override void dataToMyClass(XmlNode childxml)
    {
        base.dataToMyClass(childxml);

        CameraData temp = new CameraData();
        temp.Parse(childxml);
        // Dictionary.Add throws ArgumentException if two nodes carry the same id.
        _list.Add(temp.id, temp);
    }

    public CameraData getDataById(int vId)
    {
        if (_list.ContainsKey(vId))
        {
            return _list[vId];
        }
        return null;
    }
}
