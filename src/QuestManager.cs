/// <summary>
/// Game.QuestM. The daily quests themselves are run by the static CrusadeManager.
/// </summary>
public class QuestManager
{
}
