/*
 * On Awake, gathers every EnviroAnimSprite below this object, builds one FXAnimatedSprite per
 * group from that group's sprites, renderer and parent transform, and then hands every animation
 * to FXManager each frame to advance it.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimateSectionSprites : MonoBehaviour 
{
	[System.NonSerialized]
	private EnviroAnimSprite[] SpriteGroups;

	[System.NonSerialized]
	private List<FXAnimatedSprite> Animations;
	
	void Awake()
	{
		Animations = new List<FXAnimatedSprite>();

		// Passing true includes inactive children, so groups that are hidden at Awake still get an
		// animation entry.
		this.SpriteGroups = this.gameObject.GetComponentsInChildren<EnviroAnimSprite>(true);
		for (int i = 0 ; i < this.SpriteGroups.Length ; i++) 
		{
			EnviroAnimSprite SpriteGroup = this.SpriteGroups[i];
			Sprite[] TmpSprites = SpriteGroup.Sprites;
			FXAnimatedSprite TmpAnim = new FXAnimatedSprite();
			SpriteRenderer TmpRenderer = SpriteGroup.GetComponent<SpriteRenderer>();
			FXManager.FXInitAnimatedSprite(TmpAnim, SpriteGroup.transform.parent, TmpRenderer, TmpSprites);
			Animations.Add(TmpAnim);
		}
	}
	
	void Update () 
	{
		for (int i = 0 ; i < Animations.Count ; i++) 
		{
			FXAnimatedSprite Anim = Animations[i];
			FXManager.FXUpdateAnimatedSprite(Anim);
		}
	}
}
