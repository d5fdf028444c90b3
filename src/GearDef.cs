using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// A piece of gear; gearType is also its slot in PlayerDef.curGear (3 and 4 hold accessories).
/// attribsD holds its attribute bonuses, specialAttribs (E.Attribs.None when empty) the ones shown
/// as specials. Legendary gear has legendaryLevelCount levels.
/// </summary>
public class GearDef
{
    public int id;
    public string name;
    public string desc;
    public string nextText;
    public E.GearTypes gearType;
    public int cost;
    public int costType;
    public int legendaryLevelCount;
    public E.Attribs[] specialAttribs = new E.Attribs[] { E.Attribs.None, E.Attribs.None, E.Attribs.None };

    [XmlIgnore]
    public Dictionary<E.Attribs, GearAttrib> attribsD = new Dictionary<E.Attribs, GearAttrib>();

    public bool GetIsOwned()
    {
        return Game.PlayerM.CurPlayer.ownedGear[id];
    }
}
