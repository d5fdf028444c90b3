/*
 * Drives a three-step tutorial and an intro screen. Instructions shows one help text and spawns a
 * tap-ring prefab per step. DidInteraction accepts the step's expected action, plays a success
 * sound, shows the complete sprite and removes the ring. Update then moves to the next step once
 * completeThreshold seconds have passed. PanelIntro restarts four panel tweens and reveals its
 * continue button after a delay, and ButtonIntroContinue starts the game with the first game mode.
 */
using UnityEngine;

public class Instructions:Panel
{
	GameObject prefabTapRing;
	UILabel labelInstructions;
	UISprite spriteComplete;
	int index;
	float timer;
	bool isShowing;
	bool completeShown;
	/// <summary>
	/// helpText and ringPos are indexed by tutorial step, and indexActions gives the action code
	/// DidInteraction must receive at that step; each holds three entries, matching the index &gt;=
	/// 3 end check in Update.
	/// </summary>
	string[] helpText = new string[]{"Tap right to attack","Tap left to block","Hold attack to release a magical charge!"};
	int[] ringCount = new int[]{3,1,2};
	int[] indexActions = new int[]{0,1,2};
	float completeThreshold = 1.0f;//1 second
	GameObject rings;
	Vector3[] ringPos = new Vector3[]{new Vector3(1.25f,0,0),new Vector3(-1.25f,0,0),new Vector3(1.25f,0,0)};
	public override void Awake()
	{
		base.Awake();
		prefabTapRing = (GameObject)Resources.Load("Prefabs/prefabTapRing");
		labelInstructions = transform.Find("labelInstructions").GetComponent<UILabel>();
		spriteComplete = transform.Find("spriteComplete").GetComponent<UISprite>();
	}
	void Start()
	{
		spriteComplete.gameObject.SetActive(false);
		Hide();
	}

	public void DidInteraction(int action)
	{
		// Only the action expected for the current step counts. A match restarts timer, so Update
		// advances completeThreshold seconds later: success at step 0 leads to step 1 about one
		// second later, with the ring at x -1.25 and the block hint.
		if(action == indexActions[index])
		{
			Game.SoundM.Play2DSound(E.SoundList.PlayerActionSuccess,1,1);
			spriteComplete.gameObject.SetActive(true);
			timer = 0;
			completeShown = true;
			if(rings != null)
			{
				Destroy(rings);
			}
		}
	}
	public void Update()
	{
		timer += Game.Clock.deltaTime;
		if(timer > completeThreshold && completeShown == true)
		{
			completeShown = false;
			spriteComplete.gameObject.SetActive(false);
			index ++;
			// After the third step the tutorial is flagged as seen, the HUD replaces this panel
			// and the level is started.
			if(index >= 3)
			{
				Game.PlayerM.CurPlayer.sawTutorial = true;
				Game.PlayerM.Controller.AnimCheer();

				Hide();
				Game.UI.ShowPanel(UIManager.Panels.HUD, null);
				Game.instructionsActive = false;
				Game.PlayerM.justSawTutorialDontResetLevelPos = true;
				Game.InitLevel();
			}
			else
			{
				CreateRings(index);
			}
		}
	}
	public override void Init(Context ctx = null)
	{
		base.Init();

		index = 0;
		timer = 0;
		isShowing = true;
		completeShown = false;
		CreateRings(index);

		//initialize base
		gameObject.SetActive(true);
		Game.instructionsActive = true;

	}

	public override void Hide() 
	{
		isShowing = false;
		gameObject.SetActive(false);
	}

	public void CreateRings(int newIndex)
	{
		rings = Instantiate(prefabTapRing,ringPos[newIndex],Quaternion.identity) as GameObject;
		labelInstructions.text = helpText[newIndex];
	}
}

public class ButtonIntroContinue:ButtonNGUI
{
	
	public override void OnClick()
	{
		base.OnClick();
		Game.StartGame(Game.Data.gameModes.gameModeData[0]);
		Game.SoundM.Play2DSound(E.SoundList.UINewBest,1,1);
	}
}

public class PanelIntro:Panel
{
	float timer;
	UILabel labelTap;
	float delay = 2.0f;
	TweenPosition[] spritePanels = new TweenPosition[4];
	Transform buttonContinue;
	public override void Awake()
	{
		base.Awake();
		labelTap = transform.Find("labelTap").GetComponent<UILabel>();
		buttonContinue = transform.Find("buttonContinue");
		for(int i = 0; i < spritePanels.Length; i ++)
		{
			spritePanels[i] = transform.Find("spritePanel"+(i+1).ToString()).GetComponent<TweenPosition>();
		}
	}

	void Start()
	{
		Hide();
	}

	void Update()
	{
		timer += Game.Clock.deltaTime;
		// Timer only runs while the panel is active, because Unity skips Update on inactive
		// objects. Init zeroes it, so the button and tap label reappear two seconds after each
		// showing.
		buttonContinue.gameObject.SetActive(timer > delay);
		labelTap.gameObject.SetActive(timer > delay);
	}
	public override void Init(Context ctx = null)
	{
		//initialize base
		gameObject.SetActive(true);
		
		//initialize class
		labelTap.gameObject.SetActive(false);
		buttonContinue.gameObject.SetActive(false);
		timer = 0;
		for(int i = 0; i < spritePanels.Length; i ++)
		{
			spritePanels[i].enabled = true;
			spritePanels[i].ResetToBeginning();
		}
	}


	public override void Hide() 
	{
		gameObject.SetActive(false);
	}
}	
