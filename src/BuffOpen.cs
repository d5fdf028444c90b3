/*
 * Wraps one spawned buff prefab, caching its root widget and its Icon, Flame and Bubble child
 * sprites; if one of those children is missing, construction throws.
 */
using UnityEngine;

public class BuffOpen  {


	public GameObject go;
	public Transform t;
	public UIWidget mainWidget;
	public UISprite icon;
	public UISprite flame;
	public UISprite bubble;
	public ButtonAnimate bubbleAnimate;
	public bool opened;


	public BuffOpen( GameObject root )
	{
		go = root;
		t = root.transform;
		mainWidget = t.GetComponent<UIWidget>();
		flame = t.Find( "Flame" ).GetComponent<UISprite>();
		bubble = t.Find( "Bubble" ).GetComponent<UISprite>();
		icon = t.Find( "Icon" ).GetComponent<UISprite>();
		bubbleAnimate = bubble.transform.GetComponent<ButtonAnimate>();

		// Each buff starts with its flame hidden and its bubble animation off until the opening
		// sequence turns them on.
		flame.gameObject.SetActive( false );
		bubbleAnimate.enabled = false;
	}

}
