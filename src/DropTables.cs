using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// Every loot table, read from Resources/LootTable/DropTables_N.xml.
/// </summary>
[XmlType]
public class DropTables
{
    [XmlArray]
    [XmlArrayItem]
    public List<LootTable> tables = new List<LootTable>();

    public LootTable GetTableOfId(int id)
    {
        for (int i = 0; i < tables.Count; i++)
        {
            if (tables[i].id == id)
                return tables[i];
        }
        return null;
    }

    /// <summary>
    /// The tables of ids, in order; ids with no table (such as the -1 a level list may start with)
    /// are left out.
    /// </summary>
    public void GetTablesOfIds(int[] ids, out LootTable[] found)
    {
        List<LootTable> list = new List<LootTable>();
        for (int i = 0; i < ids.Length; i++)
        {
            LootTable table = GetTableOfId(ids[i]);
            if (table != null)
                list.Add(table);
        }
        found = list.ToArray();
    }

    /// <summary>
    /// Rolls each table once for the kill of enemy and adds what drops to drops; null tables (left
    /// out by their rules) are skipped.
    /// </summary>
    public void TablesRoll(LootTable[] rollTables, ref List<Item> drops, BattleObjectDef enemy)
    {
        for (int i = 0; i < rollTables.Length; i++)
        {
            if (rollTables[i] == null)
                continue;
            Item item = rollTables[i].TableRoll();
            if (item != null)
                drops.Add(item);
        }
    }
}
