/*
 * Moves a floating label along an arc on the battle clock and destroys it once 0.8 seconds have
 * passed; SetContents sets its text, colour and a scale applied at frame end.
 */
using UnityEngine;
using System.Collections;

public class NGUIArcObject : MonoBehaviour {

	private float timer;
	private float speed;
	private float force;
	private float lifeTime;
	
	private Vector2 moveVec;
	
	private UILabel label;
	
	private void Awake () {
		label = transform.FindChild("label").GetComponent<UILabel>();
	}
			
	private void Start () {
		timer = 0;
		speed = Random.Range(3.5f, 5.2f);
		force = Random.Range(0.15f, 0.35f);
		lifeTime = 0.8f;
		moveVec = new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(0.2f, 0.5f));
	}
	
	private void Update () {
		timer += BattleManager.battleManager.clock.deltaTime;
		// Force falls 2 per second: a start of 0.3 reaches zero after 0.15 s, then vertical motion
		// reverses.
		force -= BattleManager.battleManager.clock.deltaTime * 2;
		transform.Translate(new Vector2(moveVec.x * speed * BattleManager.battleManager.clock.deltaTime, moveVec.y * speed * force * BattleManager.battleManager.clock.deltaTime));
		if (timer > lifeTime) {
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// parms must be a string, Color and float, in order.
	/// </summary>
	public void SetContents(object[] parms) {
		label.text = (string)parms[0];
		label.color = (Color)parms[1];
		StartCoroutine(ScaleDelay((float)parms[2]));
	}
	
	private IEnumerator ScaleDelay(float scale) {
		yield return new WaitForEndOfFrame();
		transform.localScale = new Vector2(1 + scale, 1 + scale);
	}
}
