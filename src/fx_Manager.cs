/*
 * Pooled visual effects for the game scene and HUD: FXInit builds fixed-size arrays of inactive,
 * pre-instantiated objects for coins, run smoke, floating labels, splats, gib particles and
 * frame-animated sprites, and Tick advances each live entry once per frame. Spawn methods take the
 * first entry whose LifeTime is zero through FXFindDead, set it up and show it through FXRevive,
 * and do nothing when the pool is full. Timers advance until they exceed LifeTime, then FXKill
 * zeroes LifeTime and hides the object, which frees it again. FXInit must run before Tick, any
 * Spawn call or FXKillAll, because every pool is null until then.
 */
using System;
using UnityEngine;

public static class FXManager
{
	// ================================
	// Common
	// ================================
	private  const string kPathPrefabs = "Prefabs/FX/";
	private  const string kPathSprites = "Sprites/FX/";
	private  const string kPathUI		= "UI/";

	/// <summary>
	/// World-space parent created by FXInit; every scene pool is instantiated under it, so it must
	/// exist before those pools are built.
	/// </summary>
	public   static Transform FXSceneParent;
	/// <summary>
	/// HUD parent placed under "UI Root/Camera/panelHUD"; label objects live here instead of under
	/// the scene parent.
	/// </summary>
	public   static Transform FXUIParent;

	// ================================
	// Smoke
	// ================================
	private const int kSmokeCapacity 									= 10;
	// --------------------------------
	private class	FXRunSmoke					: FXBase
	{
		public 		SpriteRenderer				Renderer;
		public 		float						Rotation;
		public 		float						MaxScale;
		/// <summary>
		/// Current uniform scale, recomputed each tick from elapsed fraction of life, MaxScale and
		/// the player's scale attribute.
		/// </summary>
		public 		float						Scale;
		public 		float						Alpha;
	}
	// --------------------------------
	private	static  FXRunSmoke[]				FXSmokes;

	// ================================
	// Labels
	// ================================
	private const int kLabelCapacity			= 15;
	private const int kDamageLabelFontSize 		= 62;
	private const int kScrollLabelFontSize		= 46;
	private	const float kLabelLifeTime			= 0.8f;
	// --------------------------------
	private class	FXLabel						: FXBase
	{
		public 		UILabel						Label;
		/// <summary>
		/// Multiplier on vertical velocity that falls by 2 per second; once it goes below zero the
		/// label reverses and drifts down.
		/// </summary>
		public  	float						Force;
		public  	Vector2						Velocity;
	}
	// --------------------------------
	private	static  FXLabel[]					FXLabels;

	// ================================
	// Sprites
	// ================================
	private static	FXAnimatedSprite[][]		FXSprites;

	// ================================
	// Section Sprites
	// ================================
	private const int							kSectionSpriteCapacity = 40;
	// --------------------------------
	private static	int[] 						SectionSpriteCount = new int[2];
	private	static  FXAnimatedSprite[][]		FXSectionSprites;

	// ================================
	// Splats
	// ================================
	// --------------------------------
	private class	FXSplat						: FXBase
	{
		public SpriteRenderer					Renderer;
	}
	// --------------------------------

	private	const int kSplatCapacity			= 8;
	/// <summary>
	/// One splat sprite is loaded per pool entry, so the sprite table and the pool share the same
	/// size and SpawnSplat accepts indices 0 to 7.
	/// </summary>
	private	const int kSplatSpriteCount		= kSplatCapacity;
	private	const float kSplatLifeTime			= 3f;
	private	static  Sprite[] 					FXSplatSprites;
	private	static  FXSplat[] 					FXSplats;

	// ================================
	// Fire Coins
	// ================================
	// --------------------------------
	private class FXCoin 			: FXBase
	{
		public FXAnimatedSprite 	Sprite;
		public Vector3 				SpawnPosition;
	}
	// --------------------------------

	private const int kCoinCapacity			= 10;
	private const float kCoinLifeTime		= 0.4f;
	private static FXCoin[] 				FXCoinGold;
	private static FXCoin[] 				FXCoinEpic;

	// ================================
	// Particles
	// ================================
	private class 	FXParticles : FXBase
	{
		public ParticleSystem[] Particles;
	}

	private const int kParticlesCapacity	= 16;
	private const float kDeathParticlesLifeTime	= 2f;
	private static FXParticles[] 			FXDeathParticles;

	private enum AnimationType
	{
		Loop,
		Timed
	}

	// ================================
	// Animated Sprites (not effects!)
	// ================================
	private const float kAnimatedSpriteFrameDelay = 0.15f;
	private const int kAnimatedSpriteCapacity = 5;

	// >>>>>>>>>>>>>>>>>>>>>>>>>
	public static void FXInit()
	{
		// Scene parent is created first because FXInitCoins and the later pool builders
		// instantiate under it.
		FXSceneParent 					= new GameObject("FXSceneParent").transform;
		// Throws if the HUD hierarchy "UI Root/Camera/panelHUD" is missing, since each Find result
		// is dereferenced without a check.
		Transform r 					= GameObject.Find("UI Root").transform;
		Transform c 					= r.Find("Camera");
		Transform panel 				= c.Find("panelHUD");

		FXUIParent 						= new GameObject("FXUIParent").transform;
		FXUIParent.SetParent(panel);
		FXUIParent.Reset();
		
		// Coin pools are built before FXInitAnimatedSprites, which is fine because coins load
		// their frames through the renderer-name overload, not through FXSprites.
		FXInitCoins();

		FXInitRunSmoke();

		FXInitLabels();

		FXInitSplats();

		FXInitParticles();

		FXInitAnimatedSprites();

		FXInitSectionSprites();
	}

	// >>>>>>>>>>>>>>>>>>>>>>>>>
	public static void Tick()
	{
		FXUpdateRunSmoke();

		FXUpdateCoins();

		FXUpdateLabels();

		FXUpdateSplats();

		FXUpdateParticles();

		// Generic and section animated sprites are ticked here but are not reset by FXKillAll.
		FXUpdateAnimatedSprites_All();

		FXUpdateSectionSprites();
	}

	// >>>>>>>>>>>>>>>>>>>>>>>>>
	public static void FXKillAll()
	{
		// Kills the six scene pools; generic animated sprites and section sprites are left
		// running.
		FXKill(FXSmokes);
		FXKill(FXCoinEpic);
		FXKill(FXCoinGold);
		FXKill(FXLabels);
		FXKill(FXSplats);
		FXKill(FXDeathParticles);
	}

	// ================================
	// Helpers
	// ================================

	private static 		T 	FXFindDead					<T>(T[] Array, int StartIndex = 0) where T : FXBase
	{
		// Returns null when every entry from StartIndex on is alive, which callers treat as "pool
		// full, skip the effect".
		T result = null;

		for(int i = StartIndex; i < Array.Length; i++)
		{
			var fx = Array[i];

			// Exact zero is the free marker: fields start at zero and FXKill sets it back to zero.
			if(fx.LifeTime == 0)
			{
				result = fx;
				break;
			}
		}

		return result;
	}

	private static 		void FXKill						<T>(T FX) where T : FXBase
	{
		// Timer is set to the old LifeTime before LifeTime is cleared, so a killed entry reads as
		// fully elapsed.
		FX.Timer = FX.LifeTime;
		FX.LifeTime = 0;

		FX.Transform.SetActive(false);
	}

	private static 		void FXKill						<T>(T[] FX) where T : FXBase
	{
		for(int i = 0; i < FX.Length; i++)
		{
			FXKill(FX[i]);
		}
	}

	private static 		void FXRevive					<T>(T FX, Vector3 Position, float LifeTime) where T : FXBase
	{
		// Timer restarts at zero so FXTick measures the new life from this spawn.
		FX.Timer 					= 0;
		FX.LifeTime 				= LifeTime;
		FX.Transform.position 		= Position;

		FX.Transform.SetActive(true);
	}

	private static 		Transform FXNew					(GameObject Prefab, Transform Parent)
	{	
		Transform result 			= GameResources.Instantiate(Prefab, Parent).transform;
		result.transform.Reset();
		result.SetActive(false);

		return result;
	}

	/// <summary>
	/// Advances by Time.deltaTime, not the game clock, so pausing Game.Clock does not stop these
	/// timers; returns false exactly when the entry was killed this frame.
	/// </summary>
	private static 		bool FXTick<T>(T FX)where T : FXBase
	{
		FX.Timer 					+= Time.deltaTime;

		bool result;
		if(FX.Timer > FX.LifeTime)
		{
			FXKill(FX);
			result = false;
		}
		else
		{
			result					= true;
		}

		return result;
	}

	private static 		void FXMoveOnGround<T>(T FX) where T : FXBase
	{
		// Moves the effect down at the player's relative speed so it appears fixed to the
		// scrolling ground.
		if(Game.PlayerM.useRelativeSpeed)
		{
			FX.Transform.position 	+= Vector3.down * Game.PlayerM.RelativeSpeed * Game.Clock.deltaTime;
		}

		// Anything reaching the death marker's height is recycled early, before its lifetime ends.
		if(FX.Transform.position.y <= Game.dummyDeath.position.y)
		{
			FXKill(FX);
		}
	}

	// ----------------------------
	// Coins
	// ----------------------------
	private static 		void FXUpdateCoins				(FXCoin[] Coins)
	{
		for(int i = 0; i < Coins.Length; i++)
		{
			var fx = Coins[i];

			// Dead coins are skipped; FXTick would otherwise age a free entry and kill it again.
			if(fx.LifeTime <= 0)
				continue;

			if(!FXTick(fx))
				continue;

			var curveA	 			= CurveContainer.At[0];
			var curveB	 			= CurveContainer.At[1];

			// Rises 0.5 units over the first 0.3 s and grows from 0.25 to 1.5 over the first 0.2
			// s; with a 0.4 s life the curve inputs reach about 1.33 and 2.
			fx.Transform.position 	= Vector3.Lerp(fx.SpawnPosition, fx.SpawnPosition + new Vector3(0, 0.5f, 0), curveA.Evaluate(fx.Timer / 0.3f));
			fx.Transform.localScale	= Vector3.Lerp(new Vector3(0.25f, 0.25f, 1), new Vector3(1.5f, 1.5f, 1), curveB.Evaluate(fx.Timer / 0.2f));

			FXUpdateAnimatedSprite(fx.Sprite);
		}
	}

	private static 		void AllocateCoinArray			(ref FXCoin[] Result, int Capacity, string PrefabPath)
	{
		GameObject p 			= GameResources.GetPrefab(PrefabPath);

		// The caller's array reference is replaced, which is why it is passed by ref.
		Result 					= new FXCoin[Capacity];

		for(int i = 0; i < Capacity; i++)
		{
			Transform t			= FXNew(p, FXSceneParent);
			SpriteRenderer sr	= t.GetComponent<SpriteRenderer>();

			var spr 			= new FXAnimatedSprite();

			// The renderer-name overload derives the frame set from the prefab's current sprite,
			// so gold and epic coins get their own frames.
			FXInitAnimatedSprite(spr, t, sr);

			var fx 				= new FXCoin();
			fx.Sprite 			= spr;
			fx.Transform		= t;

			Result[i]			= fx;
		}
	}

	private static 		void FXInitCoins				()
	{
		AllocateCoinArray(ref FXCoinGold, kCoinCapacity, kPathPrefabs + "fxCoinGold");
		AllocateCoinArray(ref FXCoinEpic, kCoinCapacity, kPathPrefabs + "fxCoinEpic");
	}

	private static 		void FXUpdateCoins				()
	{
		FXUpdateCoins(FXCoinGold);
		FXUpdateCoins(FXCoinEpic);
	}

	public static 		void SpawnCoin					(int CurrencyType, Vector3 Position, Quaternion Rotation)
	{
		// Any currency value other than Gold draws from the epic pool.
		var fxArray 		= CurrencyType == (int)E.Currency.Gold ? FXCoinGold : FXCoinEpic;
		var fx 				= FXFindDead(fxArray);

		if(fx != null)
		{
			fx.SpawnPosition 		= Position;
			fx.Transform.rotation	= Rotation;

			FXRevive(fx, Position, kCoinLifeTime);
			// Restarts the frame animation so a reused coin does not resume from where its
			// previous life stopped.
			FXResetAnimatedSprite(fx.Sprite);
		}
	}

	// ----------------------------
	// Run Smoke
	// ----------------------------
	private static 		void FXInitRunSmoke				()
	{
		GameObject p				= GameResources.GetPrefab(kPathPrefabs + "fxRunSmoke");

		FXSmokes					= new FXRunSmoke[kSmokeCapacity];
		for(int i = 0; i < kSmokeCapacity; i++)
		{
			FXRunSmoke fx			= new FXRunSmoke();

			Transform t 			= GameResources.Instantiate(p, FXSceneParent).transform;
			fx.Transform 			= t;
			Transform tt 			= t.Find("smoke");
			fx.Renderer 			= tt.GetComponent<SpriteRenderer>();

			FXSmokes[i]				= fx;

			t.SetActive(false);
		}
	}

	private static 		void FXUpdateRunSmoke			()
	{
		// Smoke freezes while the game clock is paused, unlike coins, labels and splats.
		if(Game.Clock.isPaused)
			return;

		for(int i = 0; i < FXSmokes.Length; i++)
		{
			var fx 					= FXSmokes[i];

			if(fx.LifeTime <= 0)
				continue;

			if(!FXTick(fx))
				continue;

			// Adds the game clock's delta on top of the Time.deltaTime already added by FXTick, so
			// the timer runs at both rates combined.
			fx.Timer				+= Game.Clock.deltaTime;

			// Drifts backward at a quarter of the player's relative speed while spinning about Y
			// at the randomly chosen rate.
			fx.Transform.Translate(Vector3.back * Game.PlayerM.RelativeSpeed * Game.Clock.deltaTime * 0.25f);
			fx.Transform.Rotate(new Vector3(0, fx.Rotation * Game.Clock.deltaTime, 0));

			{
				// Example: MaxScale 3 and k 0.5 give scale max(1, 1.5) = 1.5 plus the scale
				// attribute; alpha is capped at 0.5 until k passes about 0.59, then falls to 0.15
				// at k = 1.
				var k 				= fx.Timer / fx.LifeTime;
  
				fx.Scale 			= Mathf.Max(1, k * fx.MaxScale) + Game.PlayerM.GetAttribValue(E.Attribs.PlayerScale);
				fx.Alpha 			= Mathf.Min(0.5f, 1f - k * 0.85f);

				fx.Transform.localScale = Vector3.one * fx.Scale;
				fx.Renderer.color 	= new Color(0.6f, 0.4f, 0.3f, fx.Alpha);
			}
		}
	}

	public static 		void SpawnFXRunSmoke			(Vector3 Position, Quaternion Rotation)
	{
		var fx 					= FXFindDead(FXSmokes);

		if(fx != null)
		{
			{
				fx.Timer		= 0;
				// Smoke sets its own fields here instead of calling FXRevive, because it also
				// needs random rotation speed and peak size.
				fx.LifeTime 	= 1.25f;

				fx.Rotation 	= UnityEngine.Random.Range(-25f, 25f);
				fx.MaxScale		= UnityEngine.Random.Range(2.5f, 3.25f);
				fx.Scale		= 0;
				fx.Alpha		= 0;
			}

			var t 				= fx.Transform;

			t.position 			= Position;
			// Starts almost invisible; the first update sets scale to at least 1 plus the
			// attribute.
			t.localScale		= Vector3.one * 0.01f;
			t.rotation 			= Rotation;

			t.SetActive(true);
		}
	}

	// ----------------------------
	// Labels
	// ----------------------------
	private static 		void FXInitLabels				()
	{
		GameObject p 				= GameResources.GetPrefab(kPathUI + "cmpArcLabel");

		FXLabels					= new FXLabel[kLabelCapacity];

		for(int i = 0; i < kLabelCapacity; i++)
		{
			Transform t				= FXNew(p, FXUIParent);

			var fx					= new FXLabel();
			fx.Transform			= t;
			fx.Label				= t.Find("label").GetComponent<UILabel>();

			FXLabels[i]				= fx;
		}
	}

	public static 		void SpawnScrollLabel			(Vector3 Position, string Text, Color? _Color, int FontSizeModifier)
	{
		// Scroll labels always use 1.5 scale and do not take a scale modifier.
		Vector3 scale				= new Vector3(1f, 1f, 1f) * 1.5f;
		var fx 						= SpawnLabel(Position, Text, _Color, scale);

		if(fx != null)
		{
			fx.Label.effectColor 	= Color.black;
			fx.Force 				= 1f;
			
			// Force 1 reduced by 2 per second means the label rises for 0.5 s and then sinks for
			// the last 0.3 s of its 0.8 s life.
			fx.Velocity 			= new Vector2(0, 0.5f);
			fx.Label.fontSize		= kScrollLabelFontSize + FontSizeModifier;
		}
	}

	public static 		void SpawnDamageLabel			(Vector3 Position, string Text, Color _Color, float ScaleModifier)
	{
		// The Vector2 scale becomes a Vector3 with z = 0 when passed to SpawnLabel.
		Vector2 scale 				= new Vector2(1, 1) + new Vector2(ScaleModifier, ScaleModifier);

		var fx 						= SpawnLabel(Position, Text, _Color, scale);
		if(fx != null)
		{
			fx.Label.effectColor 	= Color.black;
			// Force between 0.15 and 0.35 gives 0.075 to 0.175 s of upward motion before the label
			// falls.
			fx.Force 				= UnityEngine.Random.Range(0.15f, 0.35f);
			var velocity			= UnityEngine.Random.Range(3.5f, 5.2f);
			// Speed 3.5 to 5.2 times a mostly upward direction: small random sideways drift,
			// larger vertical component.
			fx.Velocity 			= velocity * new Vector2(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(0.2f, 0.5f));
			fx.Label.fontSize		= kDamageLabelFontSize;
		}
	}

	/// <summary>
	/// Same motion as SpawnDamageLabel, but the outline colour is chosen by the caller instead of
	/// black.
	/// </summary>
	public static 		void SpawnDamageLabelOL			(Vector3 Position, string Text, Color _Color, Color outlineColor, float ScaleModifier)
	{
		Vector2 scale 				= new Vector2(1, 1) + new Vector2(ScaleModifier, ScaleModifier);

		var fx 						= SpawnLabel(Position, Text, _Color, scale);
		if(fx != null)
		{
			fx.Label.effectColor 	= outlineColor;
			fx.Force 				= UnityEngine.Random.Range(0.15f, 0.35f);
			var velocity			= UnityEngine.Random.Range(3.5f, 5.2f);
			fx.Velocity 			= velocity * new Vector2(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(0.2f, 0.5f));
			fx.Label.fontSize		= kDamageLabelFontSize;
		}
	}

	private static 		FXLabel SpawnLabel				(Vector3 Position, string Text, Color? _Color, Vector3 Scale)
	{
		FXLabel result 				= FXFindDead(FXLabels);

		if(result != null)
		{
			// A null colour keeps whatever colour the reused label had from its previous spawn.
			if(_Color != null)
				result.Label.color 		= _Color.Value;

			result.Label.text 		= Text;
			result.Transform.localScale = Scale;

			FXRevive(result, Position, kLabelLifeTime);
		}
		return result;
	}

	public static 		void FXUpdateLabels				()
	{
		for(int i = 0; i < kLabelCapacity; i++)
		{
			var label				= FXLabels[i];

			if(label.LifeTime <= 0)
				continue;

			if(!FXTick(label))
				continue;

			// Force keeps falling every tick without a floor, so the downward speed grows for the
			// rest of the life.
			label.Force -= Time.deltaTime * 2;

			var velocity			= label.Velocity * Time.deltaTime;
			velocity.y				*= label.Force;

			label.Transform.Translate(velocity);
		}
	}

	// ----------------------------
	// Sprites
	// (Generic)
	// ----------------------------
	private static 		void FXInitAnimatedSprites		()
	{
		// The same burst prefab is instantiated for every animated sprite type; only the loaded
		// frames differ per type.
		GameObject p 				= GameResources.GetPrefab("Prefabs/FX/fxBurst");

		int typeCount 				= 1;
		FXSprites 					= new FXAnimatedSprite[typeCount][];

		string path 				= kPathSprites + "fx";
		for(int j = 0; j < typeCount; j++)
		{
			FXSprites[j]			= new FXAnimatedSprite[kAnimatedSpriteCapacity];

			// The enum value's name is appended to "Sprites/FX/fx" to build the resource path for
			// that type's frames.
			string key				= path + (E.AnimatedSpriteType)j;
			Sprite[] sprites 		= GameResources.LoadAll<Sprite>(key);

			for(int i = 0; i < kAnimatedSpriteCapacity; i++)
			{
				Transform t			= FXNew(p, FXSceneParent);

				FXAnimatedSprite fx	= new FXAnimatedSprite();
				var sr 				= t.GetComponentInChildren<SpriteRenderer>(true);

				FXInitAnimatedSprite(fx, t, sr, sprites);

				FXSprites[j][i]		= fx;
			}
		}
	}

	public static		void FXInitAnimatedSprite		(FXAnimatedSprite Sprite, Transform Transform, SpriteRenderer Renderer, Sprite[] Sprites)
	{
		Sprite.Transform 		= Transform;
		Sprite.Renderer			= Renderer;
		Sprite.Sprites			= Sprites;
		// Every animated sprite set up through here uses the fixed 0.15 s frame delay.
		Sprite.FrameDelay		= kAnimatedSpriteFrameDelay;
	}

	public static 		void FXInitAnimatedSprite		(FXAnimatedSprite Sprite, Transform Transform, SpriteRenderer Renderer)
	{
		string key 				= Renderer.sprite.name;									// "fxBurst_00" -> "fxBurst"
		// Strips the last underscore and what follows; a sprite name without an underscore makes
		// LastIndexOf return -1 and Remove throw.
		key 					= key.Remove(key.LastIndexOf('_'));

		Sprite[] sprites 		= GameResources.LoadAll<Sprite>(kPathSprites + key);

		FXInitAnimatedSprite(Sprite, Transform, Renderer, sprites);
	}

	public static 		void FXResetAnimatedSprite		(FXAnimatedSprite Sprite)
	{
		Sprite.FrameTimer 			= 0;
		Sprite.CurrentFrameIndex 	= 0;

		// Requires at least one loaded frame, otherwise the index 0 read throws.
		Sprite.Renderer.sprite 		= Sprite.Sprites[0];
	}

	public static 		void FXUpdateAnimatedSprite		(FXAnimatedSprite Sprite)
	{
		Sprite.FrameTimer			+= Time.deltaTime;

		// The timer is reset to zero instead of reduced by the delay, so any overshoot is dropped
		// and frames last slightly longer than FrameDelay.
		if(Sprite.FrameTimer > Sprite.FrameDelay)
		{
			Sprite.FrameTimer 			= 0;
			Sprite.CurrentFrameIndex	++;

			// Wraps to the first frame, so sprites loop until their owner kills them.
			if(Sprite.CurrentFrameIndex >= Sprite.Sprites.Length)
			{
				Sprite.CurrentFrameIndex	= 0;
			}

			Sprite.Renderer.sprite 		= Sprite.Sprites[Sprite.CurrentFrameIndex];
		}
	}

	/// <summary>
	/// Updates the first Count entries with no lifetime check; section sprites stay animated until
	/// their count is cleared.
	/// </summary>
	private	static		void FXUpdateAnimatedSprites_Direct	(FXAnimatedSprite[] Sprites, int Count)
	{
		for(int i = 0; i < Count; i++)
		{
			var p					= Sprites[i];

			FXUpdateAnimatedSprite(p);
		}
	}

	private	static		void FXUpdateAnimatedSprites_Array(FXAnimatedSprite[] Sprites)
	{
		for(int i = 0; i < Sprites.Length; i++)
		{
			var p					= Sprites[i];

			if(p.LifeTime <= 0)
				continue;

			// Same ageing and kill rule as FXTick, written inline because FXAnimatedSprite entries
			// are handled here directly.
			p.Timer 				+= Time.deltaTime;

			if(p.Timer > p.LifeTime)
			{
				FXKill(p);
				continue;
			}

			FXUpdateAnimatedSprite(p);
		}
	}

	private	static		void FXUpdateAnimatedSprites_Type	(E.AnimatedSpriteType Type)
	{
		FXUpdateAnimatedSprites_Array(FXSprites[(int)Type]);
	}

	private	static		void FXUpdateAnimatedSprites_All	()
	{
		for(int i = 0; i < FXSprites.Length; i++)
		{
			FXUpdateAnimatedSprites_Type((E.AnimatedSpriteType)i);
		}
	}

	public static 		Transform SpawnAnimatedSprite		(Vector3 Position, E.AnimatedSpriteType SpriteType)
	{
		Transform result		= null;

		var sprites				= FXSprites[(int)SpriteType];
		var fx 					= FXFindDead(sprites);

		if(fx != null)
		{
			result 					= fx.Transform;
			int framesCount			= fx.Sprites.Length;
			// Life covers one pass through the frames, for example 6 frames at 0.15 s give 0.9 s;
			// the returned transform is null when the pool is full.
			float lifetime			= fx.FrameDelay * framesCount;

			FXRevive(fx, Position, lifetime);
			FXResetAnimatedSprite(fx);
		}

		return result;
	}

	// ----------------------------
	// Section Sprites
	// ----------------------------
	private	static		void FXInitSectionSprites			()
	{
		// Two slots let two sections hold animated scenery at the same time, each with up to 40
		// sprites.
		FXSectionSprites 		= new FXAnimatedSprite[2][];

		FXSectionSprites[0]		= new FXAnimatedSprite[kSectionSpriteCapacity];
		FXSectionSprites[1]		= new FXAnimatedSprite[kSectionSpriteCapacity];

		for(int i = 0; i < 2; i++)
		{
			for(int j = 0; j < kSectionSpriteCapacity; j++)
			{
				FXSectionSprites[i][j] 	= new FXAnimatedSprite();
			}
		}
	}

	public static 		void FXStartSectionSprites		(int SectionIndex, EnviroAnimSprite[] Sprites)
	{
		// Sprites beyond the 40-entry capacity are not animated.
		int count				= Mathf.Min(Sprites.Length, kSectionSpriteCapacity);
		SectionSpriteCount[SectionIndex] = count;

		for(int i = 0; i < count; i++)
		{
			var p 					= Sprites[i];
			var fx 					= FXSectionSprites[SectionIndex][i];

			SpriteRenderer sr		= p.GetComponent<SpriteRenderer>();

			// Pooled entries drive the scene's own renderers instead of spawning objects; the
			// stored transform is the sprite's parent.
			FXInitAnimatedSprite(fx, p.transform.parent, sr, p.Sprites);
		}
	}

	// "Deactivate"
	public static       void FXStopSectionSprites		(int SectionIndex)
	{
		// Only the count is cleared, so the renderers keep showing whatever frame they were on.
		SectionSpriteCount[SectionIndex] 	= 0;
	}

	private	static		void FXUpdateSectionSprites		()
	{
		if(SectionSpriteCount[0] > 0)
		{
			FXUpdateAnimatedSprites_Direct(FXSectionSprites[0], SectionSpriteCount[0]);
		}

		if(SectionSpriteCount[1] > 0)
		{
			FXUpdateAnimatedSprites_Direct(FXSectionSprites[1], SectionSpriteCount[1]);
		}
	}

	// ----------------------------
	// Splats
	// ----------------------------
	private static 		void FXInitSplats				()
	{
		FXSplatSprites						= new Sprite[kSplatSpriteCount];

		FXSplats							= new FXSplat[kSplatCapacity];
		GameObject p		 				= GameResources.GetPrefab(kPathPrefabs + "fxSplat");
		for(int i = 0; i < kSplatCapacity; i++)
		{
			Transform t		 				= FXNew(p, FXSceneParent);

			FXSplat fx 						= new FXSplat();
			fx.Transform 					= t;
			fx.Renderer 					= t.GetComponentInChildren<SpriteRenderer>(true);
				
			FXSplats[i] 					= fx;

			// Loads fxEnemySplat_0 to fxEnemySplat_7, one per pool slot.
			Sprite sprite 					= GameResources.GetSprite(kPathSprites + "fxEnemySplat" + "_" + i);
			FXSplatSprites[i]				= sprite;
		}
	}

	private static 		void FXUpdateSplats				()
	{
		for(int i = 0; i < FXSplats.Length; i++)
		{
			FXSplat fx = FXSplats[i];

			// Splats only move with the ground; their sprite and colour are fixed at spawn.
			if(fx.LifeTime > 0)
			{
				if(FXTick(fx))
				{
					FXMoveOnGround(fx);
				}
			}
		}
	}

	public static 		void SpawnSplat					(Vector3 Position, int SpriteIndex, Color Color)
	{
		if(SpriteIndex < 0 || SpriteIndex >= FXSplatSprites.Length)
		{
			Debug.LogError("[FXManager] Sprite index out of range: " + SpriteIndex + "/" + FXSplatSprites.Length);
			SpriteIndex = 0;
		}

		var fx 					= FXFindDead(FXSplats);

		if(fx != null)
		{
			fx.Renderer.color 	= Color;
			fx.Renderer.sprite 	= FXSplatSprites[SpriteIndex];
			// Integer overload of Random.Range, so rotations are whole degrees from 0 to 359.
			fx.Transform.rotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360));

			FXRevive(fx, Position, kSplatLifeTime);
		}
	}

	private static 		void FXInitParticles 			()
	{
		FXDeathParticles			= new FXParticles[kParticlesCapacity];

		GameObject p				= GameResources.GetPrefab(kPathPrefabs + "fxGibs1");
		GameObject q				= GameResources.GetPrefab(kPathPrefabs + "fxGibs2");

		// The first eight entries use the fxGibs1 prefab and the last eight fxGibs2;
		// SpawnParticles picks a half by start index.
		int horizonalGibsCount 		= kParticlesCapacity / 2;

		for(int i = 0; i < kParticlesCapacity; i++)
		{
		    GameObject prefab		= (i < horizonalGibsCount) ? p : q;
			Transform t				= FXNew(prefab, FXSceneParent);

			var pss 				= t.GetComponentsInChildren<ParticleSystem>(true);

			FXParticles fx			= new FXParticles();
			fx.Transform			= t;
			fx.Particles			= pss;

			FXDeathParticles[i]		= fx;

			for(int j = 0; j < pss.Length; j++)
			{
				var ps 				= pss[j];

				var renderer 		= ps.GetComponent<Renderer>();
				// All gib renderers are moved to the "FX" sorting layer once, at creation.
				renderer.sortingLayerName = "FX";
			}
		}
	}

	private static   	void FXUpdateParticles			()
	{
		for(int i = 0; i < FXDeathParticles.Length; i++)
		{
			FXParticles fx 					= FXDeathParticles[i];
		
			if(fx.LifeTime > 0)
			{
				if(FXTick(fx))
				{
					FXMoveOnGround(fx);
				}
			}
		}
	}

	public static 		void SpawnParticles				(Vector3 Position, int ParticlesIndex, Color Color)
	{
		// Index 0 starts the search at entry 0 and index 1 at entry 8; because FXFindDead scans to
		// the end, a full first half falls through to the second prefab's entries.
		int startIndex				= ParticlesIndex * kParticlesCapacity / 2;
		var fx 						= FXFindDead(FXDeathParticles, startIndex);

		if(fx != null)
		{
			FXRevive(fx, Position, kDeathParticlesLifeTime);

			for(int i = 0; i < fx.Particles.Length; i++)
			{
				ParticleSystem particles 	= fx.Particles[i];
				// Tint and restart every child system so a reused gib burst plays again in the new
				// colour.
				particles.startColor		= Color;
				particles.Play();
			}
		}
	}

}

// --------------------------------------------------------------------------

public abstract class FXBase
{
	/// <summary>
	/// Pooled object shown and hidden by FXRevive and FXKill.
	/// </summary>
	public Transform 		Transform;
	public float			Timer;
	/// <summary>
	/// Seconds the entry stays alive; zero means free for FXFindDead to hand out.
	/// </summary>
	public float			LifeTime;
}

public class FXAnimatedSprite : FXBase
{
	public Sprite[]			Sprites;
	public SpriteRenderer	Renderer;

	/// <summary>
	/// Index into Sprites of the frame currently shown, wrapped to zero after the last frame.
	/// </summary>
	public int				CurrentFrameIndex;
	public float			FrameTimer;
	/// <summary>
	/// Seconds each frame stays up before FXUpdateAnimatedSprite advances to the next.
	/// </summary>
	public float			FrameDelay;
}
