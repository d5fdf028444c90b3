/// <summary>
/// Creates one instance of each of its seventeen game data containers in the constructor, so every
/// field is set as soon as a DataManager exists. The fields are public and other code can replace
/// them later, so a field is guaranteed non-null only until something assigns it.
/// </summary>
public class DataManager {

    public AttributeData attributes;
    public SpecialUnlockData specialUnlocks;
    public TipData tips;
    public BattleObjectData battleObjects;
    public MusicData music;
    public DialogData dialog;
    public EventData events;
    public QuestData quests;
    public PetData pets;
    public PetCharmData petCharms;
    public KeyItemData keyItems;
    public GameModeData gameModes;
    public BonusData bonuses;
    public MapNodeData mapNodeData;
    public PrizeData prizeData;
    public MinigameData minigameData;
    public PerkData perkData;

    public DataManager ()
    {
        attributes = new AttributeData();
        specialUnlocks = new SpecialUnlockData();
        tips = new TipData();
        battleObjects = new BattleObjectData();
        music = new MusicData();
        dialog = new DialogData();
        events = new EventData();
        quests = new QuestData();
        pets = new PetData();
        petCharms = new PetCharmData();
        keyItems = new KeyItemData();
        gameModes = new GameModeData();
        bonuses = new BonusData();
        mapNodeData = new MapNodeData();
        prizeData = new PrizeData();
        minigameData = new MinigameData();
        perkData = new PerkData();
    }
}
