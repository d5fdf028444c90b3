/*
 * Shows a merchant and a story scroll that slide in from the left and type out a story. It then
 * offers a close button that slides both out and removes the popup. Awake fills the public fields
 * from a component map built by Game.DicAll and records each slider's on-screen and hidden
 * positions. SetContent hides the close button and text, parks the story off screen and starts the
 * in sequence, while the close button's callback runs the out sequence. The doneTypeing flag, set
 * by the typewriter's finish callback, is what lets the in sequence reveal the close button.
 */
using UnityEngine;

public class PopupSquire : MonoBehaviour
{
	[System.NonSerialized]
	private System.Collections.Generic.Dictionary<string, UnityEngine.Component> components;

	[System.NonSerialized]
	public ButtonNGUI Close_ButtonNGUI;

	[System.NonSerialized]
	public UnityEngine.Transform popupSquire_T;

	[System.NonSerialized]
	public UnityEngine.Transform Close_T;

	[System.NonSerialized]
	public UnityEngine.Transform spriteIcon_T;

	[System.NonSerialized]
	public UnityEngine.Transform spriteHighlight_T;

	[System.NonSerialized]
	public UnityEngine.Transform ClickShield_T;

	[System.NonSerialized]
	public UnityEngine.Transform Merchant_T;

	[System.NonSerialized]
	public UnityEngine.Transform SlideOutStory_T;

	[System.NonSerialized]
	public UnityEngine.Transform Scroll_T;

	[System.NonSerialized]
	public UnityEngine.Transform Scroll_BG_T;

	[System.NonSerialized]
	public UnityEngine.Transform Story_T;

	[System.NonSerialized]
	public TypewriterEffect Story_TypewriterEffect;

	[System.NonSerialized]
	public UILabel Story_UILabel;

	[System.NonSerialized]
	public UIPanel popupSquire_UIPanel;

	[System.NonSerialized]
	public UISprite Close_UISprite;

	[System.NonSerialized]
	public UISprite spriteIcon_UISprite;

	[System.NonSerialized]
	public UISprite spriteHighlight_UISprite;

	[System.NonSerialized]
	public UISprite ClickShield_UISprite;

	[System.NonSerialized]
	public UISprite Merchant_UISprite;

	[System.NonSerialized]
	public UISprite Scroll_UISprite;

	[System.NonSerialized]
	public UISprite Scroll_BG_UISprite;

	private string storyString;

	private UnityEngine.Vector3 merchOrigPos;

	private UnityEngine.Vector3 merchHiddenPos;

	private UnityEngine.Vector3 storyOrigPos;

	private UnityEngine.Vector3 storyHiddenPos;

	private bool doneTypeing;

	private void Awake()
	{
		Game.DicAll(this.gameObject, out this.components);
		this.Close_ButtonNGUI = this.components["Close_ButtonNGUI"] as ButtonNGUI;
		this.popupSquire_T = this.components["popupSquire_T"] as UnityEngine.Transform;
		this.Close_T = this.components["Close_T"] as UnityEngine.Transform;
		this.spriteIcon_T = this.components["spriteIcon_T"] as UnityEngine.Transform;
		this.spriteHighlight_T = this.components["spriteHighlight_T"] as UnityEngine.Transform;
		this.ClickShield_T = this.components["ClickShield_T"] as UnityEngine.Transform;
		this.Merchant_T = this.components["Merchant_T"] as UnityEngine.Transform;
		this.SlideOutStory_T = this.components["SlideOutStory_T"] as UnityEngine.Transform;
		this.Scroll_T = this.components["Scroll_T"] as UnityEngine.Transform;
		this.Scroll_BG_T = this.components["Scroll_BG_T"] as UnityEngine.Transform;
		this.Story_T = this.components["Story_T"] as UnityEngine.Transform;
		this.Story_TypewriterEffect = this.components["Story_TypewriterEffect"] as TypewriterEffect;
		this.Story_UILabel = this.components["Story_UILabel"] as UILabel;
		this.popupSquire_UIPanel = this.components["popupSquire_UIPanel"] as UIPanel;
		this.Close_UISprite = this.components["Close_UISprite"] as UISprite;
		this.spriteIcon_UISprite = this.components["spriteIcon_UISprite"] as UISprite;
		this.spriteHighlight_UISprite = this.components["spriteHighlight_UISprite"] as UISprite;
		this.ClickShield_UISprite = this.components["ClickShield_UISprite"] as UISprite;
		this.Merchant_UISprite = this.components["Merchant_UISprite"] as UISprite;
		this.Scroll_UISprite = this.components["Scroll_UISprite"] as UISprite;
		this.Scroll_BG_UISprite = this.components["Scroll_BG_UISprite"] as UISprite;
		// Each hidden position keeps the on-screen y and puts x at -1500 and z at 0, so both
		// pieces slide in horizontally from the left.
		this.merchOrigPos = this.Merchant_T.localPosition;
		this.merchHiddenPos = new UnityEngine.Vector3(-1500f, this.merchOrigPos.y, 0f);
		this.storyOrigPos = this.SlideOutStory_T.localPosition;
		this.storyHiddenPos = new UnityEngine.Vector3(-1500f, this.storyOrigPos.y, 0f);
		this.Close_ButtonNGUI.ClickCallback = this.Close;
	}

	private void FinishedTyping()
	{
		this.doneTypeing = true;
	}

	public void SetContent(string story)
	{
		this.storyString = story;
		this.Close_T.gameObject.SetActive(false);
		this.Story_UILabel.text = this.storyString;
		// The typewriter and label are both disabled, so no text shows while the pieces slide in.
		this.Story_TypewriterEffect.ResetToBeginning();
		this.Story_TypewriterEffect.enabled = false;
		this.Story_UILabel.enabled = false;
		this.SlideOutStory_T.localPosition = this.storyHiddenPos;
		this.StartCoroutine(this.SequenceCR());
	}

	private void Close()
	{
		// The button is hidden at once, so a second tap cannot start another out sequence.
		this.Close_ButtonNGUI.gameObject.SetActive(false);
		this.StartCoroutine(this.SequenceOutCR());
	}

	private System.Collections.IEnumerator SequenceCR()
	{
		// Yielding on a nested coroutine waits for it to end. The merchant moves first, then the
		// story, and only after both does typing start.
		yield return this.StartCoroutine(Utils.Move(this.Merchant_T, this.merchHiddenPos, this.merchOrigPos, 0.5f, Game.curves.transIn, false, 0f, null));
		yield return this.StartCoroutine(Utils.Move(this.SlideOutStory_T, this.storyHiddenPos, this.storyOrigPos, 0.5f, Game.curves.transIn, false, 0f, null));
		this.Story_UILabel.enabled = true;
		this.Story_TypewriterEffect.enabled = true;
		// Reset again after enabling so typing starts from the first character now. The finish
		// callback is hooked before the loop below starts polling the flag.
		this.Story_TypewriterEffect.ResetToBeginning();
		this.Story_TypewriterEffect.finishCallBack = this.FinishedTyping;
		// Polled once per frame; the close button appears only after FinishedTyping sets the flag.
		while (!this.doneTypeing)
		{
			yield return null;
		}
		this.Close_T.gameObject.SetActive(true);
		yield break;
	}

	private System.Collections.IEnumerator SequenceOutCR()
	{
		// The story slides out first and is awaited. The merchant's move is then started without
		// waiting, and the delegate handed to that move removes the active popup.
		yield return this.StartCoroutine(Utils.Move(this.SlideOutStory_T, this.storyOrigPos, this.storyHiddenPos, 0.5f, Game.curves.transOut, false, 0f, null));
		this.StartCoroutine(Utils.Move(this.Merchant_T, this.merchOrigPos, this.merchHiddenPos, 0.5f, Game.curves.transOut, false, 0f, delegate
		{
			Game.PopupM.RemoveActivePopup(false);
		}));
		yield break;
	}
}
