/*
 * On start, moves this object's particle system renderer onto the sorting layer named in the
 * inspector.
 */
using UnityEngine;

public class ParticleSortLayer : MonoBehaviour 
{
    public string sortLayer;

    private void Start()
    {
        GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingLayerName = sortLayer;
    }
}
