using UnityEngine;

public class Stumps : MonoBehaviour
{

    public AnimationClip[] animationClips;
    private static Stumps _instance = null;

    /// <summary>
    /// Looked up lazily with FindObjectOfType and cached; returns null if no Stumps exists in the
    /// scene.
    /// </summary>
    public static Stumps SharedInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(Stumps)) as Stumps;
            }

            return _instance;
        }
    }

    /// <summary>
    /// The enum value is used directly as the index into animationClips, so the array order must
    /// match STUMPS_ANIMATION.
    /// </summary>
    public void play(STUMPS_ANIMATION anim)
    {
        GetComponent<Animation>().clip = animationClips[(int)anim];
        GetComponent<Animation>().Play();
    }

}
