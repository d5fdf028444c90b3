using UnityEngine;

/// <summary>
/// An enemy, boss, prop or pickup a level spawns (prefab under Resources/Prefabs/Enemy). Its stats
/// are those of level 1; xp and gold are what defeating it gives.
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

    // DropTables ids rolled when it is defeated.
    public int[] lootTableIds;

    BattleObject prefabObject;

    public BattleObjectDef(int _id, string _name, E.SpawnTypes _type, string _prefab, bool _moves, float _hp, float _damage, float _attackRate, float _defense, float _moveSpeed, int _xp, int _gold)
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
