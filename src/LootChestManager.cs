using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity calls FixedUpdate on the fixed physics step; it is empty, so this component only holds the
/// unlockAnimGroup reference.
/// </summary>
public class LootChestManager : MonoBehaviour
{


    public Transform unlockAnimGroup;
    

	public void FixedUpdate()
    {

    }

}
