/*
 * Spawns and tracks bonus chests of two kinds. Mini chests come from a play-time timer in
 * TrySpawnMiniBonusChest, and mega chests from a chance roll in TrySpawnMegaBonusChest. Both obey
 * per-day caps kept in player data and a limit of one chest in the scene, counted by the static
 * activeSceneChests, which Spawn raises and Kill lowers. A live chest stays on the ground and,
 * once the player touches it (a mega chest counts as touched at once), hands its definition to the
 * HUD shout-out offer and removes itself. It also removes itself when the player is dead or
 * missing.
 */
using System;
using UnityEngine;

public class BonusBox : MonoBehaviour
{
    [NonSerialized]
    public BonusBox BonusBox_BonusBox;

    [NonSerialized]
    public SpriteRenderer Renderer_SpriteRenderer;

    [NonSerialized]
    public Transform BonusBox_Transform;

    [NonSerialized]
    public Transform Renderer_Transform;

    /// <summary>
    /// Must stay paired through Spawn and Kill. A chest removed any other way leaves the count at 1
    /// or more, and CanSpawnBonusChest then blocks every later spawn.
    /// </summary>
    static public int activeSceneChests = 0;

    /// <summary>
    /// Loaded lazily on the first Spawn and shared by all chests.
    /// </summary>
    static public GameObject prefab = null;
    public Sprite miniChestSprite = null;
    public Sprite megaChestSprite = null;
    public BonusBoxDef currentDef;
    PlayerController player;

    static public BonusBox Spawn(BonusBoxDef def)
    {
        BonusBox box = null;

        // Get the prefab asset
        if (prefab == null)
        {
            prefab = Resources.Load("Prefabs/BonusBox") as GameObject;
        }

        // If the load gives no GameObject, nothing spawns and null is returned. The next call
        // tries the load again.
        if (prefab != null)
        {
            box = (GameObject.Instantiate(prefab) as GameObject).GetComponent<BonusBox>();
            activeSceneChests++;

            box.SetContent(def);

            // Mini chests start at a fixed point. Mega chests are placed by their caller.
            if (def.type == BonusBoxType.Mini)
                box.transform.position = new Vector3(0, 15, 0);
        }
        return box;
    }

    /// <summary>
    /// Checks settings on box spawn in this scene
    /// </summary>
    /// <returns></returns>
    static private bool CanSpawnBonusChest()
    {
        bool canSpawn = true;

        // No chest spawns while a shout-out offer is active, or while one is already in the scene.
        if (Game.UI.hud != null && Game.UI.hud.shoutOutOffer != null && CmpShoutoutOffer.ActiveOffer)
            return false;

        if (activeSceneChests >= 1)
            return false;

        return canSpawn;
    }

    /// <summary>
    /// Calculate when the bonus chests will show again for clients purposes
    /// </summary>
    /// <returns></returns>
    static public string GetTimeUntilMiniShow()
    {
        // Stored as a DateTime string in the default format, which GetTimeLeftOnMiniShow parses
        // back with TryParse.
        return UnbiasedTime.Instance.Now().AddMinutes(Game.BonusBoxSettings.miniBoxShowMins).ToString();
    }

    static public TimeSpan GetTimeLeftOnMiniShow()
    {
        DateTime now = UnbiasedTime.Instance.Now();
        DateTime future;
        // A missing or unparseable stored time is reset to a full interval from now and saved, so
        // with miniBoxShowMins 10 this returns 10 minutes. A stored time already in the past gives
        // a negative span.
        if (String.IsNullOrEmpty(Game.PlayerData.miniBonusShowTime) || !DateTime.TryParse(Game.PlayerData.miniBonusShowTime, out future))
        {
            Game.PlayerData.miniBonusShowTime = GetTimeUntilMiniShow();
            future = now.AddMinutes(Game.BonusBoxSettings.miniBoxShowMins);
            SaveDataManager.SavePlayerData(false);
        }
        return future - now;
    }

    //Updates the mini bonus show timer.  Used by Update Functions
    static public void TrySpawnMiniBonusChest(float dt)
    {
        if (!CanSpawnBonusChest() || Game.UI.hud.BossIsNear())
            return;

        PlayerDef player = Game.PlayerData;
        // dt accumulates and is divided by 60 before it is compared with minutes, so
        // miniBoxShowMins 5 is reached once dt totals 300.
        player.currentMiniBonusShowTime += dt;

        BonusBoxSettings boxSettings = Game.BonusBoxSettings;
        if (!boxSettings.disableMiniBox && (player.currentMiniBonusShowTime / 60) >= boxSettings.miniBoxShowMins)
        {
            DateTime now = UnbiasedTime.Instance.Now();

            //Check for day change
            if (now.DayOfYear != player.miniBoxBonusDayOfYear)
            {
                player.miniBoxBonusDayOfYear = now.DayOfYear;
                player.miniBoxDayOfYearCount = 1;
            }

            // A new day sets the count to 1, and each spawn adds one. With miniBoxDailyShowMax 3
            // the counts run 1, 2, 3, and the attempt at count 4 is refused.
            if (player.miniBoxDayOfYearCount <= boxSettings.miniBoxDailyShowMax)
            {
                Spawn(Game.BonusBoxSettings.miniDef);
                player.miniBoxDayOfYearCount++;
            }

            //restart
            player.currentMiniBonusShowTime = 0;

            SaveDataManager.SavePlayerData(false);
        }
    }

    static public void TrySpawnMegaBonusChest(Vector2 position)
    {
        if (!CanSpawnBonusChest())
            return;

        PlayerDef player = Game.PlayerData;
        BonusBoxSettings boxSettings = Game.BonusBoxSettings;
        // Rolled on every call, with no timer. The same day-of-year counter pattern as the mini
        // chest caps it, but nothing is saved on this path.
        if (!boxSettings.disableMegaBox && TinyRandom.RollChance100(boxSettings.megaBoxRollChance))
        {
            DateTime now = UnbiasedTime.Instance.Now();

            //Check for day change
            if (now.DayOfYear != player.megaBoxBonusDayOfYear)
            {
                player.megaBoxBonusDayOfYear = now.DayOfYear;
                player.megaBoxDayOfYearCount = 1;
            }

            if (player.megaBoxDayOfYearCount <= boxSettings.megaBoxDailyShowMax)
            {
                BonusBox box = Spawn(Game.BonusBoxSettings.megaDef);
                box.transform.position = position.SetX(Game.Player.transform.position.x);
                player.megaBoxDayOfYearCount++;
            }
        }
    }

    void Awake()
    {
        System.Collections.Generic.Dictionary<string, Component> components;
        InstaFinderUtils.Dic(gameObject, out components);

        InstaFinderUtils.Set<BonusBox>(ref BonusBox_BonusBox, "BonusBox_BonusBox", components);
        InstaFinderUtils.Set<SpriteRenderer>(ref Renderer_SpriteRenderer, "Renderer_SpriteRenderer", components);
        InstaFinderUtils.Set<Transform>(ref BonusBox_Transform, "BonusBox_Transform", components);
        InstaFinderUtils.Set<Transform>(ref Renderer_Transform, "Renderer_Transform", components);

        // Cached once. If the player is null at this point, the chest kills itself on its first
        // Update.
        player = Game.Player;
    }

    public void SetContent(BonusBoxDef def)
    {
        currentDef = def;
        // Any other type leaves the prefab's sprite as it is.
        switch (def.type)
        {
            case BonusBoxType.Mini:
                Renderer_SpriteRenderer.sprite = miniChestSprite;
                break;
            case BonusBoxType.Mega:
                Renderer_SpriteRenderer.sprite = megaChestSprite;
                break;
        }
    }

    //Kill the chest if the player dies, or the chest is hit
    void Update()
    {
        if (player != null)
        {
            DQUtils.StayOnGround(BonusBox_Transform);

            bool intersects = player.Intersects(Renderer_SpriteRenderer.bounds);
            // A mega chest resolves on its first Update without waiting for contact.
            if (currentDef.type == BonusBoxType.Mega)
                intersects = true;

            if (intersects)
            {
                // The offer shows only when the HUD and the offer exist and no offer is active.
                // Otherwise the chest is still killed, with nothing shown.
                if (Game.UI.hud != null && Game.UI.hud.shoutOutOffer != null && !CmpShoutoutOffer.ActiveOffer)
                {
                    string tag = string.Empty;
                    switch (currentDef.type)
                    {
                        case BonusBoxType.Mini:
                            tag = "lootchest_icon_3_1";
                            break;
                        case BonusBoxType.Mega:
                            tag = "lootchest_icon_4_1";
                            break;
                    }

                    Game.Player.AnimCheer();

                    Game.UI.hud.shoutOutOffer.SetContent(BonusBox_Transform.position, Game.UI.new2018Atlas, tag, currentDef.ShowPopup, currentDef);
                }
                Kill();
                // Returning here keeps Kill from running a second time this frame through the
                // dead-player check.
                return;
            }

            if (!Game.PlayerM.isAlive)
            {
                Kill();
            }

        }
        else
        {
            Kill();
        }
    }

    public void Kill()
    {
        // The count drops at once while Destroy takes effect at frame end. Each path through
        // Update reaches Kill at most once per frame.
        activeSceneChests--;
        Destroy(gameObject);
    }
}
