/*
 * Moves a sprite object toward GoToPos each frame and animates it, either by cycling sprites on a
 * timer or by picking a frame from horizontal progress between StartPos and GoToPos.
 * SetAsAFollower registers it in a Gang, and it then chases a point behind its Follower's target
 * until followTime runs out, when it heads for finalGoTo instead. Within 0.2 units it invokes
 * AtDestEvent if one is set; otherwise it flags arrival and can destroy or pool itself through
 * Game. OnEnable resets this state so a reused instance starts again from where it stands.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SpriteAnimMoveTo : MonoBehaviour
{
    public int id;
    SpriteRenderer Renderer;
    public Transform transform;

    [SerializeField]
    public Sprite[] Sprites;

    private float FrameTimer;

    public float FrameDelay;
    [NonSerialized]
    public Vector3 GoToPos = new Vector3();
    [NonSerialized]
    public Vector3 StartPos=new Vector3();
    
    public bool MoveWithLevel = false;
    public bool AnimFrameByDist = false;

    public float moveSpeed;
    public float moveDelay;

    private int CurrentFrameIndex;

    public bool lookAtOnY = true;

    private bool atDestination;

    public bool AtDestDDestroy; // if true it makes this gameobject destroy itself OnDestination - make it false if you don't want that
    public bool AtDestGenericPool;

    [Header("Following Stuff")]
    public bool followMouse = false;

    public Follower follower;
    public float followTime;
    public Vector3 finalGoTo;

    public Action<int> AtDestEvent;    // Who to let know that we have arrived!
    void Awake()
    {
        follower = null;
        Renderer = GetComponent<SpriteRenderer>();
        transform = GetComponent<Transform>();
    }

    void OnEnable()
    {
        follower = null;
        atDestination = false;
        CurrentFrameIndex = 0;

        StartPos = transform.position;
    }
    void OnDisable()
    {
        // Dropping the listener here means a pooled instance that is enabled again does not notify
        // an earlier owner.
        AtDestEvent = null;
    }

    void Update()
    {

        // Falls back to Unity's frame time when no game clock exists, so movement still runs.
        float dt = Game.Clock != null ? Game.Clock.deltaTime : Time.deltaTime;

        if ( followMouse) {
            GoToPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Zeroing z keeps the mouse target on the sprite plane.
            GoToPos.z = 0f;
        }

        FrameTimer += dt;
        // Movement only happens once moveDelay goes negative, so a positive value holds the object
        // in place while it can still turn.
        moveDelay -= dt;

        // Distance is measured before a follower retargets GoToPos, so the 0.2 check uses last
        // frame's target.
        float distance = Vector3.Distance(transform.position, GoToPos);

        if( follower != null) {
            followTime -= dt;

            bool leaderNull = (follower.following == null);
            if ( leaderNull == false )
                GoToPos = follower.following.position - follower.following.up * follower.followDist;

            if ( followTime < 0f ) {
                GoToPos = finalGoTo;
                // From the next frame the non-follower branch takes over and carries the object to
                // finalGoTo.
                follower = null;
            } 
            else if( distance > 0.2f) {
                if ( lookAtOnY )
                    Utils.LookAtOnY(transform, GoToPos);

                if ( moveDelay < 0f )
                    transform.position = Vector3.MoveTowards(transform.position, GoToPos, moveSpeed * dt);
            }
            else {
                if ( lookAtOnY )
                    transform.up = Vector3.up;
            }
        }
        else if( distance > 0.2f) {
            if ( lookAtOnY )
                Utils.LookAtOnY(transform, GoToPos);

            if ( MoveWithLevel && Game.PlayerM.useRelativeSpeed ) {
                // Target, start and position shift together by the level scroll, so progress and
                // the frame choice stay consistent.
                Vector3 moveWithLevel = Vector3.down * Game.PlayerM.RelativeSpeed * dt;
                GoToPos += moveWithLevel;
                StartPos += moveWithLevel;
                transform.position += moveWithLevel;
            }

            if ( moveDelay < 0f )
            {
                atDestination = false;
                transform.position = Vector3.MoveTowards(transform.position, GoToPos, moveSpeed * dt );
            }
        }
        else // Okay, At Destination now 
        {
            // This branch runs on every frame the object stays within 0.2 units, so the event
            // fires repeatedly until the listener moves or disables it.
            if(AtDestEvent != null ) {
                AtDestEvent.Invoke( id );
            } else {
                atDestination = true;
                if( AtDestDDestroy ) {
                    Game.DelayedDestroy(gameObject);
                } else if ( AtDestGenericPool ) {
                    Game.GenericDead( this, name );
                }
            }
        }

        if ( !AnimFrameByDist )
        {
            if ( FrameTimer > FrameDelay )
            {
                FrameTimer = 0f;
                CurrentFrameIndex++;

                if ( CurrentFrameIndex >= Sprites.Length )
                {
                    CurrentFrameIndex = 0;
                }

                Renderer.sprite = Sprites[CurrentFrameIndex];
            }
        }
        else
        {
            // Remap scales x between StartPos.x and GoToPos.x onto indices 0 to Length-1 and
            // CeilToInt rounds up; if the remap is linear, with 5 sprites, start x 0 and goal x
            // 10, x 3 gives 1.2 and frame 2.
            int spriteIndex = Mathf.CeilToInt(Utils.Remap( transform.position.x,StartPos.x,GoToPos.x,0,Sprites.Length-1));
            Renderer.sprite = Sprites[spriteIndex];
        }
    }

    public void SetAsAFollower( string gangName, float timeToFollow, float followDist, Vector3 finalPos )
    {
        // Until Gang.ApplyTheLeader links this entry, a null following leaves GoToPos unchanged.
        follower = Gang.NewFollower(gangName, transform, GoToPos, followDist);
        followTime = timeToFollow;
        finalGoTo = finalPos;
    }
}
