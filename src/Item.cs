/*
 * One loot entry whose type, weight and percent serialize as XML attributes; color is left out.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Serialization;

[XmlType]
public class Item
{
    [XmlAttribute("Type")]
    public E.LootItemTypes type;
    
    [XmlIgnore]
    public MyColor color;
    

    [XmlAttribute("Weight")]
    public int itemWeight;

    [XmlAttribute("Perc")]
    public float itemPercent;

    /// <summary>
    /// Runtime counts, excluded from XML and binary serialization.
    /// </summary>
    [NonSerialized]
    [XmlIgnore]
    public int rolledAmount;

    [NonSerialized]
    [XmlIgnore]
    public int amount;
}
