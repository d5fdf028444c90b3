/// <summary>
/// Every prize, indexed by id: the stage finish and master prizes GameModeData names (gold, the spells,
/// the Lantern), the node, found and consolation prizes MapNodeData names (the Quest Board among
/// them), the daily login prizes (250-254) and the daily dungeon's distance prizes (260-280). Ids no
/// table names stay empty.
/// </summary>
public class PrizeData
{
    public PrizeDef[] data = new PrizeDef[281];

    public PrizeData()
    {
        // Archery's main prizes (node 53; node 52 lists the first three).
        data[0] = new PrizeDef(0, "500 Gold", PrizeTypes.Gold, 500);
        data[0].scoreRequired = 1000;
        data[1] = new PrizeDef(1, "3x HP Potion", PrizeTypes.Item, 0, 3);
        data[1].scoreRequired = 2500;
        data[2] = new PrizeDef(2, "25 Epic Coins", PrizeTypes.EpicCoins, 25);
        data[2].scoreRequired = 4000;
        data[3] = new PrizeDef(3, "10 Pet Orbs", PrizeTypes.PetOrbs, 10);
        data[3].scoreRequired = 6000;
        data[4] = new PrizeDef(4, "Pet Falcon", PrizeTypes.Pet, 2);
        data[4].scoreRequired = 8000;

        // Found in Dash's House.
        data[5] = new PrizeDef(5, "the Speaking Stone", PrizeTypes.KeyItem, 0);

        // Stage finish prizes (game modes 2-89): gold that grows along the map.
        for (int i = 7; i <= 95; i++)
        {
            if (i == 12)
                continue;
            int gold = 100 + (i - 7) * 25;
            data[i] = new PrizeDef(i, gold + " Gold", PrizeTypes.Gold, gold);
        }

        // The spells (SpellManager ids 0-16) in map order: the finish prize of every other stage back
        // from each area's boss stage.
        int[] spellPrizes = new int[] { 7, 9, 11, 19, 21, 23, 32, 34, 36, 47, 49, 51, 63, 65, 67, 83, 85 };
        string[] spellNames = new string[] { "Magic Missile", "Fireball", "Recover", "Barrier", "Lightning", "Enchant", "Ice Shard", "Snow Flurry", "Iceblast",
            "Tornado", "Earth Smash", "Starburst", "Magic Missile II", "Fireball II", "Recover II", "Lightning II", "Tornado II" };
        for (int spell = 0; spell < spellPrizes.Length; spell++)
            data[spellPrizes[spell]] = new PrizeDef(spellPrizes[spell], spellNames[spell] + " Spell", PrizeTypes.Spell, spell);

        // The ghost's lantern (node 66) comes with the first master clear of 2-6 (node 12), which node 66 also needs.
        data[29] = new PrizeDef(29, "the Lantern", PrizeTypes.KeyItem, 15);

        // The five main prizes of each challenge node (46-51), in score order.
        int[] challengeScoreStep = new int[] { 10000, 2500, 9000, 2500, 2500, 2500 };
        for (int node = 0; node < 6; node++)
        {
            int first = 102 + node * 5;
            int step = challengeScoreStep[node];
            data[first] = new PrizeDef(first, "1000 Gold", PrizeTypes.Gold, 1000);
            data[first + 1] = new PrizeDef(first + 1, "2x Elixir", PrizeTypes.Item, 4, 2);
            data[first + 2] = new PrizeDef(first + 2, "20 Epic Coins", PrizeTypes.EpicCoins, 20);
            data[first + 3] = new PrizeDef(first + 3, "15 Pet Orbs", PrizeTypes.PetOrbs, 15);
            data[first + 4] = new PrizeDef(first + 4, "3 Challenge Tickets", PrizeTypes.ChallengeTickets, 3);
            for (int j = 0; j < 5; j++)
                data[first + j].scoreRequired = step * (j + 1);
        }
        // Bat Battalion's last prize, also found at the Marsh Shop (node 63), is the daily crusades' board.
        data[111] = new PrizeDef(111, "the Quest Board", PrizeTypes.KeyItem, (int)E.KeyItemType.CrusadeKeyItem) { scoreRequired = data[111].scoreRequired };

        // Found at the Cemetary (node 66) and Camp 6 (node 67).
        data[138] = new PrizeDef(138, "Pet Ghost", PrizeTypes.Pet, 1);
        data[139] = new PrizeDef(139, "1000 Gold", PrizeTypes.Gold, 1000);
        data[140] = new PrizeDef(140, "50 Epic Coins", PrizeTypes.EpicCoins, 50);
        data[141] = new PrizeDef(141, "20 Pet Orbs", PrizeTypes.PetOrbs, 20);
        data[142] = new PrizeDef(142, "Hero's Outfit", PrizeTypes.SpecialUnlock, 0);

        // Consolation prizes of the challenge and minigame score tiers: they can be won again.
        int[] consolationItems = new int[] { 0, 2, 1, 3, 17, 18, 20, 34, 4 };
        string[] consolationItemNames = new string[] { "HP Potion", "Mana Pot", "Warrior's Drink", "Mage's Juice", "HP Vial", "Mana Vial", "Bomb", "Throwing Axes", "Elixir" };
        for (int i = 143; i <= 249; i++)
        {
            if (i > 194 && i < 239)
                continue;
            int n = i - 143;
            switch (n % 5)
            {
                case 0:
                    data[i] = new PrizeDef(i, (100 + n * 20) + " Gold", PrizeTypes.Gold, 100 + n * 20);
                    break;
                case 1:
                    int item = n % consolationItems.Length;
                    data[i] = new PrizeDef(i, "2x " + consolationItemNames[item], PrizeTypes.Item, consolationItems[item], 2);
                    break;
                case 2:
                    data[i] = new PrizeDef(i, (1 + n / 10) + " Pet Orbs", PrizeTypes.PetOrbs, 1 + n / 10);
                    break;
                case 3:
                    data[i] = new PrizeDef(i, "1 Challenge Ticket", PrizeTypes.ChallengeTickets, 1);
                    break;
                default:
                    data[i] = new PrizeDef(i, (5 + n / 10) + " Epic Coins", PrizeTypes.EpicCoins, 5 + n / 10);
                    break;
            }
            data[i].awardedMultipleTimes = true;
        }

        // Master prizes (the fifth clear of a master node).
        for (int i = 195; i <= 238; i++)
        {
            data[i] = new PrizeDef(i, "15 Epic Coins", PrizeTypes.EpicCoins, 15);
        }

        // Daily login rewards (DailyLoginManager), paid once a day.
        data[250] = new PrizeDef(250, "500 Gold", PrizeTypes.Gold, 500);
        data[251] = new PrizeDef(251, "3x Warrior's Drink", PrizeTypes.Item, 1, 3);
        data[252] = new PrizeDef(252, "5x Throwing Axes", PrizeTypes.Item, 34, 5);
        data[253] = new PrizeDef(253, "Elixir", PrizeTypes.Item, 4, 1);
        data[254] = new PrizeDef(254, "Skill Point Potion", PrizeTypes.Item, 21, 1);
        for (int i = 250; i <= 254; i++)
            data[i].awardedMultipleTimes = true;

        // Daily dungeon distance prizes, one drawn from 260-280 at each third of the distance.
        for (int i = 260; i <= 280; i++)
        {
            int n = i - 260;
            switch (n % 3)
            {
                case 0:
                    data[i] = new PrizeDef(i, (250 + n * 50) + " Gold", PrizeTypes.Gold, 250 + n * 50);
                    break;
                case 1:
                    data[i] = new PrizeDef(i, "3x " + (n % 2 == 0 ? "HP Potion" : "Mana Pot"), PrizeTypes.Item, n % 2 == 0 ? 0 : 2, 3);
                    break;
                default:
                    data[i] = new PrizeDef(i, (5 + n) + " Epic Coins", PrizeTypes.EpicCoins, 5 + n);
                    break;
            }
            data[i].awardedMultipleTimes = true;
        }
    }
}
