using UnityEngine;

public class PrefabScroll : MonoBehaviour
{
    public float posStartZ;
    public float posLoopZ;
    private float scrollFactor = 20;


    private void Awake()
    {
    }


    private void Update()
    {
        //pause game and make sure we have the playerController set up
        if (!Game.Clock.isPaused && Game.PlayerM.Controller)
        {

            //scrolling
            //move the bg towards the player
            if (Game.PlayerM.useRelativeSpeed) { transform.Translate(Vector3.back * Game.Clock.deltaTime * Game.PlayerM.RelativeSpeed); }

            //transform (loop) the bg to the start position
            if (gameObject.transform.position.y < posLoopZ)
            {
                // Movement above is along local back, but this test reads world y, so the object's
                // rotation must map local back onto world down. x and z are kept.
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, posStartZ, gameObject.transform.position.z);
            }
        }
    }
}
