using UnityEngine;

/// <summary>
/// A pooled pickup (gold, HP, MP or Epic coins) left where an enemy fell. It flies to the hero and is taken
/// when it reaches him; left behind by the world, it goes back to the pool.
/// </summary>
public class CollectItem : MonoBehaviour
{
    const float kFlySpeed = 6f;
    const float kPickupDistance = 0.3f;

    public E.CollectItemTypes type;
    public int amount;

    public void Init(E.CollectItemTypes _type, int _amount)
    {
        type = _type;
        amount = _amount;
    }

    void Update()
    {
        if (Game.Clock.isPaused)
            return;

        if (!DQUtils.StayOnGround_PoolGeneric(transform, this, "CollectItem"))
            return;

        if (!Game.PlayerM.isAlive)
            return;

        Vector3 toPlayer = Game.PlayerPos - transform.position;
        if (toPlayer.magnitude <= kPickupDistance)
        {
            Collect();
            Game.GenericDead(this, "CollectItem");
            return;
        }
        transform.position = Vector3.MoveTowards(transform.position, Game.PlayerPos, kFlySpeed * Game.Clock.deltaTime);
    }

    void Collect()
    {
        switch (type)
        {
            case E.CollectItemTypes.Gold:
                Game.PlayerM.ModifyGold(amount);
                Game.CreateGoldFX(transform.position, 0);
                Game.PlayerM.UpdateCurrencies();
                CrusadeManager.UpdateProgress(CrusadeType.AquireGold, amount);
                break;
            case E.CollectItemTypes.Epic:
                Game.PlayerM.currencyEpicCoins += amount;
                Game.CreateGoldFX(transform.position, 0, (int)E.Currency.Epic);
                Game.UI.hud.UpdateGold();
                Game.UI.hud.PopEpic();
                break;
            case E.CollectItemTypes.HP:
                Game.PlayerM.IncrementStamina(amount);
                break;
            case E.CollectItemTypes.MP:
                Game.PlayerM.IncrementMana(amount);
                break;
        }
    }
}
