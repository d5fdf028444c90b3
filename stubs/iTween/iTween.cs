// Stands in for iTween (a tweening library): ShakePosition, run over frames by a component on the
// shaken object that puts the object back where it was when the shake ends.
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 mStart;
    Vector3 mAmount;
    float mTime;
    float mElapsed;

    /// <summary>
    /// Shakes the object's position by up to amount on each axis, fading out over time seconds.
    /// A shake started while one runs goes on from the same rest position.
    /// </summary>
    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        iTween tween = target.GetComponent<iTween>();
        if (tween == null)
        {
            tween = target.AddComponent<iTween>();
            tween.mStart = target.transform.position;
        }
        tween.mAmount = amount;
        tween.mTime = time;
        tween.mElapsed = 0f;
    }

    void Update()
    {
        mElapsed += Time.deltaTime;
        if (mElapsed >= mTime)
        {
            transform.position = mStart;
            Destroy(this);
            return;
        }
        float left = 1f - mElapsed / mTime;
        transform.position = mStart + new Vector3(Random.Range(-mAmount.x, mAmount.x) * left,
            Random.Range(-mAmount.y, mAmount.y) * left, Random.Range(-mAmount.z, mAmount.z) * left);
    }
}
