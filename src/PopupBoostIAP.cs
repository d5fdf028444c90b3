/*
 * Plays a one-shot animation of eight buff icons and then closes itself. Awake spawns eight
 * BuffOpen entries around an eight-slot CirclePositions and starts SequenceCR. SequenceCR reveals
 * each buff in turn and flies it out to its slot through OpenBuffCR. It then lights every flame
 * 0.1 s apart, widens the circle while fading all widgets, and removes the active popup. Meanwhile
 * Update keeps each opened buff pinned to its slot while the circle's rotation keeps growing.
 */
using UnityEngine;
using System.Collections;

public class PopupBoostIAP : MonoBehaviour {

	[System.NonSerialized]
	System.Collections.Generic.Dictionary<string, Component> components;

	[System.NonSerialized]
	public CirclePositions Center_CirclePositions;
	[System.NonSerialized]
	public Transform popupBoostIAP_T;
	[System.NonSerialized]
	public Transform ClickShield_T;
	[System.NonSerialized]
	public Transform Center_T;



	private GameObject cmpBuffOpenPrefab;

	private BuffOpen[] buffOpens;
	private Vector3[] positions;

	public float spinSpeed = 4f;
	public float spinRadius = 0.5f;
	public float pingPongRadiusAmount = 0.2f;
	private float curPingPongRadiusAmount = 0;
	private int pingPongDir = -1;
	public float pingPongRadiusSpeed = 0.1f;
	public float moveOutSpeed = 3f;
	public float spinAwaySpeed = 1f;
	public float spinAccel = 5f;


	void Awake ()
	{
		Game.DicAll( gameObject, out components );

		Center_CirclePositions = components["Center_CirclePositions"] as CirclePositions;
		popupBoostIAP_T = components["popupBoostIAP_T"] as Transform;
		ClickShield_T = components["ClickShield_T"] as Transform;
		Center_T = components["Center_T"] as Transform;

		Center_CirclePositions.numPositions = 8;
		Center_CirclePositions.SetPositions();

		positions = Center_CirclePositions.positions;

		cmpBuffOpenPrefab = Resources.Load( "UI/Cmps/cmpBuffOpen" ) as GameObject;

		buffOpens = new BuffOpen[8];
		for( int i=0; i < buffOpens.Length; i++ )
		{
			GameObject go = Instantiate( cmpBuffOpenPrefab, Vector3.zero, Quaternion.identity );
			buffOpens[i] = new BuffOpen( go );
			buffOpens[i].t.SetParent( this.transform, false );
			// The loop index is cast to TimedBuffTypes, so slot i shows the icon of buff type i.
			buffOpens[i].icon.spriteName = TimedBuffManager.GetDefString( (TimedBuffTypes)i, TimedBuff.DefValues.icon );
			buffOpens[i].go.SetActive( false );
		}

		StartCoroutine( SequenceCR() );
	}



	void Update ()
	{
		for( int i=0; i < buffOpens.Length; i++ )
		{
			BuffOpen buff = buffOpens[i];

			if( buff.opened )
			{
				buffOpens[i].t.position = Center_CirclePositions.positions[i];
			}
		}

		// Spin speed grows without limit: with the defaults 4 and 5, after two seconds the
		// rotation advances by 14 per second.
		Center_CirclePositions.rotation += Time.deltaTime * spinSpeed;
		spinSpeed += Time.deltaTime * spinAccel;
	}


	IEnumerator OpenBuffCR( int index )
	{
		BuffOpen buff = buffOpens[index];
		Vector3 startPos = buff.t.position;
		float t=0;

		// With moveOutSpeed 3 the flight lasts about a third of a second; t can pass 1 on the last
		// frame, and LerpUnclamped lets a curve value above 1 carry the buff past its slot.
		while( t < 1f )
		{
			t += Time.deltaTime * moveOutSpeed;
			float amount = Game.curves.fastToSlow.Evaluate(t);
			buff.t.position = Vector3.LerpUnclamped( startPos, Center_CirclePositions.positions[index], amount );

			yield return null;
		}

		buff.bubbleAnimate.enabled = true;
		Game.SoundM.Play2DSound( E.SoundList.PlayerDamage, 1f, 1f );

		// This is set only after arrival, so Update does not fight the flight tween for the
		// position.
		buffOpens[index].opened = true;
	}


	IEnumerator SequenceCR()
	{
		yield return new WaitForEndOfFrame();


		for( int i=0; i < buffOpens.Length; i++ )
		{
			buffOpens[i].go.SetActive( true );

			// Yielding the nested enumerator waits for each buff to land before the next one
			// appears.
			yield return OpenBuffCR(i);
		}

		for( int i=0; i < buffOpens.Length; i++ )
		{
			buffOpens[i].flame.gameObject.SetActive( true );

			Game.SoundM.Play2DSound( E.SoundList.PlayerSpellFireball, 1f, 1f );
			yield return new WaitForSeconds(0.1f);
		}

		float startRadius = Center_CirclePositions.radius;
		float endRadius = 1.5f;

		float t = 0;
		// Alpha is set from t before t advances, so the fade and the radius growth to 1.5 both
		// last about 1/spinAwaySpeed seconds.
		while( t < 1f )
		{
			for( int i=0; i < buffOpens.Length; i++ )
			{
				buffOpens[i].mainWidget.alpha = 1f - t;
			}

			t+= Time.deltaTime * spinAwaySpeed;
			float amount = Game.curves.backHalfToFinal.Evaluate(t);

			Center_CirclePositions.radius = Mathf.LerpUnclamped( startRadius, endRadius, amount );

			yield return null;
		}

		Game.PopupM.RemoveActivePopup();
	}
}
