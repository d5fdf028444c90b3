using UnityEngine;

/// <summary>
/// Base of the screens UIManager switches between. UIManager.ShowPanel turns the panel's object on
/// and calls Init; Hide turns it off.
/// </summary>
public class Panel : MonoBehaviour
{
    public virtual void Awake()
    {
    }

    public virtual void Init(Context ctx = null)
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }
}
