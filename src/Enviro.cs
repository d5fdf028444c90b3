using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Scrolling environment built from child sections. Only currentSection and nextSection are active,
/// with next always stacked on top of current. Sorted by id.
/// </summary>
public class Enviro : MonoBehaviour, IComparable{

    [NonSerialized]
    float EntranceHeight;
    [NonSerialized]
    SpriteRenderer EntranceSpriteRenderer;
    [NonSerialized]
    float EntranceHH;
    [NonSerialized]
    Vector2 EnterPos;
    [NonSerialized]
    Vector2 ExitPos;
    [NonSerialized]
    Vector2 ExitPosEnd;
  
    
    [NonSerialized]
    SpriteRenderer[] EntranceSpriteRenderers;

    [NonSerialized]
    List<SpriteRenderer> HiddenSprites;
    
	//Screen all clipped
	[NonSerialized] public bool ExitDone;
	
    [NonSerialized] 
    public EnviroEffect EnvEffect;

    [NonSerialized]
    public EnviroDef CurEnviroDef;

    [NonSerialized]
    List<EnviroSection> loopSections;  // sections used to create environment

    [NonSerialized]
    List<EnviroSection> eventSections; // needed to set the events in without messing with loops, so separate it all

    [NonSerialized]
    EnviroSection startSection; // section for animation start

    [NonSerialized]
    public EnviroSection endSection;  // this is set by the map when exiting the enviro without boss rounds

    [NonSerialized]
    public EnviroSection bossSection; // this is set by the map when exiting the enviro with boss rounds

    [NonSerialized]
    bool showEndSection; // used to determine if we need to put in the end/boss section at the end

    [NonSerialized]
    public bool exitSet;

    [NonSerialized]
    public EnviroSection currentSection;

    [NonSerialized]
    public EnviroSection nextSection;

    [NonSerialized]
    int loopIndex;

    [NonSerialized]
    int eventIndex;

    [NonSerialized]
    bool showEventSection;

    [SerializeField]
    public int id;

    [NonSerialized]
    float minScreenY, maxScreenY;

    public void Init(bool initSections)
    {
        // World Y of the screen bottom and top, read from the main camera once per Init. Used for
        // initial placement and for off-screen tests.
        minScreenY = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, 0, 0)).y;
        maxScreenY = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height, 0)).y;
     	
        loopSections = new List<EnviroSection>();
		eventSections = new List<EnviroSection>();
		
        // Passing true includes inactive children, since sections are deactivated between uses.
        // For start, end and boss only the last one found is kept.
        EnviroSection[] sections = this.transform.GetComponentsInChildren<EnviroSection>(true);
        for (int i = 0; i < sections.Length; i++)
        {
            EnviroSection section = sections[i];
         
            if(initSections)
                section.Init();

            switch (section.settings.type)
            {
                case SectionType.Start:
                    startSection = sections[i];
                    break;
                case SectionType.End:
                    endSection = sections[i];
                    break;
                case SectionType.Loop:
                    loopSections.Add(sections[i]);
                    break;
                case SectionType.Event:
                    eventSections.Add(sections[i]);
                    break;
                case SectionType.Boss:
                    bossSection = sections[i];
                    break;
                default:
                    break;

            }
        }
    }

    public void ResetPos()
    {
        SetAllSectionsFalse();
        ExitDone = false;
        //reset indexes
        loopIndex = 0;
        eventIndex = 0;
        exitSet = false;
        showEventSection = false;
        showEndSection = false;
        // init sections
        if (loopSections.Count > 1)
        {
            // Reached only with two or more loop sections. With fewer, current and next keep their
            // previous values.
            if (startSection != null)
            {
                if (Game.LevelM.curLevelDef == null)
                {
                    currentSection = startSection;
                }
                else
                {
                    if (!Game.LevelM.curLevelDef.ignoreStartSection)
                    {
                        currentSection = startSection;
                    }
                    else
                    {
                        // When the start section is skipped, play opens on the first loop entry.
                        // loopOrder then needs at least two entries for the next-section lookup
                        // below.
                        currentSection = GetLoopSectionById(CurEnviroDef.loopOrder[loopIndex]);
                        loopIndex++;
                    }
                }
            }
            else
            {
                currentSection = GetLoopSectionById(CurEnviroDef.loopOrder[loopIndex]);
                loopIndex++;
            }
            nextSection = GetLoopSectionById(CurEnviroDef.loopOrder[loopIndex]);
        }

        if (currentSection != null)
        {
            currentSection.Active(true);
            // Puts the section's bottom edge on the screen bottom: y = minScreenY + half height.
            currentSection.transform.position = new Vector3(0, minScreenY + currentSection.bounds.extents.y, currentSection.transform.position.z);
        }
        
        if (nextSection != null)
        {
            nextSection.Active(true);
            StackNextSection();  // puts it atop the first section, not teh right spot, just the right height to start
        }

       if(currentSection && nextSection)
       {
            currentSection.EnableAnimations((int)AnimationType.In);
            nextSection.EnableAnimations((int)AnimationType.Out);
        }

    }

    public void UpdateEnviro()
    {
        UpdateSections();
    }

    public EnviroSection GetLoopSectionById(int id)
    {
        for (int i = 0; i < loopSections.Count; i++)
        {
            if (loopSections[i].id == id)
            {
                return loopSections[i];
            }
        }
        return null;
    }

     /// <summary>
    /// Returns whether an event happened and it's sent back in the section
    /// </summary>
    public bool TryForEvent(EnviroEventDef eventDef, out EnviroSection section)
    {
        // Index 0 of the weighted choice means no event, so entry 0 never selects a section.
        // eventSections, eventWeight and eventTypes must line up, and the chosen id must match an
        // event child.
        int choice = Utils.GetWeightedChoiceIndex(eventDef.eventSections, eventDef.eventWeight);

        if (choice != 0)
        {
            section = GetEventSectionById(eventDef.eventSections[choice]);
            section.eventType = eventDef.eventTypes[choice];
            return true;
        }
        section = null;
        return false;
    }

    public EnviroSection GetEventSectionById(int id)
    {
        for (int i = 0; i < eventSections.Count; i++)
        {
            if (eventSections[i].id == id)
            {
                return eventSections[i];
            }
        }
        return null;
    }


    void SetAllSectionsFalse()
    {
        foreach (EnviroSection section in loopSections)
        {
            section.Active(false);
        }
        foreach (EnviroSection section in eventSections)
        {
            section.Active(false);
        }
        if (startSection != null)
        {
            startSection.Active(false);
        }
        if (endSection != null)
        {
            endSection.Active(false);
        }
        if (bossSection != null)
        {
            bossSection.Active(false);
        }
    }

    void StackNextSection()
    {
        if (nextSection.transform != null)
        {
            // Places next's background bottom on current's background top, using this object's x
            // and z.
            nextSection.transform.position    = new Vector3(this.transform.position.x, currentSection._BackgroundMR.bounds.max.y + nextSection._BackgroundMR.bounds.extents.y, this.transform.position.z);
        }
    }

    void UpdateSections()
    {
        if (currentSection && nextSection)
        {
            currentSection.UpdateSection();
            nextSection.UpdateSection();
        }

        if (!Game.Clock.isPaused && Game.PlayerM.Controller)  // check if paused, we don't want to set all the sections inactive. this is TMP
        {
            if (currentSection == null)
            {
                return; // nothing to update in here, why aren't we paused?
            }

            if (Game.PlayerM.useRelativeSpeed)
            {
                // Only current is moved. Restacking each frame makes next follow it.
                Vector3 movement = Vector3.back * Game.Clock.deltaTime * Game.PlayerM.RelativeSpeed;
                currentSection._Transform.transform.Translate(movement);
                StackNextSection();
            }

            // Once current's top falls below y = -3 it is recycled, except when next is the End
            // section, which must stay last.
            if (currentSection.bounds.max.y < -3 && nextSection.settings.type != SectionType.End)
            {
                currentSection.Active(false);
                // Parks the recycled section inactive above next, ready for reuse.
                currentSection._Transform.position = new Vector3(this.transform.position.x, nextSection._BackgroundMR.bounds.max.y + currentSection._BackgroundMR.bounds.extents.y, this.transform.position.z);
                loopIndex++;

                // Wraps so loopOrder repeats indefinitely.
                if (loopIndex > CurEnviroDef.loopOrder.Length - 1)
                {
                    loopIndex = 0;
                }

                currentSection = nextSection;
                currentSection.EnableAnimations((int)AnimationType.In);

                if (showEndSection || showEventSection)
                {
                    // A pending end takes priority over a pending event, and the event is dropped.
                    if (showEndSection && showEventSection)
                    {
                        showEventSection = false;
                        SetLastSection(Game.LevelM.IsLastWaveDefBoss());
                        // The end or boss section is turned off here and reactivated after
                        // stacking below.
                        nextSection.Active(false);
                        showEndSection = false;
                    }
                    else if (showEndSection)
                    {
                        SetLastSection(Game.LevelM.IsLastWaveDefBoss());
                        showEndSection = false;
                        nextSection.Active(false);
                    }
                    else
                    {
                        EnviroSection enviroSection;
                        if (TryForEvent(CurEnviroDef.eventDef, out enviroSection))
                        {
                            nextSection = enviroSection;
                            nextSection.Active(false);
                        }
                        else
                        {
                            nextSection = GetLoopSectionById(CurEnviroDef.loopOrder[loopIndex]);
                        }
                        // Advances whether or not the roll produced an event, so each distance is
                        // tried at most this once.
                        eventIndex++;
                        showEventSection = false;
                    }
                }
                else
                {
                    nextSection = GetLoopSectionById(CurEnviroDef.loopOrder[loopIndex]);
                }

            
                StackNextSection();
                nextSection.Active(true);	// if we haven't been told we need an end section, just send in the next loop currently, but if the map sent us an end, earlier on, or if there is an event, need to check Map.SetPastViewLevel()
                nextSection.EnableAnimations((int)AnimationType.Out);
            }
        }
    }

    /// <summary>
    /// Does nothing when there are no distances, no event def, every distance has already been
    /// used, or an event already waits for the next recycle, which rolls it.
    /// </summary>
    public void CheckForEvent(float distance)
    {
		// check enviro def for event info
		if (CurEnviroDef.eventDistances.Length < 1 || CurEnviroDef.eventDef == null || eventIndex == CurEnviroDef.eventDistances.Length || showEventSection)
        {
            return;
        }
			
		// if we have surpassed it, is this section on back screen, I say if min screen is above the top
		if (distance > CurEnviroDef.eventDistances[eventIndex])
		{
			// Swaps only while next lies wholly above the screen top, so the replacement is never
			// seen. Otherwise the swap waits for the next recycle.
			if (nextSection.bounds.min.y > maxScreenY)
			{
				EnviroSection enviroSection;
				if (TryForEvent(CurEnviroDef.eventDef, out enviroSection))
				{
					// Avoids two event sections in a row. The rolled section is discarded and the
					// roll is repeated at the next recycle.
					if (currentSection.settings.type == SectionType.Event)
					{
						showEventSection = true;
					}
					else
					{
						nextSection.Active(false); // it's off screen, turn it off
						nextSection = enviroSection;
						StackNextSection();
						nextSection.Active(true);
						eventIndex++;
					}
				}
				else
				{
					// go to next event, this one didn't happen
					eventIndex++;
				}
			}
			else
			{	// set flag to swap when we hit this screen
				showEventSection = true;
			}
		}
    }

    /// <summary>
    /// Sets the last section, used when distance goes over the exit set
    /// </summary>
    public void SetLastSection(bool boss)
    {
        // Falls back to endSection, which may be null, when no boss section exists or boss is
        // false.
        if (bossSection != null && boss)
        {
            nextSection = bossSection;
        }
        else
        {
            nextSection = endSection;
        }
    }

    /// <summary>
    /// Sets the exit coroutines to play the final animation and position it properly for map screen
    /// </summary>
    public void SetExit(bool isBossEnding)
    {
        exitSet = true;
        ExitDone = false;
        // Without both end and start sections there is no exit sequence, so the exit is reported
        // done at once.
        if (endSection == null || startSection == null)
        {
            ExitDone = true;
            return; // keep going, we gots no animations
        }
        // if for some reason we are told it's the boss ending but there is no boss set, set it to false
        if (isBossEnding && bossSection == null)
        {
            isBossEnding = false;
        }
        // If next is already off screen it is replaced by the end or boss section immediately.
        // Otherwise showEndSection makes UpdateSections insert it on a later recycle, and this
        // waits for that.
        StartCoroutine(EndSectionCR(isBossEnding));
    }
   

    // wait until the next spot to add the section is before the top, then put it 
    IEnumerator EndSectionCR(bool boss)
    {
        //see if our last loop screen is offscreen, if so, put up the boss screen and move on, there will only be one section if this happened because the exit was set soon after the last section got put up
        if (nextSection.bounds.min.y > maxScreenY)
        {
            nextSection.Active(false);
            SetLastSection(boss);
            StackNextSection();
            //next section is different now
            nextSection.Active(true);
        }
        else // we are here because exit was set before the last section got to show so we need to hold this last screen until the next section is finally showing
        {
            showEndSection = true;
            if (boss)
            {
                while (nextSection.settings.type != SectionType.Boss)
                {
                    yield return null;
                }
            }
            else
            {
               while (nextSection.settings.type != SectionType.End)
               {
                   yield return null;
               }
            }

        }
		
		// Starts only once the end or boss section is the next section.
		StartCoroutine(ExitPositioningCR(boss));
    }

    public void SetOverlappingSprites()
{
}

    public void UnhideHiddenSprites()
    {
        if (HiddenSprites == null)
        {
            return;
        }
        // Clearing afterwards makes a second call do nothing.
        foreach (SpriteRenderer renderer in HiddenSprites)
        {
            renderer.gameObject.SetActive(true);
        }
        HiddenSprites.Clear();
    }

    public void FlipEntrance(bool flip)
    {
        foreach (SpriteRenderer renderer in EntranceSpriteRenderers)
        {
            renderer.flipY = flip;
        }
    }
    
	// wait for the section to fully be off screen before positioning it 
	IEnumerator ExitPositioningCR(bool boss)
	{
		// final Y position off screen top
		float finalY =  maxScreenY; 

		// add the wait to finish point to the exit position				  
		if (boss)
        {
			// Waits until the section's top is below the screen top, then pins that top edge
			// exactly to maxScreenY.
			while (bossSection.bounds.max.y > finalY)
			{
				yield return null;
			}
							  
			bossSection._Transform.position = new Vector3(ExitPosEnd.x, finalY - bossSection.bounds.extents.y, bossSection._Transform.position.z);
        }
        else
        {
            while (endSection.bounds.max.y > finalY)
            {
                yield return null;
            }
							  
            endSection._Transform.position = new Vector3(ExitPosEnd.x, finalY - endSection.bounds.extents.y, endSection._Transform.position.z);
        }
	
		// tell the player to stop and jump and do whatever else we need it to do
		ExitDone = true; 
		// Stops the relative-speed scrolling in UpdateSections, so the pinned section stays put.
		Game.PlayerM.useRelativeSpeed = false;

	}


    public int CompareTo(object obj)
    {
        // obj must be a non-null Enviro. Orders by ascending id.
        Enviro enviro = obj as Enviro;
        if (this.id == enviro.id)
        {
            return 0;
        }
        return this.id < enviro.id ? -1 : 1;
    }


}
