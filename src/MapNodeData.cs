/// <summary>
/// Builds the whole world-map node table in one constructor. It creates a MapNodeDef for each of
/// the 69 slots of mapData, storing each at the index equal to the ID passed as its first argument,
/// and then sets that node's fields one by one. Nodes refer to each other through requiredNodes,
/// whose rows name other node IDs, so the table forms unlock chains: stage to stage inside an area,
/// each area's boss to a camp, and each camp to the next area's first stage, with challenges, shops
/// and the minigame hanging off bosses, stages or camps. Challenge and minigame nodes also carry
/// score ranges and two reward tables of matching shape. When GameDetails.isDebug is true, the
/// constructor ends by checking those two tables on every slot and logging any mismatch through
/// Unity's Debug.LogError instead of throwing.
/// </summary>
public class MapNodeData
{
	/// <summary>
	/// The size is fixed at 69, so valid indices run from 0 to 68 and writing mapData[69] throws
	/// IndexOutOfRangeException. Every slot is filled below, and the debug loop at the end depends
	/// on that: it reads tierRewards from each entry, so an empty slot would throw
	/// NullReferenceException there. Adding a node means raising this count and filling the new
	/// slot. Every entry here is stored at the index equal to its first constructor argument.
	/// </summary>
	public MapNodeDef[] mapData = new MapNodeDef[69];

	/// <summary>
	/// Runs all the assignments below each time a MapNodeData is created. Each instance therefore
	/// builds its own new MapNodeDef objects and arrays, and changing a field on one instance's
	/// node leaves other instances untouched.
	/// </summary>
	public MapNodeData()
	{
		// The data doesn't need to be inserted in order by ID for the code
		// to work, but it is nice neat.

		//Main Worldmap
		mapData[0] = new MapNodeDef(0, "Classic Arena", E.NodeType.Endless, 0, 1, 0);
		// Node 1, the house, sets no requiredNodes of its own. Both this arena and the first
		// stage, node 2, list node 1 with a 1, so they are the two nodes one step from the start.
		mapData[0].requiredNodes = new int[,] { { 1, 1 } };
		mapData[0].desc = "Dash Quest Classic: Defeat the evil Lich that plagues the kingdom!";
		mapData[0].spriteChanges = false;
		mapData[0].spriteName = "nodeArena";
		// spriteOffset is set only on the arena (130), the house (200) and the camps (155).
		// Battles, challenges and shops leave it as MapNodeDef sets it.
		mapData[0].spriteOffset = 130;

		// Node 1 is the starting point of the player and holds the world map
		// intro text.
		mapData[1] = new MapNodeDef(1, "Dash's House", E.NodeType.Story, -1, -1, 0);
		mapData[1].desc = "Welcome to the World Map! Play the classic version of 'Dash Quest' by choosing the Classic Arena, right next to your house! You can also play Hero Mode from here if you've found the Epic Key.";
		mapData[1].areaName = "Dash's House";
		mapData[1].mapFoundPrize = new int[] { 5 };
		// This is the only tip in the table whose second argument is 6f; every other
		// MapNodeTipInfo passes 50f. Most tips use the popUp_jebTip sprite name, while
		// popUp_jebScared appears only on the six boss nodes.
		mapData[1].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("The Speaking Stone will let me give you tips! You can turn tips off in the Key Item menu.", 6f, "popUp_jebTip") };
		mapData[1].spriteChanges = false;
		mapData[1].spriteName = "nodeHouse";
		mapData[1].spriteOffset = 200;

		// Within an area, the fourth and fifth constructor arguments rise by one per stage: 2/7
		// here, 3/8 for 1-2, up to 6/11 for the boss 1-5. The last argument stays the same across
		// an area: 0 for Goblin Hills, then 1 to 5 for the five areas that follow.
		mapData[2] = new MapNodeDef(2, "1-1", E.NodeType.Battle, 2, 7, 0);
		mapData[2].areaName = "Goblin Hills";
		// Each requiredNodes row is a pair whose first number is the ID of another node in this
		// table. Rows in this file use 1 or 2 as the second number. Here the requirement is node
		// 1, the house, which has no requirements itself.
		mapData[2].requiredNodes = new int[,] { { 1, 1 } };
		mapData[2].difficulty = 0.1f;
		mapData[2].desc = "Your quest begins in Goblin Hills, facing the armies of the Goblin King!";

		// The best time to show tips is when the player is about to select
		// a node, since it gives them a chance to view the tip before
		// entering a level.
		mapData[2].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("Red stages can be played to unlock new stages. Green stages are completed.", 50f, "popUp_jebTip"),
		                                                 new MapNodeTipInfo("Master nodes can be played up to five times with increasing difficulty.", 50f, "popUp_jebTip") };

		mapData[3] = new MapNodeDef(3, "1-2", E.NodeType.Battle, 3, 8, 0);
		mapData[3].areaName = "Goblin Hills";
		// Each Goblin Hills stage lists the one before it, so the area forms a single chain, 2 ->
		// 3 -> 4 -> 5 -> 6. Every later area repeats this one-node-back pattern from its first
		// stage to its boss.
		mapData[3].requiredNodes = new int[,] { { 2, 1 } };
		mapData[3].difficulty = 0.2f;
		mapData[3].desc = "Pick up Grandpa's trail as you travel deeper into goblin territory.";
		// Nodes 2, 3, 4 and 6 carry the same Master nodes text as their second tip, while node 5
		// carries no tips at all. No later area repeats that tip.
		mapData[3].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("If you see '!' over an enemy's head, it's about to attack! Try to block!", 50f, "popUp_jebTip"),
		                                                 new MapNodeTipInfo("Master nodes can be played up to five times with increasing difficulty.", 50f, "popUp_jebTip") };
		mapData[3].difficulty = 0.1f;

		mapData[4] = new MapNodeDef(4, "1-3", E.NodeType.Battle, 4, 9, 0);
		mapData[4].areaName = "Goblin Hills";
		mapData[4].requiredNodes = new int[,] { { 3, 1 } };
		// isHidden is set false explicitly here and on node 5. Only nodes 52, 61 and 66 set it
		// true.
		mapData[4].isHidden = false;
		mapData[4].difficulty = 0.1f;
		mapData[4].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("Do your best to finish stages! You earn double gold if you complete without being defeated!", 50f, "popUp_jebTip"),
                                                         new MapNodeTipInfo("Master nodes can be played up to five times with increasing difficulty.", 50f, "popUp_jebTip") };

		mapData[5] = new MapNodeDef(5, "1-4", E.NodeType.Battle, 5, 10, 0);
		mapData[5].areaName = "Goblin Hills";
		mapData[5].requiredNodes = new int[,] { { 4, 1 } };
		mapData[5].isHidden = false;
		mapData[5].difficulty = 0.1f;

		mapData[6] = new MapNodeDef(6, "1-5", E.NodeType.Battle, 6, 11, 0);
		// Every boss node (6, 12, 19, 27, 35 and 45) uses the areaName Boss Battle instead of its
		// area's name. Each also sets spriteName to nodeBoss and isBossBattle to true.
		mapData[6].areaName = "Boss Battle";
		mapData[6].requiredNodes = new int[,] { { 5, 1 } };
		mapData[6].isSecret = true;
		mapData[6].desc = "Defeat the Goblin King!";
		mapData[6].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("The Goblin King can be stunned if you block his attacks at the right moment!", 50f, "popUp_jebScared"),
                                                         new MapNodeTipInfo("Master nodes can be played up to five times with increasing difficulty.", 50f, "popUp_jebTip") };
		mapData[6].spriteName = "nodeBoss";
		mapData[6].isBossBattle = true;
		mapData[6].difficulty = 0.1f;

		// Dark Forest
		mapData[7] = new MapNodeDef(7, "2-1", E.NodeType.Battle, 12, 18, 1);
		mapData[7].areaName = "Dark Forest";
		// Dark Forest opens from Camp 1 (node 54), not from the Goblin King directly. Node 54
		// requires node 6, and this node requires 54, so clearing 1-5 leads through the camp to
		// 2-1. Areas 3 to 6 repeat this with camps 55 to 58 sitting between each boss and the next
		// first stage.
		mapData[7].requiredNodes = new int[,] { { 54, 1 } };
		// The first stage of each later area (7, 13, 20, 28 and 36) sets isSecret true, and the
		// stages after it set false. Gloom Caverns is the exception: all seven of its stages set
		// true.
		mapData[7].isSecret = true;
		mapData[7].desc = "Fight your way through the dangers of the Dark Forest!";
		// Stage difficulty steps up by area: 0.1 in Goblin Hills, 0.2 to 0.3 in Dark Forest, 0.4
		// to 0.5 in Gloom Caverns, 0.6 to 0.7 in Deadly Marsh, 0.8 to 0.9 in the Castle, and 1
		// throughout Dark Castle.
		mapData[7].difficulty = 0.2f;

		mapData[8] = new MapNodeDef(8, "2-2", E.NodeType.Battle, 13, 19, 1);
		mapData[8].areaName = "Dark Forest";
		mapData[8].requiredNodes = new int[,] { { 7, 1 } };
		mapData[8].isSecret = false;
		mapData[8].difficulty = 0.2f;
		mapData[8].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("Want to complete more of the World Map? Be sure to finish Master Nodes!", 50f, "popUp_jebTip") };

		mapData[9] = new MapNodeDef(9, "2-3", E.NodeType.Battle, 14, 20, 1);
		mapData[9].areaName = "Dark Forest";
		mapData[9].requiredNodes = new int[,] { { 8, 1 } };
		mapData[9].isSecret = false;
		mapData[9].difficulty = 0.2f;

		mapData[10] = new MapNodeDef(10, "2-4", E.NodeType.Battle, 15, 21, 1);
		mapData[10].areaName = "Dark Forest";
		mapData[10].requiredNodes = new int[,] { { 9, 1 } };
		mapData[10].isSecret = false;
		mapData[10].difficulty = 0.3f;

		mapData[11] = new MapNodeDef(11, "2-5", E.NodeType.Battle, 16, 22, 1);
		mapData[11].areaName = "Dark Forest";
		mapData[11].requiredNodes = new int[,] { { 10, 1 } };
		mapData[11].isSecret = false;
		mapData[11].difficulty = 0.3f;

		mapData[12] = new MapNodeDef(12, "2-6", E.NodeType.Battle, 17, 23, 1);
		mapData[12].areaName = "Boss Battle";
		mapData[12].requiredNodes = new int[,] { { 11, 1 } };
		mapData[12].isSecret = false;
		mapData[12].desc = "Face off against a monstrous Giant Bat in the depths of the Dark Forest!";
		mapData[12].difficulty = 0.2f;
		mapData[12].spriteName = "nodeBoss";
		mapData[12].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("You can block the Giant Bat's poison attacks if your timing is right.", 50f, "popUp_jebScared") };
		mapData[12].isBossBattle = true;
		mapData[12].difficulty = 0.3f;

		// Gloom Caverns
		mapData[13] = new MapNodeDef(13, "3-1", E.NodeType.Battle, 24, 31, 2);
		mapData[13].areaName = "Gloom Caverns";
		// Requires Camp 2 (node 55), which in turn requires the Giant Bat boss, node 12.
		mapData[13].requiredNodes = new int[,] { { 55, 1 } };
		mapData[13].isSecret = true;
		mapData[13].desc = "Battle through the darkness of Gloom Caverns!";
		mapData[13].difficulty = 0.4f;

		mapData[14] = new MapNodeDef(14, "3-2", E.NodeType.Battle, 25, 32, 2);
		mapData[14].areaName = "Gloom Caverns";
		mapData[14].requiredNodes = new int[,] { { 13, 1 } };
		mapData[14].isSecret = true;
		mapData[14].difficulty = 0.4f;

		mapData[15] = new MapNodeDef(15, "3-3", E.NodeType.Battle, 26, 33, 2);
		mapData[15].areaName = "Gloom Caverns";
		mapData[15].requiredNodes = new int[,] { { 14, 1 } };
		mapData[15].isSecret = true;
		mapData[15].difficulty = 0.4f;
		// Both pieces are string literals joined with +, so they are combined into one constant
		// string when the code is compiled.
		mapData[15].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("Different colors of oozes are weak against different attacks. "+ "Blue oozes, for example, are hard to kill without magic.", 50f, "popUp_jebTip") };

		mapData[16] = new MapNodeDef(16, "3-4", E.NodeType.Battle, 27, 34, 2);
		mapData[16].areaName = "Gloom Caverns";
		mapData[16].requiredNodes = new int[,] { { 15, 1 } };
		mapData[16].isSecret = true;
		mapData[16].difficulty = 0.5f;

		mapData[17] = new MapNodeDef(17, "3-5", E.NodeType.Battle, 28, 35, 2);
		mapData[17].areaName = "Gloom Caverns";
		mapData[17].requiredNodes = new int[,] { { 16, 1 } };
		mapData[17].isSecret = true;
		mapData[17].difficulty = 0.5f;
		mapData[17].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("I've heard rumors of a Merchant in the Caverns. I haven't found him, have you?", 50f, "popUp_jebTip") };

		mapData[18] = new MapNodeDef(18, "3-6", E.NodeType.Battle, 29, 36, 2);
		mapData[18].areaName = "Gloom Caverns";
		mapData[18].requiredNodes = new int[,] { { 17, 1 } };
		mapData[18].isSecret = true;
		mapData[18].difficulty = 0.5f;

		mapData[19] = new MapNodeDef(19, "3-7", E.NodeType.Battle, 30, 37, 2);
		mapData[19].areaName = "Boss Battle";
		mapData[19].requiredNodes = new int[,] { { 18, 1 } };
		mapData[19].isSecret = true;
		mapData[19].desc = "The Ooze Queen awaits you in the darkness of the caverns!";
		mapData[19].spriteName = "nodeBoss";
		mapData[19].difficulty = 0.5f;
		mapData[19].isBossBattle = true;
		mapData[19].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("By attacking at the right moment, you can keep the Ooze Queen "
                                                                                                   + "from growing. Watch out for her waves of ooze guards!", 50f, "popUp_jebScared") };

		// Deadly Marsh
		mapData[20] = new MapNodeDef(20, "4-1", E.NodeType.Battle, 38, 46, 3);
		mapData[20].areaName = "Deadly Marsh";
		// Requires Camp 3 (node 56), which requires the Ooze Queen at node 19. The Marsh Merchant,
		// node 62, also hangs off this same camp.
		mapData[20].requiredNodes = new int[,] { { 56, 1 } };
		mapData[20].isSecret = true;
		mapData[20].desc = "Overcome the hazards of Deadly Marsh to continue your journey!";
		mapData[20].difficulty = 0.6f;

		mapData[21] = new MapNodeDef(21, "4-2", E.NodeType.Battle, 39, 47, 3);
		mapData[21].areaName = "Deadly Marsh";
		mapData[21].requiredNodes = new int[,] { { 20, 1 } };
		mapData[21].isSecret = false;
		mapData[21].difficulty = 0.6f;

		mapData[22] = new MapNodeDef(22, "4-3", E.NodeType.Battle, 40, 48, 3);
		mapData[22].areaName = "Deadly Marsh";
		mapData[22].requiredNodes = new int[,] { { 21, 1 } };
		mapData[22].isSecret = false;
		mapData[22].difficulty = 0.6f;

		mapData[23] = new MapNodeDef(23, "4-4", E.NodeType.Battle, 41, 49, 3);
		mapData[23].areaName = "Deadly Marsh";
		mapData[23].requiredNodes = new int[,] { { 22, 1 } };
		mapData[23].isSecret = false;
		mapData[23].difficulty = 0.6f;

		mapData[24] = new MapNodeDef(24, "4-5", E.NodeType.Battle, 42, 50, 3);
		mapData[24].areaName = "Deadly Marsh";
		mapData[24].requiredNodes = new int[,] { { 23, 1 } };
		mapData[24].isSecret = false;
		mapData[24].difficulty = 0.7f;

		mapData[25] = new MapNodeDef(25, "4-6", E.NodeType.Battle, 43, 51, 3);
		mapData[25].areaName = "Deadly Marsh";
		mapData[25].requiredNodes = new int[,] { { 24, 1 } };
		mapData[25].isSecret = false;
		mapData[25].difficulty = 0.7f;

		mapData[26] = new MapNodeDef(26, "4-7", E.NodeType.Battle, 44, 52, 3);
		mapData[26].areaName = "Deadly Marsh";
		mapData[26].requiredNodes = new int[,] { { 25, 1 } };
		mapData[26].isSecret = false;
		mapData[26].difficulty = 0.7f;

		mapData[27] = new MapNodeDef(27, "4-8", E.NodeType.Battle, 45, 53, 3);
		mapData[27].areaName = "Boss Battle";
		mapData[27].requiredNodes = new int[,] { { 26, 1 } };
		mapData[27].isSecret = false;
		mapData[27].desc = "Defeat the monster that lives deep inside the Deadly Marsh!";
		mapData[27].spriteName = "nodeBoss";
		mapData[27].difficulty = 0.7f;
		mapData[27].isBossBattle = true;
		mapData[27].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("The Swamp Monster has a ground pound attack that will stun you "
                                                                                                   + "if you don't block. Be ready!", 50f, "popUp_jebScared") };

		// The Castle
		mapData[28] = new MapNodeDef(28, "5-1", E.NodeType.Battle, 54, 62, 4);
		mapData[28].areaName = "Castle";
		// Requires Camp 4 (node 57), which requires the Swamp Monster boss at node 27.
		mapData[28].requiredNodes = new int[,] { { 57, 1 } };
		mapData[28].isSecret = true;
		mapData[28].desc = "Survive the dangers of the Castle as you seek out the Demon Knight!";
		mapData[28].difficulty = 0.8f;

		mapData[29] = new MapNodeDef(29, "5-2", E.NodeType.Battle, 55, 63, 4);
		mapData[29].areaName = "Castle";
		mapData[29].requiredNodes = new int[,] { { 28, 1 } };
		mapData[29].isSecret = false;
		mapData[29].difficulty = 0.8f;

		mapData[30] = new MapNodeDef(30, "5-3", E.NodeType.Battle, 56, 64, 4);
		mapData[30].areaName = "Castle";
		mapData[30].requiredNodes = new int[,] { { 29, 1 } };
		mapData[30].isSecret = false;
		mapData[30].difficulty = 0.8f;

		mapData[31] = new MapNodeDef(31, "5-4", E.NodeType.Battle, 57, 65, 4);
		mapData[31].areaName = "Castle";
		mapData[31].requiredNodes = new int[,] { { 30, 1 } };
		mapData[31].isSecret = false;
		mapData[31].difficulty = 0.8f;
		mapData[31].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("Dark knights have very high defense. Using magic or weapons with "
                                                                                               + "status effects like burn or poison can help.", 50f, "popUp_jebTip") };

		mapData[32] = new MapNodeDef(32, "5-5", E.NodeType.Battle, 58, 66, 4);
		mapData[32].areaName = "Castle";
		mapData[32].requiredNodes = new int[,] { { 31, 1 } };
		mapData[32].isSecret = false;
		mapData[32].difficulty = 0.9f;

		mapData[33] = new MapNodeDef(33, "5-6", E.NodeType.Battle, 59, 67, 4);
		mapData[33].areaName = "Castle";
		mapData[33].requiredNodes = new int[,] { { 32, 1 } };
		mapData[33].isSecret = false;
		mapData[33].difficulty = 0.9f;

		mapData[34] = new MapNodeDef(34, "5-7", E.NodeType.Battle, 60, 68, 4);
		mapData[34].areaName = "Castle";
		mapData[34].requiredNodes = new int[,] { { 33, 1 } };
		mapData[34].isSecret = false;
		mapData[34].difficulty = 0.9f;

		mapData[35] = new MapNodeDef(35, "5-8", E.NodeType.Battle, 61, 69, 4);
		mapData[35].areaName = "Boss Battle";
		mapData[35].requiredNodes = new int[,] { { 34, 1 } };
		mapData[35].isSecret = false;
		mapData[35].desc = "Defeat the Lich's lieutenant, the Demon Knight!";
		mapData[35].spriteName = "nodeBoss";
		mapData[35].difficulty = 0.9f;
		mapData[35].isBossBattle = true;
		mapData[35].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("The Demon Knight will summon waves of dark knights as you "
                                                                                               + "fight him. Don't let them wear you down!", 50f, "popUp_jebScared") };

		// The Lich's Castle
		mapData[36] = new MapNodeDef(36, "6-1", E.NodeType.Battle, 70, 80, 5);
		mapData[36].areaName = "Dark Castle";
		// Requires Camp 5 (node 58), which requires the Demon Knight at node 35. Dark Castle runs
		// ten stages, 36 to 45, which is the longest chain in the table; the other areas have five
		// to eight stages.
		mapData[36].requiredNodes = new int[,] { { 58, 1 } };
		mapData[36].isSecret = true;
		mapData[36].desc = "Enter the lair of the evil Lich and face perilous waves of enemies!";
		mapData[36].difficulty = 1f;

		mapData[37] = new MapNodeDef(37, "6-2", E.NodeType.Battle, 71, 81, 5);
		mapData[37].areaName = "Dark Castle";
		mapData[37].requiredNodes = new int[,] { { 36, 1 } };
		mapData[37].isSecret = false;
		mapData[37].difficulty = 1f;
		mapData[37].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("If a dragon is out of reach, many spells or throwing items, "
                                                                                               + "like Throwing Axes, can get to them.", 50f, "popUp_jebTip") };

		mapData[38] = new MapNodeDef(38, "6-3", E.NodeType.Battle, 72, 82, 5);
		mapData[38].areaName = "Dark Castle";
		mapData[38].requiredNodes = new int[,] { { 37, 1 } };
		mapData[38].isSecret = false;
		mapData[38].difficulty = 1f;

		mapData[39] = new MapNodeDef(39, "6-4", E.NodeType.Battle, 73, 83, 5);
		mapData[39].areaName = "Dark Castle";
		mapData[39].requiredNodes = new int[,] { { 38, 1 } };
		mapData[39].isSecret = false;
		mapData[39].difficulty = 1f;

		mapData[40] = new MapNodeDef(40, "6-5", E.NodeType.Battle, 74, 84, 5);
		mapData[40].areaName = "Dark Castle";
		mapData[40].requiredNodes = new int[,] { { 39, 1 } };
		mapData[40].isSecret = false;
		mapData[40].difficulty = 1f;
		mapData[40].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("If things get tough, powerful items like a Star Chunk or Mega Bomb "
                                                                                               + "can help clear out many enemies at once.", 50f, "popUp_jebTip") };

		mapData[41] = new MapNodeDef(41, "6-6", E.NodeType.Battle, 75, 85, 5);
		mapData[41].areaName = "Dark Castle";
		mapData[41].requiredNodes = new int[,] { { 40, 1 } };
		mapData[41].isSecret = false;
		mapData[41].difficulty = 1f;

		mapData[42] = new MapNodeDef(42, "6-7", E.NodeType.Battle, 76, 86, 5);
		mapData[42].areaName = "Dark Castle";
		mapData[42].requiredNodes = new int[,] { { 41, 1 } };
		mapData[42].isSecret = false;
		mapData[42].difficulty = 1f;

		mapData[43] = new MapNodeDef(43, "6-8", E.NodeType.Battle, 77, 87, 5);
		mapData[43].areaName = "Dark Castle";
		mapData[43].requiredNodes = new int[,] { { 42, 1 } };
		mapData[43].isSecret = false;
		mapData[43].difficulty = 1f;

		mapData[44] = new MapNodeDef(44, "6-9", E.NodeType.Battle, 78, 88, 5);
		mapData[44].areaName = "Dark Castle";
		mapData[44].requiredNodes = new int[,] { { 43, 1 } };
		mapData[44].isSecret = false;
		mapData[44].difficulty = 1f;

		mapData[45] = new MapNodeDef(45, "6-10", E.NodeType.Battle, 79, 89, 5);
		mapData[45].areaName = "Boss Battle";
		// Node 45 is the last stage of the chain. Both the Lich's Legion challenge (51) and Camp 6
		// (67) list it as their requirement.
		mapData[45].requiredNodes = new int[,] { { 44, 1 } };
		mapData[45].isSecret = false;
		mapData[45].desc = "Defeat the Lich once and for all and save the kingdom!";
		mapData[45].spriteName = "nodeBoss";
		mapData[45].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("The Lich casts a very dangerous Doom spell, but you can counter with Holy Magic.", 50f, "popUp_jebScared") };
		mapData[45].difficulty = 1f;
		mapData[45].isBossBattle = true;


		// Challenges

		mapData[46] = new MapNodeDef(46, "Goblin Horde", E.NodeType.Challenge, 90, -1, 0);
		// Each of the six scored challenges, 46 to 51, requires one boss, in order 6, 12, 19, 27,
		// 35 and 45, and the second line of its lockedText names that boss. Their fourth
		// constructor argument runs from 90 to 95, continuing to 96 for Boss Rush and 97 for
		// Archery, and all of them pass -1 as the fifth.
		mapData[46].requiredNodes = new int[,] { { 6, 1 } };
		mapData[46].isSecret = true;
		// string[2] must be given exactly two strings or the code won't compile. Throughout the
		// table, lockedText holds a short title followed by a hint naming what has to be beaten or
		// completed.
		mapData[46].lockedText = new string[2] { "Goblin Horde", "Defeat the Goblin King on the World Map to unlock!" };
		mapData[46].desc = "Survive waves of the goblin army, with one catch: no items!";
		mapData[46].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("Carefully balance physical attacks and magic to maximize your score.", 50f, "popUp_jebTip"),
                                                          new MapNodeTipInfo("There are five main prizes. Playing again will get you random score-based prizes!", 50f, "popUp_jebTip"),
                                                          new MapNodeTipInfo("Challenge the best scores of your friends and players around the world on the leaderboard!", 50f, "popUp_jebTip"),
                                                          new MapNodeTipInfo("Better scores will earn you better random prizes, so be sure to practice up!", 50f, "popUp_jebTip")};
		mapData[46].spriteChanges = false;
		// challengeTicketCost is 1 on every challenge and on the Archery minigame, and no other
		// node sets it.
		mapData[46].challengeTicketCost = 1;
		mapData[46].spriteName = "nodeChallenge";
		// challengeIcon is set on challenges 46 to 51 and on Archery, but not on Boss Rush.
		mapData[46].challengeIcon = "challengeicon_goblinHorde";
		// Each scored challenge holds five prize IDs in consecutive blocks: 102 to 106 here, then
		// 107 to 111, 112 to 116, 117 to 121, 122 to 126 and 127 to 131 for nodes 47 to 51.
		mapData[46].mapNodePrizes = new int[] { 102, 103, 104, 105, 106 };


        // Four rows of {low, high}. Each low is one above the previous row's high, so the ranges
        // meet with no gap or overlap: 9999 falls in the first row, 10000 in the second, and 75000
        // in the last, which runs up to 1000000. Its four rows match the four rows of tierRewards
        // and prizeChances, but the debug check at the end compares only those two tables, not
        // this one.
        mapData[46].scoreNeeded = new int[,] { {100,9999}, {10000,39999},
											{40000,74999}, {75000,1000000}};
        // Four rows, as scoreNeeded has, each holding 25 reward IDs. Because int[,] is
        // rectangular, the compiler rejects rows of differing length. Nodes 46 to 51 and 53 each
        // build this same table as a separate new array, so editing one node's copy leaves the
        // others unchanged.
        mapData[46].tierRewards = new int[,] { {143,144,145,146,147,148,149,150,151,152,153,154,155,156,157,158,159,160,161,162,243,244,245,246,247}, {154,155,156,157,158,163,164,243,244,245,246,165,166,167,168,169,170,171,172,173,174,175,176,177,248}, {243,244,245,246,177,170,174,173,175,178,179,180,181,182,183,184,185,163,164,166,154,158,186,187,249}, {249,182,185,186,187,178,188,189,190,170,163,164,171,172,173,175,174,194,192,193,240,241,242,191,239}};
        // Same 4 × 25 shape as tierRewards; that shape match is exactly what the debug check at
        // the end of the constructor tests. All four rows are identical: 25 values falling by 40
        // from 960 down to 80, then ending with 10 and 40. Every scored node carries this same
        // table.
        mapData[46].prizeChances = new int[,] { {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40 }, {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40}, {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40}, {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40}};

		// Bat Battalion follows Goblin Horde's layout with its own ranges and prize block. It
		// requires the Giant Bat at node 12.
		mapData[47] = new MapNodeDef(47, "Bat Battalion", E.NodeType.Challenge, 91, -1, 0);
		mapData[47].requiredNodes = new int[,] { { 12, 1 } };
		mapData[47].isSecret = true;
		mapData[47].lockedText = new string[2] { "Bat Battalion", "Defeat the Giant Bat on the world map to unlock!" };
		mapData[47].desc = "Fend off the bat colony and other creatures of Dark Forest!";
		mapData[47].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("You have no armor in this challenge, so hit your enemies hard and fast!", 50f, "popUp_jebTip"),
                                                          new MapNodeTipInfo("There are five main prizes. Playing again will get you random score-based prizes!", 50f, "popUp_jebTip"),
                                                          new MapNodeTipInfo("Challenge the best scores of your friends and players around the world on the leaderboard!", 50f, "popUp_jebTip"),
                                                          new MapNodeTipInfo("Better scores will earn you better random prizes, so be sure to practice up!", 50f, "popUp_jebTip")};
		// A difficulty of 0.8 is shared by challenges 47 to 52 and by Archery; node 46 sets no
		// difficulty at all.
		mapData[47].difficulty = 0.8f;
		mapData[47].spriteChanges = false;
		mapData[47].challengeTicketCost = 1;
		mapData[47].spriteName = "nodeChallenge";
		mapData[47].challengeIcon = "challengeicon_batBattalion";
		mapData[47].mapNodePrizes = new int[] { 107, 108, 109, 110, 111 };


        // Bat Battalion's ranges are narrower: 100 to 2499, 2500 to 6999, 7000 to 10999 and 11000
        // to 1000000. As above, each low is one past the previous high.
        mapData[47].scoreNeeded = new int[,] { {100,2499}, {2500,6999},
											{7000,10999}, {11000,1000000}};
        mapData[47].tierRewards = new int[,] { {143,144,145,146,147,148,149,150,151,152,153,154,155,156,157,158,159,160,161,162,243,244,245,246,247}, {154,155,156,157,158,163,164,243,244,245,246,165,166,167,168,169,170,171,172,173,174,175,176,177,248}, {243,244,245,246,177,170,174,173,175,178,179,180,181,182,183,184,185,163,164,166,154,158,186,187,249}, {249,182,185,186,187,178,188,189,190,170,163,164,171,172,173,175,174,194,192,193,240,241,242,191,239}};
        mapData[47].prizeChances = new int[,] { {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40 }, {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40}, {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40}, {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40}};
		// Nodes 47 to 51 set enabled true. Nodes 46 and 53 leave it as MapNodeDef sets it, and
		// nodes 52 and 62 set it false.
		mapData[47].enabled = true;

		// Ooze Army requires the Ooze Queen at node 19, the same boss that opens Camp 3.
		mapData[48] = new MapNodeDef(48, "Ooze Army", E.NodeType.Challenge, 92, -1, 0);
		mapData[48].requiredNodes = new int[,] { { 19, 1 } };
		mapData[48].isSecret = true;
		mapData[48].lockedText = new string[2] { "Ooze Army", "Defeat the Ooze Queen on the world map to unlock!" };
		mapData[48].desc = "Fight your way through the monsters of Gloom Caverns!";
		mapData[48].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("You'll take damage when you use magic and items! Think twice before casting a spell!", 50f, "popUp_jebTip"),
                                                          new MapNodeTipInfo("You'll take 2x damage when attacked by enemies, in addition to damage from using items or spells.", 50f, "popUp_jebTip"),
                                                          new MapNodeTipInfo("Gear with auto spells will damage you when the spells are cast. Consider your gear carefully!", 50f, "popUp_jebTip"),
                                                          new MapNodeTipInfo("There are five main prizes. Playing again will get you random score-based prizes!", 50f, "popUp_jebTip"),
                                                          new MapNodeTipInfo("Challenge the best scores of your friends and players around the world on the leaderboard!", 50f, "popUp_jebTip"),
                                                          new MapNodeTipInfo("Better scores will earn you better random prizes, so be sure to practice up!", 50f, "popUp_jebTip") };
		mapData[48].difficulty = 0.8f;
		mapData[48].spriteChanges = false;
		mapData[48].challengeTicketCost = 1;
		mapData[48].spriteName = "nodeChallenge";
		mapData[48].challengeIcon = "challengeicon_oozeArmy";
		mapData[48].mapNodePrizes = new int[] { 112, 113, 114, 115, 116 };
        
        // Ooze Army's ranges: 100 to 8999, 9000 to 24999, 25000 to 59999 and 60000 to 1000000.
        mapData[48].scoreNeeded = new int[,] { {100,8999}, {9000,24999},
											{25000,59999}, {60000,1000000}};
        mapData[48].tierRewards = new int[,] { {143,144,145,146,147,148,149,150,151,152,153,154,155,156,157,158,159,160,161,162,243,244,245,246,247}, {154,155,156,157,158,163,164,243,244,245,246,165,166,167,168,169,170,171,172,173,174,175,176,177,248}, {243,244,245,246,177,170,174,173,175,178,179,180,181,182,183,184,185,163,164,166,154,158,186,187,249}, {249,182,185,186,187,178,188,189,190,170,163,164,171,172,173,175,174,194,192,193,240,241,242,191,239}};
        mapData[48].prizeChances = new int[,] { {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40 }, {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40}, {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40}, {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40}};
		mapData[48].enabled = true;

		// Swamp Stomp requires the Swamp Monster at node 27, the same boss that opens Camp 4.
		mapData[49] = new MapNodeDef(49, "Swamp Stomp", E.NodeType.Challenge, 93, -1, 0);
		mapData[49].requiredNodes = new int[,] { { 27, 1 } };
		mapData[49].isSecret = true;
		mapData[49].lockedText = new string[2] { "Swamp Stomp", "Defeat the Swamp Monster on the world map to unlock!" };
		mapData[49].desc = "Wade through waves of enemies in the Deadly Marsh!";
		mapData[49].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("In this challenge, you'll do half the normal amount of damage and blocking is disabled!", 50f, "popUp_jebTip"),
                                                          new MapNodeTipInfo("You don't have access to your pet in this challenge!", 50f, "popUp_jebTip"),
                                                          new MapNodeTipInfo("There are five main prizes. Playing again will get you random score-based prizes!", 50f, "popUp_jebTip"),
                                                          new MapNodeTipInfo("Challenge the best scores of your friends and players around the world on the leaderboard!", 50f, "popUp_jebTip"),
                                                          new MapNodeTipInfo("Better scores will earn you better random prizes, so be sure to practice up!", 50f, "popUp_jebTip") };
		mapData[49].difficulty = 0.8f;
		mapData[49].spriteChanges = false;
		mapData[49].challengeTicketCost = 1;
		mapData[49].spriteName = "nodeChallenge";
		mapData[49].challengeIcon = "challengeicon_swampStomp";
		mapData[49].mapNodePrizes = new int[] { 117, 118, 119, 120, 121 };

        // From this node on, each high is a round number and the next low is one above it. For
        // example, 2500 falls in the first row and 2501 in the second, while 40000 falls in the
        // third and 40001 in the last. Nodes 50 and 51 use this same set of ranges.
        mapData[49].scoreNeeded = new int[,] { {100,2500}, {2501,10000},
											{10001,40000}, {40001,1000000}};
        mapData[49].tierRewards = new int[,] { {143,144,145,146,147,148,149,150,151,152,153,154,155,156,157,158,159,160,161,162,243,244,245,246,247}, {154,155,156,157,158,163,164,243,244,245,246,165,166,167,168,169,170,171,172,173,174,175,176,177,248}, {243,244,245,246,177,170,174,173,175,178,179,180,181,182,183,184,185,163,164,166,154,158,186,187,249}, {249,182,185,186,187,178,188,189,190,170,163,164,171,172,173,175,174,194,192,193,240,241,242,191,239}};
        mapData[49].prizeChances = new int[,] { {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40 }, {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40}, {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40}, {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40}};
		mapData[49].enabled = true;

		mapData[50] = new MapNodeDef(50, "Castle Crusade", E.NodeType.Challenge, 94, -1, 0);
		// Castle Crusade requires the Demon Knight at node 35, the same node that opens Camp 5.
		mapData[50].requiredNodes = new int[,] { { 35, 1 } };
		mapData[50].isSecret = true;
		mapData[50].lockedText = new string[2] { "Castle Crusade", "Defeat the Demon Knight on the world map to unlock!" };
		mapData[50].desc = "Challenge the Lich's most powerful armies as you storm the Castle!";
		mapData[50].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("You can't block in this challenge, so prioritize recovery and defense!", 50f, "popUp_jebTip") };
		mapData[50].difficulty = 0.8f;
		mapData[50].spriteChanges = false;
		mapData[50].challengeTicketCost = 1;
		mapData[50].spriteName = "nodeChallenge";
		mapData[50].challengeIcon = "challengeicon_castleCrusade";
		mapData[50].mapNodePrizes = new int[] { 122, 123, 124, 125, 126 };

        mapData[50].scoreNeeded = new int[,] { {100,2500}, {2501,10000},
											{10001,40000}, {40001,1000000}};
        mapData[50].tierRewards = new int[,] { {143,144,145,146,147,148,149,150,151,152,153,154,155,156,157,158,159,160,161,162,243,244,245,246,247}, {154,155,156,157,158,163,164,243,244,245,246,165,166,167,168,169,170,171,172,173,174,175,176,177,248}, {243,244,245,246,177,170,174,173,175,178,179,180,181,182,183,184,185,163,164,166,154,158,186,187,249}, {249,182,185,186,187,178,188,189,190,170,163,164,171,172,173,175,174,194,192,193,240,241,242,191,239}};
        mapData[50].prizeChances = new int[,] { {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40 }, {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40}, {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40}, {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40}};
		mapData[50].enabled = true;

		mapData[51] = new MapNodeDef(51, "Lich's Legion", E.NodeType.Challenge, 95, -1, 0);
		// Lich's Legion requires the Lich at node 45, as Camp 6 does.
		mapData[51].requiredNodes = new int[,] { { 45, 1 } };
		mapData[51].isSecret = true;
		mapData[51].lockedText = new string[2] { "Lich's Legion", "Defeat the Arch Lich on the world map to unlock!" };
		mapData[51].desc = "The Lich's final challenge: ogres, dark knights and dragons. Lots of dragons.";
		mapData[51].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("How far can you dash with no pet, no items and no magic?", 50f, "popUp_jebTip") };
		mapData[51].difficulty = 0.8f;
		mapData[51].spriteChanges = false;
		mapData[51].challengeTicketCost = 1;
		mapData[51].spriteName = "nodeChallenge";
		mapData[51].challengeIcon = "challengeicon_lichsLegion";
		mapData[51].mapNodePrizes = new int[] { 127, 128, 129, 130, 131 };

        mapData[51].scoreNeeded = new int[,] { {100,2500}, {2501,10000},
											{10001,40000}, {40001,1000000}};
        mapData[51].tierRewards = new int[,] { {143,144,145,146,147,148,149,150,151,152,153,154,155,156,157,158,159,160,161,162,243,244,245,246,247}, {154,155,156,157,158,163,164,243,244,245,246,165,166,167,168,169,170,171,172,173,174,175,176,177,248}, {243,244,245,246,177,170,174,173,175,178,179,180,181,182,183,184,185,163,164,166,154,158,186,187,249}, {249,182,185,186,187,178,188,189,190,170,163,164,171,172,173,175,174,194,192,193,240,241,242,191,239}};
        mapData[51].prizeChances = new int[,] { {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40 }, {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40}, {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40}, {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40}};
		mapData[51].enabled = true;
        

		mapData[52] = new MapNodeDef(52, "Boss Rush", E.NodeType.Challenge, 96, -1, 0);
		// Boss Rush depends on stage 6-9 (node 44) rather than on a boss, and it uses 2 as the
		// second number. Nodes 61 and 66 are the only other nodes with a 2 in that position.
		mapData[52].requiredNodes = new int[,] { { 44, 2 } };
		mapData[52].isSecret = true;
		// Hidden as well as secret, and this node sets no lockedText.
		mapData[52].isHidden = true;
		mapData[52].desc = "Run the gauntlet of Boss Monsters in the Dark Castle Special Challenge!";
		mapData[52].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("Bosses will increase in difficulty after each wave, and each takes different techniques!", 50f, "popUp_jebTip") };
		mapData[52].difficulty = 0.8f;
		mapData[52].spriteChanges = false;
		mapData[52].challengeTicketCost = 1;
		mapData[52].spriteName = "nodeChallenge";
		// Holds three prize IDs. This node sets no lockedText, challengeIcon, scoreNeeded,
		// tierRewards or prizeChances.
		mapData[52].mapNodePrizes = new int[] { 0, 1, 2 };
		// Boss Rush and the Marsh Merchant (node 62) are the only two nodes set to enabled false.
		mapData[52].enabled = false;

		// The only Minigame node in the table. It requires the Goblin King (node 6), as do Goblin
		// Horde, Camp 1 and the Goblin Hills Shop.
		mapData[53] = new MapNodeDef(53, "Archery", E.NodeType.Minigame, 97, -1, 0);
		mapData[53].isSecret = true;
		mapData[53].requiredNodes = new int[,] { { 6, 1 } };
		mapData[53].desc = "Hit the targets to earn points and win prizes!";
		mapData[53].lockedText = new string[2] { "Archery", "Defeat the Goblin King on the World Map to unlock." };
		mapData[53].mapNodeTipInfo = new MapNodeTipInfo[] { new MapNodeTipInfo("Targets that are further away are worth more points. Hit 5 targets in a row to multiply your score!", 50f, "popUp_jebTip"),
			                                              new MapNodeTipInfo("Compete against others in the Archery leaderboard!", 50f, "popUp_jebTip"),
			                                              new MapNodeTipInfo("What mysterious special prize awaits?!", 50f, "popUp_jebTip"),
			                                              new MapNodeTipInfo("There are five main prizes, but higher scores can also earn you better item and gold prizes when you play again!", 50f, "popUp_jebTip"),
			                                              new MapNodeTipInfo("Better scores will earn you better random prizes, so be sure to practice up!", 50f, "popUp_jebTip"),
			                                              new MapNodeTipInfo("Earn more arrows and time by getting Perfect rounds!", 50f, "popUp_jebTip")};
		mapData[53].difficulty = 0.8f;
		mapData[53].spriteChanges = false;
		mapData[53].challengeTicketCost = 1;
		mapData[53].spriteName = "nodeMiniGame";
		mapData[53].challengeIcon = "challengeicon_target";
		// new int[5] must be given exactly five values or the code won't compile. These IDs are 0
		// to 4, like Boss Rush's 0 to 2, and unlike the challenges' IDs, which start at 102.
		mapData[53].mapNodePrizes = new int[5] { 0, 1, 2, 3, 4 };
        
        // Archery's ranges: 100 to 999, 1000 to 2499, 2500 to 5999 and 6000 to 1000000.
        mapData[53].scoreNeeded = new int[,] { {100,999}, {1000,2499},
											{2500,5999}, {6000,1000000}};
        mapData[53].tierRewards = new int[,] { {143,144,145,146,147,148,149,150,151,152,153,154,155,156,157,158,159,160,161,162,243,244,245,246,247}, {154,155,156,157,158,163,164,243,244,245,246,165,166,167,168,169,170,171,172,173,174,175,176,177,248}, {243,244,245,246,177,170,174,173,175,178,179,180,181,182,183,184,185,163,164,166,154,158,186,187,249}, {249,182,185,186,187,178,188,189,190,170,163,164,171,172,173,175,174,194,192,193,240,241,242,191,239}};
        mapData[53].prizeChances = new int[,] { {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40 }, {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40}, {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40}, {960, 920, 880, 840, 800, 760, 720, 680, 640, 600, 560, 520, 480, 440, 400, 360, 320, 280, 240, 200, 160, 120, 80, 10, 40}};

		// Camps 1 to 5 (nodes 54 to 58) each require the boss of the area before them, and the
		// first stage of the next area requires only that camp. That makes each camp the one route
		// into areas 2 to 6. Story nodes such as these pass -1 as both the fourth and fifth
		// constructor arguments.
		mapData[54] = new MapNodeDef(54, "Camp 1", E.NodeType.Story, -1, -1, 0);
		mapData[54].desc = "Keep your wits about you! Dark elves and thieves make the Dark Forest their home. The skies are infested with bats, and giant spiders build nests here! -Love, Grandpa";
		mapData[54].lockedText = new string[2] { "Camp 1", "Defeat the Goblin King on the World Map to unlock." };
		mapData[54].areaName = "Camp 1";
		mapData[54].requiredNodes = new int[,] { { 6, 1 } };
		mapData[54].isSecret = true;
		mapData[54].spriteChanges = false;
		mapData[54].spriteName = "nodeCamp";
		mapData[54].spriteOffset = 155;
		mapData[55] = new MapNodeDef(55, "Camp 2", E.NodeType.Story, -1, -1, 0);
		mapData[55].desc = "Spiders, scorpions, thieves and dark elves all lurk in the tunnels and crevices of Gloom Caverns. Some species of oozes are only vulnerable to certain types of attacks. Be sure to vary your approach! -Love, Grandpa";
		mapData[55].lockedText = new string[2] { "Camp 2", "Defeat the Giant Bat on the World Map to unlock." };
		mapData[55].areaName = "Camp 2";
		mapData[55].requiredNodes = new int[,] { { 12, 1 } };
		mapData[55].spriteChanges = false;
		mapData[55].spriteName = "nodeCamp";
		mapData[55].spriteOffset = 155;
		mapData[56] = new MapNodeDef(56, "Camp 3", E.NodeType.Story, -1, -1, 0);
		mapData[56].desc = "Things don't get any easier from here, Dash! Deadly Marsh has earned its name. The Lich's skeleton legion has a strong foothold here and they'll do their best to stop you from continuing on. -Love, Grandpa";
		mapData[56].lockedText = new string[2] { "Camp 3", "Defeat the Ooze Queen on the World Map to unlock." };
		mapData[56].areaName = "Camp 3";
		mapData[56].requiredNodes = new int[,] { { 19, 1 } };
		mapData[56].spriteChanges = false;
		mapData[56].spriteName = "nodeCamp";
		mapData[56].spriteOffset = 155;
		mapData[57] = new MapNodeDef(57, "Camp 4", E.NodeType.Story, -1, -1, 0);
		mapData[57].desc = "This is  your most difficult challenge yet! You'll confront the Lich's most powerful soldiers: skeletons, ogres and dragons. There's an army of deadly dark knights, and you'll have to fight their commander, the Demon Knight. -Love, Grandpa";
		mapData[57].lockedText = new string[2] { "Camp 4", "Defeat the Swamp Monster on the World Map to unlock." };
		mapData[57].areaName = "Camp 4";
		mapData[57].requiredNodes = new int[,] { { 27, 1 } };
		mapData[57].spriteChanges = false;
		mapData[57].spriteName = "nodeCamp";
		mapData[57].spriteOffset = 155;
		mapData[58] = new MapNodeDef(58, "Camp 5", E.NodeType.Story, -1, -1, 0);
		mapData[58].desc = "This is it, Dash! The Lich is going to throw everything he's got at you in order to stop you, so be sure you're at full strength before you proceed. You can restore peace to the kingdom, my grandson. Fight bravely! -Love, Grandpa";
		mapData[58].lockedText = new string[2] { "Camp 5", "Defeat the Demon Knight on the World Map to unlock." };
		mapData[58].areaName = "Camp 5";
		mapData[58].requiredNodes = new int[,] { { 35, 1 } };
		mapData[58].spriteChanges = false;
		mapData[58].spriteName = "nodeCamp";
		mapData[58].spriteOffset = 155;

		// Shop and merchant nodes 59 to 65 pass -1 as both the fourth and fifth constructor
		// arguments, and they keep their stock in mapShopInfo. Each ShopItem pairs an
		// E.ShopItemTypes value (Gear, Item, Spell or KeyItem) with a number.
		mapData[59] = new MapNodeDef(59, "Goblin Hills Shop", E.NodeType.Shop, -1, -1, 0);
		mapData[59].desc = "Smart heroes buy stuff... Satisfaction guaranteed! Wanna take a look?";
		mapData[59].areaName = "Goblin Hills Shop";
		mapData[59].isSecret = true;
		mapData[59].lockedText = new string[] { "Shop", "Defeat the Goblin King on the World Map to unlock." };
		// Opens with the Goblin King (node 6), the same requirement as Goblin Horde, Archery and
		// Camp 1.
		mapData[59].requiredNodes = new int[,] { { 6, 1 } };
		mapData[59].spriteChanges = false;
		mapData[59].spriteName = "nodeShop";
		// ShopItem[8] must list exactly eight items or the code won't compile. The last two
		// MapShopInfo arguments, the text and false, are the same for every shop in the table.
		mapData[59].mapShopInfo = new MapShopInfo(new ShopItem[8]
        {
			new ShopItem(E.ShopItemTypes.Gear, 93),
			new ShopItem(E.ShopItemTypes.Gear, 42),
			new ShopItem(E.ShopItemTypes.Gear, 91),
			new ShopItem(E.ShopItemTypes.Item, 44),
			new ShopItem(E.ShopItemTypes.Item, 32),
			new ShopItem(E.ShopItemTypes.Item, 35),
			new ShopItem(E.ShopItemTypes.Item, 0),
			new ShopItem(E.ShopItemTypes.Item, 2)
		}, "insert text here", false);

		// The Traveling Merchant opens with the Giant Bat (node 12), as do Bat Battalion and Camp
		// 2. The cemetery node also requires node 12, but with 2 as the second number.
		mapData[60] = new MapNodeDef(60, "Traveling Merchant", E.NodeType.Shop, -1, -1, 0);
		mapData[60].desc = "Hey, kid! Nothing like spendin' gold after a hard day of dashin', right?";
		mapData[60].lockedText = new string[2] { "Merchant", "Defeat the Giant Bat on the World Map to unlock." };
		mapData[60].areaName = "Dark Forest Merchant";
		mapData[60].isSecret = true;
		mapData[60].requiredNodes = new int[,] { { 12, 1 } };
		mapData[60].spriteChanges = false;
		mapData[60].spriteName = "nodeMerchant";
		mapData[60].mapShopInfo = new MapShopInfo(new ShopItem[8]
        {
			new ShopItem(E.ShopItemTypes.Spell, 15),
			new ShopItem(E.ShopItemTypes.Gear, 5),
			new ShopItem(E.ShopItemTypes.Gear, 28),
			new ShopItem(E.ShopItemTypes.Gear, 41),
			new ShopItem(E.ShopItemTypes.Item, 45),
			new ShopItem(E.ShopItemTypes.Item, 26),
			new ShopItem(E.ShopItemTypes.Item, 30),
			new ShopItem(E.ShopItemTypes.Item, 34)
		}, "insert text here", false);


		mapData[61] = new MapNodeDef(61, "Gloom Caverns Shop", E.NodeType.Shop, -1, -1, 0);
		mapData[61].desc = "Fancy meetin' you here! Why not check out some of my merchandise?";
		// The areaName is just Shop here, whereas the other shops use a place name.
		mapData[61].areaName = "Shop";
		mapData[61].isSecret = true;
		mapData[61].isHidden = true;
		// Lists all seven Gloom Caverns stages, 13 to 19, each with 2 as the second number. This
		// gives it the most requirement rows of any node in the table.
		mapData[61].requiredNodes = new int[,] { { 13, 2 }, { 14, 2 }, { 15, 2 }, { 16, 2 }, { 17, 2 }, { 18, 2 }, { 19, 2 } };
		mapData[61].spriteChanges = false;
		mapData[61].spriteName = "nodeShop";
		mapData[61].mapShopInfo = new MapShopInfo(new ShopItem[8]
        {
			new ShopItem(E.ShopItemTypes.KeyItem, 13),
			new ShopItem(E.ShopItemTypes.Gear, 12),
			new ShopItem(E.ShopItemTypes.Gear, 33),
			new ShopItem(E.ShopItemTypes.Gear, 46),
			new ShopItem(E.ShopItemTypes.Item, 33),
			new ShopItem(E.ShopItemTypes.Spell, 3),
			new ShopItem(E.ShopItemTypes.Spell, 8),
			new ShopItem(E.ShopItemTypes.Spell, 9)
		}, "insert text here", false);
		mapData[61].mapFoundPrize = new int[] { 126 };

		mapData[62] = new MapNodeDef(62, "Marsh Merchant", E.NodeType.Shop, -1, -1, 0);
		mapData[62].desc = "Marsh Merchant";
		mapData[62].lockedText = new string[2] { "Merchant", "Complete .... to unlock." };
		mapData[62].areaName = "Marsh Merchant";
		mapData[62].isSecret = true;
		// Requires Camp 3 (node 56), making this the only shop tied to a camp rather than to a
		// stage or boss.
		mapData[62].requiredNodes = new int[,] { { 56, 1 } };
		mapData[62].spriteChanges = false;
		mapData[62].spriteName = "nodeMerchant";
		// ShopItem[2] has to hold exactly two entries. Its first entry, KeyItem 6, is also the
		// first entry of the Marsh Shop (node 63).
		mapData[62].mapShopInfo = new MapShopInfo(new ShopItem[2]
        {
			new ShopItem(E.ShopItemTypes.KeyItem, 6),
			new ShopItem(E.ShopItemTypes.Item, 18)
		}, "insert text here", false);
		mapData[62].enabled = false;

		mapData[63] = new MapNodeDef(63, "Marsh Shop", E.NodeType.Shop, -1, -1, 0);
		mapData[63].desc = "These skeletons don't spend much, but look at these deals! Whaddaya say?";
		// The hint names stage 4-4, which is node 23, the node listed in requiredNodes below. The
		// Castle Shop and the Dark Castle Merchant pair their hints the same way with nodes 34 and
		// 44, so changing a requirement here means updating the matching hint text as well.
		mapData[63].lockedText = new string[2] { "Shop", "Complete Deadly Marsh 4-4 to unlock." };
		mapData[63].areaName = "Marsh Shop";
		mapData[63].isSecret = true;
		mapData[63].requiredNodes = new int[,] { { 23, 1 } };
		mapData[63].spriteChanges = false;
		mapData[63].spriteName = "nodeShop";
		mapData[63].mapShopInfo = new MapShopInfo(new ShopItem[8]
        {
			new ShopItem(E.ShopItemTypes.KeyItem, 6),
			new ShopItem(E.ShopItemTypes.Gear, 30),
			new ShopItem(E.ShopItemTypes.Gear, 14),
			new ShopItem(E.ShopItemTypes.Gear, 62),
			new ShopItem(E.ShopItemTypes.Spell, 16),
			new ShopItem(E.ShopItemTypes.Item, 27),
			new ShopItem(E.ShopItemTypes.Item, 28),
			new ShopItem(E.ShopItemTypes.Item, 4)
		}, "insert text here", false);
		mapData[63].mapFoundPrize = new int[] { 111 };

		// The Castle Shop opens with stage 5-7 (node 34), the stage just before the Demon Knight.
		mapData[64] = new MapNodeDef(64, "Castle Shop", E.NodeType.Shop, -1, -1, 0);
		mapData[64].desc = "Having fun stormin' the castle? Why not buy some new toys?";
		mapData[64].lockedText = new string[2] { "Shop", "Complete Castle 5-7 to unlock." };
		mapData[64].areaName = "Castle Shop";
		mapData[64].isSecret = true;
		mapData[64].requiredNodes = new int[,] { { 34, 1 } };
		mapData[64].spriteChanges = false;
		mapData[64].spriteName = "nodeShop";
		mapData[64].mapShopInfo = new MapShopInfo(new ShopItem[8]
        {
			new ShopItem(E.ShopItemTypes.KeyItem, 12),
			new ShopItem(E.ShopItemTypes.Gear, 56),
			new ShopItem(E.ShopItemTypes.Gear, 76),
			new ShopItem(E.ShopItemTypes.Gear, 70),
			new ShopItem(E.ShopItemTypes.Gear, 78),
			new ShopItem(E.ShopItemTypes.Item, 41),
			new ShopItem(E.ShopItemTypes.Item, 26),
			new ShopItem(E.ShopItemTypes.Item, 29)
		}, "insert text here", false);

		// Opens with stage 6-9 (node 44), the same stage Boss Rush names, though with 1 here and 2
		// there.
		mapData[65] = new MapNodeDef(65, "Dark Castle Merchant", E.NodeType.Shop, -1, -1, 0);
		mapData[65].desc = "That Lich is no joke, kid! Stock up! Let's make a deal!";
		mapData[65].lockedText = new string[2] { "Merchant", "Complete Dark Castle 6-9 to unlock." };
		mapData[65].areaName = "Dark Castle Merchant";
		mapData[65].isSecret = true;
		mapData[65].requiredNodes = new int[,] { { 44, 1 } };
		mapData[65].spriteChanges = false;
		mapData[65].spriteName = "nodeMerchant";
		mapData[65].mapShopInfo = new MapShopInfo(new ShopItem[8]
        {
			new ShopItem(E.ShopItemTypes.Gear, 114),
			new ShopItem(E.ShopItemTypes.Gear, 115),
			new ShopItem(E.ShopItemTypes.Gear, 113),
			new ShopItem(E.ShopItemTypes.Gear, 82),
			new ShopItem(E.ShopItemTypes.Spell, 13),
			new ShopItem(E.ShopItemTypes.Spell, 11),
			new ShopItem(E.ShopItemTypes.Item, 37),
			new ShopItem(E.ShopItemTypes.Item, 40)
		}, "insert text here", false);

		mapData[66] = new MapNodeDef(66, "Cemetary Secret Node", E.NodeType.Story, -1, -1, 0);
		mapData[66].desc = "Oh, you've found my lantern! I'd been trapped in this Forest, searching for it for so long... thank you! Your quest is noble, hero. Let me join you, and use my ghostly abilities to aid you in your battles!";
		mapData[66].areaName = "Cemetary Secret Node";
		mapData[66].isSecret = true;
		mapData[66].isHidden = true;
		// This hidden story node has two kinds of requirement: a requiredNodes row for the Giant
		// Bat boss (node 12) with 2 as the second number, and the requiredKeyItems entry below.
		mapData[66].requiredNodes = new int[,] { { 12, 2 } };
		// requiredKeyItems is set on no other node in the table.
		mapData[66].requiredKeyItems = new int[] { 15 };
		// Holds two found-prize IDs, 138 and 139. mapFoundPrize is also set on nodes 1, 61, 63 and
		// 67.
		mapData[66].mapFoundPrize = new int[] { 138, 139 };
		mapData[66].spriteChanges = false;
		mapData[66].spriteName = "nodeGrave";

		mapData[67] = new MapNodeDef(67, "Camp 6", E.NodeType.Story, -1, -1, 0);
		mapData[67].desc = "Dash, you've done it! You've defeated the Lich, but there's more to do! Try for a top score in Mini-Games and Challenges. Try the Classic Arena, where the challenge never ends! And look for new areas on the map in future updates. Have you gotten 100% on the World Map yet? -Love, Grandpa";
		mapData[67].lockedText = new string[2] { "Camp 6", "Defeat the Lich on the World Map to unlock." };
		mapData[67].areaName = "Camp 6";
		mapData[67].isSecret = true;
		// Requires the Lich (node 45), as Lich's Legion does. Camp 6 carries three found-prize
		// IDs, 140 to 142.
		mapData[67].requiredNodes = new int[,] { { 45, 1 } };
		mapData[67].mapFoundPrize = new int[] { 140, 141, 142 };
		mapData[67].spriteChanges = false;
		mapData[67].spriteName = "nodeCamp";
		mapData[67].spriteOffset = 155;

		// Dungeon stuff
		mapData[68] = new MapNodeDef(68, "Daily Dungeon", E.NodeType.Gamemode, 25, -1, 0);
		mapData[68].areaName = "Daily Dungeon";
		mapData[68].isSecret = false;
		mapData[68].spriteChanges = false;
		// Assigned after construction, so nodeType holds Dungeon from here on, whatever the
		// constructor did with the Gamemode value it was given.
		mapData[68].nodeType = E.NodeType.Dungeon;
		// This node requires nothing in this table and passes 25 and -1 as the fourth and fifth
		// arguments. Its sprite name, dungeonMap_0, also differs from the node-prefixed names the
		// other entries use.
		mapData[68].spriteName = "dungeonMap_0";
		
		// When GameDetails.isDebug is false, the table is built with no checks at all.
		if (GameDetails.isDebug)
		{
			// Validate that Chances and Tiers match for every MapNodeDef
			for (int nodeId = 0; nodeId < mapData.Length; nodeId++)
			{
				// Reads each slot directly. An unfilled slot would be null and the next line would
				// throw NullReferenceException, so this loop relies on all 69 slots being set
				// above.
				MapNodeDef toValidate = mapData[nodeId];
				int[,] tiers = toValidate.tierRewards;
				int[,] chances = toValidate.prizeChances;
				// Nodes with neither table are passed over. That covers every node except 46 to 51
				// and 53, provided MapNodeDef leaves both fields null when they are not set.
				if (tiers == null && chances == null) continue;
				
				// When exactly one of the two tables is present, this logs an error and moves on
				// to the next node without throwing, so construction still completes.
				if (chances == null)
					UnityEngine.Debug.LogError("[MapNodeData] Chances is null but Tiers is not");
				else if (tiers == null)
					UnityEngine.Debug.LogError("[MapNodeData] Tier is null but Chances is not");
				else
				{
					// GetLength(0) gives the row count; both tables return 4 on every scored node
					// above.
					int rowsTiers = tiers.GetLength(0);
					int rowsChances = chances.GetLength(0);
					// A row mismatch is only logged, and the column check below still runs for the
					// same node.
					if (rowsTiers != rowsChances)
						UnityEngine.Debug.LogError("[MapNodeData] Tier/Chances row number mismatch: "
						                       + rowsTiers + " VS " + rowsChances);
			
					// GetLength(1) gives the column count, which is 25 for both tables on every
					// scored node. Because int[,] is rectangular, a single column count stands for
					// every row, so this comparison only catches the two tables disagreeing with
					// each other. Uneven rows inside one table are already rejected by the
					// compiler.
					int colTiers = tiers.GetLength(1);
					int colChances = chances.GetLength(1);
					if (colTiers != colChances)
						UnityEngine.Debug.LogError("[MapNodeData] Tier/Chances column number mismatch: "
						                       + colTiers + " VS " + colChances);
				}
			}
		}

	}
}
