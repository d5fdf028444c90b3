/*
 * Builds the game's fixed table of level definitions when constructed. It creates a 106-slot array
 * of LevelDef and gives each slot an id equal to its position. It then fills slots 0 to 104 with
 * wave lists, scenery index, boss icon, music, rating times and event triggers. Apart from the id,
 * every value is a literal. Any field a slot leaves unset keeps whatever LevelDef supplies by
 * default. The array is public and read by index, so an entry's position is its identity and must
 * not shift when levels are added or reordered.
 */
using UnityEngine;

/// <summary>
/// Has no methods besides the constructor, so all of its data is reached through the public field
/// below, and each new instance builds its own fresh LevelDef objects and arrays.
/// </summary>
public class LevelData
{
	/// <summary>
	/// Sized for 106 entries, but only slots 0 to 104 are configured below, so slot 105 carries
	/// just the id from the loop. Assigning to index 106 or higher throws IndexOutOfRangeException,
	/// so adding a level means raising this length first. The field is public and not readonly, so
	/// any holder of a LevelData can replace the array or edit its entries.
	/// </summary>
	public LevelDef[] levelData = new LevelDef[106];
	
	//level / wave descriptions:
	//item - enemy type (level def IDs).
	//0 - gap
	//second set - item time  (23 - 23 seconds from start)
	//third set - item x/y (56.34 - 56% of the way along the x axis, 34% of the way along the y axis.
	//fourth set - bonus coins, score zones etc (future)
	
	public LevelData()
	{
		// Walks every slot before any named setting, so each levelData[n] used below is a fresh
		// LevelDef and its id already matches n.
		for (int cnt=0; cnt<levelData.Length;cnt++)
		{
			levelData[cnt] = new LevelDef();
			// The id equals the array position, for example levelData[42].id is 42, so a LevelDef
			// passed around on its own still carries its slot number.
			levelData[cnt].id = cnt;
		}
		
		//tutorial
		levelData[0].name = "Goblin Hills";
		// Levels 0 to 5 each end their list with their own index plus one: 0 ends with 1 and 5
		// ends with 6. The closing level of each numbered group below ends with the same value as
		// the matching level here, while the other group levels end with 9.
		levelData[0].waveIDs = new int[] {10, 11, 0, 12, 0, 1};
		levelData[0].bossIcon = "icon_bossOgre";
		// bossIconHits is assigned only on levels whose icon is icon_bossOgre, and every such
		// level (0, 7, 9 to 18 and 97) sets it to 2. All other levels keep the LevelDef default.
		levelData[0].bossIconHits = 2;
		// Only levels 0 to 5 set ratingTimes. Each is four ascending values beginning with 0, and
		// every later level keeps the default.
		levelData[0].ratingTimes = new int[4] {0, 30, 55, 80};
		// Each EventTrigger is built from two integers. This level has five, more than any other.
		// Levels that never assign eventTriggers keep the LevelDef default, so code reading it has
		// to allow for that value.
		levelData[0].eventTriggers = new EventTrigger[] {
			new EventTrigger(0,20), new EventTrigger(1,45), 
			new EventTrigger(10,20), new EventTrigger(14,25), new EventTrigger(23,65)};
		
		
		// Levels 1 to 5 follow one layout: a name, a wave list, and then matching scenery, icon
		// and character-screen settings.
		levelData[1].name = "Dark Forest";
		levelData[1].waveIDs = new int[] {14, 15, 31, 16, 17, 0, 2};
		// For levels 1 to 5, enviroPrefabIndex and charScreenIconID both equal the level's own
		// index. Level 0 sets neither, so it uses the LevelDef defaults for both.
		levelData[1].enviroPrefabIndex = 1;
		levelData[1].bossIcon = "icon_bossBat";
		levelData[1].charScreenIconID = 1;
		// Only levels 1 and 3 among 0 to 4 pick Adv2, and their later groups do the same. Levels
		// 0, 2 and 4 keep the default track.
		levelData[1].musicTrack = E.MusicList.Adv2;
		levelData[1].ratingTimes = new int[4] {0, 45, 65, 85};
		levelData[1].eventTriggers = new EventTrigger[] {new EventTrigger(22,20), 
			new EventTrigger(7,50), new EventTrigger(8,70)};
		
		
		levelData[2].name = "Gloom Caverns";
		// The value 31 appears twice in this list, and 31 and 32 recur across levels 1 to 4 and
		// 101 to 103.
		levelData[2].waveIDs = new int[] {18, 31, 19, 20, 31, 21, 0, 3};
		levelData[2].enviroPrefabIndex = 2;
		levelData[2].bossIcon = "icon_bossOoze";
		levelData[2].charScreenIconID = 2;
		levelData[2].ratingTimes = new int[4] {0, 55, 80, 110};
		levelData[2].eventTriggers = new EventTrigger[] 
		{new EventTrigger(17,10), new EventTrigger(3,30), new EventTrigger(24,65)};
		
		
		levelData[3].name = "Deadly Marsh";
		// Level 103 reuses this exact list with the final 4 dropped.
		levelData[3].waveIDs = new int[] {22, 31, 23, 24, 32, 25, 0, 4};
		levelData[3].enviroPrefabIndex = 3;
		levelData[3].bossIcon = "icon_bossSwamp";
		levelData[3].charScreenIconID = 3;
		levelData[3].musicTrack = E.MusicList.Adv2;
		levelData[3].ratingTimes = new int[4] {0, 55, 80, 120};
		levelData[3].eventTriggers = new EventTrigger[] {new EventTrigger(11,20), new EventTrigger(2,100)};
		
		
		levelData[4].name = "Castle";
		// Level 101 reuses this exact list with the final 5 dropped.
		levelData[4].waveIDs = new int[] {26, 32, 27, 28, 29, 0, 5};
		levelData[4].enviroPrefabIndex = 4;
		levelData[4].bossIcon = "icon_bossKnight";
		levelData[4].charScreenIconID = 4; 
		levelData[4].ratingTimes = new int[4] {0, 55, 80, 120};
		levelData[4].eventTriggers = new EventTrigger[] {new EventTrigger(4,30), new EventTrigger(12,65)};
		
		
		levelData[5].name = "Dark Castle";
		// With nine entries this is the longest list among levels 0 to 5. Most of its values
		// alternate between 30, 28 and 32.
		levelData[5].waveIDs = new int[] {30, 28, 32, 30, 32, 28, 30, 0, 6}; 
		levelData[5].enviroPrefabIndex = 5;
		levelData[5].bossIcon = "icon_bossLich";
		levelData[5].charScreenIconID = 5;
		// DarkCastle is the track for this level, for every level from 77 to 96, and for levels
		// 102 and 103.
		levelData[5].musicTrack = E.MusicList.DarkCastle;
		levelData[5].ratingTimes = new int[4] {0, 55, 80, 120};
		levelData[5].eventTriggers = new EventTrigger[] {new EventTrigger(6,25), new EventTrigger(5,50)};
		

		// This slot is the only one with isSpecial set. Its wave list holds only zeros.
		levelData[6].name = "Special 1"; 
		// Four zeros and nothing else, so this list contains no non-zero entry.
		levelData[6].waveIDs = new int[] {0, 0, 0, 0};
		levelData[6].enviroPrefabIndex = 6;
		levelData[6].isSpecial = true;

		
		//test waves for eval
		levelData[7].name = "Boss Test"; 
		// This test list puts 6 between two zeros. The value 6 is also the final entry of level 5
		// and of levels 86 and 96.
		levelData[7].waveIDs = new int[] {0, 6, 0}; 
		levelData[7].bossIcon = "icon_bossOgre";
		levelData[7].bossIconHits = 2;
		
		levelData[8].name = "World Test"; 
		// Sets no boss icon, so this slot keeps the LevelDef default for every field except name,
		// waveIDs and id.
		levelData[8].waveIDs = new int[] {0, 12, 9}; 
		
		//level group 1 start
		levelData[9].name = "Goblin Hills 1-1";
		// Levels 9 to 18 come in pairs that share a name: 9 and 10 are both "Goblin Hills 1-1". In
		// each pair the second list is longer; 10 has seven entries against 9's four. Names
		// therefore do not identify a level uniquely, and the index must be used instead.
		levelData[9].waveIDs = new int[] {0, 33, 0, 9}; 
		// Like level 0, group 1 sets no enviroPrefabIndex, charScreenIconID or musicTrack, so it
		// runs on the LevelDef defaults for all three.
		levelData[9].bossIcon = "icon_bossOgre";
		levelData[9].bossIconHits = 2;
		
		levelData[10].name = "Goblin Hills 1-1";
		levelData[10].waveIDs = new int[] {0, 33, 33, 0, 33, 33, 9}; 
		levelData[10].bossIcon = "icon_bossOgre";
		levelData[10].bossIconHits = 2;
		
		levelData[11].name = "Goblin Hills 1-2";
		levelData[11].waveIDs = new int[] {0, 33, 0, 35, 0, 9}; 
		levelData[11].bossIcon = "icon_bossOgre";
		levelData[11].bossIconHits = 2;
		// In this pair only the first level, 11, gets an event trigger. Level 12 keeps the
		// default.
		levelData[11].eventTriggers = new EventTrigger[] {new EventTrigger(15,25)};
		// ignoreStartSection is set on every level from 11 to 18 and on 97 and 98, but not on 9
		// and 10.
		levelData[11].ignoreStartSection = true;
		
		levelData[12].name = "Goblin Hills 1-2";
		levelData[12].waveIDs = new int[] {0, 33, 33, 0, 35, 35, 0, 9}; 
		levelData[12].bossIcon = "icon_bossOgre";
		levelData[12].bossIconHits = 2;
		levelData[12].ignoreStartSection = true;
		
		levelData[13].name = "Goblin Hills 1-3";
		levelData[13].waveIDs = new int[] {0, 10, 0, 13, 0, 9}; 
		levelData[13].bossIcon = "icon_bossOgre";
		levelData[13].bossIconHits = 2;
		levelData[13].eventTriggers = new EventTrigger[] {new EventTrigger(14,30)};
		levelData[13].ignoreStartSection = true;
		
		levelData[14].name = "Goblin Hills 1-3";
		levelData[14].waveIDs = new int[] {0, 10, 10, 0, 13, 13, 0, 9}; 
		levelData[14].bossIcon = "icon_bossOgre";
		levelData[14].bossIconHits = 2;
		levelData[14].ignoreStartSection = true;
		
		levelData[15].name = "Goblin Hills 1-4";
		levelData[15].waveIDs = new int[] {0, 10, 0, 10, 0, 13, 0, 35, 9}; 
		levelData[15].bossIcon = "icon_bossOgre";
		levelData[15].bossIconHits = 2;
		levelData[15].ignoreStartSection = true;
		
		levelData[16].name = "Goblin Hills 1-4";
		levelData[16].waveIDs = new int[] {0, 10, 10, 0, 13, 13, 0, 35, 35, 0, 9}; 
		levelData[16].bossIcon = "icon_bossOgre";
		levelData[16].bossIconHits = 2;
		levelData[16].ignoreStartSection = true;
		
		levelData[17].name = "Goblin Hills 1-5";
		// Levels 17 and 18 close group 1 and end with 1, like level 0. The earlier levels of the
		// group end with 9.
		levelData[17].waveIDs = new int[] {0, 11, 0, 12, 35, 0, 13, 10, 11, 0, 1}; 
		levelData[17].bossIcon = "icon_bossOgre";
		levelData[17].bossIconHits = 2;
		levelData[17].ignoreStartSection = true;
		
		levelData[18].name = "Goblin Hills 1-5";
		levelData[18].waveIDs = new int[] {0, 11, 11, 0, 12, 12, 35, 35, 0, 13, 13, 10, 10, 11, 0, 1}; 
		levelData[18].bossIcon = "icon_bossOgre";
		levelData[18].bossIconHits = 2;
		levelData[18].ignoreStartSection = true;
		
		//level group 2 start
		levelData[19].name = "Dark Forest 2-1";
		// Group 2 spans 19 to 30. Its names 2-1 to 2-6 are used for 19 to 24 and again for 25 to
		// 30, each time with a different list.
		levelData[19].waveIDs = new int[] {0, 40, 40, 0, 41, 40, 0, 9}; 
		levelData[19].enviroPrefabIndex = 1;
		levelData[19].bossIcon = "icon_bossBat"; 
		levelData[19].charScreenIconID = 1;
		levelData[19].musicTrack = E.MusicList.Adv2;
		// Levels 19 and 20 have identical wave lists, so the name and this single trigger are the
		// only differences between them.
		levelData[19].eventTriggers = new EventTrigger[] {new EventTrigger(7,60)};
		
		levelData[20].name = "Dark Forest 2-2";
		levelData[20].waveIDs = new int[] {0, 40, 40, 0, 41, 40, 0, 9}; 
		levelData[20].enviroPrefabIndex = 1;
		levelData[20].bossIcon = "icon_bossBat";
		levelData[20].charScreenIconID = 1; 
		levelData[20].musicTrack = E.MusicList.Adv2;
		levelData[20].eventTriggers = new EventTrigger[] {new EventTrigger(16,35)};
		
		levelData[21].name = "Dark Forest 2-3";
		// The first list in group 2 that opens with the pair 53, 53, a pattern that returns in
		// level 27.
		levelData[21].waveIDs = new int[] {0, 53, 53, 0, 14, 15, 16, 0, 9}; 
		levelData[21].enviroPrefabIndex = 1;
		levelData[21].bossIcon = "icon_bossBat";
		levelData[21].charScreenIconID = 1; 
		levelData[21].musicTrack = E.MusicList.Adv2;
		
		levelData[22].name = "Dark Forest 2-4";
		levelData[22].waveIDs = new int[] {0, 16, 16, 0, 17, 17, 14, 0, 9}; 
		levelData[22].enviroPrefabIndex = 1;
		levelData[22].bossIcon = "icon_bossBat";
		levelData[22].charScreenIconID = 1;
		levelData[22].musicTrack = E.MusicList.Adv2;
		
		levelData[23].name = "Dark Forest 2-5";
		levelData[23].waveIDs = new int[] {0, 15, 16, 16, 0, 17, 41, 0, 9}; 
		levelData[23].enviroPrefabIndex = 1;
		levelData[23].bossIcon = "icon_bossBat"; 
		levelData[23].charScreenIconID = 1;
		levelData[23].musicTrack = E.MusicList.Adv2;
		
		levelData[24].name = "Dark Forest 2-6";
		// Level 24 ends with 2, like level 1, and closes the first run of group 2.
		levelData[24].waveIDs = new int[] {0, 15, 15, 0, 16, 17, 0, 41, 40, 0, 2}; 
		levelData[24].enviroPrefabIndex = 1;
		levelData[24].bossIcon = "icon_bossBat";
		levelData[24].charScreenIconID = 1;
		levelData[24].musicTrack = E.MusicList.Adv2;
		
		levelData[25].name = "Dark Forest 2-1";
		// Second run of group 2. Levels 25 and 26 again share one identical list and differ only
		// in name.
		levelData[25].waveIDs = new int[] {0, 40, 40, 41, 0, 38, 41, 0, 40, 40, 0, 9}; 
		levelData[25].enviroPrefabIndex = 1;
		levelData[25].bossIcon = "icon_bossBat";
		levelData[25].charScreenIconID = 1;
		levelData[25].musicTrack = E.MusicList.Adv2;
		
		levelData[26].name = "Dark Forest 2-2";
		levelData[26].waveIDs = new int[] {0, 40, 40, 41, 0, 38, 41, 0, 40, 40, 0, 9}; 
		levelData[26].enviroPrefabIndex = 1;
		levelData[26].bossIcon = "icon_bossBat";
		levelData[26].charScreenIconID = 1;
		levelData[26].musicTrack = E.MusicList.Adv2;
		
		levelData[27].name = "Dark Forest 2-3";
		levelData[27].waveIDs = new int[] {0, 53, 53, 0, 53, 53, 0, 54, 55, 55, 0, 9}; 
		levelData[27].enviroPrefabIndex = 1;
		levelData[27].bossIcon = "icon_bossBat";
		levelData[27].charScreenIconID = 1;
		levelData[27].musicTrack = E.MusicList.Adv2;
		
		levelData[28].name = "Dark Forest 2-4";
		levelData[28].waveIDs = new int[] {0, 55, 55, 0, 56, 56, 53, 0, 9}; 
		levelData[28].enviroPrefabIndex = 1;
		levelData[28].bossIcon = "icon_bossBat";
		levelData[28].charScreenIconID = 1;
		levelData[28].musicTrack = E.MusicList.Adv2;
		// Level 28 is the only level in the second run of group 2 with an event trigger.
		levelData[28].eventTriggers = new EventTrigger[] {new EventTrigger(8,75)};
		
		levelData[29].name = "Dark Forest 2-5";
		levelData[29].waveIDs = new int[] {0, 41, 54, 0, 55, 55, 56, 0, 41, 0, 41, 0, 9}; 
		levelData[29].enviroPrefabIndex = 1;
		levelData[29].bossIcon = "icon_bossBat"; 
		levelData[29].charScreenIconID = 1;
		levelData[29].musicTrack = E.MusicList.Adv2;
		
		levelData[30].name = "Dark Forest 2-6";
		// Level 30 ends with 2 and closes the second run, with fifteen entries.
		levelData[30].waveIDs = new int[] {0, 38, 54, 0, 54, 55, 56, 0, 41, 41, 0, 40, 40, 0, 2}; 
		levelData[30].enviroPrefabIndex = 1;
		levelData[30].bossIcon = "icon_bossBat"; 
		levelData[30].charScreenIconID = 1;
		levelData[30].musicTrack = E.MusicList.Adv2;
		
		//level group 3 start
		levelData[31].name = "Gloom Caverns 3-1";
		// Group 3 spans 31 to 44. Names 3-1 to 3-7 are used for 31 to 37 and repeated for 38 to
		// 44. All fourteen use scenery and icon index 2 and keep the default music.
		levelData[31].waveIDs = new int[] {0, 43, 42, 0, 42, 43, 42, 0, 9}; 
		levelData[31].enviroPrefabIndex = 2;
		levelData[31].bossIcon = "icon_bossOoze";
		levelData[31].charScreenIconID = 2;
		
		levelData[32].name = "Gloom Caverns 3-2";
		levelData[32].waveIDs = new int[] {0, 43, 44, 42, 0, 44, 44, 0, 9}; 
		levelData[32].enviroPrefabIndex = 2;
		levelData[32].bossIcon = "icon_bossOoze";
		levelData[32].charScreenIconID = 2;
		// Levels 32 and 33 each carry one trigger, and no other level from 31 to 43 has one.
		levelData[32].eventTriggers = new EventTrigger[] {new EventTrigger(18,60)};
		
		levelData[33].name = "Gloom Caverns 3-3";
		levelData[33].waveIDs = new int[] {0, 45, 0, 46, 0, 45, 0, 9}; 
		levelData[33].enviroPrefabIndex = 2;
		levelData[33].bossIcon = "icon_bossOoze";
		levelData[33].charScreenIconID = 2;
		levelData[33].eventTriggers = new EventTrigger[] {new EventTrigger(3,60)};
		
		levelData[34].name = "Gloom Caverns 3-4";
		levelData[34].waveIDs = new int[] {0, 18, 19, 18, 0, 20, 21, 21, 0, 9}; 
		levelData[34].enviroPrefabIndex = 2;
		levelData[34].bossIcon = "icon_bossOoze";
		levelData[34].charScreenIconID = 2;
		
		levelData[35].name = "Gloom Caverns 3-5";
		levelData[35].waveIDs = new int[] {0, 18, 19, 0, 45, 0, 46, 21, 0, 9}; 
		levelData[35].enviroPrefabIndex = 2;
		levelData[35].bossIcon = "icon_bossOoze";
		levelData[35].charScreenIconID = 2;
		
		levelData[36].name = "Gloom Caverns 3-6";
		levelData[36].waveIDs = new int[] {0, 43, 18, 19, 0, 45, 0, 46, 21, 0, 9}; 
		levelData[36].enviroPrefabIndex = 2;
		levelData[36].bossIcon = "icon_bossOoze";
		levelData[36].charScreenIconID = 2;
		
		levelData[37].name = "Gloom Caverns 3-7";
		// Level 37 ends with 3, like level 2, and closes the first run of group 3.
		levelData[37].waveIDs = new int[] {0, 43, 18, 19, 0, 18, 45, 0, 46, 21, 0, 3}; 
		levelData[37].enviroPrefabIndex = 2;
		levelData[37].bossIcon = "icon_bossOoze";
		levelData[37].charScreenIconID = 2;
		
		levelData[38].name = "Gloom Caverns 3-1";
		// Second run of group 3, built mostly from values 57 to 64 with a few from the first run,
		// such as 44, 45 and 18.
		levelData[38].waveIDs = new int[] {0, 62, 61, 0, 61, 62, 0, 61, 0, 9}; 
		levelData[38].enviroPrefabIndex = 2;
		levelData[38].bossIcon = "icon_bossOoze";
		levelData[38].charScreenIconID = 2;
		
		levelData[39].name = "Gloom Caverns 3-2";
		levelData[39].waveIDs = new int[] {0, 62, 61, 0, 44, 44, 61, 0, 44, 44, 0, 44, 44, 0, 9}; 
		levelData[39].enviroPrefabIndex = 2;
		levelData[39].bossIcon = "icon_bossOoze";
		levelData[39].charScreenIconID = 2;
		
		levelData[40].name = "Gloom Caverns 3-3";
		levelData[40].waveIDs = new int[] {0, 63, 64, 0, 64, 63, 0, 45, 63, 64, 0, 9}; 
		levelData[40].enviroPrefabIndex = 2;
		levelData[40].bossIcon = "icon_bossOoze";
		levelData[40].charScreenIconID = 2;
		
		levelData[41].name = "Gloom Caverns 3-4";
		levelData[41].waveIDs = new int[] {0, 57, 58, 57, 0, 59, 60, 60, 0, 9}; 
		levelData[41].enviroPrefabIndex = 2;
		levelData[41].bossIcon = "icon_bossOoze";
		levelData[41].charScreenIconID = 2;
		
		levelData[42].name = "Gloom Caverns 3-5";
		levelData[42].waveIDs = new int[] {0, 58, 0, 63, 59, 0, 64, 60, 0, 9}; 
		levelData[42].enviroPrefabIndex = 2;
		levelData[42].bossIcon = "icon_bossOoze";
		levelData[42].charScreenIconID = 2;
		
		levelData[43].name = "Gloom Caverns 3-6";
		levelData[43].waveIDs = new int[] {0, 62, 57, 18, 0, 63, 59, 0, 64, 60, 0, 9}; 
		levelData[43].enviroPrefabIndex = 2;
		levelData[43].bossIcon = "icon_bossOoze";
		levelData[43].charScreenIconID = 2;
		
		levelData[44].name = "Gloom Caverns 3-7";
		// Level 44 ends with 3 and is the only level in this run with an event trigger.
		levelData[44].waveIDs = new int[] {0, 62, 57, 58, 0, 57, 63, 0, 59, 64, 60, 0, 3}; 
		levelData[44].enviroPrefabIndex = 2;
		levelData[44].bossIcon = "icon_bossOoze";
		levelData[44].charScreenIconID = 2;
		levelData[44].eventTriggers = new EventTrigger[] {new EventTrigger(13,60)};
		
		//level group 4 start
		levelData[45].name = "Deadly Marsh 4-1";
		// Group 4 spans 45 to 60. It sets musicTrack before bossIcon, unlike the other groups.
		// These are independent assignments, so the order changes nothing.
		levelData[45].waveIDs = new int[] {0, 47, 48, 0, 49, 47, 0, 9}; 
		levelData[45].enviroPrefabIndex = 3;
		levelData[45].musicTrack = E.MusicList.Adv2;
		levelData[45].bossIcon = "icon_bossSwamp";
		levelData[45].charScreenIconID = 3;
		levelData[45].eventTriggers = new EventTrigger[] {new EventTrigger(11,60)};
		
		levelData[46].name = "Deadly Marsh 4-2";
		levelData[46].waveIDs = new int[] {0, 47, 48, 0, 50, 49, 0, 9}; 
		levelData[46].enviroPrefabIndex = 3;
		levelData[46].musicTrack = E.MusicList.Adv2;
		levelData[46].bossIcon = "icon_bossSwamp";
		levelData[46].charScreenIconID = 3;
		
		levelData[47].name = "Deadly Marsh 4-3";
		// Levels 47 and 48 have identical lists; only their names and 47's trigger tell them
		// apart.
		levelData[47].waveIDs = new int[] {0, 47, 50, 0, 50, 49, 0, 47, 0, 9}; 
		levelData[47].enviroPrefabIndex = 3;
		levelData[47].musicTrack = E.MusicList.Adv2;
		levelData[47].bossIcon = "icon_bossSwamp";
		levelData[47].charScreenIconID = 3;
		levelData[47].eventTriggers = new EventTrigger[] {new EventTrigger(19,80)};
		
		levelData[48].name = "Deadly Marsh 4-4";
		levelData[48].waveIDs = new int[] {0, 47, 50, 0, 50, 49, 0, 47, 0, 9}; 
		levelData[48].enviroPrefabIndex = 3;
		levelData[48].musicTrack = E.MusicList.Adv2;
		levelData[48].bossIcon = "icon_bossSwamp";
		levelData[48].charScreenIconID = 3;
		
		levelData[49].name = "Deadly Marsh 4-5";
		levelData[49].waveIDs = new int[] {0, 47, 48, 0, 50, 49, 47, 0, 9}; 
		levelData[49].enviroPrefabIndex = 3;
		levelData[49].musicTrack = E.MusicList.Adv2;
		levelData[49].bossIcon = "icon_bossSwamp";
		levelData[49].charScreenIconID = 3;
		
		levelData[50].name = "Deadly Marsh 4-6";
		levelData[50].waveIDs = new int[] {0, 47, 0, 48, 0, 50, 49, 47, 51, 0, 9}; 
		levelData[50].enviroPrefabIndex = 3;
		levelData[50].musicTrack = E.MusicList.Adv2;
		levelData[50].bossIcon = "icon_bossSwamp";
		levelData[50].charScreenIconID = 3;
		
		levelData[51].name = "Deadly Marsh 4-7";
		levelData[51].waveIDs = new int[] {0, 51, 47, 0, 48, 0, 50, 49, 51, 0, 51, 0, 9}; 
		levelData[51].enviroPrefabIndex = 3;
		levelData[51].musicTrack = E.MusicList.Adv2;
		levelData[51].bossIcon = "icon_bossSwamp";
		levelData[51].charScreenIconID = 3;
		levelData[51].eventTriggers = new EventTrigger[] {new EventTrigger(2,60)};
		
		levelData[52].name = "Deadly Marsh 4-8";
		// Level 52 ends with 4, like level 3, and closes the first run of group 4.
		levelData[52].waveIDs = new int[] {0, 51, 47, 0, 48, 0, 50, 47, 51, 0, 51, 0, 4}; 
		levelData[52].enviroPrefabIndex = 3;
		levelData[52].musicTrack = E.MusicList.Adv2;
		levelData[52].bossIcon = "icon_bossSwamp";
		levelData[52].charScreenIconID = 3;
		
		levelData[53].name = "Deadly Marsh 4-1";
		// Second run of group 4. Its lists grow longer level by level, from fourteen entries here
		// to twenty-four in level 60.
		levelData[53].waveIDs = new int[] {0, 47, 48, 0, 49, 47, 0, 48, 47, 0, 48, 49, 0, 9}; 
		levelData[53].enviroPrefabIndex = 3;
		levelData[53].musicTrack = E.MusicList.Adv2;
		levelData[53].bossIcon = "icon_bossSwamp";
		levelData[53].charScreenIconID = 3;
		
		levelData[54].name = "Deadly Marsh 4-2";
		levelData[54].waveIDs = new int[] {0, 47, 47, 0, 48, 48, 0, 49, 50, 0, 49, 50, 49, 0, 9}; 
		levelData[54].enviroPrefabIndex = 3;
		levelData[54].musicTrack = E.MusicList.Adv2;
		levelData[54].bossIcon = "icon_bossSwamp";
		levelData[54].charScreenIconID = 3;
		
		levelData[55].name = "Deadly Marsh 4-3";
		levelData[55].waveIDs = new int[] {0, 47, 50, 47, 0, 48, 50, 0, 47, 50, 49, 0, 48, 47, 0, 9}; 
		levelData[55].enviroPrefabIndex = 3;
		levelData[55].musicTrack = E.MusicList.Adv2;
		levelData[55].bossIcon = "icon_bossSwamp";
		levelData[55].charScreenIconID = 3;
		
		levelData[56].name = "Deadly Marsh 4-4";
		levelData[56].waveIDs = new int[] {0, 47, 50, 47, 0, 48, 50, 48, 0, 50, 49, 0, 48, 47, 0, 9}; 
		levelData[56].enviroPrefabIndex = 3;
		levelData[56].musicTrack = E.MusicList.Adv2;
		levelData[56].bossIcon = "icon_bossSwamp";
		levelData[56].charScreenIconID = 3;
		
		levelData[57].name = "Deadly Marsh 4-5";
		levelData[57].waveIDs = new int[] {0, 47, 47, 0, 48, 48, 0, 50, 50, 0, 49, 49, 0, 47, 47, 0, 9}; 
		levelData[57].enviroPrefabIndex = 3;
		levelData[57].musicTrack = E.MusicList.Adv2;
		levelData[57].bossIcon = "icon_bossSwamp";
		levelData[57].charScreenIconID = 3;
		
		levelData[58].name = "Deadly Marsh 4-6";
		levelData[58].waveIDs = new int[] {0, 47, 47, 0, 48, 48, 0, 50, 50, 0, 49, 49, 0, 47, 47, 51, 51, 0, 9}; 
		levelData[58].enviroPrefabIndex = 3;
		levelData[58].musicTrack = E.MusicList.Adv2;
		levelData[58].bossIcon = "icon_bossSwamp";
		levelData[58].charScreenIconID = 3;
		
		levelData[59].name = "Deadly Marsh 4-7";
		levelData[59].waveIDs = new int[] {0, 51, 51, 0, 47, 47, 0, 48, 48, 0, 50, 50, 0, 49, 49, 0, 51, 51, 0, 51, 51, 0, 9}; 
		levelData[59].enviroPrefabIndex = 3;
		levelData[59].musicTrack = E.MusicList.Adv2;
		levelData[59].bossIcon = "icon_bossSwamp";
		levelData[59].charScreenIconID = 3;
		
		levelData[60].name = "Deadly Marsh 4-8";
		// With twenty-four entries this is the longest wave list in the table. It ends with 4 and
		// closes group 4.
		levelData[60].waveIDs = new int[] {0, 48, 49, 51, 51, 0, 47, 47, 0, 48, 48, 0, 50, 50, 0, 47, 47, 51, 51, 0, 51, 51, 0, 4}; 
		levelData[60].enviroPrefabIndex = 3;
		levelData[60].musicTrack = E.MusicList.Adv2;
		levelData[60].bossIcon = "icon_bossSwamp";
		levelData[60].charScreenIconID = 3;
		
		//level group 5 start
		levelData[61].name = "Castle 5-1";
		// Group 5 spans 61 to 76, with names 5-1 to 5-8 used twice. It keeps the default music and
		// uses scenery and icon index 4.
		levelData[61].waveIDs = new int[] {0, 26, 26, 26, 26, 0, 26, 26, 26, 0, 9}; 
		levelData[61].enviroPrefabIndex = 4;
		levelData[61].bossIcon = "icon_bossKnight";
		levelData[61].charScreenIconID = 4;
		levelData[61].eventTriggers = new EventTrigger[] {new EventTrigger(20,60)};
		
		levelData[62].name = "Castle 5-2";
		// Starts with a non-zero value instead of 0, as do levels 63, 74, 78, 81, 88 and 91 and
		// most of levels 0 to 5.
		levelData[62].waveIDs = new int[] {26, 26, 0, 26, 26, 0, 26, 26, 0, 26, 26, 0, 9}; 
		levelData[62].enviroPrefabIndex = 4;
		levelData[62].bossIcon = "icon_bossKnight";
		levelData[62].charScreenIconID = 4;
		levelData[62].eventTriggers = new EventTrigger[] {new EventTrigger(4,60)};
		
		levelData[63].name = "Castle 5-3";
		levelData[63].waveIDs = new int[] {26, 27, 0, 26, 27, 0, 26, 27, 0, 26, 26, 0, 9}; 
		levelData[63].enviroPrefabIndex = 4;
		levelData[63].bossIcon = "icon_bossKnight";
		levelData[63].charScreenIconID = 4; 
		
		levelData[64].name = "Castle 5-4";
		// Levels 64 and 65 have identical lists and no triggers, so they differ only by name.
		levelData[64].waveIDs = new int[] {0, 26, 27, 0, 26, 27, 0, 26, 27, 0, 26, 27, 26, 0, 9}; 
		levelData[64].enviroPrefabIndex = 4;
		levelData[64].bossIcon = "icon_bossKnight";
		levelData[64].charScreenIconID = 4; 
		
		levelData[65].name = "Castle 5-5";
		levelData[65].waveIDs = new int[] {0, 26, 27, 0, 26, 27, 0, 26, 27, 0, 26, 27, 26, 0, 9}; 
		levelData[65].enviroPrefabIndex = 4;
		levelData[65].bossIcon = "icon_bossKnight";
		levelData[65].charScreenIconID = 4; 
		
		levelData[66].name = "Castle 5-6";
		levelData[66].waveIDs = new int[] {0, 26, 26, 0, 27, 28, 0, 27, 28, 0, 26, 26, 28, 0, 9}; 
		levelData[66].enviroPrefabIndex = 4;
		levelData[66].bossIcon = "icon_bossKnight";
		levelData[66].charScreenIconID = 4; 
		
		levelData[67].name = "Castle 5-7";
		levelData[67].waveIDs = new int[] {0, 26, 27, 0, 28, 29, 0, 26, 27, 0, 28, 29, 0, 9}; 
		levelData[67].enviroPrefabIndex = 4;
		levelData[67].bossIcon = "icon_bossKnight";
		levelData[67].charScreenIconID = 4; 
		
		levelData[68].name = "Castle 5-8";
		// Level 68 ends with 5, like level 4, and closes the first run of group 5.
		levelData[68].waveIDs = new int[] {0, 27, 28, 29, 0, 26, 27, 0, 28, 29, 0, 28, 0, 5}; 
		levelData[68].enviroPrefabIndex = 4;
		levelData[68].bossIcon = "icon_bossKnight";
		levelData[68].charScreenIconID = 4;

		levelData[69].name = "Castle 5-1";
		// Second run of group 5. Its lists draw mainly on 69 to 72 where the first run used 26 to
		// 29, with an occasional 26 or 28 mixed in.
		levelData[69].waveIDs = new int[] {0, 69, 69, 0, 69, 69, 0, 69, 69, 0, 69, 69, 0, 9}; 
		levelData[69].enviroPrefabIndex = 4;
		levelData[69].bossIcon = "icon_bossKnight";
		levelData[69].charScreenIconID = 4;
		
		levelData[70].name = "Castle 5-2";
		levelData[70].waveIDs = new int[] {0, 69, 69, 0, 69, 69, 0, 26, 69, 69, 0, 69, 69, 0, 9}; 
		levelData[70].enviroPrefabIndex = 4;
		levelData[70].bossIcon = "icon_bossKnight";
		levelData[70].charScreenIconID = 4; 
		
		levelData[71].name = "Castle 5-3";
		// Levels 71 and 72 are identical apart from their names. Level 73 differs from them only
		// in a single entry, 28 in place of 26.
		levelData[71].waveIDs = new int[] {0, 69, 70, 0, 69, 70, 0, 69, 26, 70, 0, 69, 69, 0, 9}; 
		levelData[71].enviroPrefabIndex = 4;
		levelData[71].bossIcon = "icon_bossKnight";
		levelData[71].charScreenIconID = 4; 
		
		levelData[72].name = "Castle 5-4";
		levelData[72].waveIDs = new int[] {0, 69, 70, 0, 69, 70, 0, 69, 26, 70, 0, 69, 69, 0, 9}; 
		levelData[72].enviroPrefabIndex = 4;
		levelData[72].bossIcon = "icon_bossKnight";
		levelData[72].charScreenIconID = 4; 
		
		levelData[73].name = "Castle 5-5";
		levelData[73].waveIDs = new int[] {0, 69, 70, 0, 69, 70, 0, 69, 28, 70, 0, 69, 69, 0, 9}; 
		levelData[73].enviroPrefabIndex = 4;
		levelData[73].bossIcon = "icon_bossKnight";
		levelData[73].charScreenIconID = 4; 
		
		levelData[74].name = "Castle 5-6";
		levelData[74].waveIDs = new int[] {69, 69, 0, 70, 71, 0, 70, 71, 0, 69, 69, 70, 0, 9}; 
		levelData[74].enviroPrefabIndex = 4;
		levelData[74].bossIcon = "icon_bossKnight";
		levelData[74].charScreenIconID = 4; 
		
		levelData[75].name = "Castle 5-7";
		levelData[75].waveIDs = new int[] {0, 69, 70, 0, 71, 72, 0, 69, 70, 0, 71, 72, 0, 9}; 
		levelData[75].enviroPrefabIndex = 4;
		levelData[75].bossIcon = "icon_bossKnight";
		levelData[75].charScreenIconID = 4; 
		
		levelData[76].name = "Castle 5-8";
		// Level 76 ends with 5 and closes group 5.
		levelData[76].waveIDs = new int[] {0, 70, 71, 0, 72, 0, 69, 70, 0, 71, 72, 0, 71, 0, 5}; 
		levelData[76].enviroPrefabIndex = 4;
		levelData[76].bossIcon = "icon_bossKnight";
		levelData[76].charScreenIconID = 4;
		
		//level group 6 start
		levelData[77].name = "Dark Castle 6-1";
		// Group 6 spans 77 to 96. Names 6-1 to 6-10 are used for 77 to 86 and repeated for 87 to
		// 96.
		levelData[77].waveIDs = new int[] {0, 26, 26, 0, 27, 28, 0, 29, 30, 0, 9}; 
		levelData[77].enviroPrefabIndex = 5;
		levelData[77].bossIcon = "icon_bossLich";
		levelData[77].musicTrack = E.MusicList.DarkCastle;
		levelData[77].charScreenIconID = 5;
		// Level 77 is the only level in group 6 with two triggers. Only 78 and 86 have one each.
		levelData[77].eventTriggers = new EventTrigger[] {new EventTrigger(12,60), new EventTrigger(21,20)};
		
		levelData[78].name = "Dark Castle 6-2";
		levelData[78].waveIDs = new int[] {26, 26, 0, 27, 0, 28, 29, 30, 0, 9}; 
		levelData[78].enviroPrefabIndex = 5;
		levelData[78].bossIcon = "icon_bossLich";
		levelData[78].musicTrack = E.MusicList.DarkCastle;
		levelData[78].charScreenIconID = 5;
		levelData[78].eventTriggers = new EventTrigger[] {new EventTrigger(5,60)};
		
		levelData[79].name = "Dark Castle 6-3";
		levelData[79].waveIDs = new int[] {0, 26, 26, 0, 27, 0, 28, 29, 30, 0, 9}; 
		levelData[79].enviroPrefabIndex = 5;
		levelData[79].bossIcon = "icon_bossLich";
		levelData[79].musicTrack = E.MusicList.DarkCastle;
		levelData[79].charScreenIconID = 5;
		
		levelData[80].name = "Dark Castle 6-4";
		levelData[80].waveIDs = new int[] {0, 26, 26, 0, 27, 26, 0, 28, 29, 30, 0, 9}; 
		levelData[80].enviroPrefabIndex = 5;
		levelData[80].bossIcon = "icon_bossLich";
		levelData[80].musicTrack = E.MusicList.DarkCastle;
		levelData[80].charScreenIconID = 5;
		
		levelData[81].name = "Dark Castle 6-5";
		levelData[81].waveIDs = new int[] {26, 26, 0, 27, 26, 0, 28, 29, 0, 26, 30, 0, 9}; 
		levelData[81].enviroPrefabIndex = 5;
		levelData[81].bossIcon = "icon_bossLich";
		levelData[81].musicTrack = E.MusicList.DarkCastle;
		levelData[81].charScreenIconID = 5;
		
		levelData[82].name = "Dark Castle 6-6";
		levelData[82].waveIDs = new int[] {0, 26, 26, 0, 27, 30, 0, 28, 30, 0, 30, 0, 9}; 
		levelData[82].enviroPrefabIndex = 5;
		levelData[82].bossIcon = "icon_bossLich";
		levelData[82].musicTrack = E.MusicList.DarkCastle;
		levelData[82].charScreenIconID = 5;
		
		levelData[83].name = "Dark Castle 6-7";
		levelData[83].waveIDs = new int[] {0, 26, 26, 0, 27, 26, 30, 0, 28, 30, 0, 30, 0, 9}; 
		levelData[83].enviroPrefabIndex = 5;
		levelData[83].bossIcon = "icon_bossLich";
		levelData[83].musicTrack = E.MusicList.DarkCastle;
		levelData[83].charScreenIconID = 5;
		
		levelData[84].name = "Dark Castle 6-8";
		levelData[84].waveIDs = new int[] {0, 30, 27, 0, 26, 30, 0, 28, 30, 0, 30, 0, 9}; 
		levelData[84].enviroPrefabIndex = 5;
		levelData[84].bossIcon = "icon_bossLich";
		levelData[84].musicTrack = E.MusicList.DarkCastle;
		levelData[84].charScreenIconID = 5;
		
		levelData[85].name = "Dark Castle 6-9";
		levelData[85].waveIDs = new int[] {0, 30, 27, 0, 29, 30, 0, 28, 30, 0, 30, 0, 9};
		levelData[85].enviroPrefabIndex = 5;
		levelData[85].bossIcon = "icon_bossLich";
		levelData[85].musicTrack = E.MusicList.DarkCastle;
		levelData[85].charScreenIconID = 5;
		
		levelData[86].name = "Dark Castle 6-10";
		// Level 86 ends with 6, like level 5, and closes the first run of group 6.
		levelData[86].waveIDs = new int[] {0, 30, 27, 29, 30, 0, 28, 30, 0, 30, 0, 6}; 
		levelData[86].enviroPrefabIndex = 5;
		levelData[86].bossIcon = "icon_bossLich";
		levelData[86].musicTrack = E.MusicList.DarkCastle;
		levelData[86].charScreenIconID = 5;
		levelData[86].eventTriggers = new EventTrigger[] {new EventTrigger(6,30)};
		
		levelData[87].name = "Dark Castle 6-1";
		// Second run of group 6. It swaps the first run's 26 to 29 for 69 to 72 and keeps 30,
		// which appears more often as the run goes on.
		levelData[87].waveIDs = new int[] {0, 69, 69, 0, 70, 71, 72, 0, 30, 30, 0, 9}; 
		levelData[87].enviroPrefabIndex = 5;
		levelData[87].bossIcon = "icon_bossLich";
		levelData[87].musicTrack = E.MusicList.DarkCastle;
		levelData[87].charScreenIconID = 5;
		
		levelData[88].name = "Dark Castle 6-2";
		levelData[88].waveIDs = new int[] {69, 69, 0, 70, 0, 71, 72, 0, 30, 30, 0, 9}; 
		levelData[88].enviroPrefabIndex = 5;
		levelData[88].bossIcon = "icon_bossLich";
		levelData[88].musicTrack = E.MusicList.DarkCastle;
		levelData[88].charScreenIconID = 5;
		
		levelData[89].name = "Dark Castle 6-3";
		levelData[89].waveIDs = new int[] {0, 69, 69, 0, 70, 0, 71, 72, 0, 30, 30, 0, 9}; 
		levelData[89].enviroPrefabIndex = 5;
		levelData[89].bossIcon = "icon_bossLich";
		levelData[89].musicTrack = E.MusicList.DarkCastle;
		levelData[89].charScreenIconID = 5;
		
		levelData[90].name = "Dark Castle 6-4";
		levelData[90].waveIDs = new int[] {0, 69, 69, 0, 70, 69, 0, 71, 72, 0, 30, 30, 0, 9}; 
		levelData[90].enviroPrefabIndex = 5;
		levelData[90].bossIcon = "icon_bossLich";
		levelData[90].musicTrack = E.MusicList.DarkCastle;
		levelData[90].charScreenIconID = 5;
		
		levelData[91].name = "Dark Castle 6-5";
		levelData[91].waveIDs = new int[] {69, 69, 0, 70, 69, 0, 71, 72, 69, 0, 30, 30, 0, 9}; 
		levelData[91].enviroPrefabIndex = 5;
		levelData[91].bossIcon = "icon_bossLich";
		levelData[91].musicTrack = E.MusicList.DarkCastle;
		levelData[91].charScreenIconID = 5;
		
		levelData[92].name = "Dark Castle 6-6";
		levelData[92].waveIDs = new int[] {0, 69, 69, 0, 70, 30, 30, 0, 71, 30, 30, 0, 30, 30, 0, 9}; 
		levelData[92].enviroPrefabIndex = 5;
		levelData[92].bossIcon = "icon_bossLich";
		levelData[92].musicTrack = E.MusicList.DarkCastle;
		levelData[92].charScreenIconID = 5;
		
		levelData[93].name = "Dark Castle 6-7";
		levelData[93].waveIDs = new int[] {0, 69, 69, 0, 70, 69, 30, 0, 30, 71, 30, 0, 30, 30, 0, 30, 30, 0, 9}; 
		levelData[93].enviroPrefabIndex = 5;
		levelData[93].bossIcon = "icon_bossLich";
		levelData[93].musicTrack = E.MusicList.DarkCastle;
		levelData[93].charScreenIconID = 5;
		
		levelData[94].name = "Dark Castle 6-8";
		levelData[94].waveIDs = new int[] {0, 69, 69, 0, 70, 69, 0, 30, 0, 30, 71, 30, 0, 30, 0, 30, 0, 30, 30, 0, 9}; 
		levelData[94].enviroPrefabIndex = 5;
		levelData[94].bossIcon = "icon_bossLich";
		levelData[94].musicTrack = E.MusicList.DarkCastle;
		levelData[94].charScreenIconID = 5;
		
		levelData[95].name = "Dark Castle 6-9";
		levelData[95].waveIDs = new int[] {0, 30, 30, 70, 0, 72, 30, 30, 0, 71, 30, 30, 0, 30, 30, 0, 9};
		levelData[95].enviroPrefabIndex = 5;
		levelData[95].bossIcon = "icon_bossLich";
		levelData[95].musicTrack = E.MusicList.DarkCastle;
		levelData[95].charScreenIconID = 5;
		
		levelData[96].name = "Dark Castle 6-10";
		// This list matches level 95's entry for entry except the last, which is 6 here and 9
		// there.
		levelData[96].waveIDs = new int[] {0, 30, 30, 70, 0, 72, 30, 30, 0, 71, 30, 30, 0, 30, 30, 0, 6}; 
		levelData[96].enviroPrefabIndex = 5;
		levelData[96].bossIcon = "icon_bossLich";
		levelData[96].musicTrack = E.MusicList.DarkCastle;
		levelData[96].charScreenIconID = 5;
		
		
		// Levels 97 to 104 stand apart from the numbered groups. This list is the only one among
		// 97 to 100 that ends with a non-zero value, 74.
		levelData[97].name = "Goblin Horde";
		levelData[97].waveIDs = new int[] {0, 77, 0, 75, 0, 79, 0, 78, 0, 76, 0, 74};
		// In each of levels 97 to 100, loopWaveIndex is 6. These lists are twelve or fifteen
		// entries long, and position 6 of each is a 0 entry: here it is the 0 between 79 and 78.
		levelData[97].loopWaveIndex = 6;
		levelData[97].bossIcon = "icon_bossOgre";
		levelData[97].bossIconHits = 2;
		levelData[97].ignoreStartSection = true;
		
		levelData[98].name = "Bat Battalion";
		// Alternates 0 with seven values from 82 to 88. Together with 97, this is one of only two
		// levels after 18 that set ignoreStartSection.
		levelData[98].waveIDs = new int[] {0, 85, 0, 83, 0, 86, 0, 87, 0, 88, 0, 84, 0, 82, 0}; 
		levelData[98].loopWaveIndex = 6;
		levelData[98].bossIcon = "icon_bossBat";
		levelData[98].enviroPrefabIndex = 1;
		levelData[98].ignoreStartSection = true;
		levelData[98].musicTrack = E.MusicList.Adv2;
		
		levelData[99].name = "Gloom Caverns Challenge";
		// Alternates 0 with the consecutive values 89 to 95. Level 100 does the same with 96 to
		// 102.
		levelData[99].waveIDs = new int[] {0, 89, 0, 90, 0, 91, 0, 92, 0, 93, 0, 94, 0, 95, 0};
		levelData[99].loopWaveIndex = 6;
		levelData[99].bossIcon = "icon_bossOoze";
		levelData[99].enviroPrefabIndex = 2;
		
		levelData[100].name = "Deadly Marsh Challenge";
		levelData[100].waveIDs = new int[] {0, 96, 0, 97, 0, 98, 0, 99, 0, 100, 0, 101, 0, 102, 0};
		levelData[100].loopWaveIndex = 6;
		levelData[100].bossIcon = "icon_bossSwamp";
		levelData[100].enviroPrefabIndex = 3;
		levelData[100].musicTrack = E.MusicList.Adv2;
		
		levelData[101].name = "Castle Crusade";
		// Same list as level 4 minus its final 5. It sets no music, so it keeps the default track.
		levelData[101].waveIDs = new int[] {26, 32, 27, 28, 29, 0};
		levelData[101].bossIcon = "icon_bossKnight";
		levelData[101].enviroPrefabIndex = 4;
		
		levelData[102].name = "Lich's Legion";
		// The shortest list among 97 to 104, with two non-zero values each surrounded by zeros.
		levelData[102].waveIDs = new int[] {0, 80, 0, 81, 0};
		levelData[102].bossIcon = "icon_bossLich";
		levelData[102].enviroPrefabIndex = 5;
		levelData[102].musicTrack = E.MusicList.DarkCastle;
		
		levelData[103].name = "Boss Rush Challenge";
		// Same list as level 3 minus its final 4, paired here with the lich icon and scenery index
		// 5.
		levelData[103].waveIDs = new int[] {22, 31, 23, 24, 32, 25, 0};
		levelData[103].bossIcon = "icon_bossLich";
		levelData[103].enviroPrefabIndex = 5;
		levelData[103].musicTrack = E.MusicList.DarkCastle;
		
		// Assigns no waveIDs and no bossIcon, so both keep the LevelDef defaults.
		levelData[104].name = "Target Range";
		// Scenery index 7 and the Minigame track are each used only by this level.
		levelData[104].enviroPrefabIndex = 7;
		levelData[104].musicTrack = E.MusicList.Minigame;
	}
	
	
}
