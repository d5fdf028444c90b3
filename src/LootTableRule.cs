/*
 * A loot table rule whose type serializes as an XML attribute and whose float values serialize as
 * an XML array; foldOut stays out.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml;
using System.Xml.Serialization;

[XmlType]
public class LootTableRule
{
    [XmlAttribute]
    public LootTableRuleType type;

    [XmlArray]
    [XmlArrayItem]
    public List<float> values;

    [NonSerialized]
    [XmlIgnore]
    public bool foldOut;

    public LootTableRule()
    {
        values = new List<float>();
    }

    public void AddValue()
    {
        values.Add(0);
    }

    /// <summary>
    /// Drops the last value, and does nothing on an empty list.
    /// </summary>
    public void RemoveValue()
    {
        if (values.Count > 0)
        {
            values.RemoveAt(values.Count - 1);
        }
    }
}
