/*
 * Manages the current player's pets: levels, XP and charm statuses stored in PetInfo, plus the
 * single pet GameObject spawned during play. Buying and upgrading both go through AddPetLevel,
 * which raises the level, resets XP, equips a pet on reaching level 1 and saves. SpawnPet
 * instantiates the equipped pet's prefab and keeps the GameObject and its Pet component in fields.
 * DoPetAction, the cooldown queries and non-static attribute reads depend on those fields, and
 * DestroyPet clears them. Stat values come from PetDef's per-level arrays, plus values from each
 * of the pet's charms whose status is 1.
 */
using UnityEngine;

public class PetManager
{
    /// <summary>
    /// Holds the live spawned pet, or null when none has been spawned or it was destroyed.
    /// </summary>
    public GameObject curPetGO;
    private PetDef curPetDef;
    private Pet curPet;
    /// <summary>
    /// Every pet spawns at this fixed world position.
    /// </summary>
    private Vector3 spawnPos = new Vector3(-0.9f, -3, 0);

    public PetManager()
    {

    }

    /// <summary>
    /// The pet is unequipped first, which also destroys the live pet during play. Then every level,
    /// XP value and charm status is zeroed.
    /// </summary>
    public void RemovePetLevels()
    {
        UnequipPet();

        for (int i = 0; i < Game.PlayerM.CurPlayer.PetInfo.petLevels.Count; i++)
        {
            Game.PlayerM.CurPlayer.PetInfo.petLevels[i] = 0;
            Game.PlayerM.CurPlayer.PetInfo.petXP[i] = 0;
        }

        for (int i = 0; i < Game.PlayerM.CurPlayer.PetInfo.petCharms.Count; i++)
        {
            Game.PlayerM.CurPlayer.PetInfo.petCharms[i] = 0;
        }
    }

    public bool GetDoesPetHaveAction()
    {
        // Needs a spawned pet whose modified trigger rate is above zero.
        return (curPet != null && curPet.GetModifiedTriggerRate() > 0);
    }

    /// <summary>
    /// Without a spawned pet this does nothing. Otherwise it plays the pet's effect and then
    /// increments the crusade, overall-stat and achievement counters once each.
    /// </summary>
    public void DoPetAction()
    {
        if (curPet != null)
        {
            curPet.PlayAnimAndDoEffect(false);
            CrusadeManager.UpdateProgress(CrusadeType.PetAction, 1f);
            Game.PlayerM.CurPlayer.statsOverall[(int)E.StatsOverall.PetActionsUsed]++;
            Game.AchievementM.UpdateProgress(Sloot.ACHIEVEMENT_TYPE_PET_USE, 1f, -1, null, false);
        }
    }

    /// <summary>
    /// With getMax set, returns the full trigger rate; otherwise returns the current cooldown.
    /// Returns 999 when no pet is spawned.
    /// </summary>
    public float GetPetCooldown(bool getMax = false)
    {
        if (curPet != null)
        {
            if (getMax)
            {
                return curPet.GetModifiedTriggerRate();
            }
            else
            {
                return curPet.GetActionCooldown();
            }
        }

        return 999;
    }

    /// <summary>
    /// Returns null for any id outside the pet table, including the -1 used for no equipped pet.
    /// </summary>
    public PetDef GetPetByID(int id)
    {
        if (id >= 0 && id < Game.Data.pets.petData.Length)
        {
            return Game.Data.pets.petData[id];
        }
        return null;
    }

    public PetCharmDef GetPetCharmByID(int id)
    {
        if (id >= 0 && id < Game.Data.petCharms.petCharmData.Length)
        {
            return Game.Data.petCharms.petCharmData[id];
        }
        return null;
    }

    /// <summary>
    /// Sums every attribute slot i from 0 to 2 whose attrib matches, reading values{i} at position
    /// level - 1. For each match it also adds values[i] from each active charm. For example, with
    /// attribs [Damage, Speed] at level 3, a Speed query gives values1[2] plus the second value of
    /// each active charm. The equipped pet needs level 1 or higher, and unless isStatic is set, a
    /// spawned pet as well.
    /// </summary>
    public float GetPetAttribValue(E.Attribs attrib, bool isStatic = false)
    {
        float value = 0;
        if (GetPetByID(Game.PlayerM.CurPlayer.PetInfo.CurPet) != null)
        {
            PetDef petDef = GetEquippedPetDef();
            if (petDef != null)
            {
                if (petDef.GetLevel() > 0)
                {
                    if (petDef.attribs != null && petDef.attribs.Length > 0)
                    {
                        if (isStatic || (!isStatic && curPet != null))
                        {
                            for (int i = 0; i < petDef.attribs.Length; i++)
                            {
                                if (petDef.attribs[i] == attrib)
                                {
                                    if (i == 0 && petDef.values0 != null)
                                    {
                                        value += petDef.values0[petDef.GetLevel() - 1];
                                    }
                                    if (i == 1 && petDef.values1 != null)
                                    {
                                        value += petDef.values1[petDef.GetLevel() - 1];
                                    }
                                    if (i == 2 && petDef.values2 != null)
                                    {
                                        value += petDef.values2[petDef.GetLevel() - 1];
                                    }

                                    // Modifications from charms here
                                    for (int j = 0; j < petDef.charmIds.Length; j++)
                                    {
                                        PetCharmDef tempCharmDef = GetPetCharmByID(petDef.charmIds[j]);
                                        if (tempCharmDef.GetStatus() == 1)
                                        {
                                            value += tempCharmDef.values[i]; // Charm values are in the same order as the attributes they modify
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        return value;
    }

    /// <summary>
    /// Reads value array 0 to 3 for any pet id at position level - 1, with no ownership or spawn
    /// check, and then adds the same index from each active charm. An index outside 0 to 3 yields
    /// only the charm sum.
    /// </summary>
    public float GetPetValue(int _petID, int _petValueIndex = 0)
    {
        float retVal = 0;

        PetDef petDef = Game.Data.pets.petData[_petID];

        switch (_petValueIndex)
        {
            case 0:
                retVal = petDef.values0[GetPetLevel(_petID) - 1];
                break;
            case 1:
                retVal = petDef.values1[GetPetLevel(_petID) - 1];
                break;
            case 2:
                retVal = petDef.values2[GetPetLevel(_petID) - 1];
                break;
            case 3:
                retVal = petDef.values3[GetPetLevel(_petID) - 1];
                break;
        }


        for (int i = 0; i < petDef.charmIds.Length; i++)
        {
            PetCharmDef tempCharmDef = Game.PetM.GetPetCharmByID(petDef.charmIds[i]);
            if (tempCharmDef.GetStatus() == 1)
            {
                retVal += tempCharmDef.values[_petValueIndex]; // Charm values are in the same order as the attributes they modify
            }
        }

        return retVal;
    }

    /// <summary>
    /// A costType of 1 charges Epic currency; any other value charges Gold. Prize awards pass false
    /// to skip charging. The level is then added without an orb cost.
    /// </summary>
    public void BuyPet(int id, bool removeGold = true)
    {
        PetDef petDef = GetPetByID(id);
        if (removeGold)
        {
            if (petDef.costType == 1)
            {
                Game.PlayerM.DecreaseCurrency(E.Currency.Epic, petDef.cost);
            }
            else
            {
                Game.PlayerM.DecreaseCurrency(E.Currency.Gold, petDef.cost);
            }
        }
        AddPetLevel(petDef.id, false);
    }

    /// <summary>
    /// A level is added only while level - 1 is below upgradeCost.Length. For example, with four
    /// upgrade costs, levels 0 through 4 can still rise, so the highest level reachable is 5. Orbs
    /// are charged only for an upgrade of an owned, non-max pet. Level 0 reports a purchase
    /// achievement, and any higher level reports an upgrade. Every call ends by saving player data.
    /// </summary>
    public void AddPetLevel(int id, bool removeOrbs = true)
    {
        PetDef petDef = GetPetByID(id);

        if (petDef.GetLevel() - 1 < petDef.upgradeCost.Length)
        {
            if (removeOrbs && petDef.GetLevel() > 0 && !petDef.GetIsMaxLevel())
            {
                Game.PlayerM.CurPlayer.PetInfo.PetOrbs -= petDef.upgradeCost[petDef.GetLevel() - 1];
            }

            if (petDef.GetLevel() == 0)
            {
                Game.AchievementM.UpdateProgress(Sloot.ACHIEVEMENT_TYPE_PET_BUY, 1f, -1, null, false);
            }
            else
            {
                Game.AchievementM.UpdateProgress(Sloot.ACHIEVEMENT_TYPE_PET_UPGRADE, 1f, -1, null, false);
            }

            Game.PlayerM.CurPlayer.PetInfo.petLevels[id]++;
            Game.PlayerM.CurPlayer.PetInfo.petXP[id] = 0;

        }

        // A pet that has just reached level 1 is equipped automatically.
        if (Game.PlayerM.CurPlayer.PetInfo.petLevels[id] == 1)
        {
            EquipPet(id);
        }
        SaveDataManager.SavePlayerData(false);
    }

    public int GetPetLevel(int id)
    {
        return Game.PlayerM.CurPlayer.PetInfo.petLevels[id];
    }

    public int GetPetXP(int id)
    {
        return Game.PlayerM.CurPlayer.PetInfo.petXP[id];
    }

    public int GetPetCharmStatus(int id)
    {
        return Game.PlayerM.CurPlayer.PetInfo.petCharms[id];
    }

    public void SetPetCharmStatus(int id, int status)
    {
        Game.PlayerM.CurPlayer.PetInfo.petCharms[id] = status;
    }

    /// <summary>
    /// The NoPets rule removes any pet left from an earlier run and returns null. Otherwise, an
    /// owned equipped pet replaces any existing instance with a fresh one loaded from its prefab,
    /// caches its Pet component and plays the appear effect. When no owned pet is equipped, this
    /// returns null and leaves any existing instance in place.
    /// </summary>
    public Pet SpawnPet()
    {
        if (Game.GetRule(ModeRules.NoPets))
        {
            // The last run's pet goes too.
            if (curPetGO != null)
            {
                DestroyPet();
            }
            return null;
        }

        if (GetEquippedPetDef() != null && GetEquippedPetDef().GetLevel() > 0 && GetEquippedPetDef().id != -1)
        {
            if (curPetGO != null)
            {
                DestroyPet();
            }

            curPetDef = GetPetByID(Game.PlayerM.CurPlayer.PetInfo.CurPet);

            curPetGO = (GameObject)GameResources.Instantiate(Resources.Load("Prefabs/Pets/" + curPetDef.prefab), spawnPos, Quaternion.identity, null);

            curPet = curPetGO.GetComponent<Pet>();

            Game.GetEffect("fxPetAppear", curPetGO.transform.position, Quaternion.identity);

            return curPet;
        }

        return null;
    }

    public void EquipPet(int id)
    {
        // An id the player does not own leaves the current selection unchanged.
        if (Game.PlayerM.CurPlayer.PetInfo.petLevels[id] > 0) // Only equip if we also own it
        {
            Game.PlayerM.CurPlayer.PetInfo.CurPet = id;
        }
    }

    public void UnequipPet()
    {
        // Setting -1 makes GetEquippedPetDef return null. The live pet is destroyed only while the
        // player is active.
        Game.PlayerM.CurPlayer.PetInfo.CurPet = -1;

        if (Game.playerActive == true)
        {
            DestroyPet();
        }
    }

    public void DestroyPet()
    {
        // References are cleared first, so a cleared pet no longer reports an action or cooldown.
        curPetDef = null;
        curPet = null;
        GameResources.Destroy(curPetGO);
    }

    public PetDef GetEquippedPetDef()
    {
        if (GetPetByID(Game.PlayerM.CurPlayer.PetInfo.CurPet) != null)
        {
            return GetPetByID(Game.PlayerM.CurPlayer.PetInfo.CurPet);
        }
        return null;
    }

    /// <summary>
    /// Returns the XP still needed for the next level: xpLevels[level - 1] minus the current XP.
    /// For example, a level-2 pet with xpLevels[1] of 200 and 150 XP needs 50. An id of -1 means
    /// the equipped pet. Returns 0 for no pet, a level-0 pet or a max-level pet.
    /// </summary>
    public int GetXPNeeded(int _id = -1)
    {
        int petId = _id == -1 && GetEquippedPetDef() != null ? GetEquippedPetDef().id : _id;
        int retVal = 0;

        PetDef pet = GetPetByID(petId);

        if (pet != null)
        {
            if (!pet.GetIsMaxLevel())
            {
                if (pet.GetLevel() > 0)
                {
                    retVal = pet.xpLevels[pet.GetLevel() - 1];
                    retVal -= pet.GetXP()[0];
                }
            }
        }

        return retVal;
    }

    /// <summary>
    /// XP is capped at the amount still needed, so it never passes the current threshold. For
    /// example, a pet needing 50 that is given 80 gains 50. Nothing is added when the need is 0.
    /// This method never raises the level; leveling happens only through AddPetLevel.
    /// </summary>
    public void AddXP(int amount, int _id = -1)
    {
        int petID = _id == -1 && GetEquippedPetDef() != null ? GetEquippedPetDef().id : _id;

        if (petID == -1 && GetEquippedPetDef() == null)
        {
            Debug.LogError("Error, no pet equipped");
            return;
        }

        if (GetXPNeeded(petID) > 0)
        {
            amount = Mathf.Min(amount, GetXPNeeded(petID));
            Game.PlayerM.CurPlayer.PetInfo.petXP[petID] += amount;
        }
    }
}
