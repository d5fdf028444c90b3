using UnityEngine;

/// <summary>
/// An enemy, boss, prop or pickup a level spawns (prefab under Resources/Prefabs/Enemy). Its stats
/// are those of level 1; xp, gold and epic (Epic coins, in a mode paid in them) are what defeating it gives.
/// </summary>
public class BattleObjectDef
{
    public int id;
    public string name;
    public E.SpawnTypes type;
    public string prefab;
    public bool isStationary;
    public bool isBoss;

    public float hp;
    public float damage;
    public float attackRate;
    public float defense;
    public float moveSpeed;
    public int xp;
    public int gold;
    public float epic;

    // DropTables ids rolled when it is defeated.
    public int[] lootTableIds;

    BattleObject prefabObject;

    public BattleObjectDef(int _id, string _name, E.SpawnTypes _type, string _prefab, bool _moves, float _hp, float _damage, float _attackRate, float _defense, float _moveSpeed, int _xp, int _gold, float _epic = 0f)
    {
        id = _id;
        name = _name;
        type = _type;
        prefab = _prefab;
        isStationary = !_moves;
        hp = _hp;
        damage = _damage;
        attackRate = _attackRate;
        defense = _defense;
        moveSpeed = _moveSpeed;
        xp = _xp;
        gold = _gold;
        epic = _epic;
    }

    public int GetID()
    {
        return id;
    }

    public string GetName()
    {
        return name;
    }

    public bool IsBoss()
    {
        return isBoss;
    }

    public bool IsStationary()
    {
        return isStationary;
    }

    /// <summary>
    /// The prefab's BattleObject, loaded once.
    /// </summary>
    public BattleObject GetPrefab()
    {
        if (prefabObject == null)
            prefabObject = Resources.Load<BattleObject>("Prefabs/Enemy/" + prefab);
        return prefabObject;
    }
}
